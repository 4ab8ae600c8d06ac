using Drareno.Drawing;
using Drareno.Xml.Formatter;

namespace Drareno.Util.Xml
{

/// <summary> a simple xml formatter for SearchPath objects.</summary>

public class SearchPathFormatter : XmlGenericFormatterAbstr
{

#region  Constructors

  /// <summary> built in constructor</summary>

  public SearchPathFormatter() : base()
  {
    // All conversion is done by the generic base; this class only binds it to SearchPath.
    SetType(typeof(SearchPath));
  }

#endregion   // Constructors

} // SearchPathFormatter

}   // Drareno.Util.Xml
