namespace Drareno.Drawing
{
	/// <summary>
	/// Plot frame with three-dimensional plots.
	/// </summary>
	public interface IPlotFrame3D : IPlotFrame
	{
	}
}
