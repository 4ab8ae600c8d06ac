/*
 * A 3D plot frame that also exposes a read-only CylPlotViews value.
 */
namespace Drareno.Drawing
{
	using Drareno.Plotting;
	using Drareno.Plotting3D.Cyl;
	using Drareno.Util;

	public interface ICylPlotFrame : IPlotFrame3D
	{
		CylPlotViews Views { get; }
	}
}
