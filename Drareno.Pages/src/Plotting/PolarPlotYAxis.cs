using System;
using System.Drawing;

using Drareno.Drawing;
using Drareno.Util;

namespace Drareno.Plotting
{

  /// <summary>
  /// A Y-Axis for polar plots
  /// </summary>
  public class PolarPlotYAxis : PlotAxis
  {
    // we save r1 and r2 as member variables only because they are
    // requested from the user if they are 0. Then we store it here
    private float _r1, _r2;

    /// <summary>
    /// Create the axis
    /// </summary>
    public PolarPlotYAxis()
    {
      // default: auto scale
      AutoScale = true;
    }
    //========================================================================
    // properties
    //========================================================================

    /// <summary>
    /// Return whether this is the x axis
    /// </summary>
    protected override bool IsVertical
    {
      // This axis reports itself as not vertical, so base-class layout treats it like a horizontal
      // axis even though it is the radial axis.
      get { return false; }
    }
    /// <summary>
    /// Get the y coordinate of m=0 in left coordinates
    /// </summary>
    [System.ComponentModel.Category("Scale")]
    public float PY0
    {
      // The dividing line sits at the vertical middle of the axis span, e.g. _p1 = 100 and PDelta
      // = 200 give 200.
      get { return _p1 + PDelta / 2.0F; }
    }
    /// <summary>
    /// Get the leftmost daimeter
    /// </summary>
    [System.ComponentModel.Category("Scale")]
    public float PLeft
    {
      // 0.005 is half of one percent, so _r1 is read as a percentage of the diameter and the
      // result is a radius, e.g. PDelta 200 and _r1 20 give 20.
      get { return 0.005F * PDelta * _r1; }
    }
    /// <summary>
    /// Get the rightmost diameter
    /// </summary>
    [System.ComponentModel.Category("Scale")]
    public float PRight
    {
      get { return 0.005F * PDelta * _r2; }
    }
    /// <summary>
    /// Get the slope factor of the function m=m(r)
    /// </summary>
    [System.ComponentModel.Category("Scale")]
    public override float PDiff
    {
      // Equals PRight - PLeft, the pixel length covered by the full scale range; it is zero when
      // _r1 equals _r2.
      get { return (_r2 - _r1) * PDelta * 5.0E-03F; }
    }
    /// <summary>
    /// The R_min value
    /// </summary>
    internal float R1
    {
      get { return _r1; }
      set { _r1 = value; }
    }
    /// <summary>
    /// The R_max value
    /// </summary>
    internal float R2
    {
      get { return _r2; }
      set { _r2 = value; }
    }
    /// <summary>
    /// Copy some of the other axes properties - this creates a new PlotAxis
    /// </summary>
    /// <param name="orig">The original plot axis</param>
    public override void Set(object orig)
    {
      // Only another polar y axis is copied; any other object leaves this axis unchanged,
      // including the base properties.
      PolarPlotYAxis ppax = orig as PolarPlotYAxis;

      if (ppax != null)
      {
        base.Set(orig);
        _r1 = ppax._r1;
        _r2 = ppax._r2;
      }
    }
    /// <summary>
    /// Get the coordinate for scale mark 'm'.
    /// </summary>
    /// <param name="m">The scale value</param>
    /// <returns>The left coordinate</returns>
    public override float P(float m)
    {
      // Maps m linearly from [_m1, _m2] onto radii [PLeft, PRight], e.g. PDelta 200, _r1 0, _r2
      // 100, _m1 0, _m2 10 and m 5 give 50. Equal _m1 and _m2 divide by zero.
      float delta = PDelta;
      float plft = 0.005F * delta * _r1;
      float prgt = 0.005F * delta * _r2;

      return plft + (prgt - plft) * (m - _m1) / (_m2 - _m1);
    }
    /// <summary>
    /// Get the delta coordinate for scale mark 'dr'. This does not 
    /// "know" about where the axes cross
    /// </summary>
    /// <param name="dr">The scale value</param>
    /// <returns>The coordinate distance</returns>
    public override float PDis(float dr)
    {
      // Same slope as P but without the PLeft offset, so it turns a scale difference into a pixel
      // distance.
      float delta = PDelta;
      float plft = 0.005F * delta * _r1;
      float prgt = 0.005f * delta * _r2;

      return dr * (prgt - plft) / (_m2 - _m1);
    }

    /// <summary>
    /// Draw the line on a graphic context g at the x coordinate x
    /// </summary>
    /// <param name="gc">The graphic context to use</param>
    /// <param name="x">The coordinate where to draw the axis</param>
    public override void DrawAxis(IGraphics gc, float x)
    {
      float delta = PDelta;
      // The horizontal dividing line spans the full PDelta, centred on x.
      float p1x = x - delta / 2.0F;
      float p2x = p1x + delta;
      float p0y = PY0;

      // call the function to draw this
      if (Pen != null)
      {
        // a dividing line 
        gc.DrawLine(Pen, p1x, p0y, p2x, p0y);
        // connect to x axis
        gc.DrawLine(Pen, x, this.P1, x, this.P2);
      }

      // always draw the marker
      MarkerAttrib attr = Marker;

      // The marker sits just past the right end of the dividing line, shifted by the marker's own
      // offset.
      MarkerContainer.DrawMarker(gc, null, attr.Marker, p2x + attr.X, p0y + attr.Y, 0);
    }
    /// <summary>
    /// Draw the banner, if it exists. The bar is prescaled taking into account axis attributes.
    /// For bars on the y axis, we need to give the pixels in x direction
    /// </summary>
    /// <param name="g">The graphics context to draw to</param>
    /// <param name="x">The left coordinate where to start</param>
    /// <param name="y">The top coordinate where to start</param>
    public override void DrawBar(IGraphics g, float x, float y)
    {
      // get the width
      float width = System.Math.Abs(P(Bar.Factor) - P(0.0F));

      // draw the bar
      Bar.DrawX(g, x, y, width);

      // add the combi bar
      float dr = _r2 - _r1;
      // Pixels per scale unit, the same slope that PDis uses.
      float dx = 5.0E-03F * PDelta * dr / (_m2 - _m1);

      CombiBar.Draw(g, x, y, dx, true);
    }
    /// <summary>
    /// Draw the tics - do not clear back-ground/plot area. But here we know where the axes cross.
    /// </summary>
    /// <param name="gc">The graphics context to draw to</param>
    /// <param name="xpa">The real x coordinate of the x axis</param>
    /// <param name="ax">The other axis (is NOT known yet!)</param>
    public void DrawAndLabelTics(IGraphics gc, float xpa, PlotAxis ax)
    {
      // no scale no drawing
      if (!IsScaleOk)
        return;

      // check the three tics
      Tick tic = _tics[0];

      // the first is drawn automatically
      if (tic != null)
      {
        // anything labelled? draw units
        bool ocok = false;

        // before drawing anything make sure that the grid is drawn
        // subtract from this f if necessary
        DrawGrid(gc, ax);

        // draw primary tics
        tic.AutomaticRaster(System.Math.Abs(_m2 - _m1));

        // Grid circles are drawn before the ticks so the tick marks and labels end up on top of
        // them.
        int tics = tic.Tics(_m1, _m2);

        if ((tics > 0) && (tic.Pen != null))
          ocok |= DrawTick(gc, tic, 0, tics, xpa);

        // Each finer tick level takes its automatic raster from the level above, so a level is
        // only reached when the level above exists.
        tic = _tics[1];

        if (tic != null)
        {
          tic.AutomaticRaster(_tics[0].Raster);
          tics = tic.Tics(_m1, _m2);

          if ((tics > 0) && (tic.Pen != null))
            ocok |= DrawTick(gc, tic, 1, tics, xpa);

          tic = _tics[2];

          // The third level is also skipped when it has no pen; the repeated pen check inside has
          // no further effect.
          if ((tic != null) && (tic.Pen != null))
          {
            tic.AutomaticRaster(_tics[1].Raster);
            tics = tic.Tics(_m1, _m2);

            if ((tics > 0) && (tic.Pen != null))
              ocok |= DrawTick(gc, tic, 2, tics, xpa);
          }
        }

        // get text first
        string txt = "123";

        // Units are drawn only when at least one label was printed on some tick level.
        if (ocok && Unit.GetUnitsLabel(ref txt))
          DrawUnits(gc, _tics[0], xpa, txt);
      }
    }
    /// <summary>
    /// Draw the tics at raster.
    /// </summary>
    /// <param name="g">The graphics context</param>
    /// <param name="tic">The tic to draw</param>
    /// <param name="ord">The order of the tic, i.e. first, second, third</param>
    /// <param name="tics">The number of tics</param>
    /// <param name="xpa">The x coordinate of the x axis</param>
    /// <returns>A boolean value indicating whether the caller should invoke the DrawUnits
    /// method</returns>
    private bool DrawTick(IGraphics gc, Tick tic, int ord, int tics, float xpa)
    {
      // state variable
      bool ocok = false;

      // get the vertical center of the axis
      float p0y = PY0;

      // we could cache this in the tick
      Font pf0 = GetDefaultTickFont(tic);
      // ScaleFont may return a new font; it is disposed at the end only when it is not the same
      // object as pf0.
      Font pf = FontInfo.ScaleFont(gc, pf0);

      // prescale the width of the tick
      Pen pen = tic.Pen;

      // Tick marks are centred on the axis lines, half their length on each side.
      float len = tic.Length / 2.0F;
      float plx = xpa - len;
      float prx = xpa + len;
      float ply = p0y - len;
      float pry = p0y + len;

      // for the labels
      SizeF size = gc.MeasureString("123", pf);

      // A non-positive offset puts the labels below the horizontal axis line, a positive one puts
      // them above it.
      float loff = tic.LabelOffset;

      // -1 -> take bounds below the axis
      // 1 -> take bounds above the axis
      float lbnds = (loff <= 0) ? pry - loff : ply - loff - size.Height;

      // get the first M that we use for drawing ticks and notations
      float m = tic.GetFirstM(M1, M2);

      // the label frequency
      int labeach = tic.LabelEach;

      using (SolidBrush br = new SolidBrush(tic.TextColor))
      {
        // Counting i from 1 makes i % labeach select every labeach-th tick, e.g. labeach 2 labels
        // ticks 2, 4, 6.
        for (int i = 1; i <= tics; i++)
        {
          // clear all ticks in the middle of the scale?
          if (!OnRaster(ord, m))
          {
            // points on the screen
            float r = P(m);

            // the labels
            if (labeach > 0 && (i % labeach == 0))
            {
              // Any printed label asks the caller to draw the units.
              ocok = true;
              // draw the number, we use the scaled m (and not the real X)
              double lm = m * Unit.NormalizedFactor;
              // format
              string ms = tic.FormatLabel(lm, Unit.NormalizedFactor);

              size = gc.MeasureString(ms, pf);

              float wdth = size.Width, hght = size.Height;

              // The label is centred horizontally on the right-hand tick at xpa + r.
              float twx = xpa + r - wdth / 2.0F;
              RectangleF r2 = new RectangleF(twx, lbnds, wdth, hght);

              gc.DrawString(ms, pf, br, r2, SF_CENTER, -tic.LabelDirection);
            }
            // the ticks on the axis
            if (pen != null)
            {
              // draw the ticks in both directions
              float twx = xpa - r;
              // Every radius is marked four times: left and right of xpa on the horizontal line,
              // and above and below p0y on the vertical line.
              gc.DrawLine(pen, twx, ply, twx, pry);
              twx = xpa + r;
              gc.DrawLine(pen, twx, ply, twx, pry);

              twx = p0y - r;
              gc.DrawLine(pen, plx, twx, prx, twx);
              twx = p0y + r;
              gc.DrawLine(pen, plx, twx, prx, twx);
            }
          }
          // Rev sets the step direction, so the loop also works when the scale runs backwards.
          m += (tic.Raster * Rev);
        }
      }

      // pfm was created
      if (!object.ReferenceEquals(pf0, pf))
        // dispose again
        pf.Dispose();

      return ocok;
    }
    /// <summary>
    /// Draw the units at the end of the secondary tics, the third tic uses only the
    /// length for 'tics', but no text for labelling
    /// </summary>
    /// <param name="g">The graphics context</param>
    /// <param name="tic">The tic data structure</param>
    /// <param name="xpa">The left coordinate of the x axis</param>
    /// <param name="lab">The label to use</param>
    private void DrawUnits(IGraphics gc, Tick tic, float xpa, string lab)
    {
      // get the vertical center of the axis
      float p0y = PY0;

      // we could cache this in the tick
      Font pf0 = GetDefaultTickFont(tic);
      Font pf = FontInfo.ScaleFont(gc, pf0);

      SizeF size = gc.MeasureString(lab, pf);

      float width = size.Width, height = size.Height;
      // The units label is right-aligned on the end of the scale at M2.
      float twx = xpa + P(M2) - width;

      // get the 'short' end position of the marker
      float len = tic.Length / 2.0F;
      float ply = p0y - len;
      float pry = p0y + len;
      float loff = tic.LabelOffset;
      // The units go one text line further from the axis than the tick labels, so the two do not
      // overlap.
      float lbnds = (loff <= 0) ? pry - loff + height : ply - loff - 2.0F * height;

      twx += Unit.X;
      lbnds += Unit.Y;

      RectangleF r2 = new RectangleF(twx, lbnds, width, height);

      using (SolidBrush sb_text = new SolidBrush(tic.TextColor))
      {
        gc.DrawString(lab, pf, sb_text, r2, SF_FAR, Brushes.White);
      }
      // pfm was created
      if (!object.ReferenceEquals(pf0, pf))
        // dispose again
        pf.Dispose();
    }
    //========================================================================
    // overridden methods
    //========================================================================
    /// <summary>
    /// Get the delta value as it is used in a call to DrawGridLine()
    /// </summary>
    /// <param name="tic">The tic to draw</param>
    /// <param name="delta">The value in scale unit</param>
    /// <returns>The value transformed into pixels</returns>
    protected override float GetGridDelta(Tick tic, float delta)
    {
      // Grid spacing is a radius difference, so the offset-free PDis is used rather than P.
      return PDis(delta);
    }
    /// <summary>
    /// Draw a single grid line, the center is c0.
    /// </summary>
    /// <param name="gc">The graphics context to draw to</param>
    /// <param name="c0">The distance, measured from the corssing point of the axes</param>
    /// <param name="ax">The other axis</param>
    protected override void DrawGridLine(IGraphics gc, float c0, PlotAxis ax)
    {
      // The cast assumes the other axis is a PolarPlotXAxis; any other axis gives null and fails
      // on the next line.
      PolarPlotXAxis px = ax as PolarPlotXAxis;

      // the center of the coordinate system
      float x = px.P1 + PDelta / 2.0F;
      float y = px.PYOfXAxis;

      // pixel value for the distance to the center
      if (DrawGridLines || !Drareno.Util.Math.AbsGreaterDelta(px.GridDistance))
      {
        x -= c0;
        y -= c0;
        float c1 = c0 + c0;

        // An ellipse with the width and height 2*c0 around the centre is a circle of radius c0.
        gc.DrawEllipse(GridPen, x, y, c1, c1);
      }
      else
      {
        // draw m *= value in steps
        float len = _tics[0].Length / 2.0F;
        float alpha = 0.0F;

        // Without full grid lines, small crosses are placed around the circle every GridDistance
        // degrees; this branch runs only when that distance exceeds the delta tested above, so the
        // loop ends.
        while (alpha < 360.0F)
        {
          float dr = Drareno.Util.Math.CosF(alpha);
          float dl = Drareno.Util.Math.SinF(alpha);
          float xi = x + c0 * dr;
          float yi = y + c0 * dl;
          float dx = len * dr;
          float dy = len * dl;

          gc.DrawLine(GridPen, xi - dx, yi - dy, xi + dx, yi + dy);
          // The second line is the first rotated by 90 degrees, which forms a cross.
          gc.DrawLine(GridPen, xi - dy, yi + dx, xi + dy, yi - dx);

          alpha += px.GridDistance;
        }
      }
    }
  }
}
