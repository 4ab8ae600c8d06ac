/*
 * Builds the wireframe of an elliptic cylinder inscribed in the box: two end ellipses
 * perpendicular to the chosen axis, plus one straight stroke joining them at each grid angle. The
 * Points getter sizes the arrays from GridSize, then one of three axis-specific fill methods
 * writes the polylines through Shape3D's SetPoint calls. Constructors without an axis use the Z
 * axis, while the base class defaults to X.
 */
using Drareno.Drawing;
using Drareno.Util;

namespace Drareno.Drawing3D
{
    // Klasse zur 3D Projektion eines Zylinders
    public class Cylinder : AxisGridShape3D
    {
        public Cylinder()
            : base(Axis3D.ZAxis)
        {
        }

        public Cylinder(Axis3D axis)
            : base(axis)
        {
        }

		public Cylinder(float x0, float x1, float y0, float y1, float z0, float z1)
            : base(Axis3D.ZAxis, x0, x1, y0, y1, z0, z1)
        {
        }

        public Cylinder(Axis3D axis, float x0, float x1, float y0, float y1, float z0, float z1)
            : base(axis, x0, x1, y0, y1, z0, z1)
        {
        }

        public override Point3D[] Points
        {
            get
            {
                if (!_valid || !HasPoints)
                {
                    if (!HasPoints)
                    {
                        // Each ring samples 360/GridSize+1 angles plus a separator, and each
                        // stroke takes two points plus a separator. With GridSize 15, lines is 26
                        // and points is 2*26 + 3*24 = 124, covering two rings and 24 strokes.
                        int lines = 360/GridSize+2;
                        int points = 2*lines + 3*(lines-2); 
                        InitPoints(points, lines);
                    }

                    InitCounter();

                    // Any axis value other than X or Y falls through to the Z layout.
                    switch (_axis)
                    {
                        case Axis3D.XAxis :
                            InitX();
                            break;

                        case Axis3D.YAxis :
                            InitY();
                            break;

                        default :
                            InitZ();
                            break;
                    }

                    _valid = true;
                }

                return base.Points;
            }
        }

        private void InitX()
        {
            float xm = (_x0+_x1) / 2;
            float ym = (_y0+_y1) / 2;
            float zm = (_z0+_z1) / 2;

		    // Half extents serve as radii; Abs keeps them positive when a bound pair is given in
		    // descending order.
		    float xa = System.Math.Abs(_x1-_x0)/2;
		    float ya = System.Math.Abs(_y1-_y0)/2;
		    float za = System.Math.Abs(_z1-_z0)/2;
		
		    int gv;		    
		    float iy,iz;

		    // Piste auf das X0-YZ Oval
            for (gv = 0; gv <= 360; gv += GridSize)
            {
                // GridSize divides 360 after normalisation, so the loop ends exactly at 360 and
                // the last point repeats the first, which closes the ring.
                iy = ym+ya*Math.SinF(gv);
                iz = zm+za*Math.CosF(gv);
                SetPoint(_x0, iy, iz);
		    }

            SetPoint();

		    // Piste auf das X1-YZ Oval
            for (gv = 0; gv <= 360; gv += GridSize)
            {
                iy = ym+ya*Math.SinF(gv);
                iz = zm+za*Math.CosF(gv);
                SetPoint(_x1, iy, iz);
		    }

            SetPoint();

		    // Verbindungsstriche
            for (gv = 0; gv < 360; gv += GridSize)
            {
                // The stroke loop stops before 360 because that angle gives the same position as 0
                // and would add a duplicate stroke.
                iy = ym+ya*Math.SinF(gv);
                iz = zm+za*Math.CosF(gv);
                SetPoint(_x0, iy, iz);
		        SetPoint(_x1, iy, iz);
                SetPoint();
            }
        }

        private void InitY()
        {
            float xm = (_x0+_x1) / 2;
		    float ym = (_y0+_y1) / 2;
		    float zm = (_z0+_z1) / 2;

		    float xa = System.Math.Abs(_x1-_x0)/2;
		    float ya = System.Math.Abs(_y1-_y0)/2;
		    float za = System.Math.Abs(_z1-_z0)/2;

		    int gv;
		    float ix, iz;

		    // Pisten auf das Y0-XZ Oval
            for (gv = 0; gv <= 360; gv += GridSize)
            {
                // Same ring as in InitX, but in the XZ plane: sine drives X and cosine drives Z.
                ix = xm+xa*Math.SinF(gv);
                iz = zm+za*Math.CosF(gv);
                SetPoint(ix, _y0, iz);
            }

            SetPoint();

		    // Pisten auf das Y1-XZ Oval
            for (gv = 0; gv <= 360; gv += GridSize)
            {
                ix = xm+xa*Math.SinF(gv);
                iz = zm+za*Math.CosF(gv);
                SetPoint(ix, _y1, iz);
            }

            SetPoint();

		    // Verbindungsstriche
            for (gv = 0; gv < 360; gv += GridSize)
            {
                ix = xm+xa*Math.SinF(gv);
                iz = zm+za*Math.CosF(gv);
                SetPoint(ix, _y0, iz);
		        SetPoint(ix, _y1, iz);
                SetPoint();
            }
        }

        private void InitZ()
        {
            float xm = (_x0+_x1) / 2;
		    float ym = (_y0+_y1) / 2;
		    float zm = (_z0+_z1) / 2;

		    float xa = System.Math.Abs(_x1-_x0)/2;
		    float ya = System.Math.Abs(_y1-_y0)/2;
		    float za = System.Math.Abs(_z1-_z0)/2;

		    int gv;
		    float ix, iy;
		    
		    // Piste auf das Z0-XY Oval
            for (gv = 0; gv <= 360; gv += GridSize)
            {
                // Ellipse in the XY plane at each Z bound; all three Init methods write the same
                // counts, which must match the sizes computed in Points.
                ix = xm+xa*Math.SinF(gv);
                iy = ym+ya*Math.CosF(gv);
                SetPoint(ix, iy, _z0);
            }

            SetPoint();

		    // Piste auf das Z1-XY Oval
            for (gv = 0; gv <= 360; gv += GridSize)
            {
                ix = xm+xa*Math.SinF(gv);
                iy = ym+ya*Math.CosF(gv);
                SetPoint(ix, iy, _z1);
            }

            SetPoint();

		    // Verbindungsstriche
            for (gv = 0; gv < 360; gv += GridSize)
            {
                // One stroke per grid angle, each forming its own two-point polyline between the
                // end rings.
                ix = xm+xa*Math.SinF(gv);
                iy = ym+ya*Math.CosF(gv);
                SetPoint(ix, iy, _z0);
                SetPoint(ix, iy, _z1);
                SetPoint();
            }
        }
    }
}
