/*
 * Registers the generic IListFormatter for three plot list types, so each is written and read by
 * the shared list logic with no extra handling.
 */
using Drareno.Xml.Formatter.Collections;

namespace Drareno.Plotting.Xml
{
  public class PlotCollFormatter : IListFormatter
  {
    public PlotCollFormatter()
    {
      SetType(typeof(PlotCollection));
    }
  }

  public class LegendPointsFormatter : IListFormatter
  {
    public LegendPointsFormatter()
    {
      SetType(typeof(LegendPoints));
    }
  }

  public class LegendCollFormatter : IListFormatter
  {
    public LegendCollFormatter()
    {
      SetType(typeof(LegendCollection));
    }
  }
}
