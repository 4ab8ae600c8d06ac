/*
 * XML formatters for the horizontal cylinder view family. HorCylPlotViewFormatter adds an axis set
 * and arrow length to the cylinder view format. BasisViewFormatter reuses that format unchanged
 * for BasisView. ProjectViewFormatter adds arrow grid, axes placement and lengths, curve and fill
 * styles, deviation settings, and optional bar and unit. Each level's Format writes into the
 * element that the base chain appended as node's last child. Each level's Parse first calls the
 * base and then reads only its own child names, so the element is scanned once per level.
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

  public class HorCylPlotViewFormatter : CylPlotViewFormatter
  {
    public HorCylPlotViewFormatter()
    {
      SetType(typeof(HorCylPlotView));
    }

    public override void Format(XmlDocument doc, XmlElement node, object obj)
    {
      base.Format (doc, node, obj);

      XmlElement elt = (XmlElement) node.LastChild;
      HorCylPlotView view = (HorCylPlotView) obj;
      XmlFormatter.Append(doc, elt, "Axes", view.Axes);
      XmlFormatter.Append(doc, elt, "ArrowLength", view.ArrowLength);
    }

    public override object Parse(XmlElement elt)
    {
      HorCylPlotView view = (HorCylPlotView) base.Parse (elt);

      XmlElement child;

      // The indexer returns the first child named Axes, or null when there is none; in that case
      // the view keeps its current axes.
      child = elt["Axes"];
      if (child!=null)
        view.Axes = (Axes.AxisSet3D) XmlFormatter.Extract(child, 
                                                        typeof(Axes.AxisSet3D));

      child = elt["ArrowLength"];
      // A missing ArrowLength leaves the view's own value.
      if (child!=null)
        view.ArrowLength= (float) XmlFormatter.Extract(child, typeof(float));

      return view;
    }
  }

  /// <summary>
  /// Writes and reads exactly the horizontal cylinder fields; only the handled type differs.
  /// </summary>
  public class BasisViewFormatter : HorCylPlotViewFormatter
  {
    public BasisViewFormatter()
    {
      // Runs after the base constructor's SetType call for HorCylPlotView.
      SetType(typeof(BasisView));
    }
  }

  /// <summary>
  /// Adds the projection-specific fields after the horizontal cylinder fields.
  /// </summary>
  public class ProjectViewFormatter : HorCylPlotViewFormatter
  {
    public ProjectViewFormatter()
    {
      SetType(typeof(ProjectView));
    }

    public override void Format(XmlDocument doc, XmlElement node, object obj)
    {
      base.Format (doc, node, obj);

      XmlElement elt = (XmlElement) node.LastChild;
      ProjectView view = (ProjectView) obj;
      XmlFormatter.Append(doc, elt, "ArrowGrid", view.ArrowGrid);
      XmlFormatter.Append(doc, elt, "AxesPosition", view.AxesPosition);
      XmlFormatter.Append(doc, elt, "AxesLength", view.AxesLength);
      XmlFormatter.Append(doc, elt, "OriginLength", view.OriginLength);
      XmlFormatter.Append(doc, elt, "CurveStyle", view.CurveStyle);
      XmlFormatter.Append(doc, elt, "FillStyle", view.FillStyle);
      // Written under the element name UseDev, which Parse maps back to UseDevForScaling.
      XmlFormatter.Append(doc, elt, "UseDev", view.UseDevForScaling);
      XmlFormatter.Append(doc, elt, "PosDeviation", view.PosDeviation);
      // Bar and Unit are written only when not empty, so a round trip leaves empty ones at the
      // view's own values.
      if (!view.Bar.IsEmpty)
        XmlFormatter.Append(doc, elt, "Bar", view.Bar);
      if (!view.Unit.IsEmpty)
        XmlFormatter.Append(doc, elt, "Unit", view.Unit);
    }

    public override object Parse(XmlElement elt)
    {
      ProjectView view = (ProjectView) base.Parse (elt);

      // Every child node is cast to XmlElement, and names not listed here, including those read by
      // base levels, are ignored.
      foreach (XmlElement child in elt.ChildNodes)
      {
        switch (child.Name)
        {
          case "ArrowGrid" : 
            view.ArrowGrid = (int) XmlFormatter.Extract(child, typeof(int));
            break;
          case "AxesPosition" : 
            view.AxesPosition = (Axes.Point3D) XmlFormatter.Extract(child, 
                                                            typeof(Axes.Point3D));
            break;
          case "AxesLength" : 
            view.AxesLength = (float) XmlFormatter.Extract(child, typeof(float));
            break;
          case "OriginLength" : 
            view.OriginLength = (float) XmlFormatter.Extract(child, typeof(float));
            break;
          case "CurveStyle" : 
            view.CurveStyle = (CurveStyle3D)XmlFormatter.Extract(child, 
                              typeof(CurveStyle3D));
            break;
          case "FillStyle" : 
            view.FillStyle = (FillStyle3D)XmlFormatter.Extract(child, 
                             typeof(FillStyle3D));
            break;
          case "Bar" : 
            view.Bar = (BarAttrib) XmlFormatter.Extract(child, typeof(BarAttrib));
            break;
          case "Unit": 
            view.Unit = (UnitAttrib) XmlFormatter.Extract(child, 
                        typeof(UnitAttrib));
            break;
          case "UseDev": 
            view.UseDevForScaling = (bool) XmlFormatter.Extract(child, 
                                    typeof(bool));
            break;
          case "PosDeviation": 
            view.PosDeviation = (float) XmlFormatter.Extract(child, 
                                    typeof(float));
            break;
        }
      }
      return view;
    }
  }

}
