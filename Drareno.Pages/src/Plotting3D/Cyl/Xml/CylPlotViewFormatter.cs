/*
 * XML formatter for CylPlotView that adds axis pen, text color, text style and font to the base 3D
 * plot view format. Format lets the base append the view's element, then writes into that element,
 * taken as node's last child. Parse lets the base build the view and then applies each recognised
 * child element by name, ignoring other names. The axis pen can appear inline or as a reference.
 */
namespace Drareno.Plotting3D.Cyl.Xml
{
  using System.Drawing;
  using Drareno.Drawing;
  using Drawing.Xml;
  using Plotting3D.Xml;
  using System.Xml;
  using Drareno.Xml;
  using System.Drawing.Drawing2D;
  using Axes=Drareno.Drawing3D;

  public class CylPlotViewFormatter : PlotView3DFormatter
  {
    public CylPlotViewFormatter()
    {
      SetType(typeof(CylPlotView));
    }

    public override void Format(XmlDocument doc, XmlElement node, object obj)
    {
      base.Format (doc, node, obj);

      // This must follow base.Format, because the element appended there is taken as node's last
      // child.
      XmlElement elt = (XmlElement) node.LastChild;
      CylPlotView view = (CylPlotView) obj;
      PenBrushFormatter.FormatPen(doc, elt, "AxisPen", view.AxisPen);
      XmlFormatter.Append(doc, elt, "TextColor", view.TextColor);
      // TextStyle.None and a null font are not written, so parsing keeps the view's own values for
      // them.
      if (view.TextStyle!=TextStyle.None)
        XmlFormatter.Append(doc, elt, "TextStyle", view.TextStyle);
      if (view.Font!=null)
        XmlFormatter.Append(doc, elt, "Font", view.Font);
    }

    public override object Parse(XmlElement elt)
    {
      CylPlotView view = (CylPlotView) base.Parse (elt);

      // The foreach casts every child node to XmlElement, so a text or comment child would throw
      // InvalidCastException.
      foreach (XmlElement child in elt.ChildNodes)
      {
        switch (child.Name)
        {
          case "AxisPen":
            Pen pen = (Pen) XmlFormatter.Extract(child, typeof(Pen));
            // An inline pen is passed through PenContainer.Instance.Get, and the pen it returns is
            // the one stored on the view.
            view.AxisPen = PenContainer.Instance.Get(pen);
            break;
          case "AxisPenRef":
            view.AxisPen = PenBrushFormatter.ExtractPenRef(child);
            break;
          case "Font":
            view.Font = (Font) XmlFormatter.Extract(child, typeof(Font));
            break;
          case "TextColor":
            view.TextColor = (Color) XmlFormatter.Extract(child, typeof(Color));
            break;
          case "TextStyle":
            view.TextStyle = (TextStyle) XmlFormatter.Extract(child, typeof(TextStyle));
            break;
        }
      }
      return view;
    }
  }
}
