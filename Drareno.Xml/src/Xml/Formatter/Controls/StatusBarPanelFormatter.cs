/*
 * Writes a StatusBarPanel's layout and text settings to XML and restores them. It derives from
 * XmlFormatterAbstr rather than ControlFormatter, because StatusBarPanel is a component and not a
 * control. As with the control formatters, Format adds its children to the element the base call
 * appended last, and Parse refines the object the base Parse returns. The StatusBar formatter
 * reaches this code through XmlFormatter for each panel in its Panels element.
 */
using System.Xml;
using System.Windows.Forms;

namespace Drareno.Xml.Formatter.Controls
{
	/// <summary>
	/// Summary description for StatusBarPanelFormatter.
	/// </summary>
	public class StatusBarPanelFormatter : XmlFormatterAbstr
	{
    //-------------------------------------------------------------
    public StatusBarPanelFormatter()
    {
      SetType(typeof(StatusBarPanel));
    }
    //-------------------------------------------------------------
    public override void Format(XmlDocument doc, XmlElement node, object obj)
    {
      base.Format(doc, node, obj);
      // The base Format must have appended the panel's element as node's last child, because the
      // settings are written into that element.
      XmlElement e = (XmlElement)node.LastChild;
      StatusBarPanel pane = (StatusBarPanel)obj;
      XmlFormatter.Append(doc, e, "Alignment", pane.Alignment);
      XmlFormatter.Append(doc, e, "AutoSize", pane.AutoSize);
      XmlFormatter.Append(doc, e, "BorderStyle", pane.BorderStyle);
      // MinWidth is written before Width, so on parse the minimum is in place when Width is
      // assigned. StatusBarPanel raises a Width below MinWidth to that minimum.
      XmlFormatter.Append(doc, e, "MinWidth", pane.MinWidth);
      XmlFormatter.Append(doc, e, "Style", pane.Style);
      XmlFormatter.Append(doc, e, "Text", pane.Text);
      XmlFormatter.Append(doc, e, "ToolTipText", pane.ToolTipText);
      XmlFormatter.Append(doc, e, "Width", pane.Width);
    }
    //-------------------------------------------------------------
    public override object Parse(XmlElement elt)
    {
      StatusBarPanel sbp = (StatusBarPanel)base.Parse(elt);

      // Children are applied in document order, and unmatched names are skipped. A non-element
      // child node, such as a comment, makes the foreach cast throw.
      foreach (XmlElement child in elt.ChildNodes)
      {
        switch (child.Name)
        {
          case "Alignment":
            sbp.Alignment = (HorizontalAlignment)XmlFormatter.Extract(
              child, typeof(HorizontalAlignment));
            break;
          case "AutoSize":
            // AutoSize here is the panel's StatusBarPanelAutoSize enum, not a bool as it is on the
            // control formatters, so the value must have been written from that enum type.
            sbp.AutoSize = (StatusBarPanelAutoSize)XmlFormatter.Extract(
              child, typeof(StatusBarPanelAutoSize));
            break;
          case "BorderStyle":
            sbp.BorderStyle = (StatusBarPanelBorderStyle)XmlFormatter.Extract(
              child, typeof(StatusBarPanelBorderStyle));
            break;
          case "MinWidth":
            sbp.MinWidth = (int)XmlFormatter.Extract(child, typeof(int));
            break;
          case "Style":
            sbp.Style = (StatusBarPanelStyle)XmlFormatter.Extract(
              child, typeof(StatusBarPanelStyle));
            break;
          case "Text":
            // If Extract returns null, Text is set to null; the unboxing failure that applies to
            // value types does not happen for string.
            sbp.Text = (string)XmlFormatter.Extract(child, typeof(string));
            break;
          case "ToolTipText":
            sbp.ToolTipText = (string)XmlFormatter.Extract(child, typeof(string));
            break;
          case "Width":
            sbp.Width = (int)XmlFormatter.Extract(child, typeof(int));
            break;
        }
      }
      return sbp;
    }
    //--------------------------------------------------------
	}
}
