/*
 * Polar plot whose Y axis carries the radial scale and whose X axis supplies the midpoint and the
 * position of the horizontal axis line. AutoScale gathers the radial range from curves, shifted
 * curves and scaled circles and applies it to the Y axis. AutoScaleAll also merges that range into
 * a range held by the caller. Drawing runs from auto-scaling to setting the paper scale, then
 * curves, then circles and labels, and axes and legends are drawn separately once the scale is
 * usable.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Xml;

using Drareno.Drawing;
using Drareno.Drawing.Design;
using Drareno.Pages;

namespace Drareno.Plotting
{
	public class PolarPlot : Plot2D
	{
		//////// Constructors ////////
		public PolarPlot() : base()
		{
			_xAxis = new PolarPlotXAxis();
			_yAxis = new PolarPlotYAxis();
		}

		//////// Properties ////////
		public override SizeF Size{
			get{ 
				// The plot is square, with both sides equal to the Y axis paper extent.
				return new SizeF(_yAxis.PDelta, _yAxis.PDelta); 
			}
		}
		public override PlotAxis XAxis{
			get{ 
				return _xAxis;
			}
		}
		public override PlotAxis YAxis{
			get{ 
				return _yAxis;
			}
		}
		[Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
		public override ICollection AliasElements{
			get{ 
				ArrayList alias = (ArrayList)base.AliasElements;
				alias.Add(_xAxis);
				alias.Add(_yAxis);
				return alias;
			}
		}

		//////// Methods ////////
		internal void SetRad(float r1, float r2)
		{
			float rad;
			// r1 becomes both the inner radius and X, and r2 becomes both the outer radius and Y.
			_yAxis.R1 = rad = r1;
			X = rad;
			_yAxis.R2 = rad = r2;
			Y = rad;
		}
		////
		public void AutoScaleAll(ref float ym1, ref float ym2)
		{
			SetFloatScales();
			// Without curves, shifted curves or circles, the caller's range is left unchanged.
			if(Curves.Count > 0 || ShiftedCurves.Count > 0 || ScaledCircles.Count > 0){
				AutoScale();
				float m1 = _yAxis.M1;
				float m2 = _yAxis.M2;
				// A reversed axis has M1 greater than M2, so the two are swapped. For example,
				// M1=10 and M2=2 give 2 and 10, and a caller range of 5..8 widens to 2..10.
				if(_yAxis.IsReversed){
					float temp = m1;
					m1 = m2;
					m2 = temp;
				}
				ym1 = Math.Min(ym1, m1);
				ym2 = Math.Max(ym2, m2);
			}
		}	
		private bool AutoScale()
		{
			bool done = YAxis.AutoScale && !YAxis.FixedScale;
			if(done){
				bool spread = false;
				// The range starts inverted so that any value from a collection replaces it, and
				// m1 still at MaxValue means no collection supplied a value.
				float m1 = float.MaxValue;
				float m2 = float.MinValue;
				Curves.GetRScale(ref m1, ref m2, ref spread);
				ShiftedCurves.GetRScale(ref m1, ref m2, ref spread);
				ScaledCircles.GetRScale(ref m1, ref m2, ref spread);
				if(spread && !YAxis.FixedScale && m1 != float.MaxValue){
					_yAxis.SetM(m1, m2);
					// The horizontal axis line is placed at the middle of the range. For example,
					// 2 and 10 give 6.
					_xAxis.MYOfXAxis = (m1 + m2) / 2;
				}
			}
			return done;
		}
		////
		public void DrawAxes(IGraphics gc)
		{
			if(IsScaleOk){
				int i = 0;

				while(i < this.Curves.Count){
					PlotCurve curve = this.Curves[i];
					// Curve offsets are converted to paper distances from the centre, with the Y
					// offset subtracted and the X offset added.
					float xo = _xAxis.PMid + _yAxis.PDis(curve.XOffset);
					float yo = _yAxis.PMid - _yAxis.PDis(curve.YOffset);
					curve.DrawOffsetMarker(gc, xo, yo);
					i++;
				}
				_yAxis.DrawBar(gc, 0, 0);
				float xMid = _xAxis.PMid;
				// The paper position of the X axis level on the Y scale is used as the row for the
				// horizontal axis and its tics.
				float yMid = _yAxis.P(_xAxis.MYOfXAxis);
				_xAxis.DrawAndLabelTics(gc, yMid, _yAxis);
				_yAxis.DrawAndLabelTics(gc, xMid, _xAxis);
				_xAxis.DrawAxis(gc, yMid);
				_yAxis.DrawAxis(gc, xMid);
	
			}
		}
		////
		public void DrawLegends(IGraphics gc, FrameDrawContext fdc)
		{
			if(IsScaleOk){
				if(Curves.Count > 0){
					for(int i = 0; i < Curves.Count; i++){
						PlotCurve curve = this.Curves[i];
						curve.DrawLegends(gc, fdc, _xAxis, _yAxis);
					}
				}
			}
		}
		////
		public void Draw(IGraphics gc, PlotArea area)
		{
			DrawCurves(gc, area);
			if(IsScaleOk){
				// Circles and labels do not trigger AutoScale here, so when there are no curves
				// they use the Y axis range already set.
				ScaledCircles.DrawPolar(gc);
				ScaledLabels.DrawPolar(gc);
			}
		}
		private void DrawCurves(IGraphics gc, PlotArea area)
		{
			if(this.Curves.Count < 1 && this.ShiftedCurves.Count < 1){
				// With no curves, only the paper scale is updated and the range is left as it was.
				_yAxis.SetPaperSizeScale(area.YPScale);
			}else{
				// AutoScale runs before the paper scale is set, so the new range is in place when
				// curves are drawn.
				AutoScale();
				_yAxis.SetPaperSizeScale(area.YPScale);
				if(IsScaleOk){
					// The begin and end section markers are resolved once against the area's
					// markers and shared by every curve.
					IMarker beginM = this.SectionMarkers.GetBegin(area.SectionMarkers);
					IMarker endM = this.SectionMarkers.GetEnd(area.SectionMarkers);
					int i = 0;
					while(i < this.Curves.Count){
						PlotCurve curve = this.Curves[i];
						curve.Draw(gc, 
							area.PlotAttribs, _xAxis, _yAxis, beginM, endM);
						i++;
					}
					i = 0;
					while(i < this.ShiftedCurves.Count){
						PlotShiftedCurve sc = this.ShiftedCurves[i];
						sc.Draw(gc, area.PlotAttribs, _xAxis, _yAxis);
						i++;
					}
				}
			}
		}
		
		//////// Data members ////////
		private PolarPlotXAxis _xAxis;
		private PolarPlotYAxis _yAxis;

	}
}
