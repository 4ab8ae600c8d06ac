/*
 * Writes a ScrollBar's LargeChange, SmallChange, Maximum, Minimum and Value into the element
 * appended by the base ControlFormatter, and restores them onto the ScrollBar the base Parse
 * creates. Because the declared type is the abstract ScrollBar, one formatter handles both
 * horizontal and vertical bars, provided the base creates the concrete instance.
 */
using System.Xml;
using System.Windows.Forms;

namespace Drareno.Xml.Formatter.Controls
{
  /// <summary>
  /// Summary description for ScrollBarFormatter.
  /// </summary>
  public class ScrollBarFormatter : ControlFormatter
  {
    //-------------------------------------------------------------
    public ScrollBarFormatter()
    {
      SetType(typeof(ScrollBar));
    }
    //-------------------------------------------------------------
    public override void Format(XmlDocument doc, XmlElement node, object obj)
    {
      base.Format(doc, node, obj);
      XmlElement e = (XmlElement)node.LastChild;
      ScrollBar cb = (ScrollBar)obj;

      XmlFormatter.Append(doc, e, "LargeChange", cb.LargeChange);
      XmlFormatter.Append(doc, e, "SmallChange", cb.SmallChange);
      XmlFormatter.Append(doc, e, "Maximum", cb.Maximum);
      XmlFormatter.Append(doc, e, "Minimum", cb.Minimum);
      // Value is written last. Parse sets children in this order, so Maximum and Minimum are
      // already applied when Value is assigned, and ScrollBar rejects a value outside that range.
      // Example: a saved range of 0..1000 with Value 800 loads onto a new bar whose default
      // Maximum is 100 only because the range comes first.
      XmlFormatter.Append(doc, e, "Value", cb.Value);
    }
    //-------------------------------------------------------------
    public override object Parse(XmlElement elt)
    {
      ScrollBar cb = (ScrollBar)base.Parse(elt);

      // Children are applied in document order. A non-element child node makes the foreach cast
      // throw.
      foreach (XmlElement child in elt.ChildNodes)
      {
        switch (child.Name)
        {
          case "LargeChange":
            cb.LargeChange = (int)XmlFormatter.Extract(child, typeof(int)); break;
          case "SmallChange":
            cb.SmallChange = (int)XmlFormatter.Extract(child, typeof(int)); break;
          case "Maximum":
            cb.Maximum = (int)XmlFormatter.Extract(child, typeof(int)); break;
          case "Minimum":
            cb.Minimum = (int)XmlFormatter.Extract(child, typeof(int)); break;
          case "Value":
            cb.Value = (int)XmlFormatter.Extract(child, typeof(int)); break;
        }
      }
      return cb;
    }
    //-------------------------------------------------------------
  }
}
