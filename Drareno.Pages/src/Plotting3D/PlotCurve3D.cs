/*
 * Holds a curve of plot points with its transform, pens and name, and resamples the points onto an
 * evenly spaced angular grid. Edits to the point collection, the transform or the drawing settings
 * raise Changed. Point edits and changes to the grid size or interpolation mode also drop the
 * cached grid. GridPoints rebuilds that grid lazily under a lock. The nested Interval turns
 * consecutive point pairs into angular spans, each grid angle goes to the first span that contains
 * it, and that span yields a base point plus an offset toward the points' deviation ends.
 */
using System;
using System.Collections;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

using Drareno.Util;
using Drareno.Drawing;
using Drareno.Drawing3D;
using Drareno.Collections;
using Drareno.Alias;
using Math = Drareno.Util.Math;

namespace Drareno.Plotting3D
{
	public class PlotCurve3D : IAliasCollection
	{
		/// <summary>
		/// Set writes into this instance and never replaces it, so a caller holding the Transform
		/// reference keeps seeing current values.
		/// </summary>
		private Transform3D _transform;
		private PlotPointCollection _points;
		private InterpolationMode _imode;
		/// <summary>
		/// Cached resampled curve; null means GridPoints must rebuild it, and ResetGridPoints sets
		/// it back to null.
		/// </summary>
		private PlotPointCollection _gridPoints;

		/// <summary>
		/// Number of grid samples around the full 360; zero turns resampling off.
		/// </summary>
		private int _pointsOnGrid;

		private float _peakLen;
		private Pen _peakPen;
		private Pen _curvePen;
		private Pen _devPen;
		
		private string _name;
		
		public static double GetPhi(IPoint p)
		{
			return Math.Atan2(p.Y, p.X);
		}

		public static double GetRad(IPoint p)
		{
			return Math.SqrAqBq(p.X, p.Y);
		}

		public PlotCurve3D()
		{
			_transform = new Transform3D();

			_points = new PlotPointCollection();
			_points.Changed += this.OnPointsChanged;
			_imode = InterpolationMode.Linear;
		}

		internal string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		[Category("Alias")]
		public string AliasId
		{
			// For example, a curve named "A" yields "[PlotCurve3D] A".
			get { return "[" + this.GetType().Name + "] " + _name; }
		}

		private string _key;
		[Category("Alias")]
		public string AliasKey
		{
			get { return _key; }
			set { _key = value; }
		}

		[Category("Alias")]
		[Editor(typeof(Drareno.Drawing.Design.CollectionEditor),
			typeof(UITypeEditor))]
		public ICollection AliasElements
		{
			get
			{
				// The only alias child exposed is the point collection itself.
				return new IAlias[]{_points};
			}
		}

		[Category("Transform")]
		public Transform3D Transform
		{
			get { return _transform; }
			set
			{
				_transform.Set(value);
				this.FireChangedEvent();
			}
		}

		[Category("Points")]
		public PlotPointCollection Points
		{
			get { return this._points; }
		}

		[Category("Drawing")]
		public float PeakLen
		{
			get { return _peakLen; }
			set
			{
				// Pens are compared by reference, so assigning an equal but distinct Pen still
				// raises Changed.
				if(_peakLen != value)
				{
					_peakLen = value;
					FireChangedEvent();
				}
			}
		}

		[Category("Drawing")]
		[Editor(typeof(Drareno.Drawing.Design.PenEditor),
			     typeof(UITypeEditor))]
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverter))]
		public Pen PeakPen
		{
			get { return _peakPen; }
			set 
			{
				if(_peakPen != value)
				{
					_peakPen = value;
					FireChangedEvent();
				}
			}
		}

		[Category("Drawing")]
		[Editor(typeof(Drareno.Drawing.Design.PenEditor),
			     typeof(UITypeEditor))]
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverter))]
		public Pen CurvePen
		{
			get { return _curvePen; }
			set 
			{
				if(_curvePen != value)
				{
					_curvePen = value;
					FireChangedEvent();
				}
			}
		}

		[Category("Drawing")]
		[Editor(typeof(Drareno.Drawing.Design.PenEditor),
			typeof(UITypeEditor))]
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverter))]
		public Pen DeviationPen
		{
			get { return _devPen; }
			set 
			{
				if(_devPen != value)
				{
					_devPen = value;
					FireChangedEvent();
				}
			}
		}

		internal int PointsOnGrid
		{
			set
			{
				// Clamped to 0..1440: 2000 becomes 1440 and -5 becomes 0.
				int p = System.Math.Max(System.Math.Min(value, 1440), 0);
				if(_pointsOnGrid != p)
				{
					_pointsOnGrid = p;
					ResetGridPoints();
				}
			}
		}

		internal InterpolationMode InterpolationMode
		{
			set
			{
				if(_imode != value)
				{
					_imode = value;
					ResetGridPoints();
				}
			}
		}

		[Category("Points")]
		public PlotPointCollection GridPoints
		{
			get
			{
				// With resampling off, or with fewer than three points, callers get the raw points
				// instead of a grid.
				if(_pointsOnGrid <= 0 || _points.Count < 3)
					return _points;

				// Shares the lock with ResetGridPoints, so a reset cannot null the cache while it
				// is being filled.
				lock(this)
				{
					if(_gridPoints == null)
					{
						_gridPoints = new PlotPointCollection();
						ArrayList intervals = Interval.CreateIntervals(_points);
						// For example, 4 grid points gives delta 90 and sample angles 0, 90, 180
						// and 270.
						float delta = 360f/_pointsOnGrid;

						for(int i=0; i < _pointsOnGrid; i++)
						{
							float phi = i * delta;
							int ints;
							bool found = false;
							Interval interval = null;
							// Stops at the first interval containing phi, leaving it in interval.
							// The order of the list decides which span wins where spans overlap.
							for(ints=0; !found && ints<intervals.Count; ints++)
							{
								interval = intervals[ints] as Interval;
								found = interval.Contains(phi);
							}

							// Angles that no interval covers get a default Pt3d, so the sample
							// count stays fixed.
							if(found)
							{
								if(_imode == InterpolationMode.Linear)
									_gridPoints.Add(interval.InterpolateLin(phi));
								else
									_gridPoints.Add(interval.InterpolateRad(phi));
							}
							else
								_gridPoints.Add(new Pt3d());
						}

						// A copy of the first sample closes the curve, so the grid holds
						// _pointsOnGrid + 1 points, for example 5 when the grid has 4 samples.
						PlotPoint p = _gridPoints[0];
						_gridPoints.Add(new Pt3d(p));
					}
					return _gridPoints;
				}
			}
		}

		protected void FireChangedEvent()
		{
			if(Changed != null)
				Changed(this, EventArgs.Empty);
		}

		private void OnPointsChanged(object source, CollectionEventArgs args)
		{
			// Any point edit makes the cached grid stale before listeners are told.
			ResetGridPoints();
			FireChangedEvent();
		}

		public void ConvertLinearToPolar()
		{
			bool lastClosed = _points.Closed;
			// Closed is turned off while the points are rewritten and restored afterwards.
			_points.Closed = false;
			foreach(PlotPoint p in _points)
			{
				float phi = (float)PlotCurve3D.GetPhi(p);
				float rad = (float)PlotCurve3D.GetRad(p);
				p.X = phi;
				p.Y = rad;
			}
			_points.Closed = lastClosed;
		}

		public void ConvertPolarToLinear()
		{
			bool lastClosed = _points.Closed;
			_points.Closed = false;
			foreach(PlotPoint p in _points)
			{
				float phi = p.X;
				float rad = p.Y;
				p.X = rad * Math.CosF(phi);
				p.Y = rad * Math.SinF(phi);
			}
			_points.Closed = lastClosed;
		}

		public void ResetGridPoints()
		{
			lock(this)
			{
				_gridPoints = null;
			}
		}

		public override string ToString()
		{
			return _transform.Offset.ToString();
		}

		private class Interval : System.IComparable
		{
			public static ArrayList CreateIntervals(PlotPointCollection points)
			{
				ArrayList intervals = new ArrayList();

				int i=0;
				int n=points.Count;
				// Each pass skips ahead to the first consecutive pair whose radii both exceed the
				// epsilon and makes that pair an interval. Pairs touching a point at the origin
				// are left out.
				while(i < n)
				{
					PlotPoint tp0=null;
					PlotPoint tp1=null;
					double rad0=0, rad1=0;

					while(i < n)
					{
						tp0 = points[i];
						rad0 = PlotCurve3D.GetRad(tp0);
						tp1 = points[i+1];
						rad1 = PlotCurve3D.GetRad(tp1);
						if(Math.GreaterEps(rad0) && Math.GreaterEps(rad1))
							break;
						i++;
					}

					if( i < n)
					{
						double phi0 = PlotCurve3D.GetPhi(tp0);
						double phi1 = PlotCurve3D.GetPhi(tp1);

						Interval interval = new Interval(phi0, rad0, tp0, phi1, rad1, tp1);
						intervals.Add(interval);
						i++;
					}
				}
				return intervals;
			}

			private double _phi0;
			private double _phi1;
			private double _rad0;
			private double _rad1;
			private PlotPoint _pt0;
			private PlotPoint _pt1;

			public Interval(double phi0, double rad0, PlotPoint pt0, 
				double phi1, double rad1, PlotPoint pt1)
			{
				bool order = true;

				// Keeps the given order when phi1 lies up to 180 ahead of phi0, and swaps
				// otherwise. For example, (50, 10) swaps to run from 10 to 50, while (170, -170)
				// stays as a wrapping span.
				if((phi0 <= phi1 && phi1-phi0 <= 180) || 
					(phi0 > phi1 && phi1-phi0 <= -180))
					order = false;

				if(!order)
				{
					_phi0=phi0; _rad0=rad0; _pt0=pt0;
					_phi1=phi1; _rad1=rad1; _pt1=pt1;
				}
				else
				{
					_phi0=phi1; _rad0=rad1; _pt0=pt1;
					_phi1=phi0; _rad1=rad0; _pt1=pt0;
				}
			}

			public double Delta
			{
				get
				{
					// Adding 360 makes the wrapping span from 170 to -170 start from 20 instead of
					// -340.
					return Math.NormAngle(_phi1 - _phi0 + 360);
				}
			}

			public bool Contains(double phi)
			{
				// When _phi0 >= _phi1 the span wraps, so a phi counts as inside if it is at or
				// past either end, e.g. phi >= 170 or phi <= -170.
				return _phi0 < _phi1 ? phi >= _phi0 && phi <= _phi1 : phi >= _phi0 || phi <= _phi1;
			}

			public Pt3d InterpolateRad(double alpha)
			{
				// The fraction rt of the angular span sets the radius on the ray at alpha: halfway
				// between radii 2 and 4 gives 3.
				double t = Math.NormAngle(alpha-_phi0+360);
				double rt = t / this.Delta;
				double radP0 = _rad0 + rt * (_rad1 - _rad0);
				float pX0 = (float)(Math.CosD(alpha) * radP0);
				float pY0 = (float)(Math.SinD(alpha) * radP0);

				// cross pt0 with radP0 to find alpha0
				double crX0 = _pt0.X + Math.CosD(_pt0.Phi) * _pt0.Deviation;
				double crY0 = _pt0.Y + Math.SinD(_pt0.Phi) * _pt0.Deviation;

				double radP0i0 = Math.SqrAqBq(crX0, crY0);
				double alpha0 = Math.Atan2(crY0, crX0);

				// cross pt1 with radP1 to find alpha1
				double crX1 = _pt1.X + Math.CosD(_pt1.Phi) * _pt1.Deviation;
				double crY1 = _pt1.Y + Math.SinD(_pt1.Phi) * _pt1.Deviation;

				double radP1i1 = Math.SqrAqBq(crX1, crY1);
				double alpha1 = Math.Atan2(crY1, crX1);

				// calculate -> radNew
				double rt1 = Math.NormAngle(alpha - alpha0 + 360)/ Math.NormAngle(alpha1 - alpha0 + 360);
				double radNew = radP0i0 + rt1 * (radP1i1 - radP0i0);

				float pXNew = (float)(Math.CosD(alpha) * radNew);
				float pYNew = (float)(Math.SinD(alpha) * radNew);

				// The result keeps the base point's coordinates and stores the step from the base
				// point to the deviation point as an angle and a length.
				float phi = (float)Math.Atan2(pYNew - pY0, pXNew - pX0);
				float rad = (float)Math.SqrAqBq(pYNew - pY0, pXNew - pX0);
				return new Pt3d(pX0, pY0, 0.0f, phi, rad);
			}

			public Pt3d InterpolateLin(double alpha)
			{
				double phi0 = Math.NormAngle(_phi0);
				double phi1 = Math.NormAngle(_phi1);

				// Unlike InterpolateRad, the base point lies on the straight chord between the two
				// end points, not on the ray at a linearly interpolated radius.
				double x0 = _rad0 * Math.CosD(phi0);
				double x1 = _rad1 * Math.CosD(phi1);

				double y0 = _rad0 * Math.SinD(phi0);
				double y1 = _rad1 * Math.SinD(phi1);

				double t = Math.NormAngle(alpha-phi0);
				double rt = t / this.Delta;

				float iy = (float)(y0 + rt*(y1-y0));
				float ix = (float)(x0 + rt*(x1-x0));

				// cross pt0 with radP0 to find alpha0
				double crX0 = _pt0.X + Math.CosD(_pt0.Phi) * _pt0.Deviation;
				double crY0 = _pt0.Y + Math.SinD(_pt0.Phi) * _pt0.Deviation;
				double alpha0 = Math.Atan2(crY0, crX0);
				
				// cross pt1 with radP1 to find alpha1
				double crX1 = _pt1.X + Math.CosD(_pt1.Phi) * _pt1.Deviation;
				double crY1 = _pt1.Y + Math.SinD(_pt1.Phi) * _pt1.Deviation;
				double alpha1 = Math.Atan2(crY1, crX1);

				// calculate -> requested point
				double rt1 = Math.NormAngle(alpha - alpha0 + 360)/ Math.NormAngle(alpha1 - alpha0 + 360);

				// The deviation ends are blended linearly in x and y by their angular fraction,
				// and the result is taken relative to the chord point.
				float dx = (float)(crX0 + rt1*(crX1-crX0) - ix);
				float dy = (float)(crY0 + rt1*(crY1-crY0) - iy);

				float phi = (float)Math.Atan2(dy, dx);
				float rad = (float)Math.SqrAqBq(dy, dx);
				return new Pt3d(ix, iy, 0.0f, phi, rad);
			}

			public int CompareTo(object obj)
			{
				Interval iv = obj as Interval;
				if(iv == null)
					throw new ArgumentException("Can't compare different types");

				// Orders by start angle, then by the raw span _phi1 - _phi0, which is negative for
				// wrapping intervals.
				if(_phi0 < iv._phi0)
					return -1;
				else if(_phi0 > iv._phi0)
					return 1;
				else
				{
					double delta = this._phi1 - this._phi0;
					double other = iv._phi1 - iv._phi0;
					return delta.CompareTo(other);
				}
			}
		}

		/// <summary>
		/// A public delegate field, not an event, so outside code can also replace or invoke it.
		/// FireChangedEvent null-checks it before calling.
		/// </summary>
		public EventHandler Changed;
	}
}
