using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using Drareno.Collections;
using Drareno.Drawing;
using Drareno.Drawing.Design;
using Drareno.Pages;
using Drareno.Util;


namespace Drareno.Shapes
{
	/// <summary>
	/// A DPolygon is a Polygon or a Polyline containing several points. 
	/// It creates Path and ClipPath objects.
	/// </summary>
	public class DPolygon : DShape, IPointCollection
	{
		/// <summary>
		/// Tests whether (x2,y2) lies within DotRadius of the segment (x0,y0)-(x1,y1). A
		/// zero-length segment makes norm 0, so xc and h are not finite numbers.
		/// </summary>
		internal static bool IsOnSegment(float x0, float y0, float x1, float y1,
			float x2, float y2)
		{
			float dr = ShapeDrawUtil.DotRadius;
			float dx1 = x1 - x0;
			float dy1 = y1 - y0;
			float norm = dx1*dx1 + dy1*dy1;

			// xc is the projection of the point onto the segment as a fraction of its length: 0 at
			// the start, 1 at the end.
			float xc = ((x2 - x0) * dx1 + (y2 - y0)*dy1) / norm;
			// The dot radius expressed in segment-length units, so the ends get a tolerance too.
			// Example: dr=2 and length 10 give h=0.2, so xc may range from -0.2 to 1.2.
			float h = (float) (dr / System.Math.Sqrt(norm));

			if (xc < -h || xc > 1 + h)
				return false;
			// Vector from the tested point to its projection on the line; its squared length is
			// compared with dr squared.
			float dx = x0 + xc*dx1 - x2;
			float dy = y0 + xc*dy1 - y2;
			return dx*dx + dy*dy < dr*dr;
		}
		
		/// <summary>
		/// Returns -1, 0 or +1 for the side of the line p0-p1 on which (x2,y2) lies, taken from the
		/// sign of the 2D cross product.
		/// </summary>
		private static int DirectionToSegment(IPoint p0, IPoint p1, float x2, float y2)
		{
			float x0 = p0.X;
			float y0 = p0.Y;
			
			float x1 = p1.X;
			float y1 = p1.Y;

			float dx2 = x2 - x0;
			float dy2 = y2 - y0;
			float dx1 = x1 - x0;
			float dy1 = y1 - y0;

			float cross = dx2*dy1 - dx1*dy2;
			return System.Math.Sign(cross);
		}

		/// <summary>The points forming a line or polygon</summary>
		private System.Collections.ArrayList _list;
		/// <summary>Is the polygon closed (as a polygon not as a line) ?</summary>
		private bool _closed = true;
		/// <summary>True if the contour is drawn as a Bezier curve</summary>
		private bool _spline = false;
		/// <summary>0-based index of the point last hit by IsInside.</summary>
		private int _selected = -1;


		/// <summary>Constructs an empty Polygon.</summary>
		public DPolygon()
		{
			Init();
		}

		/// <summary>Constructs an empty Polygon (for perforance)</summary>
		/// <param name="capacity">The amount of points to be added</param>
		public DPolygon(int capacity)
		{
			// Unlike the other constructors this one does not call Init, so the list starts with
			// the given capacity instead of the default one.
			_list = new ArrayList(capacity);
		}

		/// <summary>Constructs an empty Polygon at position (x,y).</summary>
		/// <param name="x">The x-coordinate of the underlying grip point.</param>
		/// <param name="y">The y-coordinate of the underlying grip point.</param>
		/// <param name="phi">The orientation of the object.</param>
		public DPolygon(float x, float y, float phi) : base(x, y, phi) 
		{
			Init();
		}

		/// <summary>Copy constructor</summary>
		/// <param name="x">The x-coordinate of the underlying grip point.</param>
		/// <param name="y">The y-coordinate of the underlying grip point.</param>
		/// <param name="phi">The orientation of the object.</param>
		/// <param name="points">A collection of IPoint objects to be added to this onbject.</param>
		public DPolygon(float x, float y, float phi, IEnumerable points) : base (x,y,phi)
		{
			Init();
			// Add skips null points and points already in the list, so the result can hold fewer
			// points than given.
			foreach (IPoint p in points)
			{
				Add(p);
			}
		}

		/// <summary>Copy constructor</summary>
		/// <param name="p">An DPolygon to be copied.</param>
		public DPolygon(DPolygon p) : base(p)
		{
			Init();
			// The spline and closed flags are copied from the source.
			_spline = p._spline;
			_closed = p._closed;
			foreach (IPoint q in p)
			{
				// Each point is copied into a new DPoint, so moving a point in the copy leaves the
				// source polygon unchanged.
				Add(new DPoint(q.X, q.Y));
			}
		}

		private void Init()
		{
			_list = new ArrayList(Collections.CollectionBase.DefaultCapacity);
		}

		/// <summary>IPointCollection implementation: The IPoint indexer.</summary>
		[Browsable(false)]
		public IPoint this[int index]
		{
			get { return _list[index] as IPoint; }
			// A null value is ignored, so no slot can ever hold null.
			set { if (value != null) _list[index] = value; }
		}

		/// <summary>
		/// Explicit interface member with the same null-ignoring behaviour as the public indexer.
		/// </summary>
		IPoint IPointCollection.this [int index]
		{
			get { return _list[index] as IPoint; }
			set { if (value != null) _list[index] = value; }
		}

		/// <summary>Returns this, a collection of IPoint objects.</summary>
		[Category("Points")]
		[TypeConverter(typeof(PolygonConverter))]
		public IPointCollection Points
		{
			// The polygon itself is the collection, so changes through Points act on this shape
			// directly.
			get { return this; }
		}

		/// <summary>True if the points make a closed path.</summary>
		[Category("Points")]
		public bool IsClosed
		{
			get { return _closed; }
			set { _closed = value; }
		}

		/// <summary>True if the points are interpreted as Bezier curve definition points.</summary>
		[Category("Points")]
		public bool IsSpline
		{
			get { return _spline; }
			set { _spline = value; }
		}

		/// <summary>Returns the number of points.</summary>
		[Category("Collection")]
		public int Count
		{
			get { return _list.Count; }
		}

		/// <summary>Returns false.</summary>
		[Category("Collection")]
		public bool IsSynchronized
		{
			get { return _list.IsSynchronized; }
		}

		/// <summary>Returns the SyncRoot of its point collection.</summary>
		[Category("Collection")]
		public object SyncRoot
		{
			get { return _list.SyncRoot; }
		}

		/// <summary>Returns false.</summary>
		[Category("Collection")]
		public bool IsFixedSize
		{
			get { return false; }
		}

		/// <summary>Returns false.</summary>
		[Category("Collection")]
		public bool IsReadOnly
		{
			get { return false; }
		}
		/// <summary>
		/// The rectangle that encloses all points of this polygon.
		/// </summary>
		public override RectangleF Bounds
		{
			get 
			{
				if (_list.Count < 1)
					return new RectangleF(_x, _y, 0, 0);

				float xmin, xmax, ymin, ymax;
				GetBounds(out xmin, out xmax, out ymin, out ymax);
				// Points are stored relative to the grip point (_x,_y), so the page rectangle is
				// the local bounds shifted by the grip.
				return new RectangleF(_x + xmin, _y + ymin, xmax - xmin, ymax - ymin);
			}
			set 
			{
				float xmin, xmax, ymin, ymax;
				GetBounds(out xmin, out xmax, out ymin, out ymax);
				// Scale divisors of old extent over new extent. Example: a width of 20 set to 10
				// gives fx=2, so every x is halved.
				float fx = (xmax - xmin)/value.Width;
				float fy = (ymax - ymin)/value.Height;
				// A zero new width or height gives an infinite factor, and a zero old extent gives
				// 0. Points are scaled only when both factors are positive; otherwise only the
				// position moves.
				if (fx > 0 && fy > 0)
				{
					// The grip is placed so that the scaled minimum point lands on
					// value.X/value.Y.
					_x = value.X - xmin/fx;
					_y = value.Y - ymin/fy;
					// The cast to DPoint throws if the list holds any other IPoint implementation.
					foreach (DPoint p in _list)
					{
						p.X /= fx;
						p.Y /= fy;
					}
				}
				else
				{
					_x = value.X;
					_y = value.Y;
				}
			}
		}

		/// <summary>
		/// The offset of the grip point from the upper left corner of the rectangle enclosing all points.
		/// </summary>
		public override PointF CenterOffset
		{
			get 
			{
				float xmin, xmax, ymin, ymax;
				GetBounds(out xmin, out xmax, out ymin, out ymax);
				// Negating the minimum gives the grip's distance from the top-left corner.
				// Example: xmin=-5 gives an offset of +5.
				return new PointF(-xmin, -ymin);
			}
		}

		/// <summary>
		/// Calculates the clip rectangle (SourceRectangle in xml terms) as a enclosure
		/// </summary>
		protected override RectangleF ClipBounds
		{
			get
			{
				// The bounds are widened by the pen width on every side so thick lines are not
				// clipped.
				float lw = PenWidth;
				float lw2 = lw + lw;
				if (_list.Count < 1)
					return new RectangleF(-lw, -lw, lw2, lw2);

				float xmin, xmax, ymin, ymax;
				GetBounds(out xmin, out xmax, out ymin, out ymax);
				return new RectangleF(xmin-lw, ymin-lw, xmax-xmin+lw2, ymax-ymin+lw2);
			}
		}

		/// <summary>Returns the "local" bounding box.</summary>
		protected override RectangleF[] SelectBounds
		{
			get
			{
				float dr = ShapeDrawUtil.DotRadius;
				float dr2 = dr + dr;
				RectangleF[] bounds = new RectangleF[2];
				// The first rectangle covers the origin marker at the grip; the second covers the
				// points and the pen width.
				bounds[0] = new RectangleF(-dr, -dr, dr2, dr2);
				bounds[1] = ClipBounds;
				return bounds;
			}
		}

		/// <summary>
		/// Returns a name describing the kind of shapes in a human readable way.
		/// </summary>
		[Browsable(false)]
		public override string TypeName
		{
			get { return _closed ? "Polygon" : "Polyline"; }
		}
		
		#region Functionality inherited and implemented

		/// <summary>IDrawable.Copy implementation. Calls the copy constructor.</summary>
		/// <returns>A copy of this object.</returns>
		public override IShape Copy()
		{
			return new DPolygon(this);
		}

		#endregion

		#region misc. utilities

		private void GetBounds(out float xmin, out float xmax, out float ymin, out float ymax)
		{
			if (_list.Count < 1)
			{
				xmin = xmax = 0;
				ymin = ymax = 0;
			}
			else
			{
				// Start with extreme values so the first point sets all four bounds.
				xmin = ymin = float.MaxValue;
				xmax = ymax = float.MinValue;
				foreach (IPoint p in _list)
				{
					xmin = System.Math.Min(xmin, p.X);
					xmax = System.Math.Max(xmax, p.X);
					ymin = System.Math.Min(ymin, p.Y);
					ymax = System.Math.Max(ymax, p.Y);
				}
			}
		}
		
		#endregion
		#region inherited from / implementing IShape

		public override void Resize(float dx, float dy, SelectionArgument arg)
		{
			int index = arg.Index;
			if (index >= 0 && index < _list.Count)
			{
				IPoint p = Points[index];
				float x = p.X;
				float y = p.Y;
				// The mouse delta is in page units, so the point is moved in page coordinates and
				// converted back to rotated shape coordinates.
				ToPageCoord(ref x, ref y);
				x += dx;
				y += dy;
				ToShapeCoord(ref x, ref y);
				// The point is replaced by a new DPoint rather than changed in place.
				Points[index] = new DPoint(x, y);
			}
		}

		/// <summary>
		/// IShape.IsInside: Returns true if the point is within the mouse sensible area. 
		/// </summary>
		/// <param name="x">X-coordinate of the mouse.</param>
		/// <param name="y">Y-coordinate of the mouse.</param>
		/// <param name="arg">Selection Details</param>
		/// <returns>True, if the point is hit by the polygon contour.</returns>
		public override bool IsInside(float x, float y, SelectionArgument arg)
		{
			float r = ShapeDrawUtil.DotRadius;

			// Hit testing runs in shape coordinates, where the grip point is at (0,0).
			ToShapeCoord(ref x, ref y);
			_selected = -1;
			// A hit on the origin marker takes priority over points and segments.
			if (System.Math.Abs(x) < r && System.Math.Abs(y) < r)
			{
				if (arg != null)
				{
					arg.Detail = SelectionDetail.Origin;
				}
				return true;
			}
			if (_list.Count == 0)
			{
				return false;
			}

			IPoint p0 = this[0];
			float dx;
			float dy;
			if (_list.Count == 1)
			{
				dx = p0.X - x;
				dy = p0.Y - y;
				bool ret = System.Math.Abs(p0.X - x) <= r && System.Math.Abs(p0.Y - y) <= r;
				if (ret && arg != null)
				{
					arg.Detail = SelectionDetail.Dot;
					arg.Index = 0;
					_selected = 0;
				}
				return ret;
			}

			bool found = true;
			int i;
			IPoint p1;
			// For a closed polygon, the point counts as inside when it lies on the same side of
			// every edge. This only holds for convex polygons; points on an edge (d=0) also count.
			if (_closed)
			{
				int d0 = 0;
				// Running to Count+1 with the modulo index includes the closing edge from the last
				// point back to the first.
				for (i=1; found && i<_list.Count+1; i++)
				{
					p1 = this[i%_list.Count];
					int d = DirectionToSegment(p0, p1, x, y);
					if (i == 1)
					{
						d0 = d;
					}
					else
					{
						found = d0 * d >= 0;
					}
					p0 = p1;
				}
				if (found && arg != null)
				{
					arg.Detail = SelectionDetail.Inside;
				}
			}
			else
			{
				// For an open polyline only closeness to a segment counts.
				found = false;
				for (i=1; !found && i<_list.Count; i++)
				{
					p1 = this[i];
					found = IsOnSegment(p0.X, p0.Y, p1.X, p1.Y, x, y);
					p0 = p1;
				}
				if (found && arg != null)
				{
					arg.Detail = SelectionDetail.Segment;
					// The loop has already incremented i past the matching segment, so i-2 is that
					// segment's starting index.
					arg.Index = i-2;
				}
			}
			// Vertex dots are checked last, so a dot hit overrides an Inside or Segment result.
			// This happens only when arg is given.
			if (arg != null)
			{
				bool found2 = false;
				for (i=0; !found2 && i<_list.Count; i++)
				{
					p1 = this[i];
					dx = p1.X - x;
					dy = p1.Y - y;
					found2 = System.Math.Abs(dx) <= r && System.Math.Abs(dy) <= r;
				}
				if (found2)
				{
					found = true;
					arg.Detail = SelectionDetail.Dot;
					// i-1 undoes the final increment of the loop.
					arg.Index = i-1;
					_selected = arg.Index;
				}
			}
			return found;
		}

		#endregion

		#region IPointCollection implementation and List redelegation: Methods

		/// <summary>IPointCollection implementation</summary>
		/// <param name="child">The point to be added to this collection.</param>
		/// <returns>The index of the inserted Point.</returns>
		public int Add(IPoint child)
		{
			// Returns -1 for null or duplicate points. Duplicates are checked with
			// ArrayList.Contains, which uses Equals.
			return (child == null || _list.Contains(child)) ? -1 : _list.Add(child);
		}

		/// <summary>IPointCollection implementation</summary>
		public void Clear()
		{
			_list.Clear();
		}

		/// <summary>IPointCollection implementation</summary>
		/// <param name="child">The point whose existence within this collection is controlled.</param>
		/// <returns>True, if the point is already part of this collection.</returns>
		public bool Contains(IPoint child)
		{
			return child != null ? _list.Contains(child) : false;
		}

		/// <summary>IPointCollection implementation</summary>
		/// <param name="array">The target array</param>
		/// <param name="index">The target index</param>
		public void CopyTo(System.Array array, int index)
		{
			_list.CopyTo(array, index);
		}

		/// <summary>IPointCollection implementation</summary>
		/// <returns>An IEnumerator object.</returns>
		public IEnumerator GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		/// <summary>IPointCollection implementation</summary>
		/// <param name="child">The point whose index is retrieved.</param>
		/// <returns>The 0-based index of the given point within this collection.</returns>
		public int IndexOf(IPoint child)
		{
			return (child != null) ? _list.IndexOf(child) : -1;
		}

		/// <summary>IPointCollection implementation</summary>
		/// <param name="index">The index to be used for the insertion operation.</param>
		/// <param name="child">The point to be inserted.</param>
		public void Insert(int index, IPoint child)
		{
			// Out-of-range indices, nulls and duplicates are ignored silently instead of throwing.
			if (child != null && !_list.Contains(child) &&
				index >= 0 && index <= _list.Count)
			{
				_list.Insert(index, child);
			}
		}

		/// <summary>IPointCollection implementation</summary>
		/// <param name="child">The point to be removed.</param>
		public void Remove(IPoint child)
		{
			if (child != null && _list.Contains(child))
			{
				_list.Remove(child);
			}
		}

		/// <summary>IPointCollection implementation</summary>
		/// <param name="index">The index of the the point to be removed.</param>
		public void RemoveAt(int index)
		{
			if (index >= 0 && index < _list.Count)
			{
				_list.RemoveAt(index);
			}
		}

		#endregion

		#region IList implementation

		object IList.this[int index]
		{
			get { return _list[index]; }
			// A value that is not an IPoint is stored as null here, unlike in the typed indexer.
			set { _list[index] = value as IPoint; }
		}

		int IList.Add(object child)
		{
			return Add(child as IPoint);
		}

		bool IList.Contains(object child)
		{
			return Contains(child as IPoint);
		}

		int IList.IndexOf(object val)
		{
			return IndexOf(val as IPoint);
		}

		void IList.Insert(int index, object val)
		{
			Insert(index, val as IPoint);
		}

		void IList.Remove(object val)
		{
			Remove(val as IPoint);
		}

		#endregion

		#region getting the underlying .NET GraphicsPath object (used for drawing)

		/// <summary>
		/// Creates an array of points to which the path can be drawn.
		/// </summary>
		protected PointF[] ToPointArray()
		{
			IPoint[] ips = _list.ToArray(typeof(IPoint)) as IPoint[];

			// Fewer than two points give null. Callers must check Count first.
			if (ips == null || ips.Length < 2)
			{
				return null;
			}
			PointF[] ptfs = new PointF[ips.Length];
			for (int i=0; i<ptfs.Length; i++)
			{
				ptfs[i] = new PointF(ips[i].X, ips[i].Y);
			}
			return ptfs;
		}
		/// <summary>
		/// Updates a GraphicsPath object supporting device non-aware iconic display representation.
		/// The method is not named ToPath not to interfere with the graphics.PageUnit property.
		/// </summary>
		protected override GraphicsPath GetPath()
		{
			GraphicsPath path = new GraphicsPath();
			// With fewer than two points an empty path is returned.
			if (_list.Count > 1)
			{
				PointF[] ptfs = ToPointArray();
				if (!_spline)
				{
					if (_closed)
						path.AddPolygon(ptfs);
					else
						path.AddLines(ptfs);
				}
				else
				{
					if (_closed)
						path.AddClosedCurve(ptfs);
					else
						path.AddCurve(ptfs);
				}
			}
			return path;
		}

		#endregion

		#region Methods, which do the drawing

		/// <summary>
		/// Draws the shadow into graphics. Overwritten because we need DrawLines here. 
		/// </summary>
		protected override void DrawBackground(IGraphics g, object dc)
		{
			// Closed shapes use the base shadow. Open polylines are drawn with DrawLines so the
			// shadow is not filled.
			if (this.IsClosed)
			{
				base.DrawBackground(g, dc);
				return;
			}
			// No shadow is drawn without a pen or with an offset of zero.
			if (_list.Count < 2 || _pen == null || Math.GreaterEps(_offset) == false)
				return;
			DrawContext dc1 = dc as DrawContext;
			if (dc1 == null)
				return;
			SolidBrush brush = dc1.GetBrush("Shadow.Brush") as SolidBrush;
			if (brush == null)
				return;

			// The shared pen is cloned so that setting the shadow colour does not change the
			// shape's own pen.
			Pen pen = (Pen)_pen.Clone();
			pen.Color = brush.Color;
			Matrix savedMx = g.Transform;
			PointF ptf = this.AlignedPosition;
			// The shadow is drawn at the shape position plus the offset and rotated like the
			// shape. The transform is restored afterwards.
			g.TranslateTransform(ptf.X+_offset, ptf.Y+_offset);
			g.RotateTransform(-Phi);
			g.DrawLines(pen, ToPointArray());
			g.Transform = savedMx;
			pen.Dispose();
		}

		/// <summary>
		/// Draws the visual feedback for a seleted shape.
		/// </summary>
		/// <param name="g">The target graphics device context.</param>
		/// <param name="dc">Draw context specifying a dictonary context.</param>
		override protected void DrawSelected(IGraphics g, object dc)
		{
			// The origin and the dots are drawn in local coordinates, the same ones IsInside
			// hit-tests against.
			ShapeDrawUtil.DrawOrigin(g, SelectionState, 0, 0);
			foreach (IPoint p in this)
			{
				ShapeDrawUtil.DrawDot(g, SelectionState, p.X, p.Y);
			}
		}

		#endregion

		#region Stringify

		/// <summary>Stringifies its X, Y, Phi and member values.</summary>
		/// <returns>A string describing its contents.</returns>
		public override string ToString()
		{
			return base.ToString()
				+ Strings.FormatXY(X, Y) + "/" + Strings.FormatPhi(Phi) + "; cnt=" + Count;
		}

		#endregion
	}
}
