
/*
 * A plot frame that adds plot attributes, settable section markers, a Y paper scale and a
 * write-only Y scale.
 */
namespace Drareno.Drawing
{
	using Drareno.Plotting;

	public interface IPlotFrame2D : IPlotFrame
	{
		PlotAttribProxy PlotAttribs { get; }

		SectionMarkers SectionMarkers { get; set; }

		PaperScaleAttrib YPScale { get; set; }

		ScaleAttrib YScale { set; }
	}
}
