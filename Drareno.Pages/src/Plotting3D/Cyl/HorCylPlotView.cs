using System;
using System.ComponentModel;
using Drareno.Drawing;
using Drareno.Drawing3D;

namespace Drareno.Plotting3D.Cyl
{
	/// <summary>Base class for horizontal cylindrical and horizontal rectangular plots.</summary>
	public abstract class HorCylPlotView : CylPlotView
	{
		#region attributes
		/// <summary>Arrow length</summary>
		protected float _arrLen = 0.1f;
		#endregion

		/// <summary>Constructor</summary>
		public HorCylPlotView()
		{
		}
		/// <summary>Constructor</summary>
		/// <param name="views">Host plot view</param>
		public HorCylPlotView(CylPlotViews views) : base(views)
		{
		}

		/// <summary>Axes of plot</summary>
		[Category("Axes")]
		public abstract AxisSet3D Axes { get; set; }
		/// <summary>Gets or sets the length of the axis arrows</summary>
		[Category("Axes")]
		public float ArrowLength
		{
			get { return _arrLen; }
			set
			{
				// The arrow length is clamped to the range 0 to 0.25; e.g. 0.4 becomes 0.25.
				float f = Math.Max(Math.Min(value, 0.25f), 0f);
				// The change event fires only when the clamped value actually differs.
				if (_arrLen != f)
				{
					_arrLen = f;
					FireChangedEvent();
				}
			}
		}
	}
}
