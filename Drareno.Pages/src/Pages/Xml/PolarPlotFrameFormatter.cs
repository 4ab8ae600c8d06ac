/*
 * Registers the 2D frame format, with its markers, plot attributes and Y scales, unchanged for
 * PolarPlotFrame.
 */
using System.Xml;

using Drareno.Util;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Plotting;
using Drareno.Drawing;

namespace Drareno.Pages.Xml
{
  public class PolarPlotFrameFormatter: PlotFrame2DFormatter
  {
    public PolarPlotFrameFormatter()
    {
      SetType(typeof(PolarPlotFrame));
    }
  }
}
