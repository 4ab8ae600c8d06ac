using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using Drareno.Drawing;
using Drareno.Shapes;
using Drareno.Util;
using Math = System.Math;

namespace Drareno.Shapes
{
	/// <summary>
	/// Drawshape implementation for circle path or ellipse.
	/// </summary>
	public class DCircle : DShape
	{
		// Members
		protected float _rad;

		// Constructors
		public DCircle()
		{
		}

		public DCircle(float x, float y, float rad) : base(x,y)
		{
			_rad = rad;
		}

		public DCircle(DCircle c) : base(c)
		{
			_rad = c._rad;
		}

		// Aligned geometry
		protected float AlignedRadius
		{
			get
			{
				float rad = _rad;
				float grid = SizesGridSize;
				// Grid snapping needs a parent; a detached circle keeps its raw radius.
				if (grid > 0 && _parent != null)
					ToGrid(ref rad, grid);
				return rad;
			}
		}

		// Properties
		[Category("Geometry")]
		public float Radius
		{
			get { return _rad; }
			set { _rad = value; }
		}

		protected override RectangleF ClipBounds
		{
			get
			{
				// The pen width is added so the clip area also covers the stroke drawn outside the
				// radius; for r 10 and pen 2 the box is -12,-12 sized 24 by 24.
				float r = AlignedRadius + this.PenWidth;
				float d = r + r;
				return new RectangleF(
					-r, -r, d, d);
			}
		}

		protected override RectangleF[] SelectBounds
		{
			get
			{
				// Selection uses the grid-aligned radius without pen width, so hit areas match the
				// drawn ellipse.
				float r = this.AlignedRadius;
				float d = r + r;
				return new RectangleF[]{new RectangleF(-r, -r, d, d)};
			}
		}

		public override RectangleF Bounds
		{
			get
			{
				// Bounds uses the raw radius, not the aligned one, and is in page coordinates
				// around the centre _x,_y.
				float r = _rad;
				float d = r + r;
				return new RectangleF(
					_x - r, _y - r, d, d);
			}

			set
			{
				// The larger side sets the radius, so a 20 by 10 rectangle gives radius 10 and the
				// circle overhangs its height.
				float r = Math.Max(value.Width, value.Height) / 2;
				_x = value.X + r;
				_y = value.Y + r;
				this.Radius = r;
			}
		}

		public override PointF CenterOffset
		{
			get {return new PointF(_rad, _rad);}
		}

		// Methods

		/// <summary>
		/// Creates another deep copy of this shape on the heap.
		/// </summary>
		public override IShape Copy()
		{
			return new DCircle(this);
		}

		/// <summary>
		/// Resizes this shape.
		/// </summary>
		public override void Resize(float dx, float dy, SelectionArgument arg)
		{
			// The handle sits at (Radius, 0); it is moved in page space and mapped back, and only
			// the new x becomes the radius, so vertical drag is dropped.
			float x = Radius;
			float y = 0;
			this.ToPageCoord(ref x, ref y);
			x += dx;
			y += dy;
			this.ToShapeCoord(ref x, ref y);
			Radius = x;
		}

		/// <summary>
		/// Aligns this shape on the grid if any.
		/// </summary>
		public override void AlignToGrid()
		{
			base.AlignToGrid();

			// Aligns measures on grid
			this.Radius = AlignedRadius;
		}

		/// <summary>
		/// Modifies x,y, and rad.
		/// </summary>
		public void Set(float x, float y, float rad)
		{
			_x = x;
			_y = y;
			_rad = rad;
		}

		/// <summary>
		/// Sets arg when selected.
		/// </summary>
		public override bool IsInside(float x, float y, SelectionArgument arg)
		{
			// Detects whether x,y is within radius
			float dr = ShapeDrawUtil.DotRadius;
			this.ToShapeCoord(ref x, ref y);
			float r = AlignedRadius;
			// The dot radius widens the hit circle so clicks just outside the outline still select
			// it.
			float rr = r + dr;
			bool ins = ((x*x + y*y) <= rr*rr);

			// Summarize this
			if (arg != null)
			{
				if (ins)
					arg.Detail = SelectionDetail.Inside;
				// Handle checks run only near the horizontal axis; the origin wins over the right
				// dot, and either forces a hit even outside the circle.
				if (Math.Abs(y) <= dr)
					if (Math.Abs(x) < dr) // Center
					{
						arg.Detail = SelectionDetail.Origin;
						ins = true;
					}
					else if (Math.Abs(x-r) <= dr) // Right
					{
						arg.Detail = SelectionDetail.Dot;
						arg.Index = 0;
						ins = true;
					}
			}
			return ins;
		}

		/// <summary>
		/// Gets the path of this shape.
		/// </summary>
		protected override GraphicsPath GetPath()
		{
			GraphicsPath path = new GraphicsPath();
			float r = AlignedRadius;
			float d = r+r;
			path.AddEllipse(-r, -r, d, d);
			return path;
		}

		protected override void DrawSelected(IGraphics g, object dc)
		{
			float x = AlignedRadius;
			ShapeDrawUtil.DrawOrigin(g, this.SelectionState, 0, 0);
			ShapeDrawUtil.DrawDot(g, this.SelectionState, x, 0);
		}

		public override string ToString()
		{
			return base.ToString() + Strings.FormatXY(X,Y) +
				"; rad="+Strings.Format(_rad);
		}
	}
}
