using System;

using System.Text;
namespace Drareno.Drawing {
    /// <summary>Stores the location and size of a rectangle, compatible with
    /// <c>System.Drawing.RectangleF</c> structure.</summary>
    public struct RectF : IComparable {
        /// <summary>Returns a null rectangle.</summary>
        public static RectF Null {
            // NaN position with zero size. IsNull checks only X and Y, and Null is not IsEmpty.
            get { return new RectF(float.NaN, float.NaN); }
        }
        /// <summary>Casts a <c>RectF</c> to a <c>RectangleF</c>.</summary>
        public static implicit operator System.Drawing.RectangleF(RectF r) {
            // Phi is dropped, since RectangleF has no angle.
            return new System.Drawing.RectangleF(r.X, r.Y, r.Width, r.Height);
        }
        /// <summary>Casts a <c>RectangleF</c> to a <c>RectF</c>.</summary>
        public static implicit operator RectF(System.Drawing.RectangleF r) {
            return new RectF(r.X, r.Y, r.Width, r.Height);
        }
        /// <summary>Adds a <c>RectF</c> to another.</summary>
        /// <param name="a">First rectangle.</param>
        /// <param name="b">Second rectangle.</param>
        /// <returns>Addition.</returns>
        public static RectF operator +(RectF a, RectF b) {
            return new RectF(a.X + b.X, a.Y + b.Y,
                a.Width + b.Width, a.Height + b.Height, a.Phi + b.Phi);
        }
        /// <summary>Subtracts a <c>RectF</c> from another.</summary>
        /// <param name="a">First rectangle.</param>
        /// <param name="b">Second rectangle.</param>
        /// <returns>Subtraction.</returns>
        public static RectF operator -(RectF a, RectF b) {
            return new RectF(a.X - b.X, a.Y - b.Y,
                a.Width - b.Width, a.Height - b.Height, a.Phi - b.Phi);
        }
        /// <summary>
        /// Maps an angle into [0, 360), e.g. -90 gives 270, 450 gives 90 and 720 gives 0. NaN fails
        /// both comparisons and is returned unchanged.
        /// </summary>
        public static float NormAngle(float phi) {
            if (phi < 0 || phi >= 360) {
                return (float)(phi - 360.0 * Math.Floor(phi/360.0));
            }
            else
                return (float) phi;
        }        
        /// <summary>
        /// Rotates counter-clockwise about the origin with y pointing up, e.g. (1, 0) by 90 degrees
        /// gives (0, 1).
        /// </summary>
        private static void RotatePoint(ref double px, ref double py, double phi) {
            double x1 = px;
            double y1 = py;
            double phi1 = phi * Drareno.Util.Math.DEG2RAD;
            double cosp = Math.Cos(phi1);
            double sinp = Math.Sin(phi1);
            double x2 = x1 * cosp - y1 * sinp;
            double y2 = x1 * sinp + y1 * cosp;
            
            px = x2;
            py = y2;
        }
        private float _x;
        private float _y;
        private float _w;
        private float _h;
        /// <summary>
        /// Degrees. The constructors store phi as given; only the Phi setter normalises it.
        /// </summary>
        private float _phi;

        /// <summary>Creates a <c>RectF</c>.</summary>
        /// <param name="x">Horizontal location of the rectangle (lower left corner).</param>
        /// <param name="y">Vertical location of the rectangle (lower left corner).</param>
        public RectF(float x, float y)
            : this(x, y, 0, 0, 0) {   
        }
        /// <summary>Creates a <c>RectF</c>.</summary>
        /// <param name="x">Horizontal location of the rectangle (lower left corner).</param>
        /// <param name="y">Vertical location of the rectangle (lower left corner).</param>
        /// <param name="w">Rectangle width.</param>
        /// <param name="h">Rectangle height.</param>
        public RectF(float x, float y, float w, float h)
            : this(x, y, w, h, 0) {
        }
        /// <summary>Creates a <c>RectF</c>.</summary>
        /// <param name="x">Horizontal location of the rectangle (lower left corner).</param>
        /// <param name="y">Vertical location of the rectangle (lower left corner).</param>
        /// <param name="w">Rectangle width.</param>
        /// <param name="h">Rectangle height.</param>
        /// <param name="phi">Angle of the rectangle, in degrees.</param>
        public RectF(float x, float y, float w, float h, float phi) {
            _x = x;
            _y = y;
            _w = w;
            _h = h;
            _phi = phi;
        }

        public RectF(System.Drawing.RectangleF r)
            : this(r, 0) {
        }
        public RectF(System.Drawing.RectangleF r, float phi) {
            _x = r.X;
            _y = r.Y;
            _w = r.Width;
            _h = r.Height;
            _phi = phi;
        }
        /// <summary>Location of the left-most point of the rectangle, before
        /// it is rotated by angle <see cref="Phi"/>.</summary>
        public float X {
            get { return _x; }
            set { _x = value; }
        }
        /// <summary>Location of the lower-most point of the rectangle, before
        /// it is rotated by angle <see cref="Phi"/>.</summary>
        public float Y {
            get { return _y; }
            set { _y = value; }
        }
        /// <summary>Width of the rectangle, before it is rotated by angle
        /// <see cref="Phi"/>.</summary>
        public float Width {
            get { return _w; }
            set { _w = value; }
        }
        /// <summary>Height of the rectangle, before it is rotated by angle
        /// <see cref="Phi"/>.</summary>
        public float Height {
            get { return _h; }
            set { _h = value; }
        }
        /// <summary>Rotational angle of the rectangle, in degrees.</summary>
        public float Phi {
            get { return _phi; }
            set { _phi = NormAngle(value); }
        }
        /// <summary>The enclosing rectangle, expanded by the angle <see cref="Phi"/>
        /// to allways enclose the rotated rectangle (which it does <i>not</i> if
        /// phi is not <c>0</c>).</summary>
        public System.Drawing.RectangleF Bounds {
            // Corners are rotated about the lower-left corner (X, Y), which stays fixed. Example:
            // w = 2, h = 1, phi = 90 gives corners (0,0), (0,2), (-1,2), (-1,0), so the bounds are
            // (X - 1, Y, 1, 2).
            get {
                // The pivot corner is the origin, so it is not rotated.
                double x0 = 0;
                double y0 = 0;
                double x1 = _w;
                double y1 = 0;
                double x2 = _w;
                double y2 = _h;
                double x3 = 0;
                double y3 = _h;
                RotatePoint(ref x1, ref y1, _phi);
                RotatePoint(ref x2, ref y2, _phi);
                RotatePoint(ref x3, ref y3, _phi);
                double l = Math.Min(Math.Min(x0, x1), Math.Min(x2, x3));
                double r = Math.Max(Math.Max(x0, x1), Math.Max(x2, x3));
                double b = Math.Min(Math.Min(y0, y1), Math.Min(y2, y3));
                double t = Math.Max(Math.Max(y0, y1), Math.Max(y2, y3));
                return new System.Drawing.RectangleF((float)(_x + l), (float)(_y + b),
                    (float)(r-l), (float)(t-b));
            }
        }
        /// <summary>True, if the lower left corner is 0,0, width and height are <c>0</c>
        /// and the rotational angle <see cref="Phi"/> is zero (default empty rectangle).</summary>
        public bool IsEmpty {
            get {
                // Exact comparisons. A rectangle that is off by any rounding amount is not empty.
                return _x == 0 && _y == 0 && _w == 0 && _h == 0 && _phi == 0;
            }
        }
        /// <summary>True, if the position is unset (both for x and y, NaN).</summary>
        public bool IsNull {
            get {
                return Single.IsNaN(_x) && Single.IsNaN(_y);
            }
        }
        /// <summary>Compares the object to another object.</summary>
        /// <param name="obj">Another <see cref="RectF"/> object</param>
        /// <returns>Modified comparison result <c>-1</c>, <c>0</c>, <c>1</c>. The
        ///  horizontal position has higher priority than the vertical position.</returns>
        /// <remarks>Only the position, not the rotation, width and height are compared.</remarks>
        public int CompareTo(Object obj) {
            // Any non-RectF argument, including null, throws.
            if(!(obj is RectF)) throw new ArgumentException("Invalid Argument Type");

            RectF r = (RectF)obj;
            float diffh = X - r.X;
            float diffv = Y - r.Y;

            // X decides first. Y is compared only when the X difference fails AbsGreaterEps.
            if (Drareno.Util.Math.AbsGreaterEps(diffh))
                { return (diffh < 0) ? -1 : 1; }

            // Here r.Y is the larger value, so the lower rectangle sorts first.
            if (Drareno.Util.Math.GreaterEps(-diffv))
                { return -1; }

            if (Drareno.Util.Math.GreaterEps(diffv))
                { return 1; }

            return 0;
        }
        /// <summary>
        /// Order is x; y; w; h; phi.
        /// </summary>
        public override string ToString() {
            StringBuilder b = new StringBuilder();
            b.Append(Drareno.Util.Strings.Format(_x)); b.Append("; ");
            b.Append(Drareno.Util.Strings.Format(_y)); b.Append("; ");
            b.Append(Drareno.Util.Strings.Format(_w)); b.Append("; ");
            b.Append(Drareno.Util.Strings.Format(_h)); b.Append("; ");
            b.Append(Drareno.Util.Strings.Format(_phi));
            return b.ToString();
        }
    }
}
