/*
 * Writes a PlotAxis to XML and reads it back, building on PenBrushFormatter. Format lets the base
 * write the common part, then fills the appended element with attributes and child elements.
 * Default values such as linear scale, zero grid distance, zero shrink and empty bar, marker,
 * scale and unit attributes are skipped. Polar x and y axes get one extra element each. Parse lets
 * the base create the axis, so its runtime type decides whether these polar elements are applied,
 * and then sets each property from the children it recognises.
 */
using System;
using System.Xml;

using Drareno.Drawing;
using Drareno.Xml;
using Drareno.Drawing.Xml;

namespace Drareno.Plotting.Xml
{
  public class PlotAxisFormatter : PenBrushFormatter
  {
    public PlotAxisFormatter()
    {
      SetType(typeof(PlotAxis));
    }

    public override void Format(XmlDocument doc, XmlElement node, object obj)
    {
      base.Format(doc, node, obj);

      XmlElement elt = (XmlElement)node.LastChild;
      PlotAxis axis = (PlotAxis)obj;
      // Each is null unless the axis is that polar subtype; they decide which extra elements are
      // written.
      PolarPlotXAxis xax = obj as PolarPlotXAxis;
      PolarPlotYAxis yax = obj as PolarPlotYAxis;

      if (axis.AliasKey != null && axis.AliasKey.Length > 0) {
        elt.SetAttribute("AliasKey", axis.AliasKey);
      }

      // M1, M2 and AllowRev are stored as attributes of one element so Parse can set both limits
      // with a single SetM call.
      XmlElement m = doc.CreateElement("M");
      elt.AppendChild(m);
      m.SetAttribute("M1", XmlUtil.FromFloat(axis.M1));
      m.SetAttribute("M2", XmlUtil.FromFloat(axis.M2));
      // bool.ToString writes True or False, which bool.Parse reads back.
      m.SetAttribute("AllowRev", axis.AllowRev.ToString());

      XmlFormatter.Append(doc, elt, "AutoScale", axis.AutoScale);
      // Linear scaling is omitted, and Parse then keeps the ScaleMode the axis already has.
      if (axis.ScaleMode != ScaleMode.Lin) {
        XmlFormatter.Append(doc, elt, "ScaleMode", axis.ScaleMode);
      }

      FormatPen(doc, elt, "Pen", axis.Pen);

      XmlFormatter.Append(doc, elt, "Position", axis.Position);
      XmlFormatter.Append(doc, elt, "Ticks", axis.Ticks);
      // Both shrink values are written together when either is non-zero; Parse reads both
      // attributes from that one element.
      if (axis.ShrinkRef != 0 || axis.ShrinkValue != 0) {
        XmlElement shx = doc.CreateElement("Shrink");
        elt.AppendChild(shx);
        shx.SetAttribute("Ref", XmlUtil.FromFloat(axis.ShrinkRef));
        shx.SetAttribute("Val", XmlUtil.FromFloat(axis.ShrinkValue));
      }

      // Each of these sub-attributes is written only when not empty; Parse otherwise keeps the
      // axis default.
      if (!axis.CombiBar.IsEmpty) {
        XmlFormatter.Append(doc, elt, "CombiBar", axis.CombiBar);
      }

      if (!axis.Bar.IsEmpty) {
        XmlFormatter.Append(doc, elt, "Bar", axis.Bar);
      }

      if (!axis.Marker.IsEmpty) {
        XmlFormatter.Append(doc, elt, "Marker", axis.Marker);
      }

      if (!axis.PScale.IsEmpty) {
        XmlFormatter.Append(doc, elt, "PScale", axis.PScale);
      }

      if (!axis.Unit.IsEmpty) {
        XmlFormatter.Append(doc, elt, "Unit", axis.Unit);
      }

      if (axis.GridDistance != 0) {
        XmlFormatter.Append(doc, elt, "GridDistance", axis.GridDistance);
      }
      // The grid pen is always written, and Parse accepts it either as GridPen or as GridPenRef.
      FormatPen(doc, elt, "GridPen", axis.GridPen);
      XmlFormatter.Append(doc, elt, "DrawGridLines", axis.DrawGridLines);

      // Only a polar x axis carries this value; Parse ignores the element for other axis types.
      if (xax!=null) {
        XmlElement yofx = doc.CreateElement("YOfXAxis");
        elt.AppendChild(yofx);
        yofx.SetAttribute("M", XmlUtil.FromFloat(xax.MYOfXAxis));
      }

      if (yax!=null) {
        XmlElement rad = doc.CreateElement("R");
        elt.AppendChild(rad);
        rad.SetAttribute("R1", XmlUtil.FromFloat(yax.R1));
        rad.SetAttribute("R2", XmlUtil.FromFloat(yax.R2));
      }
    }

    public override object Parse(XmlElement elt)
    {
      // base.Parse creates the axis object, so its concrete type is fixed before the children are
      // read.
      PlotAxis axis = (PlotAxis)base.Parse(elt);

      string aliasKey = elt.GetAttribute("AliasKey");
      if( aliasKey != null && aliasKey.Length>0) {
        axis.AliasKey = aliasKey;
      }

      PolarPlotXAxis xax = axis as PolarPlotXAxis;
      PolarPlotYAxis yax = axis as PolarPlotYAxis;

      foreach (XmlElement child in elt.ChildNodes) {
        switch(child.Name) {
          case "M": {
            // bool.Parse throws if AllowRev is missing or not True or False.
            axis.AllowRev = bool.Parse(child.GetAttribute("AllowRev"));
            float m1 = XmlUtil.ToFloat(child.GetAttribute("M1"));
            float m2 = XmlUtil.ToFloat(child.GetAttribute("M2"));
            axis.SetM(m1, m2);
	}
	break;
        case "AutoScale":
	  axis.AutoScale = (bool)XmlFormatter.Extract(child, typeof(bool));
	break;
        case "CombiBar":
	  axis.CombiBar = (CombiBar)XmlFormatter.Extract(child, typeof(CombiBar));
	break;
        case "ScaleMode":
	  axis.ScaleMode = (ScaleMode)XmlFormatter.Extract(child, typeof(ScaleMode));
	break;
        case "Pen":
          axis.Pen = (System.Drawing.Pen)XmlFormatter.Extract(child, typeof(System.Drawing.Pen));
	  // The parsed pen is replaced by whatever the container returns for it.
	  axis.Pen = PenContainer.Instance.Get(axis.Pen);
	break;
        case "PenRef":
	  axis.Pen = ExtractPenRef(child);
	break;
        case "Position":
	  axis.Position = (float)XmlFormatter.Extract(child, typeof(float));
	break;
        case "Ticks": {
	  // Ticks are copied by index into the existing array, up to the shorter length. With 3 parsed
	  // ticks and an axis holding 2, only the first 2 are used; with 1 parsed tick, the second
	  // keeps its current value.
	  Tick[] ticks = (Tick[])XmlFormatter.Extract(child, typeof(Tick[]));
	  for (int i=0; i<Math.Min(ticks.Length,axis.Ticks.Length); i++) {
	    axis.Ticks[i] = ticks[i];
	  }
        }
        break;
        case "Shrink":
	  axis.ShrinkRef = XmlUtil.ToFloat(child.GetAttribute("Ref"));
	  axis.ShrinkValue = XmlUtil.ToFloat(child.GetAttribute("Val"));
	break;
        case "Bar":
	  axis.Bar = (BarAttrib)XmlFormatter.Extract(child, typeof(BarAttrib));
	break;
        case "Marker":
	  axis.Marker = (MarkerAttrib)XmlFormatter.Extract(child, typeof(MarkerAttrib));
	break;
        case "PScale":
	  axis.PScale = (PaperScaleAttrib)XmlFormatter.Extract(child, typeof(PaperScaleAttrib));
	break;
        case "Unit":
	  axis.Unit = (UnitAttrib)XmlFormatter.Extract(child, typeof(UnitAttrib));
	break;
        case "GridDistance":
	  axis.GridDistance = (float)XmlFormatter.Extract(child, typeof(float));
	break;
        case "GridPen":
          axis.GridPen = (System.Drawing.Pen)XmlFormatter.Extract(child, typeof(System.Drawing.Pen));
	  axis.GridPen = PenContainer.Instance.Get(axis.GridPen);
	break;
        case "GridPenRef":
	  axis.GridPen = ExtractPenRef(child);
	break;
        case "DrawGridLines":
	  axis.DrawGridLines = (bool)XmlFormatter.Extract(child, typeof(bool));
	break;
        case "YOfXAxis":
          if (xax!=null) {
            xax.MYOfXAxis = XmlUtil.ToFloat(child.GetAttribute("M"));
	  }
	break;
        // Only a polar y axis takes the R1 and R2 radii; for any other axis the element is
        // skipped.
        case "R":
          if (yax!=null) {
            yax.R1 = XmlUtil.ToFloat(child.GetAttribute("R1"));
	    yax.R2 = XmlUtil.ToFloat(child.GetAttribute("R2"));
	  }
        break;

        default:
	break;
        }
      }
      return axis;
    }
  }
}
