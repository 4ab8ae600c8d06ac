using System;
using System.Drawing;
using System.Text;
using Drareno.Util;
using Drareno.Drawing;
using Drareno.Drawing3D;
	
namespace Drareno.Drawing3D
{
    /// <summary>
    /// Wraps a parallel projection by adding rotation about x and z
    /// axes, in place of y.
    /// </summary>
    public class TriPar2Projection: ProjectionBase, IParallelProjection
    {
        private float  _rotX,  _rotZ;
        /// <summary>Scale factor in X direction.</summary>
        private float _scaleX;

        /// <summary>Scale factor in Y direction.</summary>
        private float _scaleY;

        /// <summary>Scale factor in Z direction.</summary>
        private float _scaleZ;

        /// <summary>
        /// Products of the sines and cosines are cached so each projected point costs only
        /// multiplications; they are recomputed whenever either angle changes.
        /// </summary>
        private double _sinX, _cosX,_sinZ, _cosZ, _sinXsinZ, _sinXcosZ, _cosXsinZ, _cosXcosZ;

        //------------------

        /// <summary>
        /// Constructs a new instance with no rotation and scaling.
        /// </summary>
        public TriPar2Projection(): this(0, 0)
        {
        }

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="rotX">Rotation about x axis.</param>
        /// <param name="rotZ">Rotation about z axis.</param>
        public TriPar2Projection(float rotX, float rotZ): this(rotX, rotZ, 1, 1, 1)
        {
        }

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="rotX">Rotation about x axis.</param>
        /// <param name="rotZ">Rotation about z axis.</param>
        /// <param name="scaleX">Scale factor in x direction.</param>
        /// <param name="scaleY">Scale factor in y direction.</param>
        /// <param name="scaleZ">Scale factor in z direction.</param>
        public TriPar2Projection(float rotX, float rotZ, float scaleX, float scaleY, float scaleZ): base()
        {
            // Each property setter normalises its input, so these assignments go through the same
            // checks as later changes.
            RotateX =  rotX;
            RotateZ =  rotZ;
            ScaleX = scaleX;
            ScaleY = scaleY;
            ScaleZ = scaleZ;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public TriPar2Projection(IParallelProjection copy)
        {
            RotateX =  copy.RotateX;
            RotateZ =  copy.RotateZ;
            ScaleX = copy.ScaleX;
            ScaleY = copy.ScaleY;
            ScaleZ = copy.ScaleZ;
        }

        //------------------

        /// <summary>
        /// Gets/sets the current rotation about the x axis, in degrees in range (-180°, 180°].
        /// </summary>
        public float RotateX
        {
            get { return _rotX; }

            set 
            {
                lock (this)
                {
                    // Normalising before computing sine and cosine keeps the getter and the cached
                    // terms in agreement; for example 270 is stored as -90.
                    _rotX = (float) Drareno.Util.Math.NormAngle(value);
                    _sinX = Drareno.Util.Math.SinD(_rotX);
                    _cosX = Drareno.Util.Math.CosD(_rotX);
                    // Must run after both sine and cosine are set, because the products and the
                    // window reset depend on them.
                    UpdateCache();
                }
            }
        }

        /// <summary>
        /// Returns 0.
        /// </summary>
        public float RotateY
        {
            get { return 0; }
            // Writes are accepted without effect so that callers of IParallelProjection can set
            // all three angles, and only x and z rotation apply here.
            set  { /* ignored */}
        }

        /// <summary>
        /// Gets/sets the current rotation about the z axis, in degrees in range (-180°, 180°].
        /// </summary>
        public float RotateZ
        {
            get { return _rotZ; }
            set 
            {
                lock (this)
                {
                    _rotZ = (float) Drareno.Util.Math.NormAngle(value);
                    _sinZ = Drareno.Util.Math.SinD(_rotZ);
                    _cosZ = Drareno.Util.Math.CosD(_rotZ);
                    // Changing either angle invalidates the projected extents, so UpdateCache also
                    // resets the window.
                    UpdateCache();
                }
            }
        }

        
        /// <summary>
        /// Gets/sets scale factor.
        /// </summary>
        public float ScaleX
        {
            get { return _scaleX; }
            set 
            {
                lock (this)
                {
                    // A factor too close to zero would collapse an axis, so it is replaced by 1
                    // instead of being stored; negative factors that pass the check are kept and
                    // mirror the axis.
                    _scaleX = Drareno.Util.Math.AbsGreaterEps(value)? value: 1;
                }
            }
        }

        /// <summary>
        /// Gets/sets scale factor.
        /// </summary>
        public float ScaleY
        {
            get { return _scaleY; }
            set 
            {
                lock (this)
                {
                    _scaleY = Drareno.Util.Math.AbsGreaterEps(value)? value: 1;
                }
            }
        }

        /// <summary>
        /// Gets/sets scale factor.
        /// </summary>
        public float ScaleZ
        {
            get { return _scaleZ; }
            set 
            {
                lock (this)
                {
                    _scaleZ = Drareno.Util.Math.AbsGreaterEps(value)? value: 1;
                }
            }
        }

        /// <summary>
        /// Callers hold the lock on this instance; it is only called from the rotation setters.
        /// </summary>
        private void UpdateCache()
        {
            _sinXsinZ = _sinX * _sinZ;
            _sinXcosZ = _sinX * _cosZ;
            _cosXsinZ = _cosX * _sinZ;
            _cosXcosZ = _cosX * _cosZ;
            ResetWindow();
        }

        /// <summary>
        /// Subclass hook: Projects the parameter 3D point onto the window,
        /// computing one such axis-parallel projection.
        /// </summary>
        /// <param name="p">3D point.</param>
        /// <param name="updateWindow">True if windows should be updated.</param>
        public override PointF ProjectToWindow(IPoint3D p, bool updateWindow)
        {
            // Scaling happens before rotation, so factors act on the model axes rather than on the
            // screen axes.
            double u0 = p.X * _scaleX;
            double v0 = p.Y * _scaleY;
            double w0 = p.Z * _scaleZ;
            // Horizontal output is the x component after rotation about z; z is not used, so
            // vertical edges stay vertical on screen.
            float u =   (float) ( _cosZ * u0 - _sinZ       * v0);
            // Vertical output equals the depth row of ProjectToView, the third row in the same
            // order of rotations. With both angles 0, u = x and v = z.
            float v =   (float) ( _sinXsinZ * u0 + _sinXcosZ * v0 + _cosX * w0);

            if (updateWindow)
            {
                // Only when asked; with the flag off, points can be measured without changing the
                // window bounds.
                UpdateWindow(u, v);
            }

            return new PointF(u, v);
        }

        /// <summary>
        /// Projects the given 3D point into the 3-dimensional viewer coordinate system.
        /// </summary>
        /// <param name="p">Point to project onto view.</param>
        public override void ProjectToView(IPoint3D p)
        {
            double u0 = p.X * _scaleX;
            double v0 = p.Y * _scaleY;
            double w0 = p.Z * _scaleZ;
            // The point is overwritten in place; all three new values are computed from u0, v0 and
            // w0, which are copied before any coordinate is assigned.
            p.X =   (float) ( _cosZ * u0 - _sinZ           * v0);
            p.Y =   (float) ( _cosXsinZ * u0 + _cosXcosZ * v0 - _sinX * w0);
            p.Z =   (float) ( _sinXsinZ * u0 + _sinXcosZ * v0 + _cosX * w0);
        }

        /// <summary>
        /// Computes read-out x window coordinate for parameter coordinates.
        /// </summary>
        /// <param name="p">Point coordinates.</param>
        public override float ProjectToViewX(IPoint3D p)
        {
            double u0 = p.X * _scaleX;
            double v0 = p.Y * _scaleY;
            // Matches the x line of ProjectToView, without changing the point.
            return (float) ( _cosZ * u0 - _sinZ * v0);
        }

        /// <summary>
        /// Computes read-out y window coordinate for parameter coordinates.
        /// </summary>
        /// <param name="p">Point coordinates.</param>
        public override float ProjectToViewY(IPoint3D p)
        {
            double u0 = p.X *  _scaleX;
            double v0 = p.Y *  _scaleY;
            double w0 = p.Z *  _scaleZ;
            // Matches the y line of ProjectToView, the component dropped by ProjectToWindow.
            return  (float) ( _cosXsinZ * u0 + _cosXcosZ * v0 - _sinX * w0);
        }

        /// <summary>
        /// Computes read-out z window coordinate for parameter coordinates.
        /// </summary>
        /// <param name="p">Point coordinates.</param>
        public override float ProjectToViewZ(IPoint3D p)
        {
            double u0 = p.X *  _scaleX;
            double v0 = p.Y *  _scaleY;
            double w0 = p.Z *  _scaleZ;
            // Matches the z line of ProjectToView and the v coordinate of ProjectToWindow.
            return  (float) ( _sinXsinZ * u0 + _sinXcosZ * v0 + _cosX * w0);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(100);
            sb.Append("[rot: x=");
            sb.Append(Strings.Format(_rotX));
            sb.Append(";z=");
            sb.Append(Strings.Format(_rotZ));
            sb.Append("; scale: x=");
            sb.Append(Strings.Format(_scaleX));
            sb.Append(";y=");
            sb.Append(Strings.Format(_scaleY));
            sb.Append(";z=");
            sb.Append(Strings.Format(_scaleZ));
            sb.Append("]");
            return sb.ToString();
        }
    }
}
