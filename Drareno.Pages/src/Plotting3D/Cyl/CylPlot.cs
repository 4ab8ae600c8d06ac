/*
 * Describes a 3D cylinder plot with a diameter, a tolerance range and an internal selection flag
 * on top of Plot3D. Its Size always reports an empty SizeF, so width and height read as zero.
 */
using System;
using System.Drawing;
using System.ComponentModel;

using Drareno.Drawing;
using Drareno.Drawing3D;


namespace Drareno.Plotting3D.Cyl
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class CylPlot : Plot3D
	{
		private float	_diameter;
		private Range	_tolerance;
		private bool	_selected;

		public CylPlot()
		{
			_diameter  = 0;
			// Starts with a new Range so Tolerance is not null until a caller replaces it.
			_tolerance = new Range();
		}

		//=== Programming interface =============================================

		internal bool Selected
		{
			get { return _selected; }
			set { _selected = value; }
		}

		//=== Properties ========================================================

		public override SizeF Size
		{
			get { return new SizeF(); }
		}

		[Category("Cylinder")]
		public float Diameter
		{
			get { return _diameter; }
			set { _diameter = value; }
		}

		[Category("Cylinder")]
		public Range Tolerance
		{
			get { return _tolerance; }
			// Replaces the reference rather than copying into the existing Range, so the caller's
			// object becomes shared with this plot.
			set { _tolerance = value; }
		}
	} // class CylPlot
} // namespace Drareno.Plotting3D.Cyl
