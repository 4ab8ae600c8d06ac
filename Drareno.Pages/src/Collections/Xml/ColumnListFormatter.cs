/*
 * Binds the shared IListFormatter list serialization to the ColumnList type.
 */
namespace Drareno.Collections.Xml {
  using System.Xml;

  using Drareno.Xml;
  using Drareno.Xml.Formatter.Collections;

  public class ColumnListFormatter : IListFormatter {
    public ColumnListFormatter() {
      SetType(typeof(ColumnList));
    }
  }
  
  
}
