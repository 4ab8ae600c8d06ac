using System;
using System.Xml;


using Drareno.Drawing;
using Drareno.Shapes.Xml;
using Drareno.Xml;


namespace Drareno.Plotting3D.Xml
{
  /// <summary>
  /// The default formatter for plot views
  /// </summary>
  public class PlotView3DFormatter : RectFormatter
  {
    /// <summary>
    /// Construct the formatter
    /// </summary>
    public PlotView3DFormatter()
    {
      // set the type
      SetType(typeof(PlotView3D));
    }
    /// <summary>
    /// Convert the object to an xml node.
    /// </summary>
    /// <param name="doc">The document to which we add children</param>
    /// <param name="node">The parent node</param>
    /// <param name="obj">The object to convert</param>
    public override void Format(XmlDocument doc, XmlElement node, object obj)
    {
      // we expect the element and add to it
      base.Format(doc, node, obj);
      // get the various parts
      XmlElement xp = (XmlElement)node.LastChild;
      // base.Format adds its element as the last child, and the extra fields go into that element.
      PlotView3D pl = (PlotView3D)obj;

      // if clip is set, remember that
      if (pl.Clip)
        XmlFormatter.Append(doc, xp, "Clip", pl.Clip);

      // remember the spacing
      if (!pl.Spacing.IsEmpty)
        XmlFormatter.Append(doc, xp, "Spacing", pl.Spacing);
    }
    /// <summary>
    /// Convert the xml node to an object
    /// </summary>
    /// <param name="elt">The element to parse</param>
    /// <returns>The extracted Object</returns>
    public override object Parse(XmlElement elt)
    {
      // parse base
      PlotView3D pl = (PlotView3D)base.Parse(elt);

      // walk through all children
      foreach (XmlElement xp in elt.ChildNodes)
      {
        // Elements that are not matched are skipped, so base elements and unknown elements are
        // ignored here.
        switch (xp.Name)
        {
          // Clip is only written when true, so a missing element leaves the default from
          // base.Parse.
          case "Clip":
            pl.Clip = (bool)XmlFormatter.Extract(xp, typeof(bool));
            break;
          case "Spacing":
            pl.Spacing = (Spacing)XmlFormatter.Extract(xp, typeof(Spacing));
            break;
        }
      }
      // ok
      return pl;
    }
  }
}
