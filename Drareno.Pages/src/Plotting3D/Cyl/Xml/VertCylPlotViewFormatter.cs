/*
 * XML formatter for VertCylPlotView that adds fraction digits, bar and label alignment, label
 * offset and an optional unit to the cylinder view format. Parse applies these by child name and
 * then handles a separate TrailingZeroes flag. When that flag is present and true, it flips the
 * sign of FractDigits. Format never writes TrailingZeroes and stores FractDigits with whatever
 * sign it has.
 */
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

  public class VertCylPlotViewFormatter : CylPlotViewFormatter
  {
    public VertCylPlotViewFormatter()
    {
      SetType(typeof(VertCylPlotView));
    }

    public override void Format(XmlDocument doc, XmlElement node, object obj)
    {
      base.Format (doc, node, obj);
      XmlElement elt = (XmlElement) node.LastChild;

      VertCylPlotView view = (VertCylPlotView) obj;
      XmlFormatter.Append(doc, elt, "FractDigits", view.FractDigits);
      XmlFormatter.Append(doc, elt, "BarAlign", view.BarAlign);
      XmlFormatter.Append(doc, elt, "LabelAlign", view.LabelAlign);
      XmlFormatter.Append(doc, elt, "LabelOffset", view.LabelOffset);
      // An empty unit is not written, so parsing keeps the view's own unit.
      if (!view.Unit.IsEmpty)
        XmlFormatter.Append(doc, elt, "Unit", view.Unit);
    }

    public override object Parse(XmlElement elt)
    {
      VertCylPlotView view = (VertCylPlotView) base.Parse (elt);

      foreach (XmlElement child in elt.ChildNodes)
      {
        switch (child.Name)
        {
          case "FractDigits":
            view.FractDigits = (int) XmlFormatter.Extract(child, typeof(int));
            break;
          case "BarAlign" : 
            view.BarAlign = (HorAlign) XmlFormatter.Extract(child, 
                                                            typeof(HorAlign));
            break;
          case "LabelAlign" : 
            view.LabelAlign = (HorAlign) XmlFormatter.Extract(child, 
                                                              typeof(HorAlign));
            break;
          case "LabelOffset" : 
            view.LabelOffset = (float) XmlFormatter.Extract(child, 
                                                            typeof(float));
            break;
          case "Unit":
            view.Unit = (UnitAttrib) XmlFormatter.Extract(child, 
                                                          typeof(UnitAttrib));
            break;
        }
      }

      // Read after the loop so FractDigits is already set wherever it appears in the element.
      // Example: FractDigits 3 with TrailingZeroes true gives -3. Without a FractDigits child, the
      // view's existing value is negated.
      XmlElement zeroen = elt["TrailingZeroes"];
      if (zeroen!=null)
      {
        bool zeroes = (bool) XmlFormatter.Extract(zeroen, typeof(bool));
        if (zeroes)
          view.FractDigits = -view.FractDigits;
      }

      return view;
    }
  }
}
