/*
 * Registers the generic plot frame format for PlotFrame3D without extra elements;
 * CylPlotFrameFormatter builds on it.
 */
using System.Xml;

using Drareno.Util;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Plotting;
using Drareno.Drawing;

namespace Drareno.Pages.Xml
{
  public class PlotFrame3DFormatter: PlotFrameFormatter
  {
    public PlotFrame3DFormatter()
    {
      SetType(typeof(PlotFrame3D));
    }    
  }
}
