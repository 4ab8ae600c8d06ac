/*
 * Builds three ellipses through the centre of a box, one in each axis plane, as a single point
 * list, and draws only the planes selected by Axes. Points recomputes the list when it is invalid
 * or missing, filling the X-Y, X-Z and Y-Z runs in that order. Draw projects each selected run to
 * the screen and draws it as a polyline.
 */
using Drareno.Util;
using System.Drawing;

namespace Drareno.Drawing3D
{
	public class TriCircle : GridShape3D
	{
		private AxisSet3D _axes = AxisSet3D.XYZ;

		public TriCircle()
		{ }

		public TriCircle(float x0, float x1, float y0, float y1, float z0, float z1)
			: base(x0, x1, y0, y1, z0, z1)
		{}

		public AxisSet3D Axes
		{
			get
			{
				return _axes;
			}
			set
			{
				// ResetPoints is called only on a real change, so setting the same value costs
				// nothing.
				if (_axes != value)
				{
					_axes = value;
					ResetPoints();
				}
			}
        }

        public override Point3D[] Points
        {
            get
            {
                if (!_valid || (base.Points == null))
                {
                    // GridSize is the angle step for loops that run phi from 0 to 360, so it must
                    // be positive.
                    int dPhi = GridSize;
                    if (base.Points == null)
                    {
                        // Points on circle
                        int n = 360 / dPhi + 2;
                        InitPoints(3 * n, 3);
                    }
                    InitCounter();
                    float xm = (_x0 + _x1) / 2f; ;
                    float ym = (_y0 + _y1) / 2f; ;
                    float zm = (_z0 + _z1) / 2f;
                    // Abs makes the half-extents positive, so swapped bounds give the same
                    // ellipse.
                    float dx = System.Math.Abs(_x1 - _x0) / 2f;
                    float dy = System.Math.Abs(_y1 - _y0) / 2f;
                    float dz = System.Math.Abs(_z1 - _z0) / 2f;

                    // X-Y
                    for (int phi = 0; phi <= 360; phi += dPhi)
                    {
                        // At phi 0, sine on the first axis and cosine on the second give the point
                        // (xm, ym + dy).
                        float x = xm + dx * Math.SinF(phi);
                        float y = ym + dy * Math.CosF(phi);
                        SetPoint(x, y, zm);
                    }
                    SetPoint();

                    // X-Z
                    for (int phi = 0; phi <= 360; phi += dPhi)
                    {
                        float x = xm + dx * Math.SinF(phi);
                        float z = zm + dz * Math.CosF(phi);
                        SetPoint(x, ym, z);
                    }
                    SetPoint();

                    // Y-Z
                    for (int phi = 0; phi <= 360; phi += dPhi)
                    {
                        float y = ym + dy * Math.SinF(phi);
                        float z = zm + dz * Math.CosF(phi);
                        SetPoint(xm, y, z);
                    }
                    SetPoint();
                    _valid = true;
                }
                return base.Points;
            }
        }

        private bool HasAxes(AxisSet3D a)
        {
            // All bits of a must be set in _axes, not just one of them.
            return ((_axes & a) == a);
        }

        public override void Draw(
            Drareno.Drawing.IGraphics g,
            Pen p,
            IProjection project)
        {
            if (HasAxes(AxisSet3D.XY))
            {
                // Indexes 0, 1 and 2 are paired with XY, XZ and YZ, the order in which Points
                // generates the ellipses.
                project.ProjectToScreen(Lines[0]);
                g.DrawLines(p, Lines[0]);
            }
            if (HasAxes(AxisSet3D.XZ))
            {
                project.ProjectToScreen(Lines[1]);
                g.DrawLines(p, Lines[1]);
            }
            if (HasAxes(AxisSet3D.YZ))
            {
                project.ProjectToScreen(Lines[2]);
                g.DrawLines(p, Lines[2]);
            }
        }
    }
}
