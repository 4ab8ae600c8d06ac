/*
 * Builds the points of an axis cross: one straight segment for each selected axis, running from
 * the lower to the upper bound of that axis through the centre of the box. The Points getter sizes
 * the arrays from the axis set and refills them with Shape3D's SetPoint calls whenever the bounds
 * changed. It then returns the base array for projection and drawing.
 */
namespace Drareno.Drawing3D
{
    // Klasse zur 3D Projektion eines Achsenkreuzes
    public class Cross : Shape3D
    {
        private AxisSet3D _axes;

        public Cross()
        {
            _axes = AxisSet3D.XYZ;
        }

        public Cross(AxisSet3D axes)
        {
            _axes = axes;
        }

		public Cross(float x0, float x1, float y0, float y1, float z0, float z1)
            : base(x0, x1, y0, y1, z0, z1)
        {
            _axes = AxisSet3D.XYZ;
        }

        public Cross(AxisSet3D axes, float x0, float x1, float y0, float y1, float z0, float z1)
            : base(x0, x1, y0, y1, z0, z1)
        {
            _axes = axes;
        }

        public AxisSet3D Axes
        {
            get
            {
                return _axes;
            }

            set
            {
                if (_axes != value)
                {
                    _axes = value;
                    // ResetPoints is called here rather than only clearing _valid, because the
                    // number of segments depends on the axis set.
                    ResetPoints();
                }
            }
        }

        public override Point3D[] Points
        {
            get
            {
                if (!_valid || !HasPoints)
                {
                    int lines;

                    if (!HasPoints)
                    {
                        lines = 0;

                        // Counts the segments from the axis set; a value that matches none of
                        // these cases gives zero segments. For XZ, lines is 2, so the arrays hold
                        // 6 points (two endpoints and a null separator per segment) and 3 line
                        // slots.
                        switch (_axes)
                        {
                            case AxisSet3D.X:
                            case AxisSet3D.Y:
                            case AxisSet3D.Z:
                                lines = 1;
                                break;

                            case AxisSet3D.XY:
                            case AxisSet3D.XZ:
                            case AxisSet3D.YZ:
                                lines = 2;
                                break;

                            case AxisSet3D.XYZ:
                                lines = 3;
                                break;
                        }

                        InitPoints(3 * lines, lines);
                    }

                    InitCounter();

                    // Centre of the box; each segment keeps its other two coordinates at these
                    // midpoints.
                    float xm = (_x0 + _x1) / 2;
                    float ym = (_y0 + _y1) / 2;
                    float zm = (_z0 + _z1) / 2;

                    // These bit tests must produce as many segments as the switch counted, or
                    // SetPoint writes past the arrays.
                    if ((_axes & AxisSet3D.X) != 0)
                    {
                        SetPoint(_x0, ym, zm);
                        SetPoint(_x1, ym, zm);
                        SetPoint();
                    }

                    if ((_axes & AxisSet3D.Y) != 0)
                    {
                        SetPoint(xm, _y0, zm);
                        SetPoint(xm, _y1, zm);
                        SetPoint();
                    }

                    if ((_axes & AxisSet3D.Z) != 0)
                    {
                        SetPoint(xm, ym, _z0);
                        SetPoint(xm, ym, _z1);
                        SetPoint();
                    }

                    _valid = true;
                }

                return base.Points;
            }
        }
    }
}
