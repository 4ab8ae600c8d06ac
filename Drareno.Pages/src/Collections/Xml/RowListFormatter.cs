/*
 * Binds the shared IListFormatter list serialization to the RowList type.
 */
namespace Drareno.Collections.Xml {
  using System.Xml;

  using Drareno.Xml;
  using Drareno.Xml.Formatter.Collections;

  public class RowListFormatter : IListFormatter {
    public RowListFormatter() {
      SetType(typeof(RowList));
    }
  }
  
  
}
