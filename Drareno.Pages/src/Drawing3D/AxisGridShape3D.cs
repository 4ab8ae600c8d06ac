/*
 * Adds one axis to the grid-based 3D shape, stored in _axis for subclasses to read when they build
 * their points. Constructors that take no axis use the X axis.
 */
namespace Drareno.Drawing3D
{
    public abstract class AxisGridShape3D : GridShape3D
    {
        protected Axis3D _axis;

        public AxisGridShape3D()
            : base()
        {
            _axis = Axis3D.XAxis;
        }

        public AxisGridShape3D(Axis3D axis)
            : base()
        {
            _axis = axis;
        }

        public AxisGridShape3D(float x0, float x1, float y0, float y1, float z0, float z1)
            : base(x0, x1, y0, y1, z0, z1)
        {
            _axis = Axis3D.XAxis;
        }

        public AxisGridShape3D(Axis3D axis, float x0, float x1, float y0, float y1, float z0, float z1)
            : base(x0, x1, y0, y1, z0, z1)
        {
            _axis = axis;
        }

        // Zylinderachse
        public Axis3D Axis
        {
            get
            {
                return _axis;
            }

            set
            {
                if (_axis != value)
                {
                    // Only _valid is cleared and the point arrays are kept, so a new axis must not
                    // change how many points a subclass writes.
                    _axis = value;
                    _valid = false;
                }
            }
        }
    }
}
