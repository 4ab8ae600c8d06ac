/*
 * Binds the shared IListFormatter list serialization to the TableItemList type.
 */
namespace Drareno.Collections.Xml {
  using System.Xml;

  using Drareno.Xml;
  using Drareno.Xml.Formatter.Collections;

  public class TableItemListFormatter : IListFormatter {
    public TableItemListFormatter() {
      SetType(typeof(TableItemList));
    }
  }
  
}
