/*
 * Writes a Table to XML and reads it back. Format creates one element that holds an optional
 * AliasKey attribute, a Dimension child with the row and column counts, and the alignment
 * properties from the base class. It then adds pens and brush, settings that are written only when
 * they differ from their default, and an Items element filled cell by cell. Parse needs Dimension
 * to build a Table of the right size first. It then applies each child element it recognizes by
 * name and skips any name it does not know.
 */
namespace Drareno.Collections.Xml {
  using System.Drawing;
  using System.Xml;
  
  using Drareno.Xml;

  using Drareno.Drawing;
  using Drareno.Drawing.Xml;

  public class TableFormatter : TableFormatterBase {
    public TableFormatter() {
      SetType(typeof(Table));
    }

    public override void Format(XmlDocument doc, XmlElement node, object obj) {
      XmlElement eTab = doc.CreateElement(FormatName);
      node.AppendChild(eTab);

      Table tab = (Table)obj;

      // The attribute is left out when the key is null or empty; Parse likewise applies a key only
      // when the attribute is non-empty.
      if (tab.AliasKey != null && tab.AliasKey.Length > 0)
        eTab.SetAttribute("AliasKey", tab.AliasKey);

      // add dimension
      XmlElement eDim = doc.CreateElement("Dimension");
      // Parse returns null without this element and sizes the new Table from it, so it must always
      // be written.
      eDim.SetAttribute("Rows", tab.RowCount.ToString());
      eDim.SetAttribute("Columns", tab.ColumnCount.ToString());
      eTab.AppendChild(eDim);

      // common properties
      base.FormatAlignable(doc, eTab, tab);

      // drawing
      PenBrushFormatter.FormatPen(doc, eTab, "HorBorderPen", tab.HorBorderPen);
      PenBrushFormatter.FormatPen(doc, eTab, "VertBorderPen", tab.VertBorderPen);
      PenBrushFormatter.FormatBrush(doc, eTab, "Brush", tab.Brush);

      // Orientation, scale mode, auto layout and absolute sizes are written only when they are not
      // at their default; when one is absent, Parse leaves the value the Table constructor set.
      if (tab.Orientation!=ItemOrient.None)
        XmlFormatter.Append(doc, eTab, "Orientation", tab.Orientation);

      if (tab.ColorTable!=null && !tab.ColorTable.IsEmpty)
        XmlFormatter.Append(doc, eTab, "ColorTable", tab.ColorTable);

      if (tab.TolScaleMode!=TolScaleMode.None)
        XmlFormatter.Append(doc, eTab, "ScaleMode", tab.TolScaleMode);

      if (tab.AutoLayout!=TableAutoLayout.None)
        XmlFormatter.Append(doc, eTab, "AutoLayout", tab.AutoLayout);

      if (tab.AbsoluteSizes)
        XmlFormatter.Append(doc, eTab, "AbsoluteSizes", tab.AbsoluteSizes);

      // items
      XmlElement eItems = doc.CreateElement("Items");
      eTab.AppendChild(eItems);

      // Cells are written row by row; for a 2×3 table the order is (0,0), (0,1), (0,2), (1,0),
      // (1,1), (1,2).
      for (int row = 0; row < tab.RowCount; row++)
        for (int column = 0; column < tab.ColumnCount; column++)
          FormatItem(doc, eItems, tab, row, column);
    }

    public override object Parse(XmlElement elt) {
      // dimension
      XmlElement eDim = elt["Dimension"];
      // Without a Dimension element no table is built, and the caller gets null rather than an
      // empty table.
      if (eDim == null)
        return null;

      int rows = XmlUtil.ToInt(eDim.GetAttribute("Rows"));
      int columns = XmlUtil.ToInt(eDim.GetAttribute("Columns"));

      // The table is built at its final size before any child element is read, so the cells exist
      // by the time ParseItem handles the Items element.
      Table tob = new Table(rows, columns);
      string key = elt.GetAttribute("AliasKey");
      if (key != null && key.Length > 0)
        tob.AliasKey = key;

      base.ParseAlignable(elt, tob);

      // iterate the elements
      foreach (XmlElement child in elt.ChildNodes) {
        // Children are applied in document order, so if an element name appears twice, the later
        // one wins.
        switch (child.Name) {
        case "HorBorderPen":
          Pen horPen = (Pen)XmlFormatter.Extract(child, typeof(Pen));
          // An inline pen is not stored directly; the pen returned by PenBrushFormatter._pens.Get
          // for it is stored. The Ref cases resolve a reference element instead.
          tob.HorBorderPen = PenBrushFormatter._pens.Get(horPen);
          break; 
        case "HorBorderPenRef":
          tob.HorBorderPen = PenBrushFormatter.ExtractPenRef(child);
          break;
        case "VertBorderPen":
          Pen vertPen = (Pen)XmlFormatter.Extract(child, typeof(Pen));
          tob.VertBorderPen = PenBrushFormatter._pens.Get(vertPen);
          break; 
        case "VertBorderPenRef":
          tob.VertBorderPen = PenBrushFormatter.ExtractPenRef(child);
          break;
        case "Brush":
          tob.Brush = (Brush)XmlFormatter.Extract(child, typeof(Brush));
          // The extracted brush is replaced by whatever BrushContainer.Instance.Get returns for
          // it.
          tob.Brush = BrushContainer.Instance.Get(tob.Brush);
          break;
        case "BrushRef":
          tob.Brush = PenBrushFormatter.ExtractBrushRef(child);
          break;
        case "Orientation":
          tob.Orientation = (ItemOrient)XmlFormatter.Extract(child, typeof(ItemOrient));
          break;
        case "ColorTable":
          tob.ColorTable = (ColorTable)XmlFormatter.Extract(child, typeof(ColorTable));
          break;
        case "ScaleMode":
          tob.TolScaleMode = (TolScaleMode)XmlFormatter.Extract(child, typeof(TolScaleMode));
          break;
        case "AutoLayout":
          tob.AutoLayout = (TableAutoLayout)XmlFormatter.Extract(child, typeof(TableAutoLayout));
          break;
        case "AbsoluteSizes":
          tob.AbsoluteSizes = (bool)XmlFormatter.Extract(child, typeof(bool));
          break;
        case "Items":
          foreach(XmlElement item in child.ChildNodes) {
            ParseItem(item, tob);
          }
          break;
        }
      }

      return tob;
      }
  }
}
