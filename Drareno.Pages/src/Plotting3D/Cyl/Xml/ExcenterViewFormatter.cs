/*
 * XML formatter for ExcenterView that adds a deviation pen, draw styles, dot size and an optional
 * bar on top of the vertical cylinder view format. Format runs the whole base chain first and then
 * appends into the same last-child element. Parse lets the base chain build and fill the view,
 * then scans the children again for its own names and ignores the rest. The deviation pen can be
 * read inline or as a reference.
 */
namespace Drareno.Plotting3D.Cyl.Xml
{
  using System.Drawing;
  using Drareno.Drawing;
  using Drawing.Xml;
  using Plotting3D.Xml;
  using System.Xml;
  using Drareno.Xml;
  using Plotting;
  using System.Drawing.Drawing2D;
  using Axes=Drareno.Drawing3D;
  using z=Drareno.Plotting3D;

  public class ExcenterViewFormatter : VertCylPlotViewFormatter
  {
    public ExcenterViewFormatter()
    {
      SetType(typeof(ExcenterView));
    }

    public override void Format(XmlDocument doc, XmlElement node, object obj)
    {
      base.Format (doc, node, obj);

      XmlElement elt = (XmlElement) node.LastChild;
      ExcenterView view = (ExcenterView) obj;
      PenBrushFormatter.FormatPen(doc, elt, "DevPen", view.DevPen);
      XmlFormatter.Append(doc, elt, "DrawStyles", view.DrawStyles);
      XmlFormatter.Append(doc, elt, "DotSize", view.DotSize);
      // An empty bar is not written, so parsing keeps the view's own bar in that case.
      if (!view.Bar.IsEmpty)
        XmlFormatter.Append(doc, elt, "Bar", view.Bar);
    }
    public override object Parse(XmlElement elt)
    {
      ExcenterView view = (ExcenterView) base.Parse (elt);

      foreach (XmlElement child in elt.ChildNodes)
      {
        Pen pen;
        switch (child.Name)
        {
          case "DevPen": 
            pen = (Pen) XmlFormatter.Extract(child, typeof(Pen));
            // An inline pen is passed through PenContainer.Instance.Get, and the result is stored
            // rather than the parsed pen.
            view.DevPen = PenContainer.Instance.Get(pen);
            break;
          case "DevPenRef" : 
            view.DevPen = PenBrushFormatter.ExtractPenRef(child);
            break;
          case "DrawStyles" : 
            view.DrawStyles = (ExcDrawStyles) XmlFormatter.Extract(child, 
                              typeof(ExcDrawStyles));
            break;
          case "DotSize" : 
            // The extracted value is unboxed, so it must come back as a float; another boxed type
            // would throw InvalidCastException.
            view.DotSize = (float) XmlFormatter.Extract(child, typeof(float));
            break;
          case "Bar":
            view.Bar = (BarAttrib) XmlFormatter.Extract(child, 
                                                        typeof(BarAttrib));
            break;
        }
      }
      return view;
    }
  }
}
