/*
 * Base for wireframe shapes bounded by an axis-aligned box. Subclasses fill a flat Point3D array
 * in which a null entry ends each polyline, and in the same pass SetPoint() allocates one PointF
 * buffer per polyline. ProjectToWindow then walks the points and fills those buffers with
 * projected coordinates, and Draw maps each buffer to the screen and draws it. Bound setters only
 * clear _valid, so a subclass's Points getter rebuilds the points on its next read.
 */
using System.Drawing;
using Drareno.Drawing;

namespace Drareno.Drawing3D
{
    public abstract class Shape3D : IShape3D
    {
        protected float _x0;
        protected float _x1;
        protected float _y0;
        protected float _y1;
        protected float _z0;
        protected float _z1;
        /// <summary>
        /// Subclass Points getters rebuild the point list whenever this is false.
        /// </summary>
        protected bool _valid;
        private Point3D[] _points;
        private PointF[][] _lines;
        /// <summary>
        /// Counts the points since the last separator; SetPoint() uses it to size the next PointF
        /// buffer.
        /// </summary>
        private int _lineLen;
        private int _lineIndex;
        private int _pointIndex;

        /// <summary>
        /// The default box is the unit cube, 0..1 on each axis.
        /// </summary>
        public Shape3D()
            : this(0f, 1f, 0f, 1f, 0f, 1f)
        {
        }

        public Shape3D(float x0, float x1, float y0, float y1, float z0, float z1)
        {
            Set(x0, x1, y0, y1, z0, z1);
        }

        // X-Achse links
        public float X0
        {
            get
            {
                return _x0;
            }

            set
            {
                if (_x0 != value)
                {
                    _x0 = value;
                    _valid = false;
                }
            }
        }

        // X-Achse rechts
        public float X1
        {
            get
            {
                return _x1;
            }

            set
            {
                if (_x1 != value)
                {
                    _x1 = value;
                    _valid = false;
                }
            }
        }

        // Y-Achse oben
        public float Y0
        {
            get
            {
                return _y0;
            }

            set
            {
                if (_y0 != value)
                {
                    _y0 = value;
                    _valid = false;
                }
            }
        }

        // Y-Achse unten
        public float Y1
        {
            get
            {
                return _y1;
            }

            set
            {
                if (_y1 != value)
                {
                    _y1 = value;
                    _valid = false;
                }
            }
        }

        // Z-Achse vorne
        public float Z0
        {
            get
            {
                return _z0;
            }

            set
            {
                if (_z0 != value)
                {
                    _z0 = value;
                    _valid = false;
                }
            }
        }

        // Z-Achse hinten
        public float Z1
        {
            get
            {
                return _z1;
            }

            set
            {
                if (_z1 != value)
                {
                    _z1 = value;
                    _valid = false;
                }
            }
        }

        public virtual Point3D[] Points
        {
            get { return _points; }
        }

        protected bool HasPoints
        {
            get { return (_points != null); }
        }

        protected PointF[][] Lines
        {
            get { return _lines; }
        }

        public void ProjectToWindow(IProjection project, bool updateWindow)
        {
            // _lines is read before Points runs, so the arrays must already exist, for instance
            // from an earlier Points read.
            int i = 0;
            int j = 0;
            PointF[] window = _lines[i++];

            foreach (Point3D p in Points)
            {
                // A separator moves to the next buffer. After the final separator, i reaches the
                // line count, which is why InitPoints allocates lines+1 slots: the spare,
                // never-filled slot takes that last step.
                if (p == null)
                {
                    window = _lines[i++];
                    j = 0;
                    continue;
                }

                window[j++] = project.ProjectToWindow(p, updateWindow);
            }
        }

        public virtual void Draw(IGraphics g, Pen p, IProjection project)
        {
            // Skips the spare last slot. The buffers must already have been filled by
            // ProjectToWindow, and each is passed to ProjectToScreen before it is drawn.
            for (int i = 0; i < _lines.Length-1; i++)
            {
                project.ProjectToScreen(_lines[i]);
                g.DrawLines(p, _lines[i]);
            }
        }

        public void Set(float x0, float x1, float y0, float y1, float z0, float z1)
        {
            _x0 = x0;
            _x1 = x1;
            _y0 = y0;
            _y1 = y1;
            _z0 = z0;
            _z1 = z1;
            _valid = false;
        }

        public override string ToString()
        {
            return string.Format("[{0}] x={1:E2}..{2:E2},y={3:E2}..{4:E2},z={5:E2}..{6:E2}",
                GetType().Name, this._x0, this._x1, this._y0, this._y1, this._z0, this._z1);
        }

        protected void SetPoint(float x, float y, float z)
        {
            // Reuses a Point3D already in the slot, so a rebuild does not reallocate points; a
            // slot that held a separator gets a new object.
            if (_points[_pointIndex] == null)
            {
                _points[_pointIndex] = new Point3D(x, y, z);
            }
            else
            {
                _points[_pointIndex].Set(x, y, z);
            }
            
            _pointIndex++;
            _lineLen++;
        }

        protected void SetPoint()
        {
            // Closes the current polyline: stores the separator and allocates a buffer sized to
            // exactly the number of points collected.
            _points[_pointIndex++] = null;
            _lines[_lineIndex++] = new PointF[_lineLen];
            _lineLen = 0;
        }

        protected void ResetPoints()
        {
            // Used when the point count changes; the next Points read sees HasPoints false and
            // reallocates.
            _valid = false;
            _points = null;
            _lines = null;
        }

        protected void InitCounter()
        {
            // Must run before each refill so that SetPoint writes from slot 0 again.
            _pointIndex = 0;
            _lineIndex = 0;
            _lineLen = 0;
        }

        protected void InitPoints(int points, int lines)
        {
            _points = new Point3D[points];
            _lines = new PointF[lines+1][];
        }
    }
}
