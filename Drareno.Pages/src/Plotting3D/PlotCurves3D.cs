/*
 * Keeps the named curves of a 3D plot, pushes the shared grid settings (points on grid and
 * interpolation mode) into every curve, and re-raises curve changes as collection change events.
 * SortedCurves returns the curves in one of three orders: by Z offset, in the order of the
 * underlying list's values, or by name prefix and bracketed index through IndexedComparer. DeltaX,
 * DeltaY and DeltaZ report the span of the curves' transform offsets. Add stamps the current grid
 * settings onto each new curve. The grid setters and SetGrid lock the collection while updating
 * every curve, so all curves stay in step.
 */
using System;
using System.Collections;
using Drareno.Drawing3D;

namespace Drareno.Plotting3D
{
	/// <summary>3 Dimensional curve comparer.</summary>
	/// <remarks><para>Compares two <see cref="PlotCurve3D"/> curves by
	///  their Z-Offsets.</para></remarks>
	/// <seealso cref="PlotCurve3D"/>
	/// <seealso cref="PlotCurve3D.Transform"/>
	/// <seealso cref="Transform3D.ZOffset"/>
	internal class ZOrderComparer : IComparer
	{
		/// <summary>
		/// Orders curves by ascending Transform.ZOffset, so lower offsets come first, and equal
		/// offsets compare as 0.
		/// </summary>
		public int Compare(object x, object y)
		{
			PlotCurve3D c1 = x as PlotCurve3D;
			PlotCurve3D c2  = y as PlotCurve3D;

			// Any item that is not a PlotCurve3D makes the whole sort throw.
			if (c1 == null || c2 == null)
				throw new ArgumentException ("Can't compare different types");

			if      (c1.Transform.ZOffset < c2.Transform.ZOffset) return -1;
			else if (c1.Transform.ZOffset > c2.Transform.ZOffset) return  1;
			else                                                  return  0;
		}
	}

	internal class IndexedComparer : IComparer
	{
		/// <summary>
		/// Compares the text before '(' first, then the integer in parentheses, then the full
		/// string as a tie-break. Example: "Cut(12)" sorts before "Cut(100)" because the prefixes
		/// match and 12 &lt; 100, whereas plain string order would put "Cut(100)" first.
		/// </summary>
		public int Compare(object x, object y)
		{
			string s1 = x as string;
			string s2 = y as string;

			if (s1 == null || s2 == null)
				throw new ArgumentException ("Can't compare different types");

			string pre1 = GetPrefix (s1);
			int    ind1 = GetIndex  (s1);
			string pre2 = GetPrefix (s2);
			int    ind2 = GetIndex  (s2);

			int stringComp = pre1.CompareTo (pre2);
			if (stringComp != 0) return stringComp;
			if (ind1 != ind2) return (ind1 < ind2 ? -1 : 1);
			return s1.CompareTo (s2);
		}

		/// <summary>
		/// Returns the text before the first '(', or the whole name if it has none.
		/// </summary>
		private string GetPrefix (string name)
		{
			int separatorIndex = name.IndexOf ('(');
			return (separatorIndex < 0 ? name : name.Substring (0, separatorIndex));
		}
		/// <summary>
		/// Returns the integer between '(' and the first ')', or 0 when there is no '(' or the text
		/// does not parse. Example: "Cut(12)" yields 12 and "Cut(x1)" yields 0.
		/// </summary>
		private int GetIndex (string name)
		{
			int separatorIndex = name.IndexOf ('(');
			int index;

			if (separatorIndex >= 0)
			{
				int closeIndex = name.IndexOf (')');
				if (closeIndex > separatorIndex+2)		// at least one digit
				{
					try
					{
						string val = name.Substring (separatorIndex+1, closeIndex-separatorIndex-1);
						index      = int.Parse (val, System.Globalization.NumberStyles.Integer);
					}
					catch (Exception)
					{
						index  = 0;
					}
				}
				else index = 0;
			}
			else index = 0;
			return index;
		}
	}

	/// <summary>Curve collection for a <see cref="Plot3D"/> diagram.</summary>
	/// <seealso cref="Plot3D"/>
	public class PlotCurves3D : Plotting.NamedListBase
	{
		//
		// Private variables
		//
		// Attributes
		private int _grid = 0;
		private InterpolationMode _mode = Plotting3D.InterpolationMode.Radial;
		/// <summary>
		/// The comparers hold no state, so single static instances serve every collection.
		/// </summary>
		private static ZOrderComparer _zOrderComparer = new ZOrderComparer();
		private static IndexedComparer _indexedComparer = new IndexedComparer();

		public enum SortOrder {MainAxis, Alphabetic, Indexed}
		/// <summary>
		/// Defaults to MainAxis, which means sorting by Z offset.
		/// </summary>
		private PlotCurves3D.SortOrder _order = PlotCurves3D.SortOrder.MainAxis;

		public PlotCurves3D() : base() {}
		//
		// Accessing items
		//
		public PlotCurve3D this [string name] {
			get { return _list[name] as PlotCurve3D; }
		}

		[System.ComponentModel.Category("Order")]
		public SortOrder Order {
			get { return _order; }
			// Only a real change raises the event, and it passes the collection itself as the
			// item.
			set
			{
				if (_order != value)
				{
					_order = value;
					FireChangedEvent (Drareno.Collections.CollectionOpCode.ItemChanged, this);
				}
			}
		}

		[System.ComponentModel.Category("Curves")]
		public PlotCurve3D[] SortedCurves
		{
			get
			{
				// Builds a fresh array on each call, so no sort order ever reorders the stored
				// list.
				PlotCurve3D[] result = new PlotCurve3D[_list.Count];
				switch (_order) {
					case SortOrder.MainAxis:
					{
						ArrayList curveList = new ArrayList (_list.Values);
						curveList.Sort (_zOrderComparer);
						curveList.CopyTo (result);
					}
						break;
					
					case SortOrder.Alphabetic:
						_list.Values.CopyTo (result, 0);
						break;

					case SortOrder.Indexed:
					{
						// Copies the list into a SortedList keyed by curve name with
						// IndexedComparer, so names like "Cut(12)" and "Cut(100)" come out in
						// numeric index order.
						SortedList symbolLabels = new SortedList (_list, _indexedComparer);
						symbolLabels.Values.CopyTo (result, 0);
					}
						break;
				}
				return result;
			}
		}

		[System.ComponentModel.Category("Range")]
		public Range DeltaX {
			get
			{
				// An empty collection yields a default Range instead of the untouched seed from
				// CreateMaxMinRange.
				if (_list.Count < 1) return new Range ();
				// Feeds each curve's X offset to Range.Adjust, starting from the CreateMaxMinRange
				// seed. DeltaY and DeltaZ follow the same pattern for their offsets.
				Range delta = Range.CreateMaxMinRange ();
				for (int i=0; i<_list.Count; i++) {
					PlotCurve3D curve = _list.GetByIndex (i) as PlotCurve3D;
					delta.Adjust ((float) curve.Transform.XOffset);
				}
				return delta;
			}
		}

		[System.ComponentModel.Category("Range")]
		public Range DeltaY {
			get
			{
				if (_list.Count < 1) return new Range ();

				Range delta = Range.CreateMaxMinRange ();
				for (int i=0; i<_list.Count; i++) {
					PlotCurve3D curve = _list.GetByIndex (i) as PlotCurve3D;
					delta.Adjust ((float) curve.Transform.YOffset);
				}
				return delta;
			}
		}

		[System.ComponentModel.Category("Range")]
		public Range DeltaZ {
			get
			{
				if (_list.Count < 1) return new Range ();

				Range delta = Range.CreateMaxMinRange ();
				for (int i=0; i<_list.Count; i++) {
					PlotCurve3D curve = _list.GetByIndex (i) as PlotCurve3D;
					delta.Adjust ((float) curve.Transform.ZOffset);
				}
				return delta;
			}
		}

		/// <summary>Maximum number of points on grid / or zero to use a interpolation factor instead.</summary>
		/// <remarks><para>Any time this properety is changed a <see cref="Changed"/> event is
		///  fired. It is also possible to use <see cref="SetGrid"/> to change this property
		///  and <see cref="InterpolationMode"/>.</para></remarks>
		[System.ComponentModel.Category("Grid")]
		public int PointsOnGrid {
			get { return _grid; }
			// Clamps the value to 0..1440 before comparing, so 2000 becomes 1440 and -5 becomes 0.
			// A value that clamps to the current grid changes nothing and fires no event.
			set
			{
				// Takes the same lock as InterpolationMode and SetGrid, so grid updates to the
				// curves do not interleave.
				lock(this)
				{
					int val = Math.Max (Math.Min (value, 1440), 0);
					if (val != _grid) 
					{
						_grid = val;
						// Every curve receives the new grid, so all curves share one grid size.
						for (int i=0; i<_list.Count; i++)
						{
							PlotCurve3D curve = GetByIndex (i);
							curve.PointsOnGrid = _grid;
						}
						FireChangedEvent (Drareno.Collections.CollectionOpCode.ItemChanged, this);
					}
				}
			}
		}

		/// <summary>Interpolation mode.</summary>
		/// <remarks><para>Only radial interpolation mode is able to interpolate the curve. Cartesian interpolation
		///  mode expects that grid points are on grid with equal distancies in x and y.</para>
		///  <para>Any time this properety is changed a <see cref="Changed"/> event is
		///  fired. It is also possible to use <see cref="SetGrid"/> to change this property
		///  and <see cref="PointsOnGrid"/>.</para></remarks>
		[System.ComponentModel.Category("Drawing")]
		public InterpolationMode InterpolationMode
		{
			get { return _mode; }
			// Follows the same pattern as PointsOnGrid: only a change updates every curve, and it
			// fires one event.
			set
			{
				lock(this)
				{
					if (_mode != value) 
					{
						_mode = value;
						for (int i=0; i<_list.Count; i++)
						{
							PlotCurve3D curve = GetByIndex (i);
							curve.InterpolationMode = _mode;
						}
						FireChangedEvent (Drareno.Collections.CollectionOpCode.ItemChanged, this);
					}
				}
			}
		}

		/// <summary>
		/// Sets both grid settings in one pass over the curves with a single event. Unlike the
		/// property setters, it fires even when nothing changed.
		/// </summary>
		public void SetGrid (int grid, InterpolationMode mode)
		{
			lock(this)
			{
				_grid = Math.Max (Math.Min (grid, 1440), 0);
				_mode = mode;
				for (int i=0; i<_list.Count; i++)
				{
					PlotCurve3D curve = GetByIndex (i);
					curve.PointsOnGrid       = _grid;
					curve.InterpolationMode = _mode;
				}
				FireChangedEvent (Drareno.Collections.CollectionOpCode.ItemChanged, this);
			}
		}

		public PlotCurve3D GetByIndex (int index)
		{
			return _list.GetByIndex (index) as PlotCurve3D;
		}

		/// <summary>
		/// Replaces any curve already stored under the name. It then stamps the collection's grid
		/// settings onto the new curve and subscribes to its Changed event, so edits to the curve
		/// surface as ItemChanged events on the collection.
		/// </summary>
		public void Add (string name, PlotCurve3D curve)
		{
			PlotCurve3D oldCurve = _list[name] as PlotCurve3D;
			if (oldCurve != null) _list.Remove (name);

			_list.Add (name, curve);

			curve.Name = name;
			curve.PointsOnGrid = _grid;
			curve.InterpolationMode = _mode;
			curve.Changed += new EventHandler (OnCurveChanged); 
			FireChangedEvent (Drareno.Collections.CollectionOpCode.ItemAdded, curve);
		}

		/// <summary>
		/// Returns null without creating anything if the name is taken.
		/// </summary>
		public override object Add (string name)
		{
			if ( !_list.Contains (name) ) {
				PlotCurve3D curve = new PlotCurve3D();
				Add (name, curve);
				return curve;
			}
			else return null;
		}

		/// <summary>
		/// Clears both the named curve's points and its computed grid points, and returns false
		/// when no curve has that name.
		/// </summary>
		public bool Clear (string name)
		{
			PlotCurve3D curve = _list[name] as PlotCurve3D;
			if (curve != null)
			{
				curve.Points.Clear ();
				curve.ResetGridPoints ();
				FireChangedEvent (Drareno.Collections.CollectionOpCode.ItemChanged, curve);
			}
			return (curve != null);
		}

		/// <summary>
		/// Re-raises a curve's own change as ItemChanged, with that curve as the item.
		/// </summary>
		private void OnCurveChanged (object source, EventArgs args)
		{
			FireChangedEvent (Drareno.Collections.CollectionOpCode.ItemChanged, source);
		}
	}
}
