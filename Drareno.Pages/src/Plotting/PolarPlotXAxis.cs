/*
 * Angle axis of a polar plot, scaled from 0 to 360 by default. It draws the outer circle, radial
 * grid spokes and tick marks, all around a centre whose x comes from P1 and PDelta and whose y is
 * _PYOfXAxis, set through SetPYOfXAxis. DrawAndLabelTics draws the grid first, then up to three
 * tick levels. Bar and straight grid-line drawing are left empty.
 */
using System;
using Drawing = Drareno.Drawing;
namespace Drareno.Plotting {
	public class PolarPlotXAxis : LinearAxis {
		private float _MYOfXAxis;
		private float _PYOfXAxis;
		public PolarPlotXAxis () {
			SetM (0f, 360f);
		}

		protected override bool IsVertical {
			get { return false; }
		}

		[System.ComponentModel.Category ("Scale")]
		public float PYOfXAxis {
			get { return _PYOfXAxis; }
		}

		[System.ComponentModel.Category ("Scale")]
		public float MYOfXAxis { get { return _MYOfXAxis; } set { _MYOfXAxis = value; } }

		public override void Set (object orig) {
			PolarPlotXAxis orax = orig as PolarPlotXAxis;
			if (orax != null) {
				base.Set (orig);
				_MYOfXAxis = orax._MYOfXAxis;
				_PYOfXAxis = orax._PYOfXAxis;
			}
		}

		internal void SetPYOfXAxis (float val) { _PYOfXAxis = val; }

		public override void DrawBar (Drawing.IGraphics gc, float x0, float y0) {}

		public override void DrawAxis (Drawing.IGraphics gc, float rad) {
			if (Pen != null) {
				float delta = PDelta;
				// With PDelta=200 and rad=80, half is 20, so x0 is P1+20 and the width is 160,
				// which gives a circle of radius rad centred at P1+100.
				float half = delta * 0.5f - rad;
				float x0 = P1 + half;
				delta -= half * 2;
				float y0 = _PYOfXAxis - delta * 0.5f;
				gc.DrawEllipse (Pen, x0, y0, delta, delta);
			}
		}

		public void DrawAndLabelTics (Drawing.IGraphics gc, float yr, PlotAxis ax) {
			if (IsScaleOk) {
				Tick t = _tics[0];
				if (t != null) {
					DrawPolarGrid (gc, ax as PolarPlotYAxis);
					// Major ticks fit their raster to the full scale span, and each finer level
					// fits its raster to the level above.
					t.AutomaticRaster (System.Math.Abs (_m2 - _m1));
					int tics = t.Tics (_m1, _m2);
					if (tics > 0) {
						if (t.Pen != null) DrawTick (gc, t, 0, tics, yr);
					}
					t = _tics[1];
					if (t != null) {
						t.AutomaticRaster (_tics[0].Raster);
						tics = t.Tics (_m1, _m2);
						if (t.Pen != null && tics > 0) DrawTick (gc, t, 1, tics, yr);
						t = _tics[2];
						if (t != null) {
							t.AutomaticRaster (_tics[1].Raster);
							tics = t.Tics (_m1, _m2);
							if (t.Pen != null && tics > 0) DrawTick (gc, t, 2, tics, yr);
						}
					}
				}
			}
		}

		private void DrawTick (Drawing.IGraphics gc, Tick tic, int ord, int tics, float yr) {
			float x = PMid;
            float half = tic.Length / 2;
            float low = yr - half;
            float high = yr + half;
            float m = tic.GetFirstM (M1, M2);
			System.Drawing.Pen pen = tic.Pen;
			for (int i=1; i<=tics; i++) {
                // OnRaster leaves out positions already covered by another tick order.
                if (!OnRaster (ord, m) && Util.Math.AbsGreaterDelta (m - yr)) {
                    float cos = Util.Math.CosF (m);
                    float sin = Util.Math.SinF (m);
                    // Each tick is a radial segment at angle m, running from radius yr minus half
                    // its length to yr plus half its length.
                    float xlow = x + low * cos;
                    float xhigh = x + high * cos;
                    float ylow = _PYOfXAxis + low * sin;
                    float yhigh = _PYOfXAxis + high * sin;
					if (pen != null) gc.DrawLine (pen, xlow, ylow, xhigh, yhigh);
                }
                m += tic.Raster;
			}
		}

		protected override float GetGridDelta (Tick tic, float delta) {
			return PDis (delta);
		}

		private void DrawPolarGrid (Drawing.IGraphics gc, PolarPlotYAxis yax) {
			if (GridPen != null && Util.Math.AbsGreaterDelta (GridDistance)) {
                float s0 = yax.M1;
                float s1 = yax.M2;
				// Spokes reach from the radius of the radial axis's M1 to that of its M2.
				float r0 = yax.P (s0);
				float r1 = yax.P (s1);
				// The centre uses the angle axis origin P1 together with half the extent of the
				// angle axis, matching the axis circle.
				float mid = P1 + PDelta/2;
				float yp = PYOfXAxis;
				float p = 0;
				// One spoke is drawn every GridDistance degrees from 0, so a distance of 30 gives
				// 12 spokes. The AbsGreaterDelta check above keeps a zero distance out of this
				// loop.
				while (p < 360f) {
					float u = Util.Math.CosF (p);
					float v = Util.Math.SinF (p);
					float x0 = mid + r0 * u;
					float y0 = yp + r0 * v;
					float x1 = mid + r1 * u;
					float y1 = yp + r1 * v;
					gc.DrawLine (GridPen, x0, y0, x1, y1);
					p += GridDistance;
				}
			}
       }

        protected override void DrawGridLine (Drawing.IGraphics gc, float c0, PlotAxis ax) {
        }
	}
}
