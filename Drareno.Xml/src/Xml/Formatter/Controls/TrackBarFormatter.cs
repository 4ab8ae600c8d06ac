/*
 * Writes a TrackBar's range, step, orientation and tick settings into the element appended by the
 * base ControlFormatter, and restores them. Parse also keeps the control's width and height: it
 * reads the size from a Bounds child if one is present and reapplies it only after every other
 * property has been set.
 */
using System.Xml;
using System.Windows.Forms;
using System.Drawing;

namespace Drareno.Xml.Formatter.Controls
{
  /// <summary>
  /// Summary description for TrackBarFormatter.
  /// </summary>
  public class TrackBarFormatter : ControlFormatter
  {
    //-------------------------------------------------------------
    public TrackBarFormatter()
    {
      SetType(typeof(TrackBar));
    }
    //-------------------------------------------------------------
    public override void Format(XmlDocument doc, XmlElement node, object obj)
    {
      base.Format(doc, node, obj);
      XmlElement e = (XmlElement)node.LastChild;
      TrackBar cb = (TrackBar)obj;

      // Range values keep the order Maximum, Minimum, Value, so on parse the range is set before
      // Value; TrackBar rejects a Value outside it.
      XmlFormatter.Append(doc, e, "AutoSize", cb.AutoSize);
      XmlFormatter.Append(doc, e, "LargeChange", cb.LargeChange);
      XmlFormatter.Append(doc, e, "SmallChange", cb.SmallChange);
      XmlFormatter.Append(doc, e, "Maximum", cb.Maximum);
      XmlFormatter.Append(doc, e, "Minimum", cb.Minimum);
      XmlFormatter.Append(doc, e, "Value", cb.Value);
      XmlFormatter.Append(doc, e, "Orientation", cb.Orientation);
      XmlFormatter.Append(doc, e, "TickFrequency", cb.TickFrequency);
      XmlFormatter.Append(doc, e, "TickStyle", cb.TickStyle);
    }
    //-------------------------------------------------------------
    public override object Parse(XmlElement elt)
    {
      TrackBar cb = (TrackBar)base.Parse(elt);
      // This starts as the size the base Parse left on the control. It is used unchanged when no
      // Bounds child exists.
      Size sz = cb.Size;

      foreach (XmlElement child in elt.ChildNodes)
      {
        switch (child.Name)
        {
          case "Bounds":
            // Only the Size part of the Bounds rectangle is kept here. The location is not
            // reapplied by this loop.
            sz = ((Rectangle)XmlFormatter.Extract(child, typeof(Rectangle))).Size;
            break;
          case "AutoSize":
            cb.AutoSize = (bool)XmlFormatter.Extract(child, typeof(bool)); break;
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
          case "Orientation":
            // Orientation and AutoSize can change the TrackBar's width and height when set, which
            // is why the size is held back until the loop ends.
            cb.Orientation = (Orientation)XmlFormatter.Extract(child, typeof(Orientation)); break;
          case "TickFrequency":
            cb.TickFrequency = (int)XmlFormatter.Extract(child, typeof(int)); break;
          case "TickStyle":
            cb.TickStyle = (TickStyle)XmlFormatter.Extract(child, typeof(TickStyle)); break;
        }
      }
      // The size is applied last so that the properties set above cannot leave the control at a
      // size different from the one saved. Example: Bounds holding 200 by 45 is restored as 200 by
      // 45 even after Orientation is applied.
      cb.Size = sz;
      return cb;
    }
    //-------------------------------------------------------------
  }
}
