/*
 * Named collections of 2D plot curves, keyed by name. The base class keeps each curve's Name equal
 * to its key and raises a change event when a curve is added or cleared. Curves stores PlotCurve
 * items. ShiftedCurves stores PlotShiftedCurve items, each built from a curve that already exists
 * in the owning Plot2D's Curves collection. GetScale and GetRScale only widen the ranges the
 * caller passes in, so the caller seeds them and can fold several collections into one extent.
 */
using System;

namespace Drareno.Plotting
{
	public abstract class BaseCurves : NamedListBase
	{
		public BaseCurves() : base() {}
		public BaseCurves (Plot2D plot) : base (plot) {}

		/// <summary>
		/// Adding under a name that is already taken first removes the old entry, so the new curve
		/// replaces it instead of colliding on the duplicate key.
		/// </summary>
		protected void Add (string name, BaseCurve curve)
		{
			BaseCurve baseCurve = _list[name] as BaseCurve;
			if (baseCurve != null) _list.Remove (name);

			curve.Name = name;
			_list.Add  (name, curve);
			FireChangedEvent (Drareno.Collections.CollectionOpCode.ItemAdded, curve);
		}

		/// <summary>
		/// Empties the named curve's points but leaves the curve in the collection, and returns
		/// false when no curve has that name.
		/// </summary>
		public bool Clear (string name)
		{
			BaseCurve curve = _list[name] as BaseCurve;
			if (curve != null)
			{
				curve.Points.Clear ();
				FireChangedEvent (Drareno.Collections.CollectionOpCode.ItemChanged, curve);
			}
			return (curve != null);
		}

		/// <summary>
		/// Determine area bounding all contained curves.
		/// </summary>
		public void GetScale (ref float xmin, ref float xmax, ref float ymin, ref float ymax, ref bool xscaled, ref bool yscaled)
		{
			float lxmin, lxmax;
			float lymin, lymax;
			// The ref bounds are only widened, never reset, so seed them before the first call. A
			// curve flagged only UseForScaleX affects x and leaves y alone. Example: with xmin=0
			// and xmax=10, a curve spanning 2..15 gives 0..15 and sets xscaled.
			for (int i=0; i<_list.Count; i++)
			{
				BaseCurve c = _list.GetByIndex (i) as BaseCurve;		// iterate over all contained curves
				if ( c.UseForScaleX || c.UseForScaleY )					// check if curve is relevant for scaling
				{
					c.GetScale (out lxmin, out lxmax, out lymin, out lymax);
					// iterate over all relevant curves
					if ( c.UseForScaleX )
					{
						xscaled = true;
						xmin = Math.Min (xmin, lxmin);			// find bounding XMIN and ...
						xmax = Math.Max (xmax, lxmax);			// find bounding XMAX
					}
					if ( c.UseForScaleY )
					{
						yscaled = true;
						ymin = Math.Min (ymin, lymin);			// find bounding YMIN and ...
						ymax = Math.Max (ymax, lymax);			// find bounding YMAX
					}
				}
			}
		}
		/// <summary>
		/// Radial counterpart of GetScale. It uses UseForScaleY as the relevance flag and widens
		/// rmin and rmax with each relevant curve's radial range.
		/// </summary>
		public void GetRScale (ref float rmin, ref float rmax, ref bool scaled)
		{
			float lrmin, lrmax;
			for (int i=0; i<_list.Count; i++)
			{
				BaseCurve c = _list.GetByIndex (i) as BaseCurve;		// iterate over all contained curves
				if ( c.UseForScaleY )									// check if curve is relevant for scaling
				{
					scaled = true;
					c.GetRScale (out lrmin, out lrmax);
					rmin = Math.Min (rmin, lrmin);			// find bounding RMIN and ...
					rmax = Math.Max (rmax, lrmax);			// find bounding RMAX
				}
			}
		}
	}

	public class Curves : BaseCurves
	{
		//
		// Construction
		//
		public Curves () : base () {}
		public Curves (Plot2D plot) : base (plot) {}

		//
		// Accessing items
		//
		public PlotCurve this [string name] {
			get { return _list[name] as PlotCurve; }
		}
		public PlotCurve this [int index] {
			get { return _list.GetByIndex (index) as PlotCurve; }
		}


		//
		// Managing items
		//
		public override object Add(string name)
		{
			// Returns null without replacing anything when the name is taken, unlike Add(name,
			// curve), which overwrites.
			if ( !_list.Contains (name) ) {
				PlotCurve curve = new PlotCurve(false);			// create new radial plot curve
				Add (name, curve);
				return curve;
			}
			else return null;
		}
		public void Add (string name, PlotCurve curve)
		{
			base.Add (name, curve);
		}

		/// <summary>
		/// Gets or creates a curve. An existing curve is kept and only its Closed flag is updated,
		/// so its points survive.
		/// </summary>
		public PlotCurve Add (string name, bool closed)
		{
			PlotCurve curve = this [name];
			if (curve == null)
			{
				curve = new PlotCurve (closed);		// create new radial plot curve
				base.Add (name, curve);
			}
			else curve.Points.Closed = closed;
			return curve;
		}
	}

	public class ShiftedCurves : BaseCurves
	{
		//
		// Construction
		//
		public ShiftedCurves () : base () {}
		public ShiftedCurves (Plot2D plot) : base (plot) {}

		//
		// Accessing items
		//
		public PlotShiftedCurve this [string name] {
			get { return _list[name] as PlotShiftedCurve; }
		}
		public PlotShiftedCurve this [int index] {
			get { return _list.GetByIndex (index) as PlotShiftedCurve; }
		}


		//
		// Managing items
		//
		public override object Add(string name)
		{
			// Expects the name to have the form "target:origin", with whitespace trimmed around
			// each part. Example: "B : A" gives target "B" and origin "A".
			int indexOfSep = name.IndexOf (':');
			string targetName = name.Substring (0, indexOfSep).Trim ();
			string originName = name.Substring (indexOfSep+1).Trim ();

			Plot2D plot2d = Plot as Plot2D;
			// Returns null if the target name is already used, the owner is not a Plot2D, or the
			// origin curve does not exist.
			if ( !_list.Contains (targetName) && plot2d != null && plot2d.Curves.Contains (originName) ) {
				return Add (targetName, originName);
			}
			else return null;
		}
		public void Add (string name, PlotShiftedCurve curve)
		{
			base.Add (name, curve);
		}
		/// <summary>
		/// Returns the existing curve unchanged when the name is taken. Otherwise it builds a
		/// shifted curve from the owning Plot2D's origin curve, and returns null when that origin
		/// is missing.
		/// </summary>
		public PlotShiftedCurve Add (string name, string origin)
		{
			PlotShiftedCurve curve = this [name];
			Plot2D plot2d = Plot as Plot2D;
			if (curve == null &&  plot2d != null && plot2d != null)
			{
				PlotCurve shifted = plot2d.Curves [origin];
				if (shifted != null)
				{
					curve = new PlotShiftedCurve (origin, shifted);
					base.Add (name, curve);
				}
			}
			return curve;
		}
	}
}
