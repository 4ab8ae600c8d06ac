/*
 * A 2D plot frame that adds a readable, settable X paper scale and a write-only X scale.
 */
namespace Drareno.Drawing
{
	using Drareno.Plotting;

	public interface ILinearPlotFrame : IPlotFrame2D
	{
		PaperScaleAttrib XPScale { get; set; }

		ScaleAttrib XScale { set; }
	}
}
