namespace Drareno.Plotting3D.Cyl.Xml
{
  using Drareno.Drawing;
  using Drawing.Xml;
  using Plotting3D.Xml;
  using System.Xml;
  using Drareno.Xml;
  using Plotting;
  using System.Drawing.Drawing2D;
  using Axes=Drareno.Drawing3D;
  using z=Drareno.Plotting3D;

  /// <summary>
  /// XML formatter for MainAxisView that adds a single TickLength value to the vertical cylinder
  /// view format. Parse reads the first TickLength child when present; otherwise the view keeps its
  /// own value.
  /// </summary>
  public class MainAxisViewFormatter : VertCylPlotViewFormatter
  {
    public MainAxisViewFormatter()
    {
      SetType(typeof(MainAxisView));
    }

    public override void Format(XmlDocument doc, XmlElement node, object obj)
    {
      base.Format (doc, node, obj);

      // Writes into the element that the base chain appended as node's last child.
      XmlElement elt = (XmlElement) node.LastChild;
      MainAxisView view = (MainAxisView) obj;
      XmlFormatter.Append(doc, elt, "TickLength", view.TickLength);
    }
    public override object Parse(XmlElement elt)
    {
      MainAxisView view = (MainAxisView) base.Parse (elt);

      XmlElement child;

      child = elt["TickLength"];
      if (child!=null)
        view.TickLength = (float) XmlFormatter.Extract(child, typeof(float));

      return view;
    }
  }
}
