using Drareno.Serial;
using Drareno.Plotting;

namespace Drareno.Controls.Design
{
	/// <summary>
	/// This class represents a tab page to edit the properties of a PlotAxis instance.
	/// </summary>
	internal abstract class AxisTabPageBase : TabPageBase
	{
		//
		//	properties
		//
		/// <summary>
		/// Sets the PlotAxis of which the properties should be edited.
		/// </summary>
		public abstract PlotAxis PlotAxis{set;}
	}
}
