/*
 * Writes one table cell to XML and reads it back. Format lets the FullAlignFormatter base create
 * the cell element and then takes the last child of the parent node as that element. It adds the
 * alignment properties, alias key, border pens, span, brush, optional orientation and color table,
 * and a Drawables list of the cell's children. Parse gets the TableItem from base.Parse and then
 * applies each child element it recognizes by name.
 */
namespace Drareno.Collections.Xml {
  using System;
  using System.Drawing;
  using System.Xml;

  using Drareno.Xml;

  using Drareno.Drawing;
  using Drareno.Drawing.Xml;

  public class TableItemFormatter : FullAlignFormatter {
    public TableItemFormatter() {
      SetType(typeof(TableItem));
    }

    public override void Format(XmlDocument doc, XmlElement node, Object obj) {
      // formatted by Format Alignable Element
      base.Format(doc, node, obj);


      // This only works if base.Format appended the cell's element as the last child of node.
      XmlElement elt = (XmlElement)node.LastChild;
      TableItem ti = (TableItem)obj;
    
      // common properties
      base.FormatAlignable(doc, elt, ti);

      // alias
      if (ti.AliasKey != null && ti.AliasKey.Length > 0)
        elt.SetAttribute("AliasKey", ti.AliasKey);

      // borders
      PenBrushFormatter.FormatPen(doc, elt, "HorBorderPen", ti.HorBorderPen);
      PenBrushFormatter.FormatPen(doc, elt, "VertBorderPen", ti.VertBorderPen);

      // A cell spanning 2 columns and 1 row writes CellSize 2×1. A 1×1 cell writes nothing, and
      // Parse leaves its width and height as they were when it was created.
      if (ti.CellWidth!=1 || ti.CellHeight!=1) {
        Size size = new Size(ti.CellWidth, ti.CellHeight);
        XmlFormatter.Append(doc, elt, "CellSize", size);
      }
      PenBrushFormatter.FormatBrush(doc, elt, "Brush", ti.Brush);

      if (ti.Orientation!=ItemOrient.None)
        XmlFormatter.Append(doc, elt, "Orientation", ti.Orientation);

      if (ti.ColorTable!=null && !ti.ColorTable.IsEmpty)
        XmlFormatter.Append(doc, elt, "ColorTable", ti.ColorTable);

      // An empty cell gets no Drawables element at all.
      if (ti.Count > 0) {
        XmlElement eChilds = doc.CreateElement("Drawables");
        elt.AppendChild(eChilds);

        foreach (IScaledDrawable child in ti) {
          XmlFormatter.Append(doc, eChilds, "Drawable", child);
        }
      }
    }
 
    public override object Parse(XmlElement elt) {
      // base.Parse must return a TableItem, otherwise this cast throws.
      TableItem ti = (TableItem)base.Parse(elt);

      string key = elt.GetAttribute("AliasKey");
      if (key != null && key.Length > 0)
        ti.AliasKey = key;
        
      // common properties
      base.ParseAlignable(elt, ti);

      // iterate the elements
      foreach (XmlElement child in elt.ChildNodes) {
        switch (child.Name) {
        case "CellSize":
          // A single Size element carries both span values, which are split into CellWidth and
          // CellHeight.
          Size size = (Size)XmlFormatter.Extract(child, typeof(Size));
          ti.CellWidth = size.Width;
          ti.CellHeight = size.Height;
          break; 
        case "HorBorderPen":
          Pen pen = (Pen)XmlFormatter.Extract(child, typeof(Pen));
          // An inline pen is replaced by the instance PenContainer.Instance.Get returns for it.
          ti.HorBorderPen =  PenContainer.Instance.Get(pen);
          break; 
        case "HorBorderPenRef":
          ti.HorBorderPen = PenBrushFormatter.ExtractPenRef(child);
          break;
        case "VertBorderPen":
          // Reuses the pen variable declared in the HorBorderPen case, because all switch sections
          // share one scope.
          pen = (Pen)XmlFormatter.Extract(child, typeof(Pen));
          ti.VertBorderPen =  PenContainer.Instance.Get(pen);
          break; 
        case "VertBorderPenRef":
          ti.VertBorderPen = PenBrushFormatter.ExtractPenRef(child);
          break;
        case "Brush":
          ti.Brush = (Brush)XmlFormatter.Extract(child, typeof(Brush));
          ti.Brush = BrushContainer.Instance.Get(ti.Brush);
          break;
        case "BrushRef":
          ti.Brush = PenBrushFormatter.ExtractBrushRef(child);
          break;
        case "Orientation":
          ti.Orientation = (ItemOrient)XmlFormatter.Extract(child, typeof(ItemOrient));
          break;
        case "ColorTable":
          ti.ColorTable = (ColorTable)XmlFormatter.Extract(child, typeof(ColorTable));
          break;
        case "Drawables":
          foreach(XmlElement item in child.ChildNodes) {
            // Null results are skipped. Add also skips duplicates and makes this cell the owner of
            // each child.
            IScaledDrawable drawable = (IScaledDrawable)XmlFormatter.Extract(item, typeof(IScaledDrawable));
            if (drawable != null)
              ti.Add(drawable);
          }
          break;
        }
      }

      return ti;
      }
  }
}
