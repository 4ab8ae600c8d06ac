/*
 * Holds the points of one plotted curve together with its CurveStyle flags, draws it on linear or
 * polar axes, and reports the value extents used to scale those axes. Draw stores the attribute
 * proxy first, because every pen and marker lookup goes through it. Good points use their own
 * curve or deviation attribute index, other points use the bad-point attribute of their class, and
 * missing attributes or pens fall back to default pens. The style bits decide which passes run:
 * bar or step chart, mean curve, deviation curve with sign-based filling, and peak lines. GetYForM
 * and GetRForA interpolate along point segments so that legends can be placed on the curve.
 */
using Drareno.Collections;
using Drareno.Drawing;
using Drareno.Util;
using Drareno.Pages;
using Drareno.Alias;
using Drareno.Drawing.Design;
using System.ComponentModel;
using System;
using Math = System.Math;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using Drareno.Pages;

namespace Drareno.Plotting
{
	/// <summary>
	/// Contains all we need to draw plot curves:
	/// - base points
	/// - deviations
	/// - peaks
	/// </summary>
	public class PlotCurve:BaseCurve,IAliasCollection
	{
		/// <summary>
		/// Point storage. Its Closed flag, set in the constructor, decides whether the
		/// interpolation searches also test the segment from the last point back to the first.
		/// </summary>
		private PlotPointCollection _points;

		/// <summary>
		/// Attribute index resolved through the proxy for DefaultDevPen, and for deviation markers
		/// when a point yields no attribute of its own.
		/// </summary>
		private int         _devAtt;
		private int         _peakAtt;
		/// <summary>
		/// Serves two roles: the fixed peak length, and the bar or step width in y-axis data units.
		/// When AbsGreaterDelta(PeakLen) is false, each peak uses its point's deviation instead.
		/// </summary>
		private float       _peakLen;
		/// <summary>
		/// Bit set tested by HasStyle; a new curve starts with only DrawCurve set.
		/// </summary>
		private CurveStyle _drawFlags;

		/// <summary>
		/// takes simple plain curve
		/// </summary>
		public PlotCurve():this(false) {}

		/// <summary>
		/// is normally used for polynominals etc
		/// </summary>
		/// <param name="closed"></param>
		public PlotCurve(bool closed) 
		{
			// Within this class the closed flag only affects the wrap-around segment in GetYForM
			// and GetRForA.
			_points = new PlotPointCollection(closed);
			_devAtt = 0;
			_peakAtt = 0;
			_peakLen = 0.0f;
			_drawFlags =CurveStyle.DrawCurve;
		}

		#region IAliasCollection Implementation
		[Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
		[Category("Alias")]
		public ICollection AliasElements 
		{
			get 
			{
				// A fresh list is built on each read: the point collection as one element,
				// followed by every legend. Adding or removing list entries therefore leaves the
				// curve unchanged.
				ArrayList lst=new ArrayList();
				lst.Add(Points);
				lst.AddRange(Legends);
				return lst;
			}
		}
		#endregion

		#region overwrites
		public override PlotPointCollection Points 
		{
			get{return _points;}
		}
		#endregion

		#region properties
		/// <summary>
		/// Read and written through GetUseForScale/SetUseForScale with the Bad mode. When true,
		/// points that are not good also contribute their y values to GetScale and their deviated
		/// radius to GetRScale.
		/// </summary>
		internal bool UseForScaleBad 
		{
			get 
			{
				return GetUseForScale(UseForScaleMode.Bad);
			}
			set 
			{
				SetUseForScale(UseForScaleMode.Bad,value);
			}
		}

		[Category("Drawing")]
		public CurveStyle CurveStyle 
		{
			get 
			{
				return _drawFlags;
			}
			set 
			{
				_drawFlags = value;
			}
		}

		[Category("Peak")]
		public float PeakLen 
		{
			get 
			{
				return _peakLen;
			}
			set 
			{
				_peakLen = value;
			}
		}

		/// <summary>
		/// Index into the proxy's point attributes, used only to find the peak pen.
		/// </summary>
		[Category("Peak")]
		[TypeConverter(typeof(PlotAttribConverter))]
		public int PeakAttrib 
		{
			get 
			{
				return _peakAtt;
			}
			set 
			{
				_peakAtt = value;
			}
		}

		[Category("Peak")]
		[TypeConverter(typeof(PenConverter))]
		[Editor(typeof(PenEditor),typeof(UITypeEditor))]
		public Pen DefaultPeakPen
		{
			// Before Draw has set a proxy, or when the attribute or its pen is null, the shared
			// default pen is returned.
			get 
			{
				if(_proxy!=null) 
				{
					PlotAttrib pa=_proxy.GetPointAttrib(_peakAtt);
					if(pa!=null && pa.Pen!=null) 
					{
						return pa.Pen;
					}
				}
				return PenContainer.Instance.Default;
			}
		}


		/// <summary>
		/// This curve-level index is separate from each point's own DevAttrib, which GetDevAttrib
		/// checks first.
		/// </summary>
		[Category("Deviation")]
		[TypeConverter(typeof(PlotAttribConverter))]
		public int DevAttrib 
		{
			get 
			{
				return _devAtt;
			}
			set 
			{
				_devAtt = value;
			}
		}

		[Category("Deviation")]
		[TypeConverter(typeof(PenConverter))]
		[Editor(typeof(PenEditor),typeof(UITypeEditor))]
		public Pen DefaultDevPen
		{
			// Besides the deviation pen, this also outlines filled bars and steps, so the outlines
			// stand out from fills drawn with the point pens.
			get 
			{
				if(_proxy!=null) 
				{
					PlotAttrib pa=_proxy.GetPointAttrib(_devAtt);
					if(pa!=null && pa.Pen!=null) 
					{
						return pa.Pen;
					}
				}
				return PenContainer.Instance.Default;
			}
		}

		#endregion

		#region helper methods
		public bool HasStyle(CurveStyle style) 
		{
			// True when any bit of style is set, so an OR of flags tests for at least one of them,
			// not all. For example, HasStyle(DrawDevCurve | FillPositive) is true with only
			// FillPositive set.
			return ((_drawFlags & style) != 0);
		}

		PlotAttrib GetDevAttrib(PlotPoint pt)
		{
			// Good points use their own DevAttrib, and 0 there means no attribute (null), so
			// callers fall back to defaults. Other points always get the bad-point attribute of
			// their class. The proxy must already be set, which Draw does first.
			if(pt.IsGood)
			{
				if(pt.DevAttrib!=0) 
				{
					return _proxy.GetPointAttrib(pt.DevAttrib);
				}
				else return null;
			}
			else
			{
				return _proxy.GetBadPointAttrib(pt.Class);
			}
		}
		
		PlotAttrib GetCrvAttrib(PlotPoint pt)
		{
			// Same rule as GetDevAttrib, applied to the curve attribute index.
			if(pt.IsGood)
			{
				if(pt.CurveAttrib!=0) 
				{
					return _proxy.GetPointAttrib(pt.CurveAttrib);
				} 
				else return null;
			}
			else
			{
				return _proxy.GetBadPointAttrib(pt.Class);
			}
		}
		
		#region new attrib helper
		Pen GetCurvePen(PlotPoint pt)
		{
			PlotAttrib attrib=GetCrvAttrib(pt);
			// Falls back to the inherited DefaultCurvePen when the point has no attribute or the
			// attribute has no pen.
			return (attrib!=null && attrib.Pen!=null)? attrib.Pen: DefaultCurvePen;
		}

		Pen GetDevPen(PlotPoint pt)
		{
			PlotAttrib attrib=GetDevAttrib(pt);
			return (attrib!=null && attrib.Pen!=null)? attrib.Pen: DefaultDevPen;
		}

		/// <summary>
		/// Gets the Marker for the global Markers
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		IMarker GetMarker(int id)
		{
			PlotAttrib attrib=_proxy.GetPointAttrib(id);
			// Null when the id resolves to no attribute, so DrawMarker then receives a null
			// marker.
			return attrib!=null? attrib.Marker : null;
		}
		#endregion

		#endregion
		
		#region implements the prim methods
		/// <summary>
		/// with deviations or fill flags xmax and xmin will be calculated
		/// from point.X+factor*point.Deviation
		/// </summary>
		/// <param name="xmin"></param>
		/// <param name="xmax"></param>
		/// <param name="ymin"></param>
		/// <param name="ymax"></param>
		public override void GetScale(out float xmin, out float xmax, out float ymin, out float ymax)
		{
			// Bounds start inverted so the first point sets them. With no points the outputs stay
			// at MaxValue/MinValue, leaving min greater than max.
			ymin=xmin=float.MaxValue;
			ymax=xmax=float.MinValue;
			// If any of these three flags is set, deviated positions also widen the extents.
			bool has= HasStyle(CurveStyle.DrawDevCurve | CurveStyle.FillNegative | CurveStyle.FillPositive);

			float get_x;
			float get_y;
			for(int i=0;i<_points.Count;i++)
			{
				PlotPoint pt=_points[i];
				get_x=pt.X;
				if(get_x < xmin) xmin=get_x;
				if(get_x > xmax) xmax=get_x;

				if(has)
				{
					// The offset handed to GetDevX is deviation times _devFac; for example, factor
					// 2 and deviation 0.5 give 1.
					get_x=pt.GetDevX(_devFac*pt.Deviation);
					if(get_x < xmin) xmin=get_x;
					if(get_x > xmax) xmax=get_x;
				}

				// x always counts. y and the deviated y count only for good points, unless
				// UseForScaleBad is set.
				if(pt.IsGood || UseForScaleBad)
				{
					get_y=pt.Y;
					if(get_y < ymin) ymin=get_y;
					if(get_y > ymax) ymax=get_y;

					if(has)
					{
						get_y=pt.GetDevY(_devFac*pt.Deviation);
						if(get_y < ymin) ymin=get_y;
						if(get_y > ymax) ymax=get_y;
					}
				}
			}
		}

		/// <summary>
		/// Calculates the y value for the given m value in the x scale
		/// method help to iterate polynomial approximations
		/// </summary>
		/// <param name="mx">m value on the x scale</param>
		/// <param name="y">y value</param>
		/// <param name="usedev">flag for deviation</param>
		/// <returns></returns>
		public bool GetYForM(float mx,ref float y,bool usedev)
		{
			bool has=false;
			if(_points.Count>0) 
			{
				// Segments i→i+1 are tested in stored order and the first hit ends the search.
				// With a repeated or boundary x the earlier segment wins: for m equal to a shared
				// x, the segment ending there matches before the one starting there. A single
				// point forms no segment, and y is left untouched when nothing matches.
				for(int i=0;!has && i<_points.Count-1;i++)
				{
					has=GetYForM(i,mx,ref y,usedev);
				}
				//if not found now wrap arround for last one
				if(!has && _points.Closed)
				{
					has=GetYForM(_points.Count-1,mx,ref y,usedev);
				}
			}
			return has;
		}

		private bool GetYForM(int p1,float m,ref float y,bool usedev)
		{
			PlotPoint pt=_points[p1];
			float x1=pt.X;
			float y1=pt.Y;
			// With usedev both ends move to their deviated positions before the range test, so the
			// search runs along the deviation curve rather than the mean curve.
			if(usedev) 
			{
				x1 = pt.GetDevX(_devFac*pt.Deviation);
				y1 = pt.GetDevY(_devFac*pt.Deviation);
			}
			pt=_points[(p1+1) % _points.Count];
			float x2=pt.X;
			float y2=pt.Y;
			if(usedev) 
			{
				x2 = pt.GetDevX(_devFac*pt.Deviation);
				y2 = pt.GetDevY(_devFac*pt.Deviation);
			}

			// The test needs x1 <= m <= x2, so a segment stored with falling x never matches. y is
			// written only on a hit, so the caller's value survives a miss.
			bool has = (m >= x1 && m <= x2);
			if(has) 
			{
				y=(float)Drareno.Util.Math.InterpolateLinear(m,x1,y1,x2,y2);
			}
			return has;
		}


		/// <summary>
		/// with deviations or fill flags rmin and rmax will be calculated
		/// we override it from the base class cause we will have
		/// additional to take care of JEF-data with classification
		/// </summary>
		/// <param name="rmin"></param>
		/// <param name="rmax"></param>
		public override void GetRScale(out float rmin, out float rmax)
		{
			// Starts inverted like GetScale; with no points rmin stays above rmax.
			rmin=float.MaxValue;
			rmax=float.MinValue;

			bool has= HasStyle(CurveStyle.DrawDevCurve | CurveStyle.FillNegative | CurveStyle.FillPositive);

			float xo=XOffset;
			float yo=YOffset;

			for(int i=0;i<_points.Count;i++)
			{
				PlotPoint pt=_points[i];
				float x=pt.X;
				float y=pt.Y;
				float dev=pt.Deviation;
				// The point's X serves as the angle for CosF/SinF and its Y as the length. The
				// offset (XOffset, YOffset) is added before SqrAqBq reduces the pair to a radius.
				float cosx=Drareno.Util.Math.CosF(x);
				float sinx=Drareno.Util.Math.SinF(x);

				//Rade for mean curve
				float rx=xo+y*cosx;
				float ry=yo+y*sinx;
				float r=(float)Drareno.Util.Math.SqrAqBq(rx,ry);
				if(r < rmin) rmin=r;
				if(r > rmax) rmax=r;

				// Unlike GetScale, the mean radius counts for every point. Only the deviated
				// radius, y plus _devFac times the deviation along the same angle, is restricted
				// to good points or UseForScaleBad.
				if(has)
				{
					if(pt.IsGood  || UseForScaleBad)
					{
						y += _devFac*dev;
					
						rx=xo+y*cosx;
						ry=yo+y*sinx;
						r=(float)Drareno.Util.Math.SqrAqBq(rx,ry);
						if(r < rmin) rmin=r;
						if(r > rmax) rmax=r;
					}
				}
			}
		}
		
		/// <summary>
		/// Calculates the radius for the given angle m in the polar 
		/// scale method help to iterate polynomial approximations
		/// </summary>
		/// <param name="m">angle m value on the polar scale</param>
		/// <param name="rad">radius value</param>
		/// <param name="usedev">flag for deviation</param>
		/// <returns></returns>
		public bool GetRForA(float m,ref float rad,bool usedev)
		{
			bool has=false;
			if(_points.Count>0) 
			{
				// Same first-hit segment search as GetYForM, but over angles with radii as values.
				for(int i=0;!has && i<_points.Count-1;i++)
				{
					has=GetRForA(i,m,ref rad,usedev);
				}
				//if not found now wrap arround for last one
				if(!has && _points.Closed)
				{
					has=GetRForA(_points.Count-1,m,ref rad,usedev);
				}
			}
			return has;
		}
		
		private bool GetRForA(int p1,float m,ref float rad,bool usedev)
		{
			PlotPoint pt=_points[p1];
			float x1=pt.X;
			float y1=pt.Y;
			// Unlike the linear helper, usedev shifts only the radius by factor times deviation,
			// and the angle stays the point's X. Angles are compared raw, so a segment with x1 =
			// 350 and x2 = 10 has x1 > x2 and never matches.
			if(usedev) y1 += _devFac*pt.Deviation;
			pt=_points[(p1+1) % _points.Count];
			float x2=pt.X;
			float y2=pt.Y;
			if(usedev) y2 += _devFac*pt.Deviation;

			bool has = (m >= x1 && m <= x2);
			if(has) 
			{
				rad=(float)Drareno.Util.Math.InterpolateLinear(m,x1,y1,x2,y2);
			}
			return has;
		}
		#endregion

		#region draw helpers
		
		private void DrawCurveMarker(IGraphics g,PlotPoint pt,float x,float y)
		{
			PlotAttrib attrib = GetCrvAttrib(pt);
			// If the point yields an attribute, its marker is used even when that marker is null.
			// The curve-level _crvAtt marker applies only when there is no attribute at all.
			IMarker marker = (attrib!=null) ? attrib.Marker : GetMarker(_crvAtt);
			DrawMarker(g,marker,x,y);
		}

		private void DrawDeviationMarker(IGraphics g,PlotPoint pt,float x, float y)
		{
			PlotAttrib attrib = GetDevAttrib(pt);
			// Same fallback rule as DrawCurveMarker, using the deviation attribute and _devAtt.
			IMarker marker = (attrib!=null) ? attrib.Marker : GetMarker(_devAtt);
			DrawMarker(g,marker,x,y);
		}

		#endregion

		#region The IChartPartXXX implementation 

		public void Draw(IGraphics gc, PlotAttribProxy proxy,LinearPlotXAxis xAxis,LinearPlotYAxis yAxis,IMarker smb,IMarker sme)
		{
			// The proxy must be stored before any helper runs, because pen and marker lookups read
			// it. An empty curve draws nothing. Passes run in a fixed order, chart, mean curve,
			// deviation curve, then peaks, so later passes paint over earlier ones.
			PlotAttribProxy=proxy;
			if(Points.Count<1) return;

			// BarChart and StepCurve share one path; DrawVertChart swaps the roles of the axes.
			if(HasStyle(CurveStyle.BarChart) || HasStyle(CurveStyle.StepCurve))
			{
				if(!HasStyle(CurveStyle.DrawVertChart))
				{
					DrawHorChart(gc,xAxis,yAxis);
				}
				else
				{
					DrawVertChart(gc,xAxis,yAxis);
				}
			}

			if(HasStyle(CurveStyle.DrawCurve))
			{
				DrawCurve(gc,xAxis,yAxis,smb,sme);
			}
			
			if(HasStyle(CurveStyle.DrawDevCurve))
			{
				DrawDevCurve(gc,xAxis,yAxis,smb,sme);
			}
			
			Pen peak=DefaultPeakPen;
			if(HasStyle(CurveStyle.DrawPeaks) && peak!=null)
			{
				DrawPeaks(gc,xAxis,yAxis,peak);
			}
		}
		
		
#region BarChart and SteppedCurve

		void DrawHorChart(IGraphics gc, LinearPlotXAxis xAxis,LinearPlotYAxis yAxis)
		{
			bool hasum=HasStyle(CurveStyle.DrawOpenChart);
			bool hasfill=HasStyle(CurveStyle.FillChart);
			// Box width starts from the x axis PDiff as an upper bound and shrinks to the smallest
			// screen gap between consecutive points in stored order. For example, screen x of 10,
			// 30 and 35 gives 5, which the halving below turns into 2.5.
			float minxdiff=xAxis.PDiff; //we initialize our optimal width of the boxes with 
			
			PlotPoint fst, nxt;
			fst=_points[0]; //takes the first one to start
			for(int i=1;i<_points.Count;i++)
			{
				nxt=_points[i];
				//minimum coordinate difference
				minxdiff = Math.Min(minxdiff,Math.Abs(xAxis.P(fst.X)-xAxis.P(nxt.X)) );
				fst = nxt;
			}
			//
			// these are the half minimum distances to the points (minx) or for a defined width (macro width)
			//
			minxdiff /= 2; //as the above calculated 'minxdiff' is the distance between 2 pts we take the middle of it
			// If PeakLen maps to 8 px, macro is 4 and minx = Min(2.5, 4) = 2.5. A PeakLen of 0
			// gives macro 0, so minx is 0.
			float macro=xAxis.PDis(PeakLen) / 2; // half the set width
			float minx=Math.Min(minxdiff,macro); // either the set width or the maximum possible one
			
			//
			// Step
			//
			if(HasStyle(CurveStyle.StepCurve))
			{
				// Step mode: each box spans from the midpoint with the previous point to the
				// midpoint with the next one. The first and last boxes extend macro to each side
				// instead. The baseline is xAxis.Position mapped through the y axis.
				if(hasfill)
				{
					// filled bar of histogram like barchart
					for(int i=0;i<_points.Count;i++)
					{
						PlotPoint pt=_points[i];

						float py1=yAxis.P(xAxis.Position);
						float py2=yAxis.P(pt.Y);
						float px1=xAxis.P(pt.X)-macro;
						float px2=px1+macro+macro;

						if(i>0)
						{
							fst=_points[i-1];
							px1=(xAxis.P(fst.X)+xAxis.P(pt.X))/2;
						}
						if(i<_points.Count-1)
						{
							nxt=_points[i+1];
							px2=(xAxis.P(nxt.X)+xAxis.P(pt.X))/2;
						}
						Pen attrib=GetCurvePen(pt);
						// Fills are drawn before the outline loop so the outlines stay visible.
						// Min and Abs make bars below the baseline work as well.
						gc.FillRectangle(attrib.Brush,px1,Math.Min(py1,py2),px2-px1,Math.Abs(py2-py1));
					}
				}

				// Each step is an open four-point line: up the left edge, across the top, down the
				// right edge. With DrawOpenChart the vertical edges stop at the mean height shared
				// with the neighbour instead of the baseline, which joins the steps into one
				// profile.
				for(int i=0;i<_points.Count;i++)
				{
					PlotPoint pt=_points[i];

					float py1=yAxis.P(xAxis.Position);
					float py2=yAxis.P(pt.Y);
					float pyz=py1;
					float px1=xAxis.P(pt.X)-macro;
					float px2=px1+macro+macro;

					if(i>0)
					{
						fst=_points[i-1];
						px1=(xAxis.P(fst.X)+xAxis.P(pt.X))/2;
						if(hasum) py1=(yAxis.P(fst.Y)+yAxis.P(pt.Y))/2;
					}
					if(i<_points.Count-1)
					{
						nxt=_points[i+1];
						px2=(xAxis.P(nxt.X)+xAxis.P(pt.X))/2;
						if(hasum) pyz=(yAxis.P(nxt.Y)+yAxis.P(pt.Y))/2;
					}
					// When filled, outlines use DefaultDevPen. Otherwise the point's own curve pen
					// draws the outline.
					Pen attrib=hasfill? DefaultDevPen: GetCurvePen(pt);
					PointF[] pf=new PointF[4];
					pf[0]=new PointF(px1,py1);
					pf[1]=new PointF(px1,py2);
					pf[2]=new PointF(px2,py2);
					pf[3]=new PointF(px2,pyz);
					gc.DrawLines(attrib,pf);
				}
			}
				//
				// Bar
				//
			else if(minx < minxdiff || !hasum)
			{
				// Separate bars: used when the set half width is smaller than half the minimum
				// gap, or when DrawOpenChart is off. Each bar is centred on the point with half
				// width minx and runs from the baseline to the value.
				if(hasfill)
				{
					for(int i=0;i<_points.Count;i++)
					{
						PlotPoint pt=_points[i];

						float py1=yAxis.P(xAxis.Position);
						float px1=xAxis.P(pt.X);
						float py2=yAxis.P(pt.Y);

						Pen attrib=GetCurvePen(pt);
						gc.FillRectangle(attrib.Brush,px1-minx,Math.Min(py1,py2),minx+minx,Math.Abs(py2-py1));
					}
				}

				for(int i=0;i<_points.Count;i++)
				{
					PlotPoint pt=_points[i];

					float py1=yAxis.P(xAxis.Position);
					float px1=xAxis.P(pt.X);
					float py2=yAxis.P(pt.Y);

					Pen attrib=hasfill? DefaultDevPen: GetCurvePen(pt);
					PointF[] pf=new PointF[4];
					pf[0]=new PointF(px1-minx,py1);
					pf[1]=new PointF(px1-minx,py2);
					pf[2]=new PointF(px1+minx,py2);
					pf[3]=new PointF(px1+minx,py1);
					gc.DrawLines(attrib,pf);
				}
			}
			else
			{
				// DrawOpenChart with a set width at least half the minimum gap, so neighbouring
				// bars touch. An edge shared with a neighbour ends at the mean of the two heights
				// instead of the baseline.
				if(hasfill)
				{
					for(int i=0;i<_points.Count;i++)
					{
						PlotPoint pt=_points[i];

						float py1=yAxis.P(xAxis.Position);
						float px1=xAxis.P(pt.X);
						float py2=yAxis.P(pt.Y);

						Pen attrib=GetCurvePen(pt);
						gc.FillRectangle(attrib.Brush,px1-minx,Math.Min(py1,py2),minx+minx,Math.Abs(py2-py1));
					}
				}

				for(int i=0;i<_points.Count;i++)
				{
					PlotPoint pt=_points[i];

					float py1=yAxis.P(xAxis.Position);
					float pyz=py1;
					float px1=xAxis.P(pt.X);
					float py2=yAxis.P(pt.Y);
					if(i>0)
					{
						fst=_points[i-1];
						// minxdiff is already halved, so 2.1*minxdiff is about 1.05 minimum gaps.
						// With a 10 px gap the limit is 10.5: a neighbour 10 px away joins, one 20
						// px away does not.
						if(Math.Abs(xAxis.P(fst.X)-px1) <= 2.1*minxdiff)
						{
							py1=(yAxis.P(fst.Y)+py2)/2;
						}
					}
					if(i<_points.Count-1)
					{
						nxt=_points[i+1];
						if(Math.Abs(xAxis.P(nxt.X)-px1) <= 2.1*minxdiff)
						{
							pyz=(yAxis.P(nxt.Y)+py2)/2;
						}
					}

					Pen attrib=hasfill? DefaultDevPen: GetCurvePen(pt);
					PointF[] pf=new PointF[4];
					pf[0]=new PointF(px1-minx,py1);
					pf[1]=new PointF(px1-minx,py2);
					pf[2]=new PointF(px1+minx,py2);
					pf[3]=new PointF(px1+minx,pyz);
					gc.DrawLines(attrib,pf);
				}
			}
		}

		/// <summary>
		/// Mirror of DrawHorChart with the categories along y: spacing comes from screen y
		/// distances, and bars grow horizontally from yAxis.Position, mapped through the x axis, to
		/// each point's x.
		/// </summary>
		void DrawVertChart(IGraphics gc, LinearPlotXAxis xAxis,LinearPlotYAxis yAxis)
		{
			bool hasum=HasStyle(CurveStyle.DrawOpenChart);
			bool hasfill=HasStyle(CurveStyle.FillChart);
			float minxdiff=yAxis.PDiff; //we initialize our optimal width of the boxes with 
			
			PlotPoint fst, nxt;
			fst=_points[0]; //takes the first one to start
			for(int i=1;i<_points.Count;i++)
			{
				nxt=_points[i];
				//minimum coordinate difference
				minxdiff = Math.Min(minxdiff,Math.Abs(yAxis.P(fst.Y)-yAxis.P(nxt.Y)) );
				fst = nxt;
			}
			//
			// these are the half minimum distances to the points (minx) or for a defined width (macro width)
			//
			minxdiff /= 2; //as the above calculated 'minxdiff' is the distance between 2 pts we take the middle of it
			float macro=yAxis.PDis(PeakLen) / 2; // half the set width
			float minx=Math.Min(minxdiff,macro); // either the set width or the maximum possible one
			
			//
			// Step
			//
			if(HasStyle(CurveStyle.StepCurve))
			{
				// Names are swapped here: py1 is the screen x of the baseline, px1 the point's
				// screen x, and py2/px2 the two horizontal edges of the band, in screen y.
				if(hasfill)
				{
					// filled bar of histogram like barchart
					for(int i=0;i<_points.Count;i++)
					{
						PlotPoint pt=_points[i];

						float py1=xAxis.P(yAxis.Position);
						float px1=xAxis.P(pt.X);
						float py2=yAxis.P(pt.Y)+macro;
						float px2=py2-macro-macro;

						if(i>0)
						{
							fst=_points[i-1];
							py2=(yAxis.P(fst.Y)+yAxis.P(pt.Y))/2;
						}
						if(i<_points.Count-1)
						{
							nxt=_points[i+1];
							px2=(yAxis.P(nxt.Y)+yAxis.P(pt.Y))/2;
						}
						Pen attrib=GetCurvePen(pt);
						gc.FillRectangle(attrib.Brush,Math.Min(py1,px1),px2,Math.Abs(px1-py1),py2-px2);
					}
				}

				// The outline runs from the baseline (or the neighbour midpoint with
				// DrawOpenChart) across to the point's x, along it between py2 and py3, then back
				// out at py3.
				for(int i=0;i<_points.Count;i++)
				{
					PlotPoint pt=_points[i];

					float py1=xAxis.P(yAxis.Position);
					float px1=xAxis.P(pt.X);
					float px2=py1;
					float py2=yAxis.P(pt.Y)+macro;
					float py3=py2-macro-macro;

					if(i>0)
					{
						fst=_points[i-1];
						py2=(yAxis.P(fst.Y)+yAxis.P(pt.Y))/2;
						if(hasum) py1=(xAxis.P(fst.X)+xAxis.P(pt.X))/2;
					}
					if(i<_points.Count-1)
					{
						nxt=_points[i+1];
						py3=(yAxis.P(nxt.Y)+yAxis.P(pt.Y))/2;
						if(hasum) px2=(xAxis.P(nxt.X)+xAxis.P(pt.X))/2;
					}
					Pen attrib=hasfill? DefaultDevPen: GetCurvePen(pt);
					PointF[] pf=new PointF[4];
					pf[0]=new PointF(py1,py2);
					pf[1]=new PointF(px1,py2);
					pf[2]=new PointF(px1,py3);
					pf[3]=new PointF(px2,py3);
					gc.DrawLines(attrib,pf);
				}
			}
				//
				// Bar
				//
			else if(minx < minxdiff || !hasum)
			{
				// Same selection rule as the horizontal case: separate bars of half height minx
				// around each point's y.
				if(hasfill)
				{
					for(int i=0;i<_points.Count;i++)
					{
						PlotPoint pt=_points[i];

						float px1=xAxis.P(yAxis.Position);
						float py1=yAxis.P(pt.Y);
						float px2=xAxis.P(pt.X);
						Pen attrib=GetCurvePen(pt);
						gc.FillRectangle(attrib.Brush,Math.Min(px1,px2),py1-minx,Math.Abs(px2-px1),minx+minx);
					}
				}

				for(int i=0;i<_points.Count;i++)
				{
					PlotPoint pt=_points[i];

					float px1=xAxis.P(yAxis.Position);
					float py1=yAxis.P(pt.Y);
					float px2=xAxis.P(pt.X);

					Pen attrib=hasfill? DefaultDevPen: GetCurvePen(pt);
					PointF[] pf=new PointF[4];
					pf[0]=new PointF(px1,py1-minx);
					pf[1]=new PointF(px2,py1-minx);
					pf[2]=new PointF(px2,py1+minx);
					pf[3]=new PointF(px1,py1+minx);
					gc.DrawLines(attrib,pf);
				}
			}
			else
			{
				if(hasfill)
				{
					for(int i=0;i<_points.Count;i++)
					{
						PlotPoint pt=_points[i];

						float px1=xAxis.P(yAxis.Position);
						float px2=xAxis.P(pt.X);
						float py1=yAxis.P(pt.Y);

						Pen attrib=GetCurvePen(pt);
						gc.FillRectangle(attrib.Brush,Math.Min(px1,px2),py1-minx,Math.Abs(px2-px1),minx+minx);
					}
				}

				for(int i=0;i<_points.Count;i++)
				{
					PlotPoint pt=_points[i];

					float px1=xAxis.P(yAxis.Position);
					float pxz=px1;
					float py1=yAxis.P(pt.Y);
					float px2=xAxis.P(pt.X);
					if(i>0)
					{
						fst=_points[i-1];
						// Same 2.1*minxdiff neighbour test as the horizontal version, measured on
						// screen y distances.
						if(Math.Abs(yAxis.P(fst.Y)-py1) <= 2.1*minxdiff)
						{
							px1=(xAxis.P(fst.X)+px2)/2;
						}
					}
					if(i<_points.Count-1)
					{
						nxt=_points[i+1];
						if(Math.Abs(yAxis.P(nxt.Y)-py1) <= 2.1*minxdiff)
						{
							pxz=(xAxis.P(nxt.X)+px2)/2;
						}
					}

					Pen attrib=hasfill? DefaultDevPen: GetCurvePen(pt);
					PointF[] pf=new PointF[4];
					pf[0]=new PointF(px1,py1-minx);
					pf[1]=new PointF(px2,py1-minx);
					pf[2]=new PointF(px2,py1+minx);
					pf[3]=new PointF(pxz,py1+minx);
					gc.DrawLines(attrib,pf);
				}
			}
		}

#endregion

		
		
		void DrawCurve(IGraphics gc,LinearPlotXAxis xAxis, LinearPlotYAxis yAxis, IMarker smb, IMarker sme)
		{
			// Section markers are drawn only when a start marker is given and no CurveStyle.Any
			// bit is set.
			bool has= smb!=null && !HasStyle(CurveStyle.Any);
			
			// The buffer receives each vertex with its point's curve pen, and Close finishes the
			// path after the loop.
			LineBuffer lb=new LineBuffer(gc);
			int prvclass=0;
			for(int i=0;i<_points.Count;i++)
			{
				PlotPoint pt=_points[i];
				float pX = xAxis.P(pt.X);
				float pY = yAxis.P(pt.Y);
				int pclass=pt.Class;
				Pen pen = GetCurvePen(pt);

				lb.Add(pen,pX,pY);
				DrawCurveMarker(gc,pt,pX,pY);
				// A previous class of 0 suppresses the marker, so the first point, which starts
				// with prvclass 0, never gets one.
				if((prvclass!=0) && has)
					BaseCurve.DrawSecMarker(gc,prvclass,pclass,smb,sme,pX,pY,0.0f);
				prvclass = pclass;
			}
			lb.Close();
		}

		void DrawDevCurve(IGraphics gc,LinearPlotXAxis xAxis, LinearPlotYAxis yAxis, IMarker smb, IMarker sme)
		{
			// Draws the deviation line through each point's deviated position. With FillDev, mean
			// and deviation points are also gathered into runs of equal deviation sign, and each
			// run is filled between the two lines.
			LineBuffer lb=new LineBuffer(gc);
            
			float dev_fac=DeviationFactor;
			
			bool has_fill=HasStyle(CurveStyle.FillDev);

			// Index 0 exists because Draw returns early for empty curves.
			PlotPoint pt=Points[0];
			
			//initialize
			bool last_good=pt.IsGood;
			Pen p=GetDevPen(pt);
			int last_class=pt.Class;
			float last_dev = pt.Deviation;


			float x1,y1,x2,y2;
			// By their use below, x1,y2 go to the mean curve and x2,y1 to the deviation curve, so
			// y1 holds the deviated y and y2 the mean y.
			pt.Project(xAxis,yAxis,dev_fac,out x1,out y2,out x2,out y1);
			DrawDeviationMarker(gc,pt,x2,y1);

			// the real loop starts here
			if(Points.Count>1)
			{

				int mc=0;
				int dc=0;
				// Each array leaves one slot beyond the point count for the crossing point a sign
				// change adds to a run.
				PointF[] mid_crv=new PointF[Points.Count+1];
				PointF[] dev_crv=new PointF[Points.Count+1];

				mid_crv[mc].X=x1;
				mid_crv[mc].Y=y2;
				mc++;
				dev_crv[dc].X=x2;
				dev_crv[dc].Y=y1;
				dc++;
				// Tracks the largest mean-to-deviation screen distance in the current run. Runs
				// that never exceed 0.2 are not filled, which skips runs whose deviation is
				// essentially zero.
				float high_dev=(float)Drareno.Util.Math.SqrAqBq(x2-x1,y1-y2);

				lb.Add(p,x2,y1);
				float c_x3, c_y3,c_x2,c_y2;
				int cur_class;
				for(int i=1;i<Points.Count;i++)
				{
					pt=Points[i];
					
					bool cur_good=pt.IsGood;
					cur_class=pt.Class;
					float cur_dev = pt.Deviation;
					pt.Project(xAxis,yAxis,dev_fac,out c_x2,out c_y3,out c_x3,out c_y2);

					if(has_fill)
					{
						// A change of deviation sign means the mean and deviation segments cross.
						// The crossing closes the old run on the deviation side and opens the new
						// run on the mean side, so both fills meet there. Math.Sign(0) is 0, so
						// zero next to a nonzero value also counts as a change.
						if(Math.Sign(last_dev) != Math.Sign(cur_dev))
						{
							PointF p1=new PointF(x1,y2);
							PointF p2=new PointF(c_x2,c_y3);
							PointF v1=new PointF(x2,y1);
							PointF v2=new PointF(c_x3,c_y2);
							PointF fp=Drareno.Util.Math.Intersect(p1,p2,v1,v2);
							if(high_dev>0.2)
							{
								dev_crv[dc].X=fp.X;
								dev_crv[dc].Y=fp.Y;
								dc++;
								// A zero deviation counts as positive for FillPositive, while
								// FillDev uses the Hill brush only for strictly positive values.
								bool fill=(last_dev>=0.0f && HasStyle(CurveStyle.FillPositive)) || (last_dev<0.0f && HasStyle(CurveStyle.FillNegative));
								if(fill) FillDev(gc,mid_crv,mc,dev_crv,dc,last_dev);
							}
							mc=0;
							dc=0;
							high_dev=0;
							mid_crv[mc].X=fp.X;
							mid_crv[mc].Y=fp.Y;
                            mc++;
						}
						mid_crv[mc].X=c_x2;
						mid_crv[mc].Y=c_y3;
						mc++;
						dev_crv[dc].X=c_x3;
						dev_crv[dc].Y=c_y2;
						dc++;
						high_dev=Math.Max(high_dev,(float)Drareno.Util.Math.SqrAqBq(c_x3-c_x2,c_y2-c_y3));
					}

					DrawDeviationMarker(gc,pt,c_x3,c_y2);
					lb.Add(p,c_x3,c_y2);
					// Unlike the mean curve, section markers follow every point after the first
					// whenever smb is given, regardless of CurveStyle.Any.
					if(smb!=null) BaseCurve.DrawSecMarker(gc,last_class,cur_class,smb,sme,c_x3,c_y2,0.0f);
					//redefine
					p = GetDevPen(pt);
					x1=c_x2;
					x2=c_x3;
					y1=c_y2;
					y2=c_y3;
					last_dev=cur_dev;
					last_good=cur_good;
					last_class=cur_class;
				}
				
				//still missing last
				if(has_fill && high_dev>0.2)
				{
					bool fill=(last_dev>=0.0f && HasStyle(CurveStyle.FillPositive)) || (last_dev<0.0f && HasStyle(CurveStyle.FillNegative));
					if(fill) FillDev(gc,mid_crv,mc,dev_crv,dc,last_dev);
				}

			}

			//draw last
			//
			// we do an close here because the next start will be with moveto()
			// because of the devastion factor!!
			//
			lb.Close();
		}


		void DrawPeaks(IGraphics gc,LinearPlotXAxis xAxis, LinearPlotYAxis yAxis,Pen peak)
		{
			// Each peak is a line in data space of length fac*l in direction pt.Phi, with both
			// ends then mapped to the screen. For example, with fac 1, l 2 and a Phi where CosF is
			// 0 and SinF is 1, the end lies 2 y units above the point.
			float fac = DeviationFactor;
			float len = PeakLen;

			//
			// Using IF outside the loop we should measure the object time
			// it seems to me by looking at the code unoptimzed code doesn't do that, so we have to.
			//
			bool any=Drareno.Util.Math.AbsGreaterDelta(len);
			for(int i=0;i<_points.Count;i++)
			{
				PlotPoint pt=_points[i];
				float x=pt.X;
				float y=pt.Y;
				float p=pt.Phi;
				float l=any? len : pt.Deviation;
				float fl=fac*l;

				float a=x+fl*Drareno.Util.Math.CosF(p);
				float b=y+fl*Drareno.Util.Math.SinF(p);
				x=xAxis.P(x);
				y=yAxis.P(y);
				a=xAxis.P(a);
				b=yAxis.P(b);

				gc.DrawLine(peak,x,y,a,b);
			}
		}
		
		/// <summary>
		/// Draws the legends (additional text object position on a curve
		/// </summary>
		/// <param name="gc">the one drawing 'on'</param>
		/// <param name="fdc">used for Destination:Page</param>
		/// <param name="xAxis">are really needed for completeness</param>
		/// <param name="yAxis">are really needed for completeness</param>
		public void DrawLegends(IGraphics gc,FrameDrawContext fdc,LinearPlotXAxis xAxis,LinearPlotYAxis yAxis)
		{
			// Each legend's Position becomes a data x through xAxis.M. The search runs along the
			// deviation curve when AtDev is set; if that y is off the y scale, it retries on the
			// mean curve, and if still off it uses the scale midpoint. A legend is skipped only
			// when the first search finds no segment.
			for(int i=0;i<Legends.Count;i++)
			{
				Legend l=Legends[i];
				float x=xAxis.M(l.Position);
				float y=0.0f;
				bool has=GetYForM(x,ref y, l.AtDev);
				if(has) 
				{
					float xpos=xAxis.P(x);
					has=yAxis.IsInMScale(y);
					if(!has)
					{
						has=GetYForM(x,ref y,false);
						if(has)
						{
							has=yAxis.IsInMScale(y);
						}
					}
					if(!has)
					{
						y=yAxis.MMid;
					}
					float ypos=yAxis.P(y);
					// The text angle is 0 on a reversed y axis and 180 otherwise.
					float ang=yAxis.IsReversed? 0.0f: 180.0f;
					l.Draw(gc,fdc,xpos,ypos,ang);
				}
			}
		}
		
#region Polar
		public void Draw(IGraphics gc,PlotAttribProxy proxy,PolarPlotXAxis xAxis,PolarPlotYAxis yAxis,IMarker  smb,IMarker  sme)
		{

			PlotAttribProxy=proxy;
			if(Points.Count<1) return;
			// The screen origin is the axis centre shifted by the offsets, both scaled by the
			// radius axis. The y offset is subtracted, matching the sine term in the polar
			// legends.
			float xpo = xAxis.PMid+yAxis.PDis(XOffset);
			float ypo = yAxis.PMid-yAxis.PDis(YOffset);

			// Unlike the linear Draw, the deviation pass runs first and also for FillDev alone,
			// and the mean curve is drawn over it.
			if(HasStyle(CurveStyle.DrawDevCurve) || HasStyle(CurveStyle.FillDev))
			{
				DrawDevCurve(gc,yAxis,smb,sme,xpo,ypo);
			}
			
			if(HasStyle(CurveStyle.DrawCurve))
			{
				DrawCurve(gc,yAxis,xpo,ypo);
			}

			Pen peak=DefaultPeakPen;
			if(HasStyle(CurveStyle.DrawPeaks) && peak!=null)
			{
				DrawPeaks(gc,yAxis,peak,xpo,ypo);
			}
		}

		void DrawDevCurve(IGraphics gc,PolarPlotYAxis yAxis,IMarker smb,IMarker sme,float xpo, float ypo)
		{
			// Project starts from the origin passed by ref. By its use here, it returns the mean
			// position in the ref pair, the deviated position in the outs, and an angle. Its bool
			// result gates the deviation line.
			LineBuffer lb=new LineBuffer(gc);

			float ox=XOffset;
			float oy=YOffset;
			//store the deviationfactor values once... this saves time
			bool has_fill=HasStyle(CurveStyle.FillDev);
			float dev_fac=DeviationFactor;
            
			PlotPoint pt=Points[0];
			float last_dev = pt.Deviation;
			bool last_good=pt.IsGood;
			int last_class=pt.Class;



			float x1,y1,x2,y2,getx,gety;
			float ang;

			x1=xpo;
			y1=ypo;

			bool has=pt.Project(yAxis,dev_fac*last_dev,ref x1,ref y1,out x2,out y2,out ang);
			DrawDeviationMarker(gc,pt,x2,y2);

			// the real loop starts here
			if(Points.Count>1)
			{
				int mc=0;
				int dc=0;
				PointF[] mid_crv=new PointF[Points.Count+1];
				PointF[] dev_crv=new PointF[Points.Count+1];

				float high_dev=0.0f;
				// The first point enters the fill run only if it projected, so high_dev stays 0
				// otherwise.
				if(has)
				{
					mid_crv[mc].X=x1;
					mid_crv[mc].Y=y1;
					mc++;
					dev_crv[dc].X=x2;
					dev_crv[dc].Y=y2;
					dc++;
					high_dev=(float)Drareno.Util.Math.SqrAqBq(x2-x1,y2-y1);
				}
				Pen p=GetDevPen(pt);
				lb.Add(p,x2,y2);
				int cur_class;
				for(int i=1;i<Points.Count;i++)
				{
					pt=Points[i];
					float cur_dev = pt.Deviation;
					bool cur_good=pt.IsGood;
					cur_class=pt.Class;

					getx=xpo;
					gety=ypo;
					float c_x2,c_y2;
					bool cur_has=pt.Project(yAxis,dev_fac*cur_dev,ref getx,ref gety,out c_x2,out c_y2,out ang);

					if(has_fill)
					{
						// Same sign-change split as the linear version, intersecting the mean
						// segment with the deviation segment.
						if(Math.Sign(last_dev) != Math.Sign(cur_dev))
						{
							// calculates the intersection of the lines
							PointF p1=new PointF(x1,y1);
							PointF p2=new PointF(getx,gety);
							PointF v1=new PointF(x2,y2);
							PointF v2=new PointF(c_x2,c_y2); //uses current
							PointF fp=Drareno.Util.Math.Intersect(p1,p2,v1,v2);
							
							// needed cause of zero-value in one curve
							if(high_dev>0.2)
							{
								dev_crv[dc].X=fp.X;
								dev_crv[dc].Y=fp.Y;
								dc++;
								bool fill=(last_dev>=0.0f && HasStyle(CurveStyle.FillPositive)) || (last_dev<0.0f && HasStyle(CurveStyle.FillNegative));
								if(fill) FillDev(gc,mid_crv,mc,dev_crv,dc,last_dev);
							}
							mc=0;
							dc=0;
							high_dev=0.0f;
							mid_crv[mc].X=fp.X;
							mid_crv[mc].Y=fp.Y;
							mc++;
						}

						mid_crv[mc].X=getx;
						mid_crv[mc].Y=gety;
						mc++;
						dev_crv[dc].X=c_x2;
						dev_crv[dc].Y=c_y2;
						dc++;
						high_dev=Math.Max(high_dev,(float)Drareno.Util.Math.SqrAqBq(c_x2-getx,c_y2-gety));
					}

					DrawDeviationMarker(gc,pt,c_x2,c_y2);
					// The line continues only when both ends projected and DrawDevCurve is set.
					// Otherwise the buffer is closed, so the next vertex starts a new piece; with
					// FillDev alone it closes at every step.
					if(HasStyle(CurveStyle.DrawDevCurve) && has && cur_has)
					{
						lb.Add(p,c_x2,c_y2);
					}
					else
					{
						lb.Close();
					}
					// The projection angle is turned by 90 before being handed to the section
					// marker.
					ang+=90.0f;
					if(smb!=null) BaseCurve.DrawSecMarker(gc,last_class,cur_class,smb,sme,c_x2,c_y2,ang);
					//redefine
					p = GetDevPen(pt);
					x1=getx;
					x2=c_x2;
					y1=gety;
					y2=c_y2;
					last_dev=cur_dev;
					last_good=cur_good;
                    last_class=cur_class;
					has=cur_has;
				}
				
				//still missing last
				if(HasStyle(CurveStyle.FillDev)  && high_dev>0.2)
				{
					bool fill=(last_dev>=0.0f && HasStyle(CurveStyle.FillPositive)) || (last_dev<0.0f && HasStyle(CurveStyle.FillNegative));
					if(fill) FillDev(gc,mid_crv,mc,dev_crv,dc,last_dev);
				}

				lb.Close();
			}
			//
			// we do an close here because the next start will be with moveto()
			// because of the devastion factor!!
			//
			lb.Close();
		}

		void DrawCurve(IGraphics gc,PolarPlotYAxis yAxis,float xpo,float ypo)
		{
			// Each vertex is the ref position Project returns, drawn with the point's curve pen;
			// this variant draws no markers.
			LineBuffer lb=new LineBuffer(gc);
			float dev_fac=DeviationFactor;

			float x,y,x1,y1,ang;
			for(int i=0;i<_points.Count;i++)
			{
				PlotPoint pt=_points[i];
				x=xpo;
				y=ypo;
				float dev = pt.Deviation;

				bool has=pt.Project(yAxis,dev_fac*dev,ref x,ref y,out x1,out y1,out ang);
				Pen p=GetCurvePen(pt);
				lb.Add(p,x,y);
			}
			lb.Close();
		}

		void DrawPeaks(IGraphics gc,PolarPlotYAxis yAxis,Pen peak,float xpo,float ypo)
		{
			float dev_fac = DeviationFactor;
			float len = PeakLen;

			//
			// using IF outside the loop..
			//
			bool any=Drareno.Util.Math.AbsGreaterDelta(len);

			float cx1,cy1,cx,cy,ang;
			for(int i=0;i<_points.Count;i++)
			{
				PlotPoint pt=_points[i];
				cx=xpo; //global x-pos
				cy=ypo; //global y-pos
				float l=any? len : pt.Deviation;
				bool has=pt.Project(yAxis,dev_fac*l,ref cx,ref cy,out cx1,out cy1,out ang);
				// Each peak runs from the projected mean position to the projected end position.
				gc.DrawLine(peak,cx,cy,cx1,cy1);
			}
		}

		public void DrawLegends(IGraphics gc,FrameDrawContext fdc,PolarPlotXAxis xAxis,PolarPlotYAxis yAxis)
		{
			// Screen radius limits: a legend is drawn only when its radius lies between PLeft and
			// PRight of the radius axis.
			float x1=yAxis.PLeft;
			float x2=yAxis.PRight;
			for(int i=0;i<Legends.Count;i++)
			{
				Legend l=Legends[i];
				// Position is used directly as an angle, with no M conversion, and the radius
				// comes from the same deviation-then-mean fallback as the linear DrawLegends.
				float x=l.Position;
				float y=0.0f;
				float bx=xAxis.PMid+yAxis.PDis(XOffset);
				float by=yAxis.PMid-yAxis.PDis(YOffset);
				bool has=GetRForA(x,ref y, l.AtDev);
				if(has) 
				{
					has=yAxis.IsInMScale(y);
					if(!has)
					{
						has=GetRForA(x,ref y,false);
						if(has)
						{
							has=yAxis.IsInMScale(y);
						}
					}
					if(!has)
					{
						y=yAxis.MMid;
					}

					float ypos=yAxis.P(y);
					float xpos=bx+ypos*Drareno.Util.Math.CosF(x);
					float yneg=by-ypos*Drareno.Util.Math.SinF(x);
					// With x = 30 on a non-reversed axis the angle is -(270-30) = -240. An end
					// marker mode of 1 overrides it to 120, and mode 2 to 300.
					float ang=270.0f-x;
					if(!yAxis.IsReversed) ang=-ang;
					switch(l.EndMarker.Mode)
					{
						case 1: ang=90.0f+x; break;
						case 2: ang=270.0f+x; break;
					}

					if(ypos>=x1 && ypos<=x2)
					{
						l.Draw(gc,fdc,xpos,yneg,ang);
					}

				}
			}
		}
#endregion
		
#endregion
		
		#region deviation filling
		private void FillDev(IGraphics gc,PointF[] midcrv,int mcount,PointF[] devcrv,int dcount,float dv1)
		{
			// Runs with fewer than two mean points are not filled.
			if(midcrv!=null && mcount>1)
			{
				// Mean points are taken forward and deviation points in reverse, then the first
				// point is repeated to close the polygon. For example, 3 and 3 points give
				// m0,m1,m2,d2,d1,d0,m0.
				int count=mcount+dcount;
				PointF[] polygone=new PointF[count+1];
				int pgcount=0;

				for(int i=0;i<mcount;i++)
				{
					polygone[pgcount]=midcrv[i];
					pgcount++;
				}
				for(int i=0;i<dcount;i++)
				{
					polygone[pgcount]=devcrv[dcount-i-1];
					pgcount++;
				}
				polygone[count]=polygone[0];
				// Hill only for strictly positive deviation; zero and negative values use Valley.
				Brush fill = (dv1>0.0f)? BrushContainer.Instance.Hill: BrushContainer.Instance.Valley;
				gc.FillPolygon(fill,polygone,FillMode.Alternate);
			}
		}
#endregion
	}
}
