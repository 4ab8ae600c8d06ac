using System;
using Math3D = Drareno.Util.Math;

namespace Drareno.Drawing3D
{
	/// <summary>
	/// Three dimensional sphere shape.
	/// </summary>
	public class Sphere: 
		GridShape3D
	{
		#region Lifecycle
		
		/// <summary>
		/// Initializes a new instance of the Sphere class.
		/// </summary>
		public Sphere(): base() {}

		/// <summary>
		/// Initializes a new instance of the Sphere class with specified values.
		/// </summary>
		public Sphere(float x0, float x1, float y0, float y1, float z0, float z1):
			  base(x0, x1, y0, y1, z0, z1) {}

		#endregion
		
		#region Base class overrides

		/// <summary>
		/// Gets the points used to draw this shape.
		/// </summary>
		public override Point3D[] Points
		{
			get {
				if (!_valid || base.Points == null) {
					int gs = GridSize;
					if (base.Points == null) {
						// build grid points buffer
						// omit the longitude points of the top and bottom latitude rows
						int c2 = 360 / gs + 1;
						int r2 = 180 / gs + 1;
						// Each inner latitude row has c2 points plus one break, and each longitude
						// line has r2 points plus one break. With gs = 30: c2 = 13, r2 = 7, n2 =
						// 5*14 + 8*12 = 166.
						int n2 = (r2 - 2) * (c2 + 1) + (r2 + 1) * (c2 - 1);
						InitPoints(n2, r2 + c2 - 3);
					}
					InitCounter();

					// set helper values
					float cx = (_x0 + _x1) / 2.0f;
					float cy = (_y0 + _y1) / 2.0f;
					float cz = (_z0 + _z1) / 2.0f;
					float ax = Math.Abs(_x1 - _x0) / 2.0f;
					float ay = Math.Abs(_y1 - _y0) / 2.0f;
					float az = Math.Abs(_z1 - _z0) / 2.0f;

					// latitude rows
					float x, y, z;
					float cosp;
					// The rows start and end one step away from the poles, because a row at ±90
					// would collapse to a single point.
					for (int p = -90 + gs; p <= 90 - gs; p += gs) {
						z = cz + az * Math3D.SinF(p);
						cosp = Math3D.CosF(p);

						// longitude points
						for (int t = 0; t <= 360; t += gs) {
							x = cx + ax * cosp * Math3D.SinF(t);
							y = cy + ay * cosp * Math3D.CosF(t);
							SetPoint(x, y, z);
						}

						// break
						SetPoint();
					}

					// longitude lines
					for (int t = 0; t < 360; t += gs) {
						float st = Math3D.SinF(t);
						float ct = Math3D.CosF(t);

						// latitude points
						for (int p = -90; p <= 90; p += gs) {
							cosp = Math3D.CosF(p);
							x = cx + ax * cosp * st;
							y = cy + ay * cosp * ct;
							z = cz + az * Math3D.SinF(p);
							SetPoint(x, y, z);
						}

						// break
						SetPoint();
					}				
					_valid = true;
				}
				return base.Points;
			}
		}

		/// <summary>
		/// Returns a normalized grid size.
		/// </summary>
		protected override int NormGridSize(int value)
		{
			// The grid size is reduced until it divides 180 evenly, so both loops land exactly on
			// the poles; for example 50 becomes 45.
			int n = Math.Min(Math.Max(value, 1), 90);
			while (180 % n != 0) n--;
			return n;
		}

		#endregion
	}
}
