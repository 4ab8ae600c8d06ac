/*
 * Writes a Splitter's BorderStyle, MinExtra, MinSize and SplitPosition into the element appended
 * by the base ControlFormatter, and restores them onto the Splitter the base Parse creates. Each
 * restored value comes from the child element whose name matches the case label, and children are
 * applied in document order.
 */
using System.Xml;
using System.Windows.Forms;

namespace Drareno.Xml.Formatter.Controls
{
  public class SplitterFormatter : ControlFormatter
  {
    //-------------------------------------------------------------
    public SplitterFormatter()
    {
      SetType(typeof(Splitter));
    }
    //-------------------------------------------------------------
    public override void Format(XmlDocument doc, XmlElement node, object obj)
    {
      base.Format(doc, node, obj);
      XmlElement e = (XmlElement)node.LastChild;
      Splitter cb = (Splitter)obj;

      XmlFormatter.Append(doc, e, "BorderStyle", cb.BorderStyle);
      XmlFormatter.Append(doc, e, "MinExtra", cb.MinExtra);
      XmlFormatter.Append(doc, e, "MinSize", cb.MinSize);
      // SplitPosition is written after MinSize and MinExtra. On parse, the size limits are
      // therefore already applied when the position is set.
      XmlFormatter.Append(doc, e, "SplitPosition", cb.SplitPosition);
    }
    //------------------------------------------------------------
    public override object Parse(XmlElement elt)
    {
      Splitter cb = (Splitter)base.Parse(elt);

      // Unmatched child names are skipped. A child node that is not an element makes the foreach
      // cast throw.
      foreach (XmlElement child in elt.ChildNodes)
      {
        switch (child.Name)
        {
          case "BorderStyle":
            cb.BorderStyle = (BorderStyle)XmlFormatter.Extract(child, typeof(BorderStyle)); break;
          case "MinExtra":
            cb.MinExtra = (int)XmlFormatter.Extract(child, typeof(int)); break;
          case "MinSize":
            cb.MinSize = (int)XmlFormatter.Extract(child, typeof(int)); break;
          case "SplitPosition":
            cb.SplitPosition = (int)XmlFormatter.Extract(child, typeof(int)); break;
        }
      }
      return cb;
    }
    //-------------------------------------------------------------
  }
}
