/*
 * Base for 3D projections that fit projected points onto a screen rectangle. Subclasses project
 * points into 2D window coordinates and can widen the running bounds through UpdateWindow.
 * MapWindowToScreen then derives one uniform scale and offsets that centre the window in the
 * screen with y pointing up. ProjectToScreen applies that mapping. The expected order is
 * ResetWindow, project every point, MapWindowToScreen, then ProjectToScreen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Drareno.Drawing;

namespace Drareno.Drawing3D
{
	public abstract class ProjectionBase : IProjection
	{
		//-----------------------------------------------------------
		public ProjectionBase()
		{
			// Starts with empty bounds and no scale.
			ResetWindow();
		}

		//-----------------------------------------------------------
		// C lip window coordinates
		//
		//-----------------------------------------------------------

		float _xmin;
		float _xmax;
		float _ymin;
		float _ymax;

		//-----------------------------------------------------------
		public RectangleF Window
		{
			// After a reset, min exceeds max, so Width and Height come out negative until a point
			// is added.
			get { return new RectangleF(_xmin, _ymin, _xmax-_xmin, _ymax-_ymin); }
		}
		//-----------------------------------------------------------
		public bool IsWindowValid
		{
			// False right after ResetWindow; a single added point gives a valid zero-size window.
			get { return _xmin<=_xmax && _ymin<=_ymax;}
		}

		//-----------------------------------------------------------
		// Viewport
		//
		//-----------------------------------------------------------

		float _vpScale;  // note _vpScale equals NaN when there is no _vpScale available
		/// <summary>
		/// Screen position of window origin, set only when MapWindowToScreen finds a usable scale.
		/// </summary>
		float _xOffset;
		float _yOffset;
		//-----------------------------------------------------------
		public float WindowScale
		{
			get { return _vpScale; }
		}

		//-----------------------------------------------------------
		public PointF WindowOffset
		{
			get { return new PointF(_xOffset, _yOffset); }
		}
		//-----------------------------------------------------------
		public PointF ProjectToWindow(IPoint3D p)
		{
			return ProjectToWindow(p, true);
		}
		//-----------------------------------------------------------
		public abstract PointF ProjectToWindow(IPoint3D p, bool updateWindow);
		//-----------------------------------------------------------
		public abstract void ProjectToView(IPoint3D p);
		//-----------------------------------------------------------
		public abstract float ProjectToViewX(IPoint3D p);
		//-----------------------------------------------------------
		public abstract float ProjectToViewY(IPoint3D p);
		//-----------------------------------------------------------
		public abstract float ProjectToViewZ(IPoint3D p);
		//-----------------------------------------------------------
		public void ResetWindow()
		{
			_vpScale = float.NaN;
			_xmin = float.MaxValue;
			// float.MinValue is the most negative float, so the first UpdateWindow replaces both
			// bounds.
			_xmax = float.MinValue;
			_ymin = float.MaxValue;
			_ymax = float.MinValue;
		}
		//-----------------------------------------------------------
		protected void UpdateWindow(float x, float y)
		{
			// Each call grows the box to include (x, y); the first call makes min equal max at
			// that point.
			_xmin = Math.Min(_xmin, x);
			_xmax = Math.Max(_xmax, x);
			_ymin = Math.Min(_ymin, y);
			_ymax = Math.Max(_ymax, y);
		}
		//-----------------------------------------------------------
		// maps minWindow--maxWindow to minView--maxView
		//-----------------------------------------------------------
		public void MapWindowToScreen(RectangleF screen) 
		{	
			RectangleF window = Window;

			float wxmin = window.X;
			float wymin = window.Y;
			
			// Window units per screen unit along each axis.
			float xScale = window.Width / (float)screen.Width; 
			float yScale = window.Height / (float)screen.Height;  

			// The larger ratio makes the whole window fit in both directions. Example: window
			// 200x100, screen 400x400 gives 0.5 and 0.25, so 0.5 is used and _vpScale becomes 2.
			float windowScale = Math.Max(xScale, yScale);

			// set potential bad return; must be checked later on

			_vpScale = float.NaN;
			// A window too small for AbsGreaterEps, such as a single point, leaves _vpScale as NaN
			// and the offsets unchanged.
			if (Drareno.Util.Math.AbsGreaterEps(windowScale)) 
			{
				_vpScale = 1.0f/windowScale;

				// Centring slack: in the example x has (400-400)/2 = 0 and y has (400-200)/2 =
				// 100.
				float xoffset = (screen.Width - window.Width*_vpScale)/2;
				float yoffset = (screen.Height - window.Height*_vpScale)/2;

				// Maps wxmin to the left edge of the centred area; in the example x 0 goes to 0
				// and x 200 to 400.
				_xOffset = screen.X + xoffset - wxmin*_vpScale;
				// Folds in the y flip: with the minus in ProjectToScreen, wymin lands at the
				// bottom of the centred area. In the example y 0 maps to 300 and y 100 to 100.
				_yOffset = screen.Y + screen.Height - (yoffset - wymin*_vpScale);
			}
		}

		//-----------------------------------------------------------
		public void ProjectToScreen(PointF[] points)
		{
			for (int i = 0; i < points.Length; i++)
			{
				PointF p = points[i];
				// With a NaN scale every result is NaN; y is negated so larger window y appears
				// higher on screen.
				float x =  p.X*_vpScale + _xOffset;
				float y = -p.Y*_vpScale + _yOffset;
				points[i] = new PointF(x, y);
			}
		}
		//-----------------------------------------------------------
		public PointF ProjectToScreen(PointF p)
		{
			// Same mapping as the array overload, for a single point.
			float x =  p.X*_vpScale + _xOffset;
			float y = -p.Y*_vpScale + _yOffset;
			return new PointF(x, y);
		}
	}
}
