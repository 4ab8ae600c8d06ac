/*
 * Horizontal linear axis that draws its line, grid, up to three tick levels with labels, and a
 * unit label at a given paper y. DrawAndLabelTics is the entry point: it draws the grid first,
 * then each tick level in order. Each level's automatic raster is derived from the previous
 * level's, and the unit label is drawn only when some tick received a label. P maps axis values to
 * paper x, and _m1 and _m2 hold the value range being ticked.
 */
namespace Drareno.Plotting
{
  using System;
  using System.Drawing;
  using Drareno.Drawing;

  public class LinearPlotXAxis: LinearAxis
  {
    public LinearPlotXAxis()
    {
    }

    protected override bool IsVertical 
    {
      get
      {
        return false;
      }
    }

    public override void DrawAxis(IGraphics g, float y)
    {
      if (Pen != null)
        g.DrawLine(Pen, P1, y, P2, y);

      // The end marker is drawn even when the axis has no pen, at the right end P2 shifted by the
      // marker's own X and Y.
      MarkerAttrib ma = Marker;
      MarkerContainer.DrawMarker(g, null, ma.Marker, P2+ma.X, y+ma.Y, 0f);
    }

    public override void DrawBar(IGraphics g, float x, float y)
    {
      // Paper length of Bar.Factor axis units. Example: P(0)=10 and P(5)=60 with Factor 5 give
      // dx=50.
      float dx = Math.Abs(P(Bar.Factor)-P(0));
      Bar.DrawX(g, x, y, dx);
      CombiBar.Draw(g, x, y, DpDivByDm, true);
    }

    protected override float GetGridDelta(Tick tic, float delta)
    {
      // Paper distance of one delta step measured from the first tick value, so it works for
      // nonzero offsets of P.
      float mi = tic.GetFirstM(_m1, _m2);
      return Math.Abs(P(mi)-P(mi+delta));
    }

    protected override void DrawGridLine(IGraphics gc, 
                                         float c0, PlotAxis ax)
    {
      // A full line spans the other axis from P1 to P2 when grid lines are on or that axis has no
      // first tick level. Otherwise small crosses are drawn at each grid point along the other
      // axis, stepping delta in paper units.
      if (DrawGridLines || ax.Ticks[0]==null)
        gc.DrawLine(GridPen, c0, ax.P1, c0, ax.P2);
      else
      {
        float delta;
        int tics;
        ax.GetGrid(out tics, out delta);

        // Cross arms are half the length of this axis's first tick level, not the other axis's.
        float halfLength = _tics[0].Length/2;
        float m = ax.Ticks[0].GetFirstM(ax.M1, ax.M2);
        float p = ax.P(m);
        for (int n=1; n<=tics; n++)
        {
          gc.DrawLine(GridPen, c0, p-halfLength, c0, p+halfLength);
          gc.DrawLine(GridPen, c0-halfLength, p, c0+halfLength, p);
          p +=delta;
        }
      }
    }

    public void DrawAndLabelTics(IGraphics gc, 
                                 float ypa, float yaxpos, PlotAxis ax)
    {
      if (!IsScaleOk)
        return;
      Tick tic = _tics[0];
      if (tic!=null)
      {
        bool unit = false;

        DrawGrid(gc, ax);

        // The major raster comes from the whole value span. Each lower level then gets its raster
        // from the level above, so a level is only reached when the levels before it exist.
        tic.AutomaticRaster(Math.Abs(_m2-_m1));

        int n = tic.Tics(_m1, _m2);
        if (n>0 && tic.Pen!=null)
          unit |= DrawTick(gc, tic, 0, n, ypa, yaxpos);
        tic = _tics[1];
        if (tic!=null)
        {
          tic.AutomaticRaster(_tics[0].Raster);

          n = tic.Tics(_m1, _m2);
          if (n>0 && tic.Pen!=null)
            unit |= DrawTick(gc, tic, 1, n, ypa, yaxpos);
          tic = _tics[2];
          if (tic!=null)
          {
            tic.AutomaticRaster(_tics[1].Raster);

            n = tic.Tics(_m1, _m2);
            if (n>0 && tic.Pen!=null)
              unit |= DrawTick(gc, tic, 2, n, ypa, yaxpos);
          }
        }

        // GetUnitsLabel receives the label by reference and decides whether a unit label is drawn;
        // this only happens after at least one tick was labelled.
        string lab="123";
        if (unit && Unit.GetUnitsLabel(ref lab))
          DrawUnits(gc, _tics[0], ypa, lab);
      }
    }

    private bool DrawTick(IGraphics gc, Tick tic, int ord, 
                          int tics, float ypa, float yaxpos)
    {
      bool unit = false;

      Font tf = GetDefaultTickFont(tic);
      Font fu = FontInfo.ScaleFont(gc, tf);

      // Tick ends sit half a length either side of ypa. Labels start below y2 by -olab when
      // olab<=0, otherwise a text height plus olab above y1. Example: ypa=100, Length=6, olab=-2
      // gives y1=97, y2=103, yt=105.
      float halfLength = tic.Length/2;
      float y1 = ypa-halfLength;
      float y2 = ypa+halfLength;

      SizeF    sf   = gc.MeasureString("123", fu);
      float    olab = tic.LabelOffset;
      float    yt   = (olab<=0) ? y2 - olab : y1 - olab - sf.Height;

      float m = tic.GetFirstM(M1, M2);
      int le = tic.LabelEach;

      Pen p = tic.Pen;

      using (SolidBrush tb = new SolidBrush(tic.TextColor))
      for (int i=1; i<=tics; i++)
      {
        float x = P(m);
        // A tick is skipped where its value coincides with the crossing axis position, and also
        // when OnRaster is true for this level and value.
        if (Drareno.Util.Math.AbsGreaterDelta(m-yaxpos) && !OnRaster(ord, m))
        {
          if (p!=null)
            gc.DrawLine(p, x, y1, x, y2);

          // Counting starts at 1, so LabelEach=2 labels ticks 2, 4, 6 and LabelEach<=0 labels
          // none. Values are multiplied by the unit's NormalizedFactor before formatting.
          if (le>0 && i%le==0)
          {
            unit = true;

            string lab = tic.FormatLabel(m*Unit.NormalizedFactor, Unit.NormalizedFactor);
            sf = gc.MeasureString(lab, fu);

            float w = sf.Width;
            float h = sf.Height;

            x -= w/2;
            RectangleF  r = new RectangleF(x, yt, w, h);
            gc.DrawString(lab, fu, tb, r, SF_CENTER, -tic.LabelDirection);
          }
        }
        // Advances by one raster step for every tick, including skipped ones, with Rev setting the
        // direction.
        m += tic.Raster*Rev;
      }

      // Only a font created by ScaleFont is disposed here; the default tick font is not.
      if (tf!=fu)
        fu.Dispose();
      return unit;
    }

    private void DrawUnits(IGraphics gc, Tick tic, float ypa, string lab)
    {
      Font font = FontInfo.ScaleFont(gc, GetDefaultTickFont(tic));
      SizeF sf = gc.MeasureString(lab, font);
      float w  = sf.Width;
      float h  = sf.Height;

      // The unit label is right-aligned to the paper position of M2 and offset by Unit.X and
      // Unit.Y.
      float x = (float) (P(M2) - w);

      float halfLength = tic.Length/2;
      float y1 = ypa-halfLength;
      float y2 = ypa+halfLength;

      float olab = tic.LabelOffset;
      // The unit label sits one text height beyond the first tick level's label row: below it when
      // olab<=0, above it otherwise.
      float y    = (olab<=0) ? y2 - olab + h : y1 - olab - 2*h;

      x += Unit.X;
      y += Unit.Y;

      RectangleF r = new RectangleF(x, y, w, h);
      using (SolidBrush tb = new SolidBrush(tic.TextColor))
        gc.DrawString(lab, font, tb, r, SF_FAR, Brushes.White);
    }
  }
}
