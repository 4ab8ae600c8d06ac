/*
 * Draws polar plots inside a square centred in the given size. Draw first unifies Y scales across
 * plots if that is requested, then fits every plot's axes to the same square. For each plot it
 * then draws any design outlines, clips to a ring-like region and draws the data. With the clip
 * restored, it draws that plot's axes and legends.
 */
using System;

using Drareno.Pages;
using Drareno.Collections;
using Drareno.Drawing;

namespace Drareno.Plotting
{
	public class PolarPlotArea: PlotArea
	{
		static readonly float SQRT2 = (float)Math.Sqrt(2);
		
		public PolarPlotArea()
		{
			Plots.ElementType = typeof(PolarPlot);
		}
		
		/// <summary>
		/// yMin and yMax start at opposite extremes and are passed by reference through every plot.
		/// The values left after the last plot are fixed on every Y axis, swapped for reversed
		/// axes.
		/// </summary>
		void UnifyScales()
		{
			if(YScale.Unify)
			{
				float yMin = float.MaxValue;
				float yMax = float.MinValue;
				
				for(int i=0;i<Plots.Count;i++)
				{
					PolarPlot plot = Plots[i] as PolarPlot;
					
					plot.AutoScaleAll(ref yMin, ref yMax);
				}
				
				for(int i=0;i<Plots.Count;i++)
				{
					PolarPlot plot = Plots[i] as PolarPlot;
					
					plot.YAxis.FixedScale = true;
					
					if(plot.YAxis.IsReversed)
					{
						plot.YAxis.SetM(yMax, yMin);
					}
					else
					{
						plot.YAxis.SetM(yMin, yMax);
					}
				}
			}
		}
		
		/// <summary>
		/// When w and h differ, the area shrinks to a centred square of side min(w,h). For w=400
		/// and h=300 this gives d=300, l=50, r=350, t=0 and b=300, and the X axis sits at yx=150.
		/// </summary>
		void UpdateAxesPScale(float w, float h)
		{
			float l = 0;
			float r = w;
			float t = 0;
			float b = h;
			
			if(Util.Math.AbsGreaterDelta(w-h))
			{
				float d = Math.Min(w,h);
				
				l = (w-d)/2;
				t = (h-d)/2;
				r = l+d;
				b = t+d;
			}
			
			float yx = t+(b-t)/2;
			
			for(int i=0;i<Plots.Count;i++)
			{
				PolarPlot plot = Plots[i] as PolarPlot;
				
				plot.XAxis.SetP(l,r);
				((PolarPlotXAxis)plot.XAxis).SetPYOfXAxis(yx);
				plot.YAxis.SetP(t,b);
			}
		}
		
		public override void Draw(IGraphics gc, float width, float height, object context)
		{
			if(!Visible)
			{
				return;
			}
			
			bool clipRect;
			float clipInsetX;
			float clipInsetY;
			
			GetContextAttributes(context, out clipRect, out clipInsetX, out clipInsetY);			
			
			FrameDrawContext c = context as FrameDrawContext;
			
			UnifyScales();
			
			if(Plots.Count > 0)
			{
				UpdateAxesPScale(width, height);
				
				System.Drawing.Region old = gc.Clip;
				
				for(int i=0;i<Plots.Count;i++)
				{
					PolarPlot plot = Plots[i] as PolarPlot;
					
					// Design annotation: prints the plot's X and Y as "[X-Y]" at the corner of the
					// outer square and outlines that square. It then outlines the inner square and
					// prints the label again at its corner.
					if(clipRect)
					{
						float midX = plot.XAxis.PMid;
						float midY = plot.YAxis.PMid;
						float rc = ((PolarPlotYAxis)plot.YAxis).PRight;
						
						System.Drawing.RectangleF rcA = new System.Drawing.RectangleF(midX-rc, midY-rc, rc+rc, rc+rc);
						
						string xy = "[" + Drareno.Util.Strings.Format((double)plot.X) + "-" + Drareno.Util.Strings.Format((double)plot.Y) + "]";
						
						System.Drawing.Font font = FontInfo.ScaleFont(gc, c.GetFont("Design.TextFont"));
						System.Drawing.Font fontScaled = FontInfo.ScaleFont(gc, font);
						System.Drawing.Brush brush = c.GetBrush("Design.TextBrush");
						
						gc.DrawString(xy, fontScaled, brush, rcA.X, rcA.Y);
						
						if(fontScaled != font)
						{
							fontScaled.Dispose();
						}
						
						System.Drawing.Pen pen = c.GetPen("Design.ClipPen");
						
						if(pen != null)
						{
							gc.DrawRectangle(pen, rcA.X, rcA.Y, rcA.Width, rcA.Height);
						}
						
						rc = ((PolarPlotYAxis)plot.YAxis).PLeft / SQRT2;
						rcA.X = midX - rc;
						rcA.Y = midY - rc;
						rcA.Width = rc + rc;
						rcA.Height = rc + rc;
						
						System.Drawing.Pen penA = c.GetPen("Design.AreaPen");
						
						if(penA != null)
						{
							gc.DrawRectangle(penA, rcA.X, rcA.Y, rcA.Width, rcA.Height);
						}
						
						gc.DrawString(xy, font, brush, rcA.X, rcA.Y);						
					}
					
					// The clip is the square around the circle of radius PRight, minus the square
					// inside the circle of radius PLeft. That inner square's half side is
					// PLeft/√2, so PLeft=100 gives about 70.7.
					if(plot.Clip)
					{
						float midX = plot.XAxis.PMid;
						float midY = plot.YAxis.PMid;
						float rc = ((PolarPlotYAxis)plot.YAxis).PRight;;
						
						System.Drawing.RectangleF rcA = new System.Drawing.RectangleF(midX-rc, midY-rc, rc+rc, rc+rc);
						
						gc.SetClip(rcA, System.Drawing.Drawing2D.CombineMode.Intersect);
						
						rc = ((PolarPlotYAxis)plot.YAxis).PLeft / SQRT2;
						rcA.X = midX - rc;
						rcA.Y = midY - rc;
						rcA.Width = rc + rc;
						rcA.Height = rc + rc;
						
						gc.SetClip(rcA, System.Drawing.Drawing2D.CombineMode.Exclude);
					}
					
					plot.Draw(gc, this);
					
					// The clip is reset before the axes and legends are drawn, so they are not cut
					// off. It is restored only when the graphics had a clip to begin with.
					if(old != null)
					{
						gc.SetClip(old, System.Drawing.Drawing2D.CombineMode.Replace);
					}
					
					plot.DrawAxes(gc);
					plot.DrawLegends(gc, c);
				}
			}
		}
	}
}
