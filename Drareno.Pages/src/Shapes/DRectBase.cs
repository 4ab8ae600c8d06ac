using System;
using System.Drawing;
using Drareno.Util;
using Drareno.Drawing;
using Drareno.Alias;
using Math = System.Math;

namespace Drareno.Shapes
{
	/// <summary>
	/// A shape derived from this class is a rectangle.
	/// </summary>
	public abstract class DRectBase :
        DShape, IRect
	{
		/// <summary>Width of the rectangle (in shape coordinate system)</summary>
		protected float _w;
		/// <summary>Height of the rectangle (in shape coordinate system)</summary>
		protected float _h;

		/// <summary>
		/// Initializes a new instance of the DRectBase class.
		/// </summary>
		public DRectBase()
			: base() { }
		/// <summary>
		/// Initializes a new instance of the DRectBase class.
		/// </summary>
		/// <param name="x">X coordinate</param>
		/// <param name="y">Y coordinate</param>
		/// <param name="phi">Phi angle</param>
		public DRectBase(float x, float y, float phi)
			: base(x, y, phi) { }
		/// <summary>
		/// Initializes a new instance of the DRectBase class.
		/// </summary>
		/// <param name="x">X coordinate</param>
		/// <param name="y">Y coordinate</param>
		/// <param name="w">Width</param>
		/// <param name="h">Height</param>
		public DRectBase(float x, float y, float w, float h)
			: base(x, y)
		{
			_w = w;
			_h = h;
		}
		/// <summary>
		/// Initializes a new instance of the DRectBase class.
		/// </summary>
		/// <param name="x">X coordinate</param>
		/// <param name="y">Y coordinate</param>
		/// <param name="w">Width</param>
		/// <param name="h">Height</param>
		/// <param name="phi">Phi angle</param>
		public DRectBase(float x, float y, float w, float h, float phi)
			: base(x, y, phi)
		{
			_w = w;
			_h = h;
		}
		/// <summary>
		/// Initializes a new instance of the DRectBase class.
		/// </summary>
		/// <param name="r">r Rectangle</param>
		public DRectBase(RectF r)
		{
			Set(r);
		}
		/// <summary>
		/// Initializes a new instance of the DRectBase class with specified original rect.
		/// </summary>
		/// <param name="r">DRectBase object that specifies the original rect.</param>
		public DRectBase(DRectBase r)
			: base(r)
		{
			_w = r._w;
			_h = r._h;
		}

		/// <summary>
		/// Gets or Sets width of the rectangle (in page coordinate system).
		/// </summary>
		[System.ComponentModel.Category("Geometry")]
		public float Width
		{
			get { return _w; }
			// Negative widths are clamped to zero, and nothing changes at all while CanResize is
			// false, so a resize can be silently ignored.
			set { if (CanResize) _w = Math.Max(value, 0); }
		}
		/// <summary>
		/// Gets or Sets height of the rectangle (in page coordinate system).
		/// </summary>
		[System.ComponentModel.Category("Geometry")]
		public float Height
		{
			get { return _h; }
			set { if (CanResize) _h = Math.Max(value, 0); }
		}
		/// <summary>
		/// Gets or Sets size of the rectangle (in shape coordinate system).
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public SizeF Size
		{
			get { return new SizeF(_w, _h); }
			// Both dimensions are clamped independently; a negative width does not stop the height
			// from being applied.
			set { if (CanResize) { _w = Math.Max(value.Width, 0); _h = Math.Max(value.Height, 0); } }
		}

		/// <summary>
		/// The bounding rectangle of the rect (in shape coordinate system).
		/// </summary>
		public override RectangleF Bounds
		{
			// Uses the raw Width and Height, not AlignedSize, so Bounds can differ from the drawn
			// size while a size grid is active.
			get { return new RectangleF(_x, _y,Width, Height); }
			// Each assignment goes through the property setters, so the size part is dropped when
			// CanResize is false while the position still moves.
			set { X = value.X; Y = value.Y; Width = value.Width; Height = value.Height; }
		}
		/// <summary>Clipping boundary of the rect (in shape coordinate system, override)</summary>
		/// <remarks>Rectangle which should be redrawn when the rect is modified[表示変更通知が行われる矩形]</remarks>
		protected override RectangleF ClipBounds
		{
			get {
				// The redraw area grows by one pen width on every side so the stroked outline is
				// not clipped; pen width 2 on a 10x5 rect gives (-2,-2,14,9).
				SizeF dim = AlignedSize;
				float w = PenWidth;
				float ww = w + w;
				return new RectangleF(-w, -w, dim.Width + ww, dim.Height + ww);
			}
		}
		/// <summary>List of selection grabs (in shape coordinate system, override)</summary>
		protected override RectangleF[] SelectBounds
		{
			get {
				float r = ShapeDrawUtil.GrabRadius;
				float d = r + r;
				SizeF sz = AlignedSize;
				float w = sz.Width;
				float h = sz.Height;
				float w2 = w / 2f;
				float h2 = h / 2f;
				// Handles are shifted by the negated inner offset so they line up with the hit
				// test in IsInside, which adds the same offset.
				PointF offs = InnerOffset;
				float ox = -offs.X;
				float oy = -offs.Y;
				// Nine handles in row order: top row, middle row, bottom row, each left, centre,
				// right. The handle indices used by InsideRect and Resize follow a different,
				// clockwise order.
				return new RectangleF[]{
					new RectangleF(ox, oy, d, d),
					new RectangleF(ox + w2 - r, oy, d, d),
					new RectangleF(ox +  w - d, oy, d, d),
					new RectangleF(ox, oy + h2 - r, d, d),
					new RectangleF(ox + w2 - r, oy + h2 - r, d, d),
					new RectangleF(ox +  w - d, oy + h2 - r, d, d),
					new RectangleF(ox, oy +  h - d, d, d),
					new RectangleF(ox + w2 - r, oy +  h - d, d, d),
					new RectangleF(ox +  w - d, oy +  h - d, d, d),
					};
			}
		}
		/// <summary>
		/// Gets a size aligned according to size grid.
		/// </summary>
		protected SizeF AlignedSize
		{
			get {
				float w = _w;
				float h = _h;
				float gridsize = SizesGridSize;
				// Snapping only happens with a positive grid size and a parent, so a shape that is
				// not attached to anything keeps its raw size.
				if (gridsize>0 && _parent!=null) ToGrid(ref w,ref h,gridsize);
				return new SizeF(w, h);
			}
		}
		/// <summary>
		/// Aligns position and size to layout grid.
		/// </summary>
		public override void AlignToGrid()
		{
			base.AlignToGrid();
			// Writes the snapped size back into _w and _h; this goes through Size, so it has no
			// effect when CanResize is false.
			Size = AlignedSize;
		}
		/// <summary>
		/// Determines whether the point is inside or near the shape (in page coordinate system).
		/// </summary>
		/// <param name="x">X coordinate (in page coordinate system)</param>
		/// <param name="y">Y coordinate (in page coordinate system)</param>
		/// <param name="arg">Argument to selection detection (Optional)</param>
		/// <returns>A bool indicating whether the point was within or near the rect</returns>
		public override bool IsInside(float x, float y, SelectionArgument arg)
		{
			ToShapeCoord(ref x, ref y);
			PointF offs = InnerOffset;	// 矩形を移動可能にするため
			// The inner offset is added so the hit test matches the grabs drawn by SelectBounds.
			return InsideRect(x + offs.X, y + offs.Y, arg);
		}
		/// <summary>
		/// Determines whether the point is inside or near the rect (in shape coordinate system).
		/// </summary>
		/// <param name="x">X coordinate (in shape coordinate system)</param>
		/// <param name="y">Y coordinate (in shape coordinate system)</param>
		/// <param name="arg">Argument to selection detection (Optional)</param>
		/// <returns>A bool indicating whether the point was within or near the rect</returns>
		protected bool InsideRect(float x, float y, SelectionArgument arg)
		{
			float r = ShapeDrawUtil.GrabSize;
			SizeF sz = AlignedSize;
			float w = sz.Width;
			float h = sz.Height;
			// The edges count as inside, so a point on the border hits even a zero-sized
			// rectangle.
			bool bInside = (0 <= x && x <= w && 0 <= y && y <= h);
			if (arg != null && bInside) arg.Detail = SelectionDetail.Inside;
			// The margin of GrabSize around the rectangle only counts while the shape is selected.
			if (!bInside && SelectionState!=SelectionState.None) {
				bInside = (-r <= x && x <= w + r && -r <= y && y <= h + r);
				if (bInside && arg != null) {
					arg.Detail = SelectionDetail.Border;
					// Handle indices run clockwise from the top-left: 0 top-left, 1 top, 2
					// top-right, 3 right, 4 bottom-right, 5 bottom, 6 bottom-left, 7 left. Resize
					// depends on this numbering.
					if (Movable) {
						if (x < 0) {
							if (y < 0) {
								arg.Detail = SelectionDetail.GrabHandle;
								arg.Index = 0;
							}
							else if (Math.Abs(y - h / 2) < r / 2) {
								arg.Detail = SelectionDetail.GrabHandle;
								arg.Index = 7;
							}
							else if (h <= y) {
								arg.Detail = SelectionDetail.GrabHandle;
								arg.Index = 6;
							}
						}
						else if (Math.Abs(x - w / 2) < r / 2) {
							if (y < 0) {
								arg.Detail = SelectionDetail.GrabHandle;
								arg.Index = 1;
							}
							else if (h <= y) {
								arg.Detail = SelectionDetail.GrabHandle;
								arg.Index = 5;
							}
						}
						else if (w <= x) {
							if (y < 0) {
								arg.Detail = SelectionDetail.GrabHandle;
								arg.Index = 2;
							}
							else if (Math.Abs(y - h / 2) < r / 2) {
								arg.Detail = SelectionDetail.GrabHandle;
								arg.Index = 3;
							}
							else if (h <= y) {
								arg.Detail = SelectionDetail.GrabHandle;
								arg.Index = 4;
							}
						}
					}
				}
			}
			return bInside;
		}
		/// <summary>
		/// Changes the size of the rectangle (in shape coordinate system).
		/// </summary>
		/// <param name="dx">Amount you want to change the size in the x-axis direction (in page coordinate system)</param>
		/// <param name="dy">Amount you want to change the size in the y-axis direction (in page coordinate system)</param>
		/// <param name="arg">Argument to selection detection</param>
		public override void Resize(float dx, float dy, SelectionArgument arg)
		{
			float tmpx = 0, tmpy = 0;
			float tmpx2 = tmpx, tmpy2 = tmpy;
			// The page delta is mapped into shape axes by transforming the origin and origin plus
			// delta, which drops the translation and keeps only rotation and scale.
			ToPageCoord(ref tmpx, ref tmpy);
			tmpx += dx;
			tmpy += dy;
			ToShapeCoord(ref tmpx, ref tmpy);
			tmpx -= tmpx2;
			tmpy -= tmpy2;

			int index = arg.Index;
			// Handles on the left or top edge invert the delta so that dragging outward grows the
			// rect; middle handles zero the axis they do not move.
			switch (index)
			{
				case 0: tmpx = -tmpx; tmpy = -tmpy; break;
				case 1: tmpx = 0;		tmpy = -tmpy; break;
				case 2:							tmpy = -tmpy; break;
				case 3:							tmpy = 0;		break;
				case 4: break;
				case 5: tmpx = 0;										break;
				case 6: tmpx = -tmpx;								break;
				case 7: tmpx = -tmpx; tmpy = 0;							break;
			}
			float oldw = Width, oldh = Height;
			Width += tmpx;
			Height += tmpy;
			tmpx = Width - oldw;
			tmpy = Height - oldh;
			// The growth on the left or top edges is then rotated by Phi (degrees) and subtracted
			// from the position, so the opposite edge stays fixed.
			double rad = (Phi * Math.PI / 180);
			double d1 = Math.Sin(rad);
			double d2 = Math.Cos(rad);
			// Handles 2 to 4 are on the right edge and handles 4 to 6 are on the bottom edge;
			// growth there must not shift the origin.
			if (2 <= index && index <= 4) tmpx = 0;
			if (4 <= index && index <= 6) tmpy = 0;
			float dx2 = (float)(tmpx * d2 + tmpy * d1);
			float dy2 = (float)(tmpx * d1 - tmpy * d2);
			X -= dx2;
			Y += dy2;
		}
		/// <summary>
		/// Convert rectangle coordinates to a rectangle (in shape coordinate system).
		/// </summary>
		/// <returns>A Rect represented X (-left), Y (-top), Width, Height and Phi value</returns>
		public RectF ToRectF()
		{
			return new RectF(_x, _y, _w, _h, Phi);
		}
		/// <summary>
		/// Sets the location and size of the rectangle.
		/// </summary>
		/// <param name="x">X coordinate (in shape coordinate system)</param>
		/// <param name="y">Y coordinate (in shape coordinate system)</param>
		/// <param name="w">Width</param>
		/// <param name="h">Height</param>
		/// <param name="phi">Phi</param>
		public virtual void Set(float x, float y, float w, float h, float phi)
		{
			// Writes the fields directly, skipping both the CanResize check and the clamp to zero.
			_x = x;
			_y = y;
			_w = w;
			_h = h;
			Phi = phi;
		}
		/// <summary>
		/// Sets the location and size of the rectangle.
		/// </summary>
		/// <param name="x">X coordinate (in shape coordinate system)</param>
		/// <param name="y">Y coordinate (in shape coordinate system)</param>
		/// <param name="w">Width</param>
		/// <param name="h">Height</param>
		public void Set(float x, float y, float w, float h)
		{
			Set(x, y, w, h, 0);
		}
		/// <summary>
		/// Copies the value of a RectF into this instance.
		/// </summary>
		/// <param name="r">A source RectF</param>
		public void Set(RectF r)
		{
			Set(r.X, r.Y, r.Width, r.Height, r.Phi);
		}
		/// <summary>
		/// Copies the value of a RectangleF into this instance.
		/// </summary>
		/// <param name="r">A source RectangleF</param>
		public void Set(RectangleF r)
		{
			// RectangleF has no angle, so the rotation is reset to 0.
			Set(r.X, r.Y, r.Width, r.Height, 0);
		}

		/// <summary>
		/// Draws the selected shape (grab points, etc.)
		/// </summary>
		/// <param name="g">Abstract GDI+ graphics object on which draws the shape.</param>
		/// <param name="dc">Reserved argument.</param>
		protected override void DrawSelected(IGraphics g, object dc)
		{
			RectangleF bound = ClipBounds;
			ShapeDrawUtil.DrawGrab(g, SelectionState, bound.X, bound.Y, bound.Width, bound.Height, Movable);
		}
		/// <summary>
		/// Returns a String that represents the current Object.
		/// </summary>
		/// <returns>A String that represents the current Object</returns>
		public override string ToString()
		{
			return base.ToString() + "; w=" + Strings.Format(_w) + "; h=" + Strings.Format(_h);
		}
	}
}
