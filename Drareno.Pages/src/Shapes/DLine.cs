using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using Drareno.Util;
using Drareno.Drawing;

namespace Drareno.Shapes
{
	/// <summary>
	/// Line Shape
	/// </summary>
	public class DLine : DShape
	{
		/// <summary>
		/// Default for MarkerSize, which never holds a value below zero.
		/// </summary>
		public const float DefaultMarkerSize = 3;

		#region MEMBER
		private float _x1; //		end x-position
		private float _y1; //		end y-position
		private float _mrkSize; //	marker size
		private MarkerItem _bgnMrk; //		marker style for start point
		private MarkerItem _endMrk; //		marker style for end point
		/// <summary>
		/// Set only while UpdatePhi writes Phi, so OnPhiChanged does not move the end point back.
		/// </summary>
		private bool _rotating; //locked for phi update
		#endregion

		#region CONSTRUCTORS

		public DLine()
			: base()
		{
			Init();
		}

		public DLine(IPoint p1, IPoint p2)
		{
			Init();
			Set(p1, p2);
		}

		public DLine(DLine line)
			: base(line)
		{
			_x1 = line._x1;
			_y1 = line._y1;
			_endMrk = line._endMrk;
			_bgnMrk = line._bgnMrk;
			_mrkSize = line._mrkSize;
			UpdatePhi();
		}

		private void Init()
		{
			_x1 = 0; _y1 = 0;
			_bgnMrk = MarkerItem.Lookup(MarkerId.None);
			_endMrk = MarkerItem.Lookup(MarkerId.None);
			_mrkSize = DefaultMarkerSize;
			// Keeps Phi in step with the points; here both points are at the origin, so Phi comes
			// out as 0.
			UpdatePhi();
		}
		#endregion

		#region PROPERTIES

		/// <summary>
		/// Gets or sets the X-coordinate of the shape.
		/// </summary>
		public override float X
		{
			get { return _x; }
			set
			{
				_x = value;
				UpdatePhi();
			}
		}

		/// <summary>
		/// Gets or sets the Y-coordinate of the shape.
		/// </summary>
		[System.ComponentModel.Category("Geometry")]
		public override float Y
		{
			get { return _y; }
			set
			{
				_y = value;
				UpdatePhi();
			}
		}

		/// <summary>
		/// Gets the length of the line.
		/// </summary>
		[System.ComponentModel.Category("Geometry")]
		public float Length
		{
			get
			{
				float dx = _x - _x1, dy = _y - _y1;
				return (float)System.Math.Sqrt(dx * dx + dy * dy);
			}
		}

		/// <summary>
		/// Gets or sets the starting point.
		/// </summary>
		[System.ComponentModel.Category("Geometry")]
		public IPoint StartPoint
		{
			get { return new DPoint(_x, _y); }
			set
			{
				_x = value.X;
				_y = value.Y;
				UpdatePhi();
			}
		}

		/// <summary>
		/// Gets or sets the end point.
		/// </summary>
		[System.ComponentModel.Category("Geometry")]
		public IPoint EndPoint
		{
			get { return new DPoint(_x1, _y1); }
			set
			{
				_x1 = value.X;
				_y1 = value.Y;
				UpdatePhi();
			}
		}

		/// <summary>
		/// Gets or sets the width of the line.
		/// </summary>
		[System.ComponentModel.Category("Geometry")]
		public float Width
		{
			get { return _x1 - _x; }

			set
			{
				_x1 = _x + value;
				UpdatePhi();
			}
		}

		/// <summary>
		/// Gets or sets the height of the line.
		/// </summary>
		[System.ComponentModel.Category("Geometry")]
		public float Height
		{
			get { return _y1 - _y; }
			set
			{
				_y1 = _y + value;
				UpdatePhi();
			}
		}

		/// <summary>
		/// Gets or sets the line begin marker.
		/// </summary>
		[System.ComponentModel.Category("Marker")]
		public MarkerId BeginMarker
		{
			get { return _bgnMrk.MarkerId; }
			set { _bgnMrk = MarkerItem.Lookup(value); }
		}

		/// <summary>
		/// Gets or sets the line end marker.
		/// </summary>
		[System.ComponentModel.Category("Marker")]
		public MarkerId EndMarker
		{
			get { return _endMrk.MarkerId; }
			set { _endMrk = MarkerItem.Lookup(value); }
		}

		/// <summary>
		/// Gets or sets the size of the line markers.
		/// </summary>
		[System.ComponentModel.Category("Marker")]
		public float MarkerSize
		{
			get { return _mrkSize; }
			set { _mrkSize = System.Math.Max(value, 0f); }
		}

		/// <summary>
		/// Gets or sets the bounds that surrounds this shape.
		/// </summary>
		/// <returns>
		/// <see cref="Rectangle"/> that represents the bounds of this shape.
		/// </returns>
		public override RectangleF Bounds
		{
			get
			{
				float x = System.Math.Min(_x, _x1), y = System.Math.Min(_y, _y1);
				float width = System.Math.Abs(_x - _x1), height = System.Math.Abs(_y - _y1);
				return new RectangleF(x, y, width, height);
			}
			set
			{
				// Picks which corners of the rectangle become start and end from the quadrant of
				// Phi, so the direction of the line is kept. For Phi from 0 to 90 the start goes
				// to the bottom left and the end to the top right. Atan2 gives Phi in -180..180,
				// so a negative Phi takes this first branch.
				if (Phi <= 90)
				{
					_x = value.X;
					_y = value.Y + value.Height;
					_x1 = value.X + value.Width;
					_y1 = value.Y;
				}
				else if (Phi <= 180)
				{
					_x = value.X + value.Width;
					_y = value.Y + value.Height;
					_x1 = value.X;
					_y1 = value.Y;
				}
				else if (Phi <= 270)
				{
					_x = value.X + value.Width;
					_y = value.Y;
					_x1 = value.X;
					_y1 = value.Y + value.Height;
				}
				else
				{
					_x = value.X;
					_y = value.Y;
					_x1 = value.X + value.Width;
					_y1 = value.Y + value.Height;
				}
				UpdatePhi();
			}
		}

		protected override RectangleF ClipBounds
		{
			get
			{
				// The rectangle is in the rotated line frame, with the line along +x. It is padded
				// by the dot radius on every side so the end dots are not clipped.
				float r = ShapeDrawUtil.DotRadius;
				float d = r + r;
				return new RectangleF(-r, -r, Length + d, d);
			}
		}

		/// <summary>
		/// Gets the bounds enclosing the selectable parts of this shape.
		/// </summary>
		protected override RectangleF[] SelectBounds
		{
			get
			{
				float r = ShapeDrawUtil.DotRadius;
				float d = r + r;
				PointF end = AlignedEndPoint;
				float endX = end.X;
				float endY = end.Y;
				// Uses the grid-snapped length so the three handles match what DrawSelected draws.
				float len = (float)System.Math.Sqrt(endX * endX + endY * endY);
				RectangleF[] bounds = new RectangleF[3];
				bounds[0] = new RectangleF(-r, -r, d, d);
				bounds[1] = new RectangleF(len / 2 - r, -r, d, d);
				bounds[2] = new RectangleF(len - r, -r, d, d);
				return bounds;
			}
		}

		/// <summary>
		/// End point relative to the start point, with both ends snapped to the grid in page
		/// coordinates and then mapped back. With no parent, or a grid size of zero or less, this
		/// is the plain end minus start.
		/// </summary>
		protected PointF AlignedEndPoint
		{
			get
			{
				float x = _x, y = _y, x1 = _x1, y1 = _y1;
				float gsize = PositionsGridSize;
				if (gsize > 0 && _parent != null)
				{
					_parent.ToPageCoord(ref x, ref y);
					DShape.ToGrid(ref x, ref y, gsize);
					_parent.ToShapeCoord(ref x, ref y);
					_parent.ToPageCoord(ref x1, ref y1);
					DShape.ToGrid(ref x1, ref y1, gsize);
					_parent.ToShapeCoord(ref x1, ref y1);
				}
				return new PointF(x1 - x, y1 - y);
			}
		}

		public override PointF CenterOffset
		{
			get
			{
				// Offset of the start point from the top-left corner of Bounds.
				float x = System.Math.Min(_x, _x1), y = System.Math.Min(_y, _y1);
				return new PointF(_x - x, _y - y);
			}
		}
		#endregion

		#region OPERATIONS

		/// <summary>
		/// Gets a copy of this shape.
		/// </summary>
		/// <returns>An <see cref="Shape"/> identical to this shape.</returns>
		public override IShape Copy()
		{
			return new DLine(this);
		}

		/// <summary>
		/// Called when the angle of rotation has been changed externally.
		/// </summary>
		protected override void OnPhiChanged()
		{
			// Only a change made from outside rotates the end about the start and keeps the
			// length. Example: start (0,0), end (10,0), Phi set to 90 gives end (0,-10); y points
			// down, so this is straight up.
			if (_rotating == false)
			{
				float len = Length;
				double angle = Phi * System.Math.PI / 180.0;
				_x1 = (float)(_x + len * System.Math.Cos(angle));
				_y1 = (float)(_y - len * System.Math.Sin(angle));
			}
		}

		private void UpdatePhi()
		{
			_rotating = true;
			// Y is negated because screen y grows downward, so Phi is counterclockwise in degrees.
			Phi = (float)(System.Math.Atan2(-(_y1 - _y), _x1 - _x) * 180.0 / System.Math.PI);
			_rotating = false;
		}

		/// <summary>
		/// Moves the line a specified distance.
		/// </summary>
		public override void Move(float dx, float dy)
		{
			if (Movable)
			{
				// Mapping the origin and origin+delta cancels the parent translation. Only the
				// parent's rotation and scale change the delta.
				float xx = 0, yy = 0;
				if (_parent != null)
				{
					_parent.ToPageCoord(ref xx, ref yy);
					xx += dx;
					yy += dy;
					_parent.ToShapeCoord(ref xx, ref yy);
				}
				else
				{
					xx += dx;
					yy += dy;
				}
				_x1 += xx;
				_y1 += yy;
				_x += xx;
				_y += yy;
				UpdatePhi();
			}
		}

		/// <summary>
		/// Resizes the shape.
		/// </summary>
		public override void Resize(float dx, float dy, SelectionArgument arg)
		{
			float x = _x, y = _y, x1 = _x1, y1 = _y1;
			float xo = x, yo = y;
			if (Parent != null)
			{
				Parent.ToPageCoord(ref xo, ref yo);
				xo += dx; yo += dy;
				Parent.ToShapeCoord(ref xo, ref yo);
			}
			else
			{
				xo += dx; yo += dy;
			}
			// Index 1 is the end dot reported by IsInside and moves only the end point. Every
			// other index moves only the start point.
			if (arg.Index == 1)
			{
				x1 += xo - x; y1 += yo - y;
			}
			else
			{
				x = xo; y = yo;
			}
			Set(x, y, x1, y1);
		}

		/// <summary>
		/// Aligns the shape with the current grid.
		/// </summary>
		public override void AlignToGrid()
		{
			base.AlignToGrid();
			// base.AlignToGrid has already snapped the start, so the end is rebuilt from the
			// snapped vector added to that start.
			PointF xy = AlignedEndPoint;
			_x1 = xy.X + _x;
			_y1 = xy.Y + _y;
		}

		/// <summary>
		/// Determines if a given point is inside this shape.
		/// </summary>
		/// <returns>True if the point is inside this shape.</returns>
		public override bool IsInside(float x, float y, SelectionArgument arg)
		{
			float r = ShapeDrawUtil.DotRadius;
			if (_parent != null) { _parent.ToShapeCoord(ref x, ref y); }
			PointF xy = AlignedPosition;
			x -= xy.X; y -= xy.Y;
			PointF xy1 = AlignedEndPoint;
			float x1 = xy1.X, y1 = xy1.Y;
			// Tested in start-relative coordinates, with the end given by the snapped end vector.
			bool isIn = DPolygon.IsOnSegment(0, 0, x1, y1, x, y);
			if (isIn && arg != null)
			{
				// The start dot is tested before the end dot, so on a line shorter than the dot
				// radius the start wins.
				if (System.Math.Abs(x) <= r && System.Math.Abs(y) <= r)
				{
					arg.Detail = SelectionDetail.Dot;
					arg.Index = 0;
				}
				else if (System.Math.Abs(x - x1) <= r && System.Math.Abs(y - y1) <= r)
				{
					arg.Detail = SelectionDetail.Dot;
					arg.Index = 1;
				}
				else if (System.Math.Abs(x - x1 / 2) <= r && System.Math.Abs(y - y1 / 2) <= r)
				{
					arg.Detail = SelectionDetail.Origin;
					arg.Index = 2;
				}
				else
				{
					arg.Detail = SelectionDetail.Segment;
					arg.Index = 0;
				}
			}
			return isIn;
		}

		public void SetPolar(float angle, float len)
		{
			double a = angle * System.Math.PI / 180.0;
			_x1 = _x + (float)(len * System.Math.Cos(a));
			// The angle is in degrees counterclockwise, and y is negated for the downward screen
			// axis. Example: angle 90 and len 5 from (0,0) give an end of (0,-5).
			_y1 = _y + (float)(-len * System.Math.Sin(a));
			UpdatePhi();
		}

		public void Set(IPoint start, IPoint end)
		{
			Set(start.X, start.Y, end.X, end.Y);
		}

		public void Set(float x0, float y0, float x1, float y1)
		{
			_x = x0; _y = y0;
			_x1 = x1;
			_y1 = y1;
			UpdatePhi();
		}

		/// <summary>
		/// Draws the background of this shape to the specified graphics.
		/// </summary>
		protected override void DrawBackground(IGraphics g, object dc)
		{
			if (_pen != null && Util.Math.GreaterEps(_offset)) // draw shadow
			{
				DrawContext context = dc as DrawContext;
				SolidBrush brush = dc != null ? context.GetBrush("Shadow.Brush") as SolidBrush : null;
				if (brush != null)
				{
					using (Pen pen = (Pen)_pen.Clone())
					{
						pen.Color = brush.Color;
						Matrix matrix = g.Transform;
						float[] mtrx = matrix.Elements;
						// The current rotation of the graphics is added to the shadow direction,
						// which defaults to -45 degrees.
						double rAngle = System.Math.Atan2(mtrx[1], mtrx[0]) * Util.Math.RAD2DEG;
						double sAngle = Util.Math.NormAngle(context.GetFloat("Shadow.Direction", -45));
						float xx = (float)(_offset * Util.Math.CosD(sAngle + rAngle));
						float yy = (float)(_offset * Util.Math.SinD(sAngle + rAngle));
						PointF p = AlignedPosition;
						// yy is subtracted because the sine is worked out with y pointing up.
						g.TranslateTransform(p.X + xx, p.Y - yy);
						PointF p1 = AlignedEndPoint;
						float x1 = p1.X;
						float y1 = p1.Y;
						g.DrawLine(pen, 0, 0, x1, y1);
						float angle = (float)(System.Math.Atan2(-y1, x1) * 180.0 / System.Math.PI);
						// The transform is restored before each marker so the markers are not
						// placed on the shifted line transform.
						g.Transform = matrix;
						GraphicsPath path = _bgnMrk.GetPath(_mrkSize, _mrkSize, PenWidth, Brush != null);
						try { DrawShadow(g, dc, path, -90, angle); }
						finally { if (path != null) path.Dispose(); }
						g.Transform = matrix;
						g.TranslateTransform(x1, y1);
						path = _endMrk.GetPath(_mrkSize, _mrkSize, PenWidth, Brush != null);
						try { DrawShadow(g, dc, path, 90, angle); }
						finally { if (path != null) path.Dispose(); }
						g.Transform = matrix;
					}
				}
			}
		}

		/// <summary>
		/// Draws the border of this shape to the specified graphics.
		/// </summary>
		protected override void DrawBorder(IGraphics g, object dc)
		{
			if (_pen != null)
			{
				Matrix matrix = Transform(g);
				g.RotateTransform(Phi);
				PointF p = AlignedEndPoint;
				float x1 = p.X; float y1 = p.Y;
				g.DrawLine(_pen, 0, 0, x1, y1);
				float angle = (float)(System.Math.Atan2(-y1, x1) * 180.0 / System.Math.PI);
				g.RotateTransform(-angle);
				// refer is the frame aligned with the line at its start and is used for the begin
				// marker.
				Matrix refer = g.Transform;
				g.RotateTransform(angle);
				g.TranslateTransform(x1, y1);
				g.RotateTransform(-angle);
				// draw markers
				g.RotateTransform(180);
				Matrix zero = g.Transform;
				GraphicsPath path;
				// Fills come before outlines so the pen outline is drawn over the fill.
				if (Brush != null)
				{
					g.Transform = zero;
					g.RotateTransform(-90);
					path = _endMrk.GetPath(_mrkSize, _mrkSize, PenWidth, true);
					try { g.FillPath(Brush, path); }
					finally { if (path != null) path.Dispose(); }
					g.Transform = refer;
					g.RotateTransform(-90);
					path = _bgnMrk.GetPath(_mrkSize, _mrkSize, PenWidth, true);
					try { g.FillPath(Brush, path); }
					finally { if (path != null) path.Dispose(); }
				}
				g.Transform = zero;
				g.RotateTransform(-90);
				path = _endMrk.GetPath(_mrkSize, _mrkSize, PenWidth, false);
				try { g.DrawPath(_pen, path); }
				finally { if (path != null) path.Dispose(); }
				g.Transform = refer;
				g.RotateTransform(-90);
				path = _bgnMrk.GetPath(_mrkSize, _mrkSize, PenWidth, false);
				try { g.DrawPath(_pen, path); }
				finally { if (path != null) path.Dispose(); }
				// Restores the transform saved by Transform(g) so later drawing is not rotated.
				g.Transform = matrix;
			}
		}
		
		/// <summary>
		/// Draws selectable fragments of this shape.
		/// </summary>
		protected override void DrawSelected(IGraphics g, object dc)
		{
			g.RotateTransform(Phi);
			PointF end = AlignedEndPoint;
			float endX = end.X;
			float endY = end.Y;
			ShapeDrawUtil.DrawOrigin(g, SelectionState, endX / 2, endY / 2);
			ShapeDrawUtil.DrawDot(g, SelectionState, 0, 0);
			ShapeDrawUtil.DrawDot(g, SelectionState, endX, endY);
			// Undoes the rotation so the caller's transform is left as it was.
			g.RotateTransform(-Phi);
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			return base.ToString() +
				Strings.FormatXY(X, Y) + "; x1=" + Strings.Format(_x1) + "; y1=" + Strings.Format(_y1);
		}
		#endregion
	}
}
