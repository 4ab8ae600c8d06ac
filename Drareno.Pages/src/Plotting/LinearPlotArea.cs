/*
 * Lays out and draws a set of linear plots. Before any drawing, it can give all plots a shared
 * axis range, and it assigns each axis its paper span from the plot rectangle minus padding. Then,
 * for each plot, it draws an optional design frame, the axes and legends, and finally the content
 * clipped to the padded rectangle. The X scaling settings are held here, and Y scaling comes
 * through the inherited YScale and YPScale.
 */
using System;
using System.Drawing;
using Drareno.Collections;
using Drareno.Drawing;
using Drareno.Drawing3D;
using Drareno.Pages;
using Drareno.Util;

namespace Drareno.Plotting
{
    /// <summary>X-Y-plot.</summary>
    public class LinearPlotArea : PlotArea
    {
        private PaperScaleAttrib _pscaleX;
        private ScaleAttrib _scaleX;

        /// <summary>Constructor</summary>
        public LinearPlotArea()
        {
            // The element type is set to LinearPlot, which the `as LinearPlot` casts throughout
            // this class depend on.
            Plots.ElementType = typeof(LinearPlot);
            _pscaleX = new PaperScaleAttrib();
            _scaleX = new ScaleAttrib(false, -1f);
        }
    
        /// <summary>Scaling of horizontal axes</summary>
        public PaperScaleAttrib XPScale
        {
            get { return _pscaleX; }
            // Copies into the existing instance, so references handed out earlier stay valid.
            set { _pscaleX.Set(value); }
        }

        /// <summary>Scaling of horizontal axes</summary>
        public ScaleAttrib XScale
        {
            get { return _scaleX; }
            set
            {
                _scaleX.Set(value);
                // Turning unification off clears FixedScale on every X axis, so each plot scales
                // on its own again.
                if (!_scaleX.Unify)
                {
                    for (int i = 0; i < Plots.Count; i++)
                    {
                        Plot2D pl = Plots[i] as Plot2D;
                        pl.XAxis.FixedScale = _scaleX.Unify;
                    }
                }
            }
        }
		#region auxiliary methods
		/// <summary>
		/// The ranges start at opposite extremes and are passed by reference through every plot's
		/// AutoScaleAll before any axis is changed. The second loop then gives each plot the same
		/// fixed range, in max-to-min order for reversed axes.
		/// </summary>
		private void UnifyScales()
		{
			if (XScale.Unify || YScale.Unify)
			{
				float xMin = float.MaxValue;
				float xMax = float.MinValue;
				float yMin = float.MaxValue;
				float yMax = float.MinValue;
				for (int i = 0; i < Plots.Count; i++)
				{
					LinearPlot lp = Plots[i] as LinearPlot;
					lp.AutoScaleAll(ref xMin, ref xMax, ref yMin, ref yMax);
				}
				for (int i = 0; i < Plots.Count; i++)
				{
					LinearPlot lp = Plots[i] as LinearPlot;
					if (XScale.Unify)
					{
						lp.XAxis.FixedScale = true;
						if (lp.XAxis.IsReversed)
						{
							lp.XAxis.SetM(xMax, xMin);
						}
						else
						{
							lp.XAxis.SetM(xMin, xMax);
						}
					}
					if (YScale.Unify)
					{
						lp.YAxis.FixedScale = true;
						if (lp.YAxis.IsReversed)
						{
							lp.YAxis.SetM(yMax, yMin);
						}
						else
						{
							lp.YAxis.SetM(yMin, yMax);
						}
					}
				}
			}
		}
		/// <summary>
		/// Half the padding goes on each side. For example, a plot with X 10, Width 100 and padX 20
		/// gets an X axis spanning 20 to 100.
		/// </summary>
		private void UpdateAxesPScale(float padX, float padY)
		{
			for (int i = 0; i < Plots.Count; i++)
			{
				LinearPlot lp = Plots[i] as LinearPlot;
				float x1 = lp.X + padX / 2f;
				float x2 = x1 + lp.Width - padX;
				float y1 = lp.Y + padY / 2f;
				float y2 = y1 + lp.Height - padY;
				lp.XAxis.SetP(x1, x2);
				lp.YAxis.SetP(y1, y2);
			}
		}
		#endregion

		#region Drawing methods
		/// <summary>Draws plot object.</summary>
		/// <param name="gc">Graphics device</param>
		/// <param name="width">Width of plot area in paper coordinates</param>
		/// <param name="height">Height of plot area in paper coordinates</param>
		/// <param name="context">Context of the drawing method</param>
		public override void Draw(IGraphics gc, float width, float height, object context)
		{
			if (!Visible)	{ return; }
			// fdc is only dereferenced when flag is set, so the frame path assumes the context is
			// a FrameDrawContext.
			FrameDrawContext fdc = context as FrameDrawContext;
			bool flag;
			float padX, padY;
			GetContextAttributes(context, out flag, out padX, out padY);
			// Order matters: axis ranges are unified first, then paper spans are set, then
			// SetScale runs per plot, and all of this happens before any drawing.
			UnifyScales();
			if (Plots.Count > 0)
			{
				PaperScaleAttrib xpa = XPScale;
				PaperScaleAttrib ypa = YPScale;
				float fx = XScale.UnifiedPosition;
				float fy = YScale.UnifiedPosition;
				UpdateAxesPScale(padX, padY);
				for (int i = 0; i < Plots.Count; i++)
				{
					LinearPlot lp = Plots[i] as LinearPlot;
					lp.SetScale(XPScale, YPScale, fx, fy);
					float x0 = lp.X;
					float y0 = lp.Y;
					float w = lp.Width;
					float h = lp.Height;
					float bx0 = x0 + padX / 2f;
					float by0 = y0 + padY / 2f;
					if (flag)
					{
						// draw frame
						String info = "[" + Strings.Format(x0) + ";" + Strings.Format(y0) + "]";
						Font f = fdc.GetFont("Design.TextFont");
						Font sf = FontInfo.ScaleFont(gc, f);
						Brush b = fdc.GetBrush("Design.TextBrush");
						gc.DrawString(info, sf, b, x0, y0);
						// ScaleFont may return the same font; only a newly created font is
						// disposed.
						if (f != sf) { sf.Dispose(); }
						Pen p1 = fdc.GetPen("Design.AreaPen");
						gc.DrawRectangle(p1, x0, y0, w, h);
						Pen p2 = fdc.GetPen("Design.ClipPen");
						if (p2 != null)
						{
							float wi = w - padX;
							float he = h - padY;
							gc.DrawRectangle(p2, bx0, by0, wi, he);
						}
					}
					// Axes and legends are drawn before clipping is applied, so they can lie in
					// the padding outside the content rectangle.
					lp.DrawAxes(gc, bx0, by0);
					lp.DrawLegends(gc, fdc);
					Region saveRegion = null;
					if (lp.Clip)
					{
						// The current clip is cloned and narrowed to the padded rectangle, then
						// restored after drawing so the next plot is not limited by this one's
						// rectangle.
						saveRegion = gc.Clip;
						Region reg = saveRegion.Clone();
						float wi = w - padX;
						float he = h - padY;
						reg.Intersect(new RectangleF(bx0, by0, wi, he));
						gc.Clip = reg;
					}
					lp.Draw(gc, this);
					if (saveRegion != null) { gc.Clip = saveRegion; }
				}
			}
		}
		#endregion
	}
}
