/*
 * Reuses the plot point X/Y format and parsing, registered for Pt2d.
 */
using System.Xml;

using Drareno.Util;
using Drareno.Drawing;
using Drareno.Xml;
using Drareno.Xml.Formatter;

namespace Drareno.Drawing.Xml
{
  public class Pt2dFormatter: PlotPointFormatter
  {
    public Pt2dFormatter()
    {
      SetType(typeof(Pt2d));
    }
  }
}
