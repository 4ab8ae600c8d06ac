namespace Drareno.Drawing
{
	/// <summary>
	/// 2D plot frame holding polar plots.
	/// </summary>
	public interface IPolarPlotFrame : IPlotFrame2D
	{
	}
}
