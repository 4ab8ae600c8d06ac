/*
 * Two-dimensional plot with linear x and y axes that owns its two axis objects and a paper width
 * and height. Scaling starts from SetScale or AutoScaleAll and passes through AutoScale. AutoScale
 * merges the value ranges of curves, shifted curves and scaled lines, lets the auto-scaling axes
 * adjust that range, and can even out the value span per paper length between the axes. SetScale
 * then sizes both axes to the paper and places each axis across the other. Drawing goes through
 * DrawAxes, Draw and DrawLegends, and each of these does nothing unless IsScaleOk holds.
 */
namespace Drareno.Plotting
{
  using System;
  using System.Collections;
  using System.ComponentModel;
  using System.Drawing;
  using Drareno.Collections;
  using Drareno.Drawing;
  using Drareno.Pages;

  using PEditor = System.Drawing.Design.UITypeEditor;

  public class LinearPlot : Plot2D
  {
    /// <summary>
    /// Both axes are created only in the constructor and exposed through XAxis, YAxis and
    /// AliasElements, so they are never null.
    /// </summary>
    private LinearPlotXAxis _xAxis;
    private LinearPlotYAxis _yAxis;
    private bool            _scaleEven;
    /// <summary>
    /// Paper width and height; Size builds a new SizeF from them on every read.
    /// </summary>
    private float           _w, _h;

    public LinearPlot()
    {
      _xAxis = new LinearPlotXAxis();
      _yAxis = new LinearPlotYAxis();
    }

    public override SizeF Size
    {
      get
      {
        return new SizeF(_w, _h);
      }
    }

    [Category("Geometry")]
      public float Width
    {
      get
      {
        return _w;
      }

      set
      {
        _w = value;
      }
    }

    [Category("Geometry")]
    public float Height
    {
      get
      {
        return _h;
      }

      set
      {
        _h = value;
      }
    }

    public override PlotAxis XAxis
    {
      get
      {
        return _xAxis;
      }
    }

    public override PlotAxis YAxis
    {
      get
      {
        return _yAxis;
      }
    }

    [Category("Scale")]
    public bool ScaleEven
    {
      get
      {
        return _scaleEven;
      }

      set
      {
        _scaleEven = value;
      }
    }

    [Editor(typeof(Drareno.Drawing.Design.CollectionEditor), typeof(PEditor))]
    public override ICollection AliasElements
    {
      get
      {
        // The cast requires the base to return an ArrayList and throws otherwise. Both axes are
        // appended after the base elements so the collection editor lists them too.
        ArrayList al = (ArrayList)base.AliasElements;
        al.Add(_xAxis);
        al.Add(_yAxis);
        return al;
      }
    }

    private void AutoScale()
    {
      // Nothing is rescaled when both axes have fixed scales or when neither axis auto-scales.
      bool fixedScaled = XAxis.FixedScale && YAxis.FixedScale;
      
      if ((XAxis.AutoScale || YAxis.AutoScale) && !fixedScaled)
      {
        bool autox = false;
        bool autoy = false;
        // Minimums start at float.MaxValue and maximums at float.MinValue so that the first value
        // any collection reports replaces them.
        float xmin=float.MaxValue, xmax=float.MinValue;
        float ymin=float.MaxValue, ymax=float.MinValue;

        // The three collections widen the same bounds in turn and may set autox or autoy. An axis
        // then adjusts the merged range only when its direction was flagged.
        Curves.GetScale(ref xmin, ref xmax, ref ymin, ref ymax, 
                        ref autox, ref autoy); 
        ShiftedCurves.GetScale(ref xmin, ref xmax, ref ymin, ref ymax, 
                               ref autox, ref autoy);
        ScaledLines.GetScale(ref xmin, ref xmax, ref ymin, ref ymax, 
                             ref autox, ref autoy);

        if (autox)
          XAxis.GetScale(ref xmin, ref xmax);
        if (autoy)
          YAxis.GetScale(ref ymin, ref ymax);

        // Testing the minimums against float.MaxValue skips evening when no collection supplied
        // any value.
        if (ScaleEven && IsScaleOk && 
            xmin!=float.MaxValue && ymin!=float.MaxValue)
        {
          float pdx = _xAxis.PDelta;
          float pdy = _yAxis.PDelta;
          float dx  = Math.Abs(xmax-xmin);
          float dy  = Math.Abs(ymax-ymin);
          // Value span per PDelta on each axis. Example: dx=10 and pdx=100 give rx=0.1; dy=4 and
          // pdy=80 give ry=0.05. Because ry<rx, y is widened to a half-span of 0.1*80/2=4 about
          // its middle, so y 0..4 becomes -2..6 and 8/80 matches 0.1. Evening is skipped when the
          // two ratios differ by no more than AbsGreaterDelta's tolerance.
          float rx  = dx/pdx;
          float ry  = dy/pdy;
          if (Drareno.Util.Math.AbsGreaterDelta(ry-rx))
          {
            if (ry<rx)
            {
              // Rev multiplies the half-span, so a negative Rev puts ymin above ymax. Only the
              // widened axis is updated through SetM; the other keeps its range.
              dy = rx*pdy*_yAxis.Rev/2;
              float miy = 0.5F*(ymin+ymax);
              ymin = miy-dy;
              ymax = miy+dy;
              _yAxis.SetM(ymin, ymax);
            }
            else
            {
              dx = ry*pdx*_xAxis.Rev/2;
              float mix = 0.5F*(xmin+xmax);
              xmin = mix-dx;
              xmax = mix+dx;
              _xAxis.SetM(xmin, xmax);
            }
          }
        }
      }
    }

    public void AutoScaleAll(ref float xmin, ref float xmax, 
                             ref float ymin, ref float ymax)
    {
      // SetFloatScales runs before the content check, so it also runs for an empty plot.
      SetFloatScales();

      if (Curves.Count>0 || 
          ShiftedCurves.Count>0 || 
          ScaledLines.Count>0)
      {
        AutoScale();

        // The axis range is swapped when reversed so that min<=max before it is merged into the
        // caller's running bounds. Example: xmin=0, xmax=5 with a reversed axis of M1=10, M2=2
        // gives xmin=0, xmax=10.
        float min = _xAxis.M1;
        float max = _xAxis.M2;
        float tmp;
        if (_xAxis.IsReversed)
        {
          tmp = min;
          min = max;
          max = tmp;
        }
        xmin = Math.Min(xmin, min);
        xmax = Math.Max(xmax, max);

        min = _yAxis.M1;
        max = _yAxis.M2;
        if (_yAxis.IsReversed)
        {
          tmp = min;
          min = max;
          max = tmp;
        }
        ymin = Math.Min(ymin, min);
        ymax = Math.Max(ymax, max);
      }
    }

    public void SetScale(PaperScaleAttrib xscale, PaperScaleAttrib yscale, 
                         float xaxp, float yaxp)
    {
      // Scaled lines are not counted here, so a plot with only scaled lines gets its paper scales
      // but is neither auto-scaled nor has its axes positioned.
      if (Curves.Count<1 && ShiftedCurves.Count<1)
      {
        XAxis.SetPaperSizeScale(xscale);
        YAxis.SetPaperSizeScale(yscale);
      }
      else
      {
        AutoScale();
        XAxis.SetPaperSizeScale(xscale);
        YAxis.SetPaperSizeScale(yscale);

        // The y axis is placed at fraction xaxp of the x range, and the x axis at fraction yaxp of
        // the y range.
        SetAxisPos(YAxis, xaxp);
        SetAxisPos(XAxis, yaxp);
      }
    }

    private void SetAxisPos(PlotAxis axis, float pos)
    {
      // Positions outside 0..1 leave the axis where it is. Example: if the other axis has M1=0 and
      // M2=200, pos=0.25 gives dm=50, so the position is 50, or 150 when that axis is reversed.
      if (pos>=0 && pos<=1)
      {
        PlotAxis oo = axis==XAxis ? YAxis : XAxis;
        float m1 = oo.M1;
        float m2 = oo.M2;
        float dm = pos*Math.Abs(m2-m1);
        axis.Position = oo.IsReversed ? m2-dm : m1+dm;
      }
    }

    public void DrawAxes(IGraphics gc,  float x0, float y0)
    {
      if (!IsScaleOk)
        return;

      // Each axis is drawn at the paper coordinate where the other axis sits.
      float yback     = YAxis.P(XAxis.Position);
      float xback     = XAxis.P(YAxis.Position);
      // A crossing axis without a pen is passed as float.MinValue, so no tick is suppressed at the
      // crossing point.
      float yaxispos  = YAxis.Pen==null ? float.MinValue : YAxis.Position;
      float xaxispos  = XAxis.Pen==null ? float.MinValue : XAxis.Position;

      // Ticks and grid are drawn first, then the axis lines over them, and the bars last.
      _xAxis.DrawAndLabelTics(gc, yback, yaxispos, YAxis);
      _yAxis.DrawAndLabelTics(gc, xback, xaxispos, XAxis);

      _xAxis.DrawAxis(gc, yback);
      _yAxis.DrawAxis(gc, xback);

      _xAxis.DrawBar(gc, x0, y0);
      _yAxis.DrawBar(gc, x0, y0);
    }

    public void Draw(IGraphics g, PlotArea area)
    {
      if (IsScaleOk)
      {
        // Lines, circles and labels are drawn before the curves, so the curves paint over them.
        ScaledLines.Draw(g);
        ScaledCircles.DrawLinear(g);
        ScaledLabels.DrawLinear(g);
        DrawCurves(g, area);
      }
    }

    private void DrawCurves(IGraphics gc, PlotArea area)
    {
      if (Curves.Count+ShiftedCurves.Count>0)
      {
        // Begin and end section markers come from the area and are passed only to regular curves,
        // not to shifted curves.
        IMarker im1 = SectionMarkers.GetBegin(area.SectionMarkers);
        IMarker im2 = SectionMarkers.GetEnd(area.SectionMarkers);
        for (int n=0; n<Curves.Count; n++)
        {
          PlotCurve curve = Curves[n];
          curve.Draw(gc, area.PlotAttribs, _xAxis, _yAxis, im1, im2);
        }
        for (int m=0; m<ShiftedCurves.Count; m++)
        {
          PlotShiftedCurve curve = ShiftedCurves[m];
          curve.Draw(gc, area.PlotAttribs, _xAxis, _yAxis);
        }
      }
    }

    public void DrawLegends(IGraphics gc, FrameDrawContext fdc)
    {
            if (IsScaleOk && Curves.Count > 0)
            {
                for (int n = 0; n < Curves.Count; n++)
                {
                    PlotCurve curve = Curves[n];
                    curve.DrawLegends(gc, fdc, _xAxis, _yAxis);
                }
            }
        }
  }
}
