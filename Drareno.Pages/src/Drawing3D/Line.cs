/*
 * Supplies a straight 3D segment's points lazily: when the buffer is missing or flagged invalid,
 * it is refilled with the start point, the end point and a terminating marker, and the base list
 * is returned.
 */
using System; // float

namespace Drareno.Drawing3D {
  /// <summary>Describes a single line.</summary>
  public class Line : Shape3D {
    public Line() : base() {}
    public Line(float x0, float x1, float y0, float y1, float z0, float z1) : base(x0, x1, y0, y1, z0, z1) {}

    public override Point3D[] Points {
      get {
        if (!_valid || !HasPoints) {
          if (!HasPoints) {
            InitPoints(3, 1);
          }
          // Read- or recalculate the _points
          InitCounter();
          SetPoint(_x0, _y0, _z0);
          SetPoint(_x1, _y1, _z1);
          SetPoint();  // End marker
          _valid = true;
        }
        return base.Points;
      }
    }
  }
}
