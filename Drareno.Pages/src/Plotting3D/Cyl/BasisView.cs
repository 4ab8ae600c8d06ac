/*
 * Draws the base-plane view: X and Y axis arrows through the centre of the client area, then, for
 * each CylPlot, a polyline through its curves' centre offsets with a dot at each one. It makes two
 * passes over Plots: the first finds the largest offset length to fix one shared scale, the second
 * maps the offsets into view coordinates. The Axes setter fires the changed event only when the
 * value differs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Drareno.Drawing;
using Drareno.Drawing3D;

namespace Drareno.Plotting3D.Cyl
{
	/// <summary>
	/// View onto the base plane: the section centres of each plot seen along the cylinder axis,
	/// with the X and Y axes. It has no unit; the centres are scaled to fill the view.
	/// </summary>
	public class BasisView : HorCylPlotView
	{
		private AxisSet3D _axes = AxisSet3D.XY;

		public BasisView()
		{
		}
		public BasisView(CylPlotViews views) : base(views)
		{
		}

		[Category("Axes")]
		public override AxisSet3D Axes
		{
			get { return _axes; }
			set
			{
				if (_axes != value)
				{
					_axes = value;
					FireChangedEvent();
				}
			}
		}

		protected override void DrawPlot(IGraphics g, object context, IParallelProjection project)
		{
			if (Util.Math.LessEps(ClientWidth) || Util.Math.LessEps(ClientHeight) || Plots == null)
			{
				return;
			}

			float cx = ClientWidth / 2, cy = ClientHeight / 2;
			// Half of the smaller side, so the axes fit both ways; a 200 x 100 view gives cx 100,
			// cy 50, len 50.
			float len = Math.Min(cx, cy);
			float arr = 2 * len * _arrLen;

			if (_axisPen != null)
			{
				if ((_axes & AxisSet3D.X) != 0)
				{
					g.DrawLine(_axisPen, cx - len, cy, cx + len, cy);
					g.DrawLine(_axisPen, cx + len, cy, cx + len - arr, cy - arr / 3);
					g.DrawLine(_axisPen, cx + len, cy, cx + len - arr, cy + arr / 3);
				}
				if ((_axes & AxisSet3D.Y) != 0)
				{
					g.DrawLine(_axisPen, cx, cy + len, cx, cy - len);
					g.DrawLine(_axisPen, cx, cy - len, cx - arr / 3, cy - len + arr);
					g.DrawLine(_axisPen, cx, cy - len, cx + arr / 3, cy - len + arr);
				}
			}

			// The largest centre offset of all sections fills 80 % of the half view.
			double max = 0;
			for (int i = 0; i < Plots.Count; i++)
			{
				CylPlot plot = Plots[i] as CylPlot;
				if (plot == null) continue;
				for (int k = 0; k < plot.Curves.Count; k++)
				{
					Transform3D t = plot.Curves.GetByIndex(k).Transform;
					max = Math.Max(max, Math.Sqrt(t.XOffset * t.XOffset + t.YOffset * t.YOffset));
				}
			}
			// With a largest offset of 10 and len 50, the scale is 4, so that point lies 40 from
			// the centre. When all offsets are 0, the scale is 0 and every point lands on the
			// centre.
			float scale = max > 0 ? (float)(0.8 * len / max) : 0;

			Pen pen = Attributes != null ? Attributes.CurvePen : null;
			if (pen == null) pen = _axisPen;
			// Without a curve pen and an axis pen, nothing is drawn at all.
			if (pen == null) return;

			for (int i = 0; i < Plots.Count; i++)
			{
				CylPlot plot = Plots[i] as CylPlot;
				if (plot == null || plot.Curves.Count == 0) continue;
				PointF[] pts = new PointF[plot.Curves.Count];
				for (int k = 0; k < pts.Length; k++)
				{
					Transform3D t = plot.Curves.GetByIndex(k).Transform;
					// Screen Y grows downward, so YOffset is subtracted to point Y up.
					pts[k] = new PointF(cx + (float)t.XOffset * scale, cy - (float)t.YOffset * scale);
					// The dot shows each centre, even for a single section where no line is drawn.
					g.FillEllipse(pen.Brush, pts[k].X - 0.5f, pts[k].Y - 0.5f, 1f, 1f);
				}
				if (pts.Length > 1)
				{
					g.DrawLines(pen, pts);
				}
			}
		}
	}
}
