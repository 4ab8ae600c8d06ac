/*
 * Writes a Label's AutoSize, BorderStyle, FlatStyle and TextAlign to XML and reads them back, on
 * top of the common control handling in ControlFormatter. Format relies on the base call having
 * appended the control's element as the last child of node. Parse lets the base build the Label,
 * then applies matching child elements in document order.
 */
using System.Xml;
using System.Windows.Forms;
using System.Drawing;

namespace Drareno.Xml.Formatter.Controls
{
	/// <summary>
	/// Summary description for LabelFormatter.
	/// </summary>
	public class LabelFormatter : ControlFormatter
	{
    //--------------------------------------------------------
    public LabelFormatter()
    {
      SetType(typeof(Label));
    }
    //--------------------------------------------------------
    public override void Format(XmlDocument doc, XmlElement node, object obj)
    {
      base.Format(doc, node, obj);
      // This is the element the base call just appended; the Label's own settings are written
      // inside it.
      XmlElement e = (XmlElement)node.LastChild;
      Label cb = (Label)obj;

      XmlFormatter.Append(doc, e, "AutoSize", cb.AutoSize);
      XmlFormatter.Append(doc, e, "BorderStyle", cb.BorderStyle);
      XmlFormatter.Append(doc, e, "FlatStyle", cb.FlatStyle);
      XmlFormatter.Append(doc, e, "TextAlign", cb.TextAlign);
    }
    //--------------------------------------------------------
    public override object Parse(XmlElement elt)
    {
      Label cb = (Label)base.Parse(elt);

      // Child names that are not matched below are skipped. A child node that is not an element,
      // such as a comment, makes the foreach cast throw.
      foreach (XmlElement child in elt.ChildNodes)
      {
        switch (child.Name)
        {
          case "AutoSize":
            // Extract returns object, which is unboxed here. A null result or a result of another
            // type throws instead of leaving the default.
            cb.AutoSize = (bool)XmlFormatter.Extract(child, typeof(bool));
            break;
          case "BorderStyle":
            cb.BorderStyle = (BorderStyle)XmlFormatter.Extract(child, typeof(BorderStyle));
            break;
          case "FlatStyle":
            cb.FlatStyle = (FlatStyle)XmlFormatter.Extract(child, typeof(FlatStyle));
            break;
          case "TextAlign":
            cb.TextAlign = (ContentAlignment)XmlFormatter.Extract(child, typeof(ContentAlignment));
            break;
        }
      }
      return cb;
    }
    //--------------------------------------------------------
	}
}
