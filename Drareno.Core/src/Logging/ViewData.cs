using Drareno.Controls;
using Drareno.Xml;

namespace Drareno.Logging
{
  /// <summary>
  /// Summary description for ViewData.
  /// </summary>
  internal abstract class ViewData : Drareno.Applic.ServiceProperties
  {
    /// <summary>
    /// Only subclasses construct this; it adds nothing to ServiceProperties.
    /// </summary>
    protected ViewData() : base()
    {
    }
  }
}
