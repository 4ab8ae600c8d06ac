using Drareno.Xml.Formatter;
using Drareno.PageDesign;

namespace Drareno.PageDesign.View.Xml {
  /// <summary>
  /// Formatter for <c>DiagramProperties</c>.
  /// </summary>
  //======================================================================
  public class DiagramPropsFormatter : XmlGenericFormatterAbstr {

    /// <summary>
    /// Creates new instance.
    /// </summary>
    //====================================================================
    public DiagramPropsFormatter() {
      SetType(typeof(DiagramProperties));
    }

  }

  /// <summary>
  /// A formatter for old document versions.
  /// </summary>
  //======================================================================
  public class OldDiagramPropsFormatter : DiagramPropsFormatter {

    /// <summary>
    /// Gets the old format name.
    /// </summary>
    public override string FormatName {
      get {
        return "GuiDesignerProperties";
      }
    }
  }
}
