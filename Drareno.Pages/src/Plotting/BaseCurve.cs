/*
 * Abstract base for plotted curves that holds shared display state: legends, a marker, a curve
 * attribute index, axis offsets, a deviation factor and flags choosing which axes feed scaling.
 * Subclasses supply the points and the scale ranges. The base resolves the curve pen through an
 * optional attribute proxy and draws markers at given positions. The proxy starts null, so until
 * PlotAttribProxy is assigned the default pen is used.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;

using Drareno.Alias;
using Drareno.Drawing;
using Drareno.Drawing.Design;
using Drareno.Util;

namespace Drareno.Plotting
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class BaseCurve : IAlias
	{
		// legends
		LegendCollection _legends;

		// PlotAttribProxy
		protected PlotAttribProxy _proxy;
		protected MarkerProxy _marker;
		/// <summary>
		/// Index passed to the proxy's GetPointAttrib to find the pen that DefaultCurvePen returns.
		/// </summary>
		protected int _crvAtt;

		// curve offset
		float _xOfs;
		float _yOfs;

		// deviation curve scale factor
		protected float _devFac;

		// use for scale calculations
		UseForScaleMode _useForScale;

		// name
		protected string _name;

		// alias
		private string _aliasKey;

		public BaseCurve()
		{
			_legends = new LegendCollection();

			_proxy = null;

			_useForScale = UseForScaleMode.None;

			_devFac = 1.0f;

			_crvAtt = 0;

			// The marker proxy starts with id 0 and is read and written through MarkerId.
			_marker = new MarkerProxy(0);

			_xOfs = _yOfs = 0.0f;
		}

		[Category("Alias")]
		public string AliasId { get { return "[" + GetType().Name + "] " + _name; } }
		[Category("Alias")]
		public string AliasKey { get { return _aliasKey; } set { _aliasKey = value; } }
		internal string Name { get { return _name; } set { _name = value; } }
		internal PlotAttribProxy PlotAttribProxy { get { return _proxy; } set { _proxy = value; } }
		internal MarkerProxy MarkerProxy { get { return _marker; } set {  _marker = value; } }
		
		[Category("Points")]
		public abstract PlotPointCollection Points { get; }

		[Category("Legends")]
		public LegendCollection Legends { get { return _legends; } }

		///
		/// marker
		///
		[Category("Marker")]
		[TypeConverter(typeof(MarkerConverter))]
		public int MarkerId { get { return _marker.Id; } set { _marker.Id = value; } }
		[Category("Marker")]
		public IMarker Marker { get { return _marker.Marker; } }

		///
		/// curve scale factors
		///
		[Category("Deviation")]
		public float DeviationFactor { get { return _devFac; } set { _devFac = Util.Math.LessEps(value) ? 1.0f : value; } }

		///
		/// curve attribute
		///
		[Category("Curve")]
		[TypeConverter(typeof(PlotAttribConverter))]
		public int CurveAttrib { get { return _crvAtt; } set { _crvAtt = value; } }

		///
		/// use for scaling, use flags UseForScaleMode
		///
		[Category("Scale")]
		public UseForScaleMode UseForScale { get { return _useForScale; } set { _useForScale = value; } }
		/// <summary>
		/// These read or toggle one flag bit of UseForScale and leave the other bits as they are.
		/// </summary>
		internal bool UseForScaleX { get { return GetUseForScale(UseForScaleMode.X); } set { SetUseForScale(UseForScaleMode.X, value); } }
		internal bool UseForScaleY { get { return GetUseForScale(UseForScaleMode.Y); } set { SetUseForScale(UseForScaleMode.Y, value); } }

		///
		/// curve offset
		///
		[Category("Offset")]
		public float XOffset { get { return _xOfs; } set { _xOfs = value; } }
		[Category("Offset")]
		public float YOffset { get { return _yOfs; } set { _yOfs = value; } }

		///
		/// pen
		///
		[Category("Drawing")]
		[Editor(typeof(PenEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(PenConverter))]
		public Pen DefaultCurvePen
		{
			get
			{
				// Falls back to the default pen when the proxy is null, the attribute is null, or
				// the attribute has no pen.
				if(_proxy != null)
				{
					PlotAttrib att = _proxy.GetPointAttrib(_crvAtt);
					if(att != null && att.Pen != null)
						return att.Pen;
				}
				return PenContainer.Instance.Default;
			}
		}

		protected bool GetUseForScale(UseForScaleMode mode)
		{
			// True if any bit of mode is set, so a combined X|Y mode is true when either axis is
			// set.
			return (_useForScale & mode) != 0;
		}

		protected void SetUseForScale(UseForScaleMode mode, bool val)
		{
			// With X already set, SetUseForScale(Y, true) gives X|Y, and passing false afterwards
			// clears only Y.
			if(val)	_useForScale |= mode;
			else	_useForScale &= ~mode;
		}

		public abstract void GetScale(out float xmin, out float xmax, out float ymin, out float ymax);
		public abstract void GetRScale(out float rmin, out float rmax);

		/// <summary>
		/// The x and y values reach the marker unchanged; XOffset and YOffset are not added here.
		/// </summary>
		public void DrawOffsetMarker(IGraphics g, float x, float y)
		{
			DrawMarker(g, _marker.Marker, x, y);
		}

		protected static void DrawMarker(IGraphics g, IMarker m, float x, float y)
		{
			if(m != null)
			{
				// The marker's position is overwritten before drawing, so a shared marker keeps
				// the last position drawn.
				m.X = x;
				m.Y = y;
				m.Draw(g, null);
			}
		}

		protected static void DrawSecMarker(IGraphics gc, int a1, int a2,
			IMarker smb, IMarker sme, float x, float y, float phi)
		{
			// Draws only where the attribute changes: the begin marker when a1 is 0, otherwise the
			// end marker when a2 is 0. For example, a1=0 and a2=3 draws smb at angle phi, while
			// a1=2 and a2=3 draws nothing.
			if(a1 != a2)
			{
				IMarker m = null;
				if(a1 == 0)
					m = smb;
				else if(a2 == 0)
					m = sme;
				if(m != null)
					MarkerContainer.DrawMarker(gc, null, m, x, y, phi);
			}
		}

		public override string ToString()
		{
			return AliasId;
		}
	}
}
