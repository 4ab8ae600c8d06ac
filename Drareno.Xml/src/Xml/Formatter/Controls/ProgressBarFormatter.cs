/*
 * Writes a ProgressBar's Maximum, Minimum, Step and Value into the element appended by the base
 * ControlFormatter, and reads them back. Parse starts from the ProgressBar built by the base, then
 * applies integer children in document order.
 */
using System.Xml;
using System.Windows.Forms;

namespace Drareno.Xml.Formatter.Controls
{
  public class ProgressBarFormatter : ControlFormatter
  {
    //-------------------------------------------------------------
    public ProgressBarFormatter()
    {
      SetType(typeof(ProgressBar));
    }
    //-------------------------------------------------------------
    public override void Format(XmlDocument doc, XmlElement node, object obj)
    {
      base.Format(doc, node, obj);
      XmlElement e = (XmlElement)node.LastChild;
      ProgressBar cb = (ProgressBar)obj;

      XmlFormatter.Append(doc, e, "Maximum", cb.Maximum);
      XmlFormatter.Append(doc, e, "Minimum", cb.Minimum);
      XmlFormatter.Append(doc, e, "Step", cb.Step);
      // Value is written after Maximum and Minimum. Parse applies children in document order, so
      // the range is in place before the value is set; ProgressBar throws if Value falls outside
      // Minimum..Maximum. Example: with the default range 0..100, a saved Maximum of 500 and Value
      // of 300 works only because Maximum arrives first.
      XmlFormatter.Append(doc, e, "Value", cb.Value);
    }
    //-------------------------------------------------------------
    public override object Parse(XmlElement elt)
    {
      ProgressBar cb = (ProgressBar)base.Parse(elt);

      // Unmatched names are skipped. A non-element child node, such as a comment, makes the
      // foreach cast throw.
      foreach (XmlElement child in elt.ChildNodes)
      {
        switch (child.Name)
        {
          case "Maximum":
            cb.Maximum = (int)XmlFormatter.Extract(child, typeof(int)); break;
          case "Minimum":
            cb.Minimum = (int)XmlFormatter.Extract(child, typeof(int)); break;
          case "Step":
            cb.Step = (int)XmlFormatter.Extract(child, typeof(int)); break;
          case "Value":
            cb.Value = (int)XmlFormatter.Extract(child, typeof(int)); break;
        }
      }
      return cb;
    }
    //-------------------------------------------------------------
  }
}
