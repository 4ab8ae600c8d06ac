/*
 * Writes nine ToolBar appearance and layout settings into the element appended by the base
 * ControlFormatter, and restores them onto the ToolBar the base Parse creates. Parse matches each
 * child element's name against the same names Format wrote and applies the extracted value in
 * document order. Enum values, a Size and bools are unboxed from Extract's object result, so each
 * stored value must come back as exactly the expected type.
 */
using System.Xml;
using System.Windows.Forms;
using System.Drawing;

namespace Drareno.Xml.Formatter.Controls
{
  /// <summary>
  /// Summary description for ToolBarFormatter.
  /// </summary>
  public class ToolBarFormatter : ControlFormatter
  {
    //-------------------------------------------------------------
    public ToolBarFormatter()
    {
      SetType(typeof(ToolBar));
    }
    //-------------------------------------------------------------
    public override void Format(XmlDocument doc, XmlElement node, object obj)
    {
      base.Format(doc, node, obj);
      // This is the element the base Format just appended as node's last child; every setting
      // below goes inside it.
      XmlElement e = (XmlElement)node.LastChild;
      ToolBar cb = (ToolBar)obj;

      XmlFormatter.Append(doc, e, "Appearance", cb.Appearance);
      XmlFormatter.Append(doc, e, "AutoSize", cb.AutoSize);
      XmlFormatter.Append(doc, e, "BorderStyle", cb.BorderStyle);
      // ButtonSize is a Size struct, so it depends on Extract turning the child back into a Size
      // on parse.
      XmlFormatter.Append(doc, e, "ButtonSize", cb.ButtonSize);
      XmlFormatter.Append(doc, e, "Divider", cb.Divider);
      XmlFormatter.Append(doc, e, "DropDownArrows", cb.DropDownArrows);
      XmlFormatter.Append(doc, e, "ShowToolTips", cb.ShowToolTips);
      XmlFormatter.Append(doc, e, "TextAlign", cb.TextAlign);
      XmlFormatter.Append(doc, e, "Wrappable", cb.Wrappable);
    }
    //-------------------------------------------------------------
    public override object Parse(XmlElement elt)
    {
      ToolBar cb = (ToolBar)base.Parse(elt);

      // A child node that is not an element makes the foreach cast throw. Names not listed below
      // are ignored.
      foreach (XmlElement child in elt.ChildNodes)
      {
        switch (child.Name)
        {
          case "Appearance":
            cb.Appearance = (ToolBarAppearance)XmlFormatter.Extract(child,
                typeof(ToolBarAppearance));
            break;
          case "AutoSize":
            cb.AutoSize = (bool)XmlFormatter.Extract(child, typeof(bool)); break;
          case "BorderStyle":
            cb.BorderStyle = (BorderStyle)XmlFormatter.Extract(child,
                typeof(BorderStyle));
            break;
          case "ButtonSize":
            // Unboxing to Size throws if Extract returns null or a type other than Size.
            cb.ButtonSize = (Size)XmlFormatter.Extract(child, typeof(Size)); break;
          case "Divider":
            cb.Divider = (bool)XmlFormatter.Extract(child, typeof(bool)); break;
          case "DropDownArrows":
            cb.DropDownArrows = (bool)XmlFormatter.Extract(child, typeof(bool)); break;
          case "ShowToolTips":
            cb.ShowToolTips = (bool)XmlFormatter.Extract(child, typeof(bool)); break;
          case "TextAlign":
            cb.TextAlign = (ToolBarTextAlign)XmlFormatter.Extract(child,
                typeof(ToolBarTextAlign));
            break;
          case "Wrappable":
            cb.Wrappable = (bool)XmlFormatter.Extract(child, typeof(bool)); break;
        }
      }
      return cb;
    }
    //-------------------------------------------------------------
  }
}
