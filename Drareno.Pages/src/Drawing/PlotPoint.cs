using System;
using System.ComponentModel;

using Drareno.Drawing.Design;
using Drareno.Util;

using SM = Drareno.Util.Math;

namespace Drareno.Drawing
{
	/// <summary>
	/// Represents a point with attributes used for 2D and 3D plots.
	/// </summary>
	public abstract class PlotPoint: IPoint
	{
		// Angle in degrees
		float _phi;

		// Cached values
		double _sinPhi, _cosPhi;

		protected float _x, _y, _dev;

		protected int _class;
		protected int _crvAtt;
		protected int _devAtt;

		/// <summary>
		/// Sets Phi to zero through its property so its sine and cosine are cached.
		/// </summary>
		public PlotPoint() { Phi = 0; }

		public PlotPoint(float x, float y) : 
			this(x, y, 0, 0, 0, 0, 0) {}

		public PlotPoint(float x, float y, float phi, float dev) :
			this(x, y, phi, dev, 0, 0, 0) {}

		/// <summary>
		/// Properties are set rather than fields so the Phi setter normalizes the angle and caches
		/// its sine and cosine.
		/// </summary>
		public PlotPoint(float x, float y, float phi, float dev, int cls, int catt, int datt) {
			X = x; Y = y;
			Phi = phi; Deviation = dev;
			Class = cls;
			CurveAttrib = catt; DevAttrib = datt;
		}

		public PlotPoint(PlotPoint pt) {
			X = pt.X; Y = pt.Y;
			Phi = pt.Phi; Deviation = pt.Deviation;
			Class = pt.Class;
			CurveAttrib = pt.CurveAttrib; DevAttrib = pt.DevAttrib;
		}

		#region Properties
		
		public float X {
			get { return _x; }
			set { _x = value; }
		}
		
		public float Y {
			get { return _y; }
			set { _y = value; }
		}
		
		public float Phi {
			get { return _phi; }
			set {
				// The cosine and sine are cached here because DevX, DevY and Project read them on
				// every call.
				_phi = RectF.NormAngle(value);
				_cosPhi = SM.CosD(_phi);
				_sinPhi = SM.SinD(_phi);
			}
		}
		
		public float Deviation {
			get { return _dev; }
			set { _dev = value; }
		}
		
		/// <summary>
		/// Only class 0 counts as good; any other value, negative ones included, does not.
		/// </summary>
		public bool IsGood { 
			get { return _class == 0; }
		}

		[TypeConverter(typeof(BadPlotAttribConverter))]
		public int Class {
			get { return _class; }
			set { _class = value; }
		}
		
		[TypeConverter(typeof(PlotAttribConverter))]
		public int CurveAttrib {
			get { return _crvAtt; }
			set { _crvAtt = value; }
		}

		[TypeConverter(typeof(PlotAttribConverter))]
		public int DevAttrib {
			get { return _devAtt; }
			set { _devAtt = value; }
		}

		public float DevX {
			// Moves the point by Deviation along the Phi direction; for example, X=1, Y=2, Phi=90,
			// Deviation=3 gives DevX 1 and DevY 5.
			get { return (float)(_x + _dev * _cosPhi); }
		}
		
		public float DevY {
			get { return (float)(_y + _dev * _sinPhi); }
		}
		
		public float GetDevX(float dev) {
			return (float)(_x + dev * _cosPhi);
		}
		
		public float GetDevY(float dev) {
			return (float)(_y + dev * _sinPhi);
		}
		
		public void SetAttribs(int crva, int deva) {
			_crvAtt = crva;
			_devAtt = deva;
		}

		#endregion

		#region Project

		/// <summary>
		/// Project this point to orthogonal axes
		/// </summary>
		/// <param name="xAxis">x axis.</param>
		/// <param name="yAxis">y axis.</param>
		/// <param name="fac">Slope factor.</param>
		/// <param name="x20">Output x value without deviation.</param>
		/// <param name="y20">Output y value without deviation.</param>
		/// <param name="x2">Output x value with deviation.</param>
		/// <param name="y2">Output y value with deviation.</param>
		public void Project(IPlotAxis xAxis, IPlotAxis yAxis, float fac,
				out float x20, out float y20, out float x2, out float y2) {
			// The deviation is scaled by fac before the offset is applied, so fac 2 draws the
			// deviation twice as long.
			float dev = fac * Deviation;
			x20 = xAxis.P(X);
			y20 = yAxis.P(Y);

			x2 = xAxis.P(GetDevX(dev));
			y2 = yAxis.P(GetDevY(dev));
		}
		
		/// <summary>
		/// Project this point to serial coordinate system.
		/// </summary>
		/// <param name="yAxis">y axis.</param>
		/// <param name="dev">deviation.</param>
		/// <param name="x20">Input/Output x value without deviation.</param>
		/// <param name="y20">Input/Output y value without deviation.</param>
		/// <param name="x2">Output x value with deviation.</param>
		/// <param name="y2">Output y value with deviation.</param>
		/// <param name="phi">Phase angle.</param>
		public bool Project(IPlotAxis yAxis, float dev, 
				ref float x20, ref float y20, out float x2, out float y2, out float phi) {
			// In serial mode X holds the phase angle and Y holds the radius. The result is placed
			// relative to the incoming x20 and y20 origin.
			phi = X;
			float ca = SM.CosF(phi), sa = SM.SinF(phi);
			float a1 = x20, b1 = y20, c = Y;
			x20 = c * ca; y20 = c * sa;
			float r = (float)SM.SqrAqBq(x20, y20);
			float p = yAxis.P(r);
			double d = -SM.Atan2(y20, x20);
			float p1 = (float)(p * SM.CosD(d)), q1 = (float)(p * SM.SinD(d));
			x20 = a1 + p1; y20 = b1 + q1;

			// The deviation is added along the radius, not along Phi.
			c += dev;

			x2 = c * ca; y2 = c * sa;
			r = (float)SM.SqrAqBq(x2, y2);
			p = yAxis.P(r);
			d = -SM.Atan2(y2, x2);
			p1 = (float)(p * SM.CosD(d)); q1 = (float)(p * SM.SinD(d));
			x2 = a1 + p1; y2 = b1 + q1;

			// Returns true only when the deviated point lies within one degree of the phase angle.
			double ang = 360 - SM.Atan2(q1, p1);
			return System.Math.Abs(SM.DiffAngles(ang, phi)) < 1.0;
		}

		#endregion

		public override string ToString() {
			return FormatCoord() + FormatAttributes();
		}

		protected virtual string FormatCoord() {
			return "[Pt2d x=" + Strings.Format(_x) + "; y=" + Strings.Format(_y) + "]";
		}

		protected string FormatAttributes() {
			// Only non-zero attributes are listed, so a plain point prints just its coordinates.
			return (_phi   != 0 ? "; phi=" + Strings.Format(Phi) : "") + 
				   (_class != 0 ? "; cls=" + _class : "") +
				   (_dev   != 0 ? "; dev=" + Strings.Format(_dev) : "") +
				   (_devAtt!= 0 ? "; devAtt=" + _devAtt : "") +
				   (_crvAtt!= 0 ? "; crvAtt=" + _crvAtt : "");
		}
	}

	public class Pt3d: PlotPoint, IPoint3D
	{
		private float _z;

		public Pt3d():
			base() { _z = 0; }

		public Pt3d(float x, float y, float z):
			base(x, y) { _z = z; }
			
		public Pt3d(float x, float y, float z, float phi, float dev):
			base(x, y, phi, dev) {	_z = z;	}
		
		public Pt3d(float x, float y, float z, float phi, float dev, int cls, int catt, int datt):
			base(x, y, phi, dev, cls, catt, datt) {	_z = z;	}

	    /// <summary>
	    /// Z is not copied from the source and starts at 0.
	    /// </summary>
	    public Pt3d(PlotPoint pt):
			base(pt) {}

		public float Z {
			get { return _z; }
			set { _z = value; }
		}

		protected override string FormatCoord() {
			return "[Pt3d x=" + Strings.Format(_x) + "; y=" + Strings.Format(_y) + "; z=" + Strings.Format(_z) + "]";
		}
	}
}
