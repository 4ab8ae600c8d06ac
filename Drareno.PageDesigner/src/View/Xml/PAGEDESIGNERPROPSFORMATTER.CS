using Drareno.Xml.Formatter;
using Drareno.PageDesign;

namespace Drareno.PageDesign.View.Xml {
  /// <summary>
  /// Formatter for <c>PageDesignerProperties</c>.
  /// </summary>
  //======================================================================
  public class PageDesignerPropsFormatter : Drareno.Forms.Xml.RootSectionPropsFormatter {

    /// <summary>
    /// Creates new instance.
    /// </summary>
    //====================================================================
    public PageDesignerPropsFormatter() {
      SetType(typeof(PageDesignerProperties));
    }
  }

  /// <summary>
  /// A formatter for old document versions.
  /// </summary>
  //======================================================================
  public class OldPageDesignerPropsFormatter : PageDesignerPropsFormatter {

    /// <summary>
    /// Gets the old format name.
    /// </summary>
    public override string FormatName {
      get {
        return "Settings";
      }
    }
  }
}
