using Drareno.Drawing;
using Drareno.Util;

namespace Drareno.Drawing3D
{
    // Klasse zur 3D Projektion eines Kegels (z.B. Pfeilspitze einer Achse)
    public class Cone : AxisGridShape3D
    {
        // Spitze am oberen (true) oder unteren Ende der Achse
        private bool _upward = true;

        public Cone()
            : base(Axis3D.ZAxis)
        {
        }

        public Cone(Axis3D axis)
            : base(axis)
        {
        }

        public Cone(Axis3D axis, float x0, float x1, float y0, float y1, float z0, float z1)
            : base(axis, x0, x1, y0, y1, z0, z1)
        {
        }

        /// <summary>
        /// True puts the apex at the upper end of the axis range, false at the lower end.
        /// </summary>
        public bool Upward
        {
            get { return _upward; }
            set
            {
                if (_upward != value)
                {
                    _upward = value;
                    _valid = false;
                }
            }
        }

        public override Point3D[] Points
        {
            get
            {
                if (!_valid || !HasPoints)
                {
                    if (!HasPoints)
                    {
                        // One closed base ring of 360/GridSize+1 points, plus 360/GridSize lines
                        // from the ring to the apex.
                        int arms = 360/GridSize;
                        InitPoints((arms+1)+1 + 3*arms, arms+1);
                    }

                    InitCounter();
                    Init();
                    _valid = true;
                }

                return base.Points;
            }
        }

        private void Init()
        {
            // Range along the axis (a) and the two ranges across it (u, v).
            float a0, a1, u0, u1, v0, v1;
            switch (_axis)
            {
                case Axis3D.XAxis :
                    a0 = _x0; a1 = _x1; u0 = _y0; u1 = _y1; v0 = _z0; v1 = _z1;
                    break;
                case Axis3D.YAxis :
                    a0 = _y0; a1 = _y1; u0 = _x0; u1 = _x1; v0 = _z0; v1 = _z1;
                    break;
                default :
                    a0 = _z0; a1 = _z1; u0 = _x0; u1 = _x1; v0 = _y0; v1 = _y1;
                    break;
            }

            float apex = _upward ? a1 : a0;
            float bas  = _upward ? a0 : a1;
            float um = (u0+u1) / 2, ua = System.Math.Abs(u1-u0)/2;
            float vm = (v0+v1) / 2, va = System.Math.Abs(v1-v0)/2;
            int gv;

            // Basis-Oval
            for (gv = 0; gv <= 360; gv += GridSize)
            {
                SetAxisPoint(bas, um+ua*Math.SinF(gv), vm+va*Math.CosF(gv));
            }

            SetPoint();

            // Mantellinien zur Spitze
            for (gv = 0; gv < 360; gv += GridSize)
            {
                SetAxisPoint(bas, um+ua*Math.SinF(gv), vm+va*Math.CosF(gv));
                SetAxisPoint(apex, um, vm);
                SetPoint();
            }
        }

        private void SetAxisPoint(float a, float u, float v)
        {
            switch (_axis)
            {
                case Axis3D.XAxis :
                    SetPoint(a, u, v);
                    break;
                case Axis3D.YAxis :
                    SetPoint(u, a, v);
                    break;
                default :
                    SetPoint(u, v, a);
                    break;
            }
        }
    }
}
