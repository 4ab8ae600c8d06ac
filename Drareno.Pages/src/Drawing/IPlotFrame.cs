namespace Drareno.Drawing
{
	using Drareno.Plotting;

	/// <summary>
	/// Frame that holds a collection of plots.
	/// </summary>
	public interface IPlotFrame : IFrame
	{
		/// <summary>
		/// Gets this frame's plots.
		/// </summary>
		PlotCollection Plots { get; } 
	}
}
