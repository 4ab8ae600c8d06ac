/*
 * Holds the pen, offset, tick length and factor of one bar and draws it as an H-shaped error bar
 * along X or Y, or as a shaded colour bar. The factor sits in a FloatRef that is exposed as the
 * alias value, so the alias layer reads and writes the same object that Factor uses. Set copies
 * every setting from another instance, or restores the neutral values that IsEmpty checks for when
 * given null.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.ComponentModel;
using Drareno.Alias;
using Drareno.Drawing;
using Drareno.Drawing.Design;
using Drareno.Util;


#endregion

namespace Drareno.Plotting
{
	/// <summary>
	/// Handles the shape attributes of a bar.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class BarAttrib : AttribBase, IAliasLeaf
	{
		private System.Drawing.Pen	_pen;
		private float _posX;
		private float _posY;
		private float _len;
	  
		private FloatRef _factor;
		private string _aliasKey;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="BarAttrib"/> class.
		/// </summary>
		public BarAttrib()
		{
			// The FloatRef has to exist before Set(null), because Set assigns Factor through
			// _factor.Value.
			_factor = new FloatRef();
			
			// Init all with "neutral" properties.
			Set(null);
		}
		
		/// <summary>
		/// The alias key is left null here, and the pen is stored as the caller's reference.
		/// </summary>
		public BarAttrib(Pen pen, float x, float y, float val, float len)
		{
			_pen = pen;
			_posX = x;
			_posY = y;
			_len = len;
			_factor = new FloatRef(val);
		}

		#region IAliasLeaf

		[Category("Alias")]
		public string AliasId
		{
			get { return "[BarAttrib]"; }
		}	
		[Category("Alias")]
		public string AliasKey
		{
			get { return _aliasKey; }
			set { _aliasKey = value; }
		}
		[Category("Alias")]
		public object AliasValue
		{
			// Returns the FloatRef itself rather than its value, so callers share the instance.
			get { return _factor; }
			set { 
				// Passes the value to the existing FloatRef's Set instead of replacing the field,
				// so the reference handed out by the getter stays the one this bar uses.
				_factor.Set(value as FloatRef); 
			}
		}
		
		#endregion
				
		[Editor(typeof(PenEditor), typeof(UITypeEditor)),
		TypeConverter(typeof(PenConverter)),
		Category("Drawing")]
		public Pen Pen                              
		{                                           
			get { return _pen; }                   
			set { _pen = value; }             
		}

		[Category("Position")]							
		public float X
		{
			get { return _posX; }
			set { _posX = value; }
		}
		
		[Category("Position")]							
		public float Y
		{
			get { return _posY; }
			set { _posY = value; }
		}
		
		[Category("Content")]
		public float Factor
		{
			get { return _factor.Value; }
			set { _factor.Value = value; }
		}
		
		[Category("Length")]
		public float TickLength
		{
			get { return _len; }
			set { _len = value; }
		}

		/// <summary>
		/// Returns true, if all property values are "neutral".
		/// </summary>
		[Browsable(false)]						
		public bool IsEmpty
		{
			// These are exactly the values Set(null) writes, and a tick length of 1 counts as
			// neutral.
			get { return IsEmptyString(_aliasKey) && _pen == null && _posX == 0 && _posY == 0 && _factor.Value == 0 && _len == 1;}
		}
		
		/// <summary>
		/// Sets the properties as given in the parameter a.
		/// </summary>
		/// <param name="a">Contains the values to be set.</param>
		public void Set(BarAttrib a)
		{
			if (a != null) {
				Pen = a.Pen;
				X = a.X;
				Y = a.Y;
				Factor = a.Factor;
				TickLength = a.TickLength;
				_aliasKey = a._aliasKey;
				
			}
			else {
				Pen = null;
				X = 0;
				Y = 0;
				Factor = 0;
				TickLength = 1;
				_aliasKey = null;
			}
		}
		
		
		/// <summary>
		/// Draws two vertical ticks of length _len, placed dp apart and centred on (x0+X, y0+Y),
		/// joined by a horizontal line at the centre height; nothing is drawn without a pen.
		/// </summary>
		public void DrawX(IGraphics g, float x0, float y0, float dp)
		{
			if (_pen != null) {
				float len = _len*0.5f;
				float xx = x0 + _posX;
				float yy = y0 + _posY;
	
				// vertical line
				float x1 = xx - 0.5f*dp;
				float x2 = x1 + dp;
				float y1 = yy - len;
				float y2 = yy + len;
				g.DrawLine(_pen, x1, y1, x1, y2);
				// horizontal line
				g.DrawLine(_pen, x1, yy, x2, yy);
				// vertical line
				g.DrawLine(_pen, x2, y1, x2, y2);
			}
		}

		/// <summary>
		/// The same H shape as DrawX turned by 90 degrees: two horizontal ticks dp apart, joined by
		/// a vertical line.
		/// </summary>
		public void DrawY(IGraphics g, float x0, float y0, float dp)
		{
			if (_pen != null) {
				float len = _len*0.5f;
				float xx = x0 + _posX;
				float yy = y0 + _posY;
	
				// horizontal line
				float y1 = yy - 0.5f*dp;
				float y2 = y1 + dp;
				float x1 = xx - len;
				float x2 = xx + len;
				g.DrawLine(_pen, x1, y1, x2, y1);
				// vertical line
				g.DrawLine(_pen, xx, y1, xx, y2);
				// horizontal line
				g.DrawLine(_pen, x1, y2, x2, y2);
			}
		}
		
		public void DrawColorBar(IGraphics g, float x0, float y0, float dp, float min, float max, ColorRange cr)
		{
			// Nothing is drawn when max and min are nearly equal, which also keeps the divisor in
			// the next line from being zero when both are 0.
			if (_pen != null && !Drareno.Util.Math.EqualsEps(max, min)) {
				// The split point follows the share of |min| in |min|+|max|; for example, min=-2,
				// max=6 and dp=80 give 80*2/8 = 20, so the dark-to-base part is 20 wide and the
				// base-to-bright part is 60 wide.
				float len0 = dp*System.Math.Abs(min)/(System.Math.Abs(min)+System.Math.Abs(max));
				float len = _len*0.5f;
				float xx = x0 + _posX;
				float yy = y0 + _posY;

				// border line
				float x1 = xx - dp/2;
				float y1 = yy - len;
				float y2 = yy + len;
				// When min is 0 the split is 0, so only the right-hand gradient is drawn.
				if (len0 > 0) {
					RectangleF rect = new RectangleF(x1, y1, len0, _len);
					Brush shade = new LinearGradientBrush(rect, cr.Dark, cr.Base, LinearGradientMode.Horizontal);
					g.FillRectangle(shade, rect);
					shade.Dispose();
				}

				if (dp-len0 > 0) {
					RectangleF rect = new RectangleF(x1+len0, y1, dp-len0, _len);
					Brush shade = new LinearGradientBrush(rect, cr.Base, cr.Bright, LinearGradientMode.Horizontal);
					g.FillRectangle(shade, rect);
					shade.Dispose();
				}
			
				g.DrawRectangle(_pen, x1, y1, dp, _len);
				// vertical line
				g.DrawLine(_pen, x1+len0, y1, x1+len0, y2);
			}
	  	}
		
		public override string ToString()
		{
			return "pen=" + Format(_pen) +
			"; x=" + Format(_posX) +
			"; y=" + Format(_posY) +
			"; fac=" + Format(_factor.Value);
		}
	}
}
