using Drareno.Services.Drawing;

namespace Drareno.Drawing3D
{
	/// <summary>
	/// Three dimensional rectangular cube shape.
	/// </summary>
	public class Cube: 
		 Shape3D
	{
		#region Lifecycle
		
		/// <summary>
		/// Initializes a new instance of the Cube class.
		/// </summary>
		public Cube(): base() {}

		/// <summary>
		/// Initializes a new instance of the Cube class with specified values.
		/// </summary>
		public Cube(float x0, float x1, float y0, float y1, float z0, float z1):
			  base(x0, x1, y0, y1, z0, z1) {}

		#endregion
		
		#region Base class overrides

		/// <summary>
		/// Gets the points used to draw this shape.
		/// </summary>
		public override Point3D[] Points
		{
			get {
				if (!_valid || !HasPoints) {
					// 20 slots cover 16 corner points and 4 breaks: a closed lower ring of 5, a
					// closed upper ring of 5, and 3 vertical edges of 2.
					if (!HasPoints) InitPoints(20, 4);
					InitCounter();
					SetPoint(_x0, _y0, _z0);
					SetPoint(_x1, _y0, _z0);
					SetPoint(_x1, _y1, _z0);
					SetPoint(_x0, _y1, _z0);
					SetPoint(_x0, _y0, _z0); // lower
					SetPoint(_x0, _y0, _z1);
					SetPoint(_x1, _y0, _z1);
					SetPoint(_x1, _y1, _z1);
					SetPoint(_x0, _y1, _z1);
					SetPoint(_x0, _y0, _z1); // upper
					SetPoint();              // break
					// Together with the shared (x0, y0) corner drawn by the rings, the three
					// remaining vertical edges complete all 12 cube edges.
					SetPoint(_x1, _y1, _z0);
					SetPoint(_x1, _y1, _z1);
					SetPoint();              // break
					SetPoint(_x1, _y0, _z0);
					SetPoint(_x1, _y0, _z1);
					SetPoint();              // break
					SetPoint(_x0, _y1, _z0);
					SetPoint(_x0, _y1, _z1);
					SetPoint();              // break
					_valid = true;
				}
				return base.Points;
			}
		}

		#endregion
	}
}
