/*
 * Writes seventeen ListView display and behaviour settings as named child elements, and restores
 * them from such elements. The work is layered on ControlFormatter: Format first lets the base
 * write the common control data into a new element, then appends to that element. Parse first lets
 * the base create and fill the ListView, then walks the same element's children. The element names
 * written by Format and the case labels in Parse must match exactly, because the switch compares
 * names with case-sensitive string equality.
 */
using System.Xml;
using System.Windows.Forms;

namespace Drareno.Xml.Formatter.Controls
{
  public class ListViewFormatter : ControlFormatter
  {
    public ListViewFormatter()
    {
      SetType(typeof(ListView));
    }

    public override void Format(XmlDocument doc, XmlElement node, object obj)
    {
      base.Format(doc, node, obj);
      // The base Format must have appended the control's element as node's last child; otherwise
      // this cast fails or the settings land in the wrong element.
      XmlElement e = (XmlElement)node.LastChild;
      ListView cb = (ListView)obj;

      XmlFormatter.Append(doc, e, "Activation", cb.Activation);
      XmlFormatter.Append(doc, e, "Alignment", cb.Alignment);
      XmlFormatter.Append(doc, e, "AllowColumnReorder", cb.AllowColumnReorder);
      XmlFormatter.Append(doc, e, "AutoArrange", cb.AutoArrange);
      XmlFormatter.Append(doc, e, "BorderStyle", cb.BorderStyle);
      XmlFormatter.Append(doc, e, "CheckBoxes", cb.CheckBoxes);
      XmlFormatter.Append(doc, e, "FullRowSelect", cb.FullRowSelect);
      XmlFormatter.Append(doc, e, "GridLines", cb.GridLines);
      XmlFormatter.Append(doc, e, "HeaderStyle", cb.HeaderStyle);
      XmlFormatter.Append(doc, e, "HideSelection", cb.HideSelection);
      XmlFormatter.Append(doc, e, "HoverSelection", cb.HoverSelection);
      XmlFormatter.Append(doc, e, "LabelEdit", cb.LabelEdit);
      XmlFormatter.Append(doc, e, "LabelWrap", cb.LabelWrap);
      XmlFormatter.Append(doc, e, "MultiSelect", cb.MultiSelect);
      XmlFormatter.Append(doc, e, "Scrollable", cb.Scrollable);
      XmlFormatter.Append(doc, e, "Sorting", cb.Sorting);
      XmlFormatter.Append(doc, e, "View", cb.View);
    }

    public override object Parse(XmlElement elt)
    {
      ListView cb = (ListView)base.Parse(elt);

      // Settings are applied in the order they appear in the document, which is the order Format
      // wrote them. A setting that appears twice is applied twice, so the later value wins.
      foreach (XmlElement child in elt.ChildNodes)
      {
        switch (child.Name)
        {
          case "Activation":
            // Each enum value is unboxed from the object Extract returns. The cast throws
            // InvalidCastException if the boxed value is not of that enum type or its underlying
            // type.
            cb.Activation = (ItemActivation)XmlFormatter.Extract(child, typeof(ItemActivation));
            break;
          case "Alignment":
            cb.Alignment = (ListViewAlignment)XmlFormatter.Extract(child,
                typeof(ListViewAlignment));
            break;
          case "AllowColumnReorder":
            // Unboxing to bool throws NullReferenceException if Extract returns null.
            cb.AllowColumnReorder = (bool)XmlFormatter.Extract(child, typeof(bool));
            break;
          case "AutoArrange":
            cb.AutoArrange = (bool)XmlFormatter.Extract(child, typeof(bool));
            break;
          case "BorderStyle":
            cb.BorderStyle = (BorderStyle)XmlFormatter.Extract(child, typeof(BorderStyle));
            break;
          case "CheckBoxes":
            cb.CheckBoxes = (bool)XmlFormatter.Extract(child, typeof(bool));
            break;
          case "FullRowSelect":
            cb.FullRowSelect = (bool)XmlFormatter.Extract(child, typeof(bool));
            break;
          case "GridLines":
            cb.GridLines = (bool)XmlFormatter.Extract(child, typeof(bool));
            break;
          case "HeaderStyle":
            cb.HeaderStyle = (ColumnHeaderStyle)XmlFormatter.Extract(child,
                typeof(ColumnHeaderStyle));
            break;
          case "HideSelection":
            cb.HideSelection = (bool)XmlFormatter.Extract(child, typeof(bool));
            break;
          case "HoverSelection":
            cb.HoverSelection = (bool)XmlFormatter.Extract(child, typeof(bool));
            break;
          case "LabelEdit":
            cb.LabelEdit = (bool)XmlFormatter.Extract(child, typeof(bool));
            break;
          case "LabelWrap":
            cb.LabelWrap = (bool)XmlFormatter.Extract(child, typeof(bool));
            break;
          case "MultiSelect":
            cb.MultiSelect = (bool)XmlFormatter.Extract(child, typeof(bool));
            break;
          case "Scrollable":
            cb.Scrollable = (bool)XmlFormatter.Extract(child, typeof(bool));
            break;
          case "Sorting":
            cb.Sorting = (SortOrder)XmlFormatter.Extract(child, typeof(SortOrder));
            break;
          case "View":
            // The type is written out in full, both in the cast and in the typeof, so the value is
            // read as the Windows Forms View enum.
            cb.View = (System.Windows.Forms.View)XmlFormatter.Extract(child, typeof(System.Windows.Forms.View));
            break;
        }
      }
      return cb;
    }
  }
}
