using System.Xml;

using Drareno.Util;
using Drareno.Drawing;
using Drareno.Drawing.Formatter.Plot;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Xml.Formatter.Plot;

namespace Drareno.Drawing.Xml
{
  /// <summary>
  /// Same layout as PlotPointFormatter, bound to Pt2d.
  /// </summary>
  public class Pt2dFormatter: PlotPointFormatter
  {
    public Pt2dFormatter()
    {
      SetType(typeof(Pt2d));
    }
  }
}
