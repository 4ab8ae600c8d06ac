/*
 * Draws a legend polyline that starts at a point taken from a named frame, follows relative
 * offsets in Points, and ends at a point given at draw time, where the end marker is drawn. Draw
 * stores the begin and end coordinates in fields, and Select hit-tests against those stored
 * values, so Select reflects the most recent Draw. Select records a selection code that Draw later
 * uses to pick which dot is drawn as active. The codes are -2 for nothing, -1 for the line, 0 for
 * the begin point, 1 to Count for the offset points and Count+1 for the end point.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using Drareno.Alias;
using Drareno.Applic;
using Drareno.Controls;
using Drareno.Drawing;
using Drareno.Drawing.Design;
using Drareno.Pages;
using Drareno.Shapes;
using IRA = Drareno.Alias.IAlias;

namespace Drareno.Plotting
{
	public class Legend : IRA
	{
		//////// Constructors ////////
		public Legend() : 
			this(0.0f, null)
		{
		}
		public Legend(float pos, string name)
		{
			_position = new FloatRef(pos);
			_frameName = name;
			_pen = null;
			_atDev = true;
			_points = new LegendPoints();
			_endMark = new EndMarkerAttrib();
			// The begin point stays NaN until Draw finds the named frame, and while it is NaN
			// nothing but the end marker is drawn.
			_bx = float.NaN;
			_by = float.NaN;
			// -2 means nothing is selected, so no dots are drawn at first.
			_selected = -2;
		}
		//////// Properties ////////
		[Category("Alias")]
		public string AliasId{
			get{ 
				return "[Legend] Frame=" + _frameName;
			}
		}
		[Category("Alias")]
		public string AliasKey{
			get{ 
				return _aliasKey;
			}
			set{ 
				_aliasKey = value;
			}
		}
		[Category("Position")]
		public float Position{
			get{ 
				return _position.Value;
			}
			set{ 
				_position.Value = value; 
			}
		}
		[Category("Drawing"), 
		TypeConverter(typeof(PenConverter)),
		Editor(typeof(PenEditor), typeof(UITypeEditor))]
		public Pen Pen{
			get{ 
				return _pen;
			}
			set{ 
				_pen = value;
			}
		}
		[Category("Drawing")]
		public bool AtDev{
			get{ 
				return _atDev;
			}
			set{ 
				_atDev = value;
			}
		}
		[Category("Drawing"), 
		TypeConverter(typeof(ExpandableObjectConverter))]
		public EndMarkerAttrib EndMarker{
			get{ 
				return _endMark;
			}
			set{ 
				// Copies the values into the existing attribute object and keeps the same
				// instance.
				_endMark.Set(value);
			}
		}
		[Category("Referencing")]
		public string FrameName{
			get{ 
				return _frameName;
			}
			set{ 
				_frameName = value;
			}
		}
		[Category("Points")]
		public LegendPoints Points{
			get{ 
				return _points;
			}
		}
		public int SelectedPoint{
			get{ 
				return _selected;
			}
		}

		//////// Methods ////////
		public int Select(float x, float y)
		{
			// The first pass tests each segment in turn, ending with the segment from the last
			// offset point to the stored end point, and sets -1 on a hit or -2 otherwise.
			float rad = ShapeDrawUtil.DotRadius;
			float bx = _bx;
			float by = _by;
			bool hit = false;
			int ii = 0;
			PointF pt;
			while(!hit && ii < _points.Count){
				pt = _points[ii];
				float ex = bx + pt.X;
				float ey = by + pt.Y;
				hit = DPolygon.IsOnSegment(bx, by, ex, ey, x, y);
				bx = ex;
				by = ey;
				ii++;
			}
			if(!hit){
				float ex = _ex;
				float ey = _ey;
				hit = DPolygon.IsOnSegment(bx, by, ex, ey, x, y);
			}
			_selected = (hit) ? -1 : -2;
			ii = 0;

			// The second pass checks whether (x, y) lies within the dot radius of a vertex. A hit
			// on a vertex replaces the line result with that vertex's index.
			bx = _bx;
			by = _by;
			bool sel = (Math.Abs(x - bx) <= rad && Math.Abs(y - by) <= rad);
			while(!sel && ii < _points.Count){
				pt = _points[ii];
				bx = bx + pt.X;
				by = by + pt.Y;
				float dx = bx - x;
				float dy = by - y;
				sel = (Math.Abs(dx) <= rad && Math.Abs(dy) <= rad);
				// The index is incremented after each test, so a match on the k-th offset point
				// (0-based) leaves ii at k+1. For example, a match on the first offset point gives
				// 1.
				ii++;
			}
			if(!sel){
				sel = Math.Abs(x - _ex) <= rad && Math.Abs(y - _ey) <= rad;
				// A match on the end point leaves ii at Count+1, the code Draw uses for the end
				// dot.
				ii++;
			}
			if(sel){
				_selected = ii;
			}
			return _selected;
		}
		////
		public void Draw(IGraphics gc, FrameDrawContext fdc, 
			float ex, float ey, float alp)
		{
			// The end point is stored on every call, even when there is no pen, no context or no
			// frame.
			_ex = ex;
			_ey = ey;
			if(_pen != null && fdc != null){
				IFrame frame = fdc.FindFrame(_frameName);
				if(frame != null){
					// If the frame is not found, the begin point from an earlier Draw is kept.
					fdc.ConvertCoord(frame, _endMark.Align, out _bx, out _by);
				}
				if(! Single.IsNaN(_bx)){
					// For example, a begin point of (10,20), offsets (5,0) and (0,5) and an end
					// point of (30,40) give the path (10,20), (15,20), (15,25), (30,40).
					using(GraphicsPath gp = _points.GetPath(_bx, _by, ex, ey)){
						gc.DrawPath(_pen, gp);
					}
					// Vertex dots are drawn only when the legend line or one of its points is
					// selected.
					if(_selected >= -1){
						SelectionState s = 
							(_selected == 0 ? 
								SelectionState.Active : 
									SelectionState.Passive);
						ShapeDrawUtil.DrawDot(gc, s, _bx, _by);
						int ii = 1;
						float bx = _bx;
						float by = _by;
						foreach(PointF pt in _points){
							bx = bx + pt.X;
							by = by + pt.Y;
							s = (ii == _selected) ? 
								SelectionState.Active : 
									SelectionState.Passive;
							ShapeDrawUtil.DrawDot(gc, s, bx, by);
							ii++;
						}
						s = (ii == _selected) ? 
							SelectionState.Active : 
								SelectionState.Passive;
						ShapeDrawUtil.DrawDot(gc, s, ex, ey);
					}
				}
			}
			// The end marker is drawn whether or not the line was drawn.
			MarkerContainer.DrawMarker(gc, null, 
				_endMark.Marker, ex, ey, alp);
		}
		////
		public override string ToString()
		{
			return AliasId;
		}
		////
		public string Description{
			get{ 
				return AliasId;
			}
		}
		
		//////// Data members ////////
		private FloatRef _position;
		private Pen _pen;
		private string _frameName;
		private bool _atDev;
		private string _aliasKey;
		private float _bx;
		private float _by;
		private float _ex;
		private float _ey;
		private EndMarkerAttrib _endMark;
		private LegendPoints _points;
		private int _selected;
	}
}
