/*
 * A triangle in 3D whose first two vertices come from the Shape3D base fields and whose third is
 * held here. Its vertex setters only mark the shape invalid, and the point list is rebuilt the
 * next time Points is read.
 */
namespace Drareno.Drawing3D {
	using System;
	using Drareno.Drawing;

	using Drareno.Util;

	public class Triangle : Shape3D {
		private float					_x2;
		private float					_y2;
		private float					_z2;
    
		public Triangle(IPoint3D a, IPoint3D b, IPoint3D c) {
		}

		public float X2 {
			get {
				return _x2;
			}
			set {
				// The shape is invalidated only on a real change, so setting the same value does
				// not force a rebuild.
				if (_x2 != value) {
					_x2     = value;
					_valid  = false;
				}
			}
		}
		public float Y2 {
			get {
				return _y2;
			}
			set {
				if (_y2 != value) {
					_y2     = value;
					_valid  = false;
				}
			}
		}
		public float Z2 {
			get {
				return _z2;
			}
			set {
				if (_z2 != value) {
					_z2     = value;
					_valid  = false;
				}
			}
		}        

		/// <summary>
		/// Returns the coordinates required to draw the triangle
		/// </summary>
		public override Point3D[] Points {
			get {
				// The point buffer is allocated once; after that only the counter is reset and the
				// points are written again.
				if (!_valid || !HasPoints) {
					if (!HasPoints) {
						InitPoints(4, 1);
					}
					InitCounter();
					SetPoint(_x0, _y0, _z0);
					SetPoint(_x1, _y1, _z1);
					SetPoint(_x2, _y2, _z2);
					// Writes the fourth of the four slots reserved above.
					SetPoint();
					_valid = true;
				}

				return base.Points;
			}
		}
		public override string ToString() {
			return String.Concat("[Triangle] a=(",
			Format(_x0, _y0, _z0), "); b=(",
			Format(_x1, _y1, _z1), "); c=(",
			Format(_x2, _y2, _z2), ")");
		}
		private string Format(float x, float y, float z) {
			// For example, the vertices (0,0,0), (1,0,0) and (0,1,0) print as a=(0,0,0);
			// b=(1,0,0); c=(0,1,0), each number formatted by Strings.Format.
			return String.Concat(Strings.Format(x), ",", Strings.Format(y), ",", Strings.Format(z));
		}
	}
}
