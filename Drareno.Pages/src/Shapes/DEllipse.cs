/*
 * An ellipse shape whose fields _x and _y hold its centre and _w and _h its full width and height.
 * It is drawn in shape coordinates with the centre at the origin. Bounds converts between that
 * centre form and a corner rectangle, while the path, clip area and grab squares are built from
 * AlignedSize around the origin. IsInside maps a point into shape coordinates, tests it against
 * the ellipse equation, and records whether the origin or a resize dot was hit. Resize then uses
 * the recorded dot index to change the width or the height.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Drareno.Drawing;

namespace Drareno.Shapes
{
    /// <summary>
    /// 楕円
    /// </summary>
    public class DEllipse : DRectBase
    {
        public DEllipse()
        {}
        public DEllipse(float x, float y, float w, float h) :
            base(x, y, w, h)
        {}
        public DEllipse(float x, float y,
            float w, float h, float phi) :
            base(x, y, w, h, phi)
        {}
        public DEllipse(RectF r) :
            base(r)
        {}
        public DEllipse(DEllipse c) :
            base(c)
        {}

        #region Bounds

        public override RectangleF Bounds
        {
            get
            {
                // The centre form is converted to the top-left corner. For _x=10, _y=20, _w=8,
                // _h=6 the result is (6, 17, 8, 6).
                float a = _w/2;
                float b = _h/2;
                return new
                    RectangleF(_x-a, _y-b, _w, _h);
            }
            set
            {
                // This is the reverse of the getter: (6, 17, 8, 6) gives a centre of (10, 20). The
                // size goes through the Width and Height properties.
                _x = value.X+value.Width/2;
                _y = value.Y+value.Height/2;
                Width = value.Width;
                Height = value.Height;
            }
        }

        protected override RectangleF ClipBounds
        {
            get
            {
                // The clip area adds one pen width on every side. For a size of 8×6 and a pen of 1
                // it is (-5, -4, 10, 8).
                SizeF sz = AlignedSize;
                float a = sz.Width;
                float b = sz.Height;
                float w = PenWidth;
                float dw = w+w;
                return new RectangleF(
                    -a/2-w, -b/2-w, a+dw, b+dw
                );
            }
        }

        #endregion

        #region SelectBounds

        protected override RectangleF[] SelectBounds
        {
            get
            {
                // Five squares of side 2r sit inside the ellipse's box: at the middle of each edge
                // and at the centre.
                float r = ShapeDrawUtil.GrabRadius;
                float d = r+r;
                SizeF sz = AlignedSize;
                float xo = sz.Width/2;
                float yo = sz.Height/2;
                RectangleF[] seq = new RectangleF[5];
                seq[0] = new RectangleF(-r, -yo, d, d);//N
                seq[1] = new RectangleF(-xo, -r, d, d);//W
                seq[2] = new RectangleF(-r, -r, d, d);//Center
                seq[3] = new RectangleF(xo-d, -r, d, d);//E
                seq[4] = new RectangleF(-r, yo-d, d, d);//S
                return seq;
            }
        }

        #endregion

        #region IShape

        public override PointF CenterOffset
        {
            get
            {
                // Half of the stored size; unlike the drawing members it uses _w and _h, not
                // AlignedSize.
                float xo = _w/2;
                float yo = _h/2;
                return new PointF(xo, yo);
            }
        }

        public override IShape Copy()
        {
            return new DEllipse(this);
        }
        #endregion

        #region 編集

        public override void Resize(
            float dx, float dy, SelectionArgument arg)
        {
            // The origin is moved in page coordinates by twice the drag and mapped back. The size
            // must grow by 2dx for an edge dot centred on the origin to move by dx. With no
            // rotation or scaling, dx=3 adds 6 to Width.
            float xOld = 0, x = xOld, yOld = 0, y = yOld;
            ToPageCoord(ref xOld, ref yOld);
            xOld+=dx+dx; yOld+=dy+dy;
            ToShapeCoord(ref xOld, ref yOld);
            if (arg.Index==0)
                Width+=(xOld-x);
            else
                Height+=(yOld-y);
        }

        public override bool IsInside(
            float x, float y, SelectionArgument arg)
        {
            float PIXEL = ShapeDrawUtil.DotRadius;

            SizeF sz  = AlignedSize;

            float a = sz.Width/2;
            float b = sz.Height/2;

            ToShapeCoord(ref x, ref y);
            // The point is scaled into unit-circle coordinates. For a=4, b=2 the point (2, 1)
            // gives 0.25+0.25=0.5, so it lies inside. A zero width or height makes the ratios
            // infinite or NaN, so the test then fails.
            float x1 = x/a;
            float y1 = y/b;
            bool done = (x1*x1+y1*y1)<=1;

            // With no argument this is a plain inside test. Otherwise the handle checks below can
            // override Detail and report a hit even outside the outline.
            if (arg!=null)
            {
                if (done)
                {
                    arg.Detail = SelectionDetail.Inside;
                }
                // The origin takes precedence. The east dot is tested only when x is not near
                // zero, so the two cannot both match.
                if (Math.Abs(x)<=PIXEL)
                {
                    if (Math.Abs(y)<=PIXEL)
                    {
                        arg.Detail = SelectionDetail.Origin;
                        done = true;
                    }
                    else if (Math.Abs(y-b)<=PIXEL)
                    {//North
                        arg.Detail = SelectionDetail.Dot;
                        arg.Index = 1;
                        done = true;
                    }                    
                }
                else if (Math.Abs(y)<=PIXEL && Math.Abs(x-a)<=PIXEL)
                {// East
                    arg.Detail = SelectionDetail.Dot;
                    arg.Index = 0;
                    done = true;                                        
                }
            }
            return done;
        }

        #endregion

        /// <summary>
        /// The path is centred on the origin, matching the coordinates IsInside uses.
        /// </summary>
        protected override GraphicsPath GetPath()
        {
            SizeF sz = AlignedSize;
            float a = sz.Width;
            float b = sz.Height;
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(-a/2, -b/2, a, b);
            return path;
        }
        
        protected override void DrawSelected(Drawing.IGraphics g, object dc)
        {
            SizeF sz = AlignedSize;
            ShapeDrawUtil.DrawOrigin(g, SelectionState, 0f, 0f);
            // These two dots are the handles IsInside reports: index 0 on the x axis resizes
            // width, index 1 on the y axis resizes height.
            ShapeDrawUtil.DrawDot(g, SelectionState, sz.Width/2, 0f);
            ShapeDrawUtil.DrawDot(g, SelectionState, 0f, sz.Height/2);
        }
    }
}
