using System;
using System.ComponentModel;
using System.Drawing;
using Drareno.Drawing;

namespace Drareno.Shapes
{
	/// <summary>
	/// Defines a rectangular marker shape with reference position which is also its center.
	/// </summary>
	public class DMarkerShape:
		DRectBase, IMarker
	{
		private MarkerItem _marker;
		private bool _filled;

		#region Lifecycle
		
		/// <summary>
		/// Initializes a new instance of the DMarkerShape class.
		/// </summary>
		public DMarkerShape(): base() 
		{
			MarkerId = MarkerId.Circle;
		}
		
		/// <summary>
		/// Initializes a new instance of the DMarkerShape class with specified marker.
		/// </summary>
		public DMarkerShape(MarkerId m)
		{
			MarkerId = m;
		}
		
		/// <summary>
		/// Initializes a new instance of the DMarkerShape class with specified values.
		/// </summary>
		public DMarkerShape(float x, float y, float w, float h, float phi):
			base(x, y, w, h, phi) 
		{
			MarkerId = MarkerId.Circle;
		}
		
		/// <summary>
		/// Initializes a new instance of the DMarkerShape class with specified values.
		/// </summary>
		public DMarkerShape(float x, float y, float w, float h, MarkerId m):
			base(x, y, w, h) 
		{
			MarkerId = m;
		}

		/// <summary>
		/// Initializes a new instance of the DMarkerShape class with specified values.
		/// </summary>
		public DMarkerShape(float x, float y, float w, float h, float phi, MarkerId m):
			base(x, y, w, h, phi) 
		{
			MarkerId = m;
		}

		/// <summary>
		/// Initializes a new instance of the DMarkerShape class with specified size and marker.
		/// </summary>
		public DMarkerShape(RectF r, MarkerId m):
			base(r) 
		{
			MarkerId = m;
		}

		/// <summary>
		/// Initializes a new instance of the DMarkerShape class with specified values.
		/// </summary>
		public DMarkerShape(DMarkerShape d):
			base(d)
		{
			MarkerId = d.MarkerId;
			Filled = d.Filled;
		}

		#endregion

		#region Accessors

		/// <summary>
		/// Gets or sets the marker identifier.
		/// </summary>
		[Category("Content")]
		public MarkerId MarkerId
		{
			get {return _marker.MarkerId;}
			// Lookup fixes the marker's translation factors, which Bounds, CenterOffset and
			// GetPath all read.
			set {_marker = MarkerItem.Lookup(value);} 
		}

		/// <summary>
		/// Gets or sets whether to fill the inside of the shape.
		/// </summary>
		[Category("Drawing")]
		public bool Filled
		{
			get {return _filled;}
			set {_filled = value;} 
		}	

		#endregion

		#region Base class overrides

		/// <summary>
		/// Gets the bounds of this shape relative to the upper left corner of its parent page.
		/// </summary>
		public override RectangleF Bounds
		{
			get {
				// X and Y are the marker's reference point; the bounds are shifted by the size
				// times the marker's translation factors. For example, with w = 10 and TransX =
				// 0.5, X = 20 gives a left edge of 15.
				float x = _x - _w * _marker.TransX;
				float y = _y - _h * _marker.TransY;
				return new RectangleF(x, y, _w , _h);
			}
			set {
				// The size has to be set before X and Y, because the offset is computed from the
				// new width and height.
				Width  = value.Width;
				Height = value.Height;
				X = value.X + _w * _marker.TransX;
				Y = value.Y + _h * _marker.TransY;
			}
		}

		/// <summary>
		/// Gets the relative area where other objects must not overlap.
		/// </summary>
		protected override RectangleF ClipBounds
		{
			get {
				RectangleF r = base.ClipBounds;
				float x = 0.0f; float y = 0.0f;
				GetOffset(ref x, ref y);
				r.X -= x; r.Y -= y;
				return r;
			}
		}

		/// <summary>
		/// Gets the relative areas to demonstrate which points can interact with user.
		/// </summary>
		protected override RectangleF[] SelectBounds
		{
			get {return new RectangleF[] {ClipBounds};}
		}

		/// <summary>
		/// Gets whether this object draws itself on top of all others.
		/// </summary>
		protected override bool IsForeground
		{
			get {return true;}
		}

		/// <summary>
		/// Gets the offset from this shape position to the center of the gravity.
		/// </summary>
		public override PointF CenterOffset
		{
			get {
				float x = _w * _marker.TransX;
				float y = _h * _marker.TransY;
				return new PointF(x, y);
			}
		}

		/// <summary>
		/// Applies the center offset of specified vector.
		/// </summary>
		private void GetOffset(ref float x, ref float y)
		{
			SizeF z = AlignedSize;
			x += z.Width * _marker.TransX;
			y += z.Height * _marker.TransY;
		}

		#endregion

		#region IDrawable implementation
			
		/// <summary>
		/// Returns a deep copy of this instance.
		/// </summary>
		public override IShape Copy()
		{
			return new DMarkerShape(this);
		}

		#endregion
		
		#region IResize implementation

		/// <summary>
		/// Resizes this shape by the specified deltas differing by the specified flag.
		/// </summary>
		public override void Resize(float dx, float dy, SelectionArgument arg)
		{
			// The delta is doubled because the shape grows about its reference point, so both
			// sides move.
			dx += dx; dy += dy; // use double delta
			// convert origin to page coordinate
			float x = 0, y = 0;
			float cx = x, cy = y;
			ToPageCoord(ref x, ref y);
			// add delta
			x += dx; y += dy;
			// convert back to shape coordinate
			ToShapeCoord(ref x, ref y);
			// get delta to previous state
			x -= cx;
			y -= cy;
			// adjust values to enable useful resize operation
			switch (arg.Index) {
			// The handle index selects which axes grow; the left and top handles invert the sign
			// so that dragging outward enlarges the shape.
			case  0: x = -x; y = -y;  break;
			case  1: x =  0; y = -y;  break;
			case  2:         y = -y;  break;
			case  3: y =  0;          break;
			case  4:                  break;
			case  5: x =  0;          break;
			case  6: x = -x;          break;
			case  7: x = -x; y =  0;  break;
			}
			Width  += x;
			Height += y;
		}
		
		/// <summary>
		/// Returns whether the specified point is near the shape.
		/// </summary>
		public override bool IsInside(float x, float y, SelectionArgument arg)
		{
			// convert to shape coordinate
			ToShapeCoord(ref x, ref y);
			// The point is shifted by the marker offset so that the hit test uses the same
			// rectangle as ClipBounds.
			GetOffset(ref x, ref y);
			return InsideRect(x, y, arg);
		}

		#endregion

		/// <summary>
		/// Returns the brush to use to draw the area of a shape.
		/// </summary>
		/// <param name="useDefault">Whether to set the default color if no brush specified.</param>
		protected override Brush GetFillBrush(bool useDefault)
		{
			if (_filled) {
				// A filled marker without its own brush is filled with the pen's brush, so it
				// takes the outline color.
				if (Brush == null && Pen != null)
					 return Pen.Brush;
				else return Brush;
			} else
				return base.GetFillBrush(useDefault);
		}

		/// <summary>
		/// Initializes this instance with the specified shape data.
		/// </summary>
		public void Set(IMarker marker)
		{
			if (marker != null) {
				X = marker.X;
				Y = marker.Y;
				Width  = marker.Width;
				Height = marker.Height;
				Phi    = marker.Phi;
				Filled = marker.Filled;
				// MarkerId is copied along with the geometry; Bounds depends on it together with
				// the size.
				MarkerId  = marker.MarkerId;
				Brush       = marker.Brush;
				Pen         = marker.Pen;
				ShadowOffset = marker.ShadowOffset;
			}
		}

		/// <summary>
		/// Returns a graphics path that represents the marker.
		/// </summary>
		protected override System.Drawing.Drawing2D.GraphicsPath GetPath()
		{
			SizeF z = AlignedSize;
			return _marker.GetPath(z.Width, z.Height, PenWidth, Filled || Brush != null);
		}

		/// <summary>
		/// Returns a string representation of this instance.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + "; mrk=" + MarkerId.ToString();
		}
	}
}
