using System;
using System.Drawing;

namespace Drareno.Util {
	/// <summary>Math helpers. This class is a static only utility class, so
	/// the constructor is private to prevent instances of 'Math'</summary>
	public sealed class Math {
		/// <summary>The floating point precision epsilon</summary>
		public static readonly float EPSILON = 1.192092896e-07f;
		/// <summary>A precision that we can gurantee in almost all circumstances</summary>
		public static readonly float DELTA = 4 * EPSILON;

		/// <summary>Radiants to degree conversion factor</summary>
		public static readonly double RAD2DEG = 180.0 / System.Math.PI;
		/// <summary>Degree to radiants conversion factor</summary>
		public static readonly double DEG2RAD = System.Math.PI / 180.0;

		/// <summary>No instances</summary>
		private Math() {}

		#region Helper functions to compare floating point numbers

		/// <summary>Compare a double against EPS</summary>
		public static bool EqualsEps(double a, double b) { return !Math.AbsGreaterEps(a-b); }

		/// <summary>Compare a double against EPS</summary>
		public static bool LessEps(double d) { return d < EPSILON; }

		/// <summary>Compare a double against EPS</summary>
		public static bool AbsLessEps(double d) { return System.Math.Abs(d) < EPSILON; }

		/// <summary>Compare a double against EPS</summary>
		public static bool GreaterEps(double d) { return d > EPSILON; }

		/// <summary>Compare a double against EPS</summary>
		public static bool AbsGreaterEps(double d) { return System.Math.Abs(d) > EPSILON; }

		/// <summary>Compare a double against DELTA</summary>
		public static bool GreaterDelta(double d) { return d > DELTA; }

		/// <summary>Compare a double against DELTA</summary>
		public static bool AbsGreaterDelta(double d) { return System.Math.Abs(d) > DELTA; }

		#endregion

		#region Helper functions cast to float

		/// <summary>Cosine with cast</summary>
		public static float CosF(double deg) { return (float) System.Math.Cos(deg * DEG2RAD); }
		/// <summary>Cosine with cast</summary>
		public static double CosD(double deg) { return System.Math.Cos(deg * DEG2RAD); }

		/// <summary>Sine with cast</summary>
		public static float SinF(double deg) { return (float) System.Math.Sin(deg * DEG2RAD); }
		/// <summary>Sine with cast</summary>
		public static double SinD(double deg) { return System.Math.Sin(deg * DEG2RAD); }

		/// <summary>Tangens with cast</summary>
		public static float TanF(double deg) { return (float) System.Math.Tan(deg * DEG2RAD); }
		/// <summary>Tangens with cast</summary>
		public static double TanD(double deg) { return System.Math.Tan(deg * DEG2RAD); }

		/// <summary>Get the angle in degrees (0..360) between (x,y) and the polar axis</summary>
		public static double Atan2(double y, double x)
		{
			// Atan2 gives -180..180; negative results are shifted up, so (-1,0) as (y,x) gives
			// 270.
			double a = RAD2DEG * System.Math.Atan2(y, x);
			return (a < 0.0) ? (360.0 + a) : a;
		}

		/// <summary>Normalize an angle to the interval 0..359</summary>
		/// <seealso: cref="Drareno.Util.Math.DiffAngles" />
		public static double NormAngle(double x) {
			// The C# % keeps the sign of the dividend, so -30 % 360 is -30 and is mapped to 330.
			double a = x % 360.0;
			return a < 0.0 ? 360.0 + a : a;
		}

		/// <summary>Get the difference betwween to angles</summary>
		/// <seealso: cref="Drareno.Util.Math.NormAngle" />
		public static double DiffAngles(double a1, double a2) {
			double
				n1 = NormAngle(a1),
				n2 = NormAngle(a2),
				s  = (n1 > n2) ? -1 : +1,
				d  = System.Math.Abs(n2 - n1);
			// The result is the signed shortest turn from a1 to a2: 350 to 10 gives +20, and 10 to
			// 350 gives -20.
			return (System.Math.Abs(d) <= 180.0) ? (s*d) : (-s*(360.0-d));
		}
		#endregion

		#region Other helpers

		/// <summary>Maximum of integers</summary>
		public static int Max(params int[] args) {
			// With no arguments Max returns int.MinValue and Min returns int.MaxValue.
			int max = int.MinValue;
			foreach(int arg in args) max = System.Math.Max(max, arg);
			return max;
		}

		/// <summary>Minimum of integers</summary>
		public static int Min(params int[] args) {
			int min = int.MaxValue;
			foreach(int arg in args) min = System.Math.Min(min, arg);
			return min;
		}

		/// <summary>Linear interpolate depending on value x between points (x0,y0) (x1, y1)</summary>
		public static double InterpolateLinear(double x, double x0, double y0, double x1, double y1) { return y0 + (x-x0) * (y1-y0) / (x1-x0); }
		#endregion
		
		#region Geometric operations

		/// <summary>Get length of |(a, b)|</summary>
		public static double SqrAqBq(double a, double b) { return System.Math.Sqrt(a*a+b*b); }

		/// <summary>Get length of PointF length</summary>
		public static double SqrAqBq(PointF a, PointF b)	{ return Math.SqrAqBq((double)(a.X-b.X), (double)(a.Y-b.Y)); }

		/// <summary>Get the intersection of two segments</summary>
		public static PointF Intersect(PointF p1, PointF p2, PointF p3, PointF p4) {
			// Segments shorter than DELTA have no usable direction and give NaN.
			if ((SqrAqBq(p1, p2) > DELTA) && (SqrAqBq(p3, p4) > DELTA)) {
				double denom = (p4.Y - p3.Y) * (p2.X - p1.X) - (p4.X - p3.X) * (p2.Y - p1.Y);
				// A denominator near zero means parallel or collinear lines.
				if (System.Math.Abs(denom) > DELTA) {
					// ua and ub are line parameters and are not clamped to 0..1, so the point may
					// lie beyond either segment.
					double ua = ((p4.X - p3.X) * (p1.Y - p3.Y) - (p4.Y - p3.Y) * (p1.X - p3.X))/denom;
					double ub = ((p2.X - p1.X) * (p1.Y - p3.Y) - (p2.Y - p1.Y) * (p1.X - p3.X))/denom;
					double x1 = p1.X + ua * (p2.X - p1.X);
					double y1 = p1.Y + ua * (p2.Y - p1.Y);
					double x2 = p3.X + ub * (p4.X - p3.X);
					double y2 = p3.Y + ub * (p4.Y - p3.Y);
					// Both parameterisations must give the same point within 4*DELTA; any larger
					// gap is reported as an exception.
					if (Math.SqrAqBq(x1-x2, y1-y2) > 4f*DELTA)
						throw new Exception("Error in calculating the intersection of straights!");
					return new PointF((float)x1, (float)y1);
				} else /* no intersecting straights (parallel, colinear), degenerated objects (POINT, LINE) */
					return new PointF(float.NaN, float.NaN);
			} else /* degenerated ploplygons (e.g. POINT, LINE) */
				return new PointF(float.NaN, float.NaN);
		}

		#endregion
	}
}
