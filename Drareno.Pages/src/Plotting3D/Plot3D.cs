/*
 * Base for 3D plots: owns a Transform3D and a PlotCurves3D collection, and stores grid point
 * count, interpolation mode and sort order on the collection itself. The constructor subscribes to
 * the collection's Changed event, so every reported change to the curves calls the inherited Sync.
 */
using System.Drawing.Design;
using System.Collections;

using Drareno.Drawing;
using Drareno.Drawing3D;
using System.ComponentModel;
using Drareno.Drawing.Design;
using Drareno.Collections;


namespace Drareno.Plotting3D
{
	public abstract class Plot3D : Drareno.Plotting.Plot
	{
		private Transform3D     _transform;
		private PlotCurves3D    _curves;

		public Plot3D()
		{
			_transform   = new Transform3D();
			_curves      = new PlotCurves3D();

			// Curves has no setter, so this collection stays the only one subscribed and every
			// change to it reaches Sync.
			_curves.Changed += new CollectionEvent(OnCurvesChanged);
		}

		//=== Properties ========================================================

		[Category("Curves"), TypeConverter(typeof(Drareno.Plotting.Design.NamedListConverter))]
		public PlotCurves3D Curves
		{
			get { return _curves; }
		}

		[Category("Curves")]
		public PlotCurve3D[] SortedCurves
		{
			get { return _curves.SortedCurves; }
		}

		// ---

		[Category("Transform")]
		public Transform3D Transform
		{
			get { return _transform; }
			// Copies into the owned Transform3D instead of replacing it, so existing references to
			// Transform stay valid.
			set { _transform.Set(value); }
		}

		// ---

		[Category("Grid")]
		public int PointsOnGrid
		{
			get { return _curves.PointsOnGrid; }
			set { _curves.PointsOnGrid = value; }
		}

		[Category("Drawing")]
		public InterpolationMode InterpolationMode
		{
			get { return _curves.InterpolationMode; }
			set { _curves.InterpolationMode = value; }
		}

		[Category("Drawing")]
		public PlotCurves3D.SortOrder SortOrder
		{
			get { return _curves.Order; }
			set { _curves.Order = value; }
		}

		// ---

		[
			Category("Ticks"),
			Editor(typeof(CollectionEditor), typeof(UITypeEditor))
		]
		public override ICollection AliasElements
		{
			// Returns the curve collection itself, so edits made through the collection editor
			// change the plot's curves directly.
			get { return _curves; }
		}

		//=== Functionality =====================================================

		private void OnCurvesChanged(object source, CollectionEventArgs args)
		{
			Sync();
		}
	} // class Plot3D
} // namespace Drareno.Plotting3D
