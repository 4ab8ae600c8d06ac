using Drareno.Controls;
using Drareno.Xml;

namespace Drareno.Logging
{
  /// <summary>
  /// Summary description for FileViewData.
  /// </summary>
  internal class FileViewData : ViewData
  {
    /// <summary>
    /// A marker view type that carries no settings of its own.
    /// </summary>
    public FileViewData()
    {
    }
  }
}
