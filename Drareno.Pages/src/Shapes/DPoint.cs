using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using Drareno.Util;
using Drareno.Drawing;

namespace Drareno.Shapes
{
	/// <summary>
	/// 表示一个点的图形数据。
	/// </summary>
	public class DPoint : DShape, IPoint
	{
		/// <summary>
		/// 隐式转换为 PointF。
		/// </summary>
		/// <param name="p">The p.</param>
		/// <returns></returns>
		public static implicit operator PointF(DPoint p)
		{
			return new PointF(p.X, p.Y);
		}

		/// <summary>
		/// 隐式转换为 DPoint。
		/// </summary>
		/// <param name="p">The p.</param>
		/// <returns></returns>
		public static implicit operator DPoint(PointF p)
		{
			return new DPoint(p.X, p.Y);
		}

        /// <summary>
        /// Tolerant comparison: true when neither coordinate difference exceeds what
        /// AbsGreaterDelta checks. Any null argument, even both null, gives false.
        /// </summary>
        public static bool Equals(DPoint p1, DPoint p2)
        {
            if (p1 == null || p2 == null)
                return false;

            double dx = p1.X - p2.X;
            double dy = p1.Y - p2.Y;

            return !(Drareno.Util.Math.AbsGreaterDelta(dx) || Drareno.Util.Math.AbsGreaterDelta(dy));
        }

		/// <summary>
		/// 初始化 DPoint 类的实例。
		/// </summary>
		public DPoint()
		{
		}

		/// <summary>
		/// 用指定坐标初始化 DPoint 类的实例。
		/// </summary>
		/// <param name="x">X.</param>
		/// <param name="y">Y.</param>
		public DPoint(float x, float y) : base(x, y)
		{
		}

		/// <summary>
		/// Initializes a new instance of the DPoint class.
		/// </summary>
		/// <param name="x">The x.</param>
		/// <param name="y">The y.</param>
		/// <param name="phi">The phi.</param>
		public DPoint(float x, float y, float phi) : base(x, y, phi)
		{
		}

		/// <summary>
		/// Initializes a new instance of the DPoint class.
		/// </summary>
		/// <param name="p">The p.</param>
		public DPoint(PointF p) : base(p.X, p.Y)
		{
		}

		/// <summary>
		/// Initializes a new instance of the DPoint class.
		/// </summary>
		/// <param name="p">The p.</param>
		public DPoint(DPoint p) : base((DShape)p)
		{
		}

		[Category("Geometry")]
		public float Distance
		{
			get
			{
				// Distance from the shape's own origin, e.g. (3, 4) gives 5.
				return (float)System.Math.Sqrt(_x * _x + _y * _y);
			}
		}

        protected override RectangleF ClipBounds
        {
            get
            {
                // The dot's radius equals the pen width, so clipping covers the same square the
                // ellipse in GetPath fills, e.g. pen width 1.5 gives (-1.5, -1.5, 3, 3).
                float d = PenWidth;
                float t = d + d;
                return new RectangleF(-d, -d, t, t);
            }
        }

        protected override RectangleF[] SelectBounds
        {
            get
            {
                // Selection uses the fixed dot radius, matching IsInside, not the pen width.
                float d = ShapeDrawUtil.DotRadius;
                float t = d + d;
                return new RectangleF[] { new RectangleF(-d, -d, t, t) };
            }
        }

        /// <summary>
        /// 复制。
        /// 置重写 <see cref="Drareno.Drawing.IShape"/>
        /// </summary>
        /// <returns></returns>
        public override IShape Copy()
		{
			return new DPoint(this);
		}

		/// <summary>
		/// 重置大小。
		/// 置重写 <see cref="Drareno.Drawing.IShape"/>
		/// </summary>
		/// <param name="dx">The dx.</param>
		/// <param name="dy">The dy.</param>
		/// <param name="arg">The arg.</param>
		public override void Resize(float dx, float dy, SelectionArgument arg)
		{
			float x = _x;
			float y = _y;
			// dx and dy are page offsets, so the move happens in page coordinates and is converted
			// back.
			ToPageCoord(ref x, ref y);

			x += dx;
			y += dy;

			ToShapeCoord(ref x, ref y);
			_x = x;
			_y = y;
		}

		/// <summary>
		/// 判定指定点是否在目标图形内。
		/// 置重写 <see cref="Drareno.Drawing.IShape"/>
		/// </summary>
		/// <param name="x">X.</param>
		/// <param name="y">Y.</param>
		/// <param name="arg">Arg.</param>
		/// <returns>指定点是否在目标图形内</returns>
		public override bool IsInside(float x, float y, SelectionArgument arg)
		{
			float r = ShapeDrawUtil.DotRadius;

			ToShapeCoord(ref x, ref y);

			// Square test, so clicks in the corners outside the round dot still hit.
			bool inside = System.Math.Abs(x) <= r && System.Math.Abs(y) <= r;
			// The selection detail is only written on a hit.
			if(arg != null && inside)
			{
				arg.Detail = SelectionDetail.Origin;
				arg.Index = 0;
			}

			return inside;
		}

        protected override Brush GetFillBrush(bool useDefault)
        {
            // With no brush of its own, the dot is filled with the pen's colour.
            if (Brush == null && Pen != null)
                return Pen.Brush;

            return base.GetFillBrush(useDefault);
        }

		protected override GraphicsPath GetPath()
		{
            float d = PenWidth;
            // At pen widths of 0.01 or less there is no path and nothing is drawn.
            if (d > 0.01f)
            {
                GraphicsPath gp = new GraphicsPath();
                float w = d + d;
                gp.AddEllipse(-d, -d, w, w);
                return gp;
            }

            return null;
		}

		/// <summary>
		/// Left empty because the filled dot has no separate outline.
		/// </summary>
		protected override void DrawBorder(IGraphics g, object dc)
		{

		}

        protected override void DrawSelected(IGraphics g, object dc)
        {
            ShapeDrawUtil.DrawDot(g, SelectionState, 0, 0);
        }
    }
}
