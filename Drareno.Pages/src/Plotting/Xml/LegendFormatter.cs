/*
 * Writes a Legend to XML and reads it back, building on PenBrushFormatter. Format lets the base
 * write the common part, takes the element it appended, and adds the alias attribute and child
 * elements. Parse lets the base create the Legend, then walks the children by name and ignores any
 * it does not know. Pens read back are passed through PenContainer.Instance.Get.
 */
using System;
using System.Drawing;
using System.Xml;

using Drareno.Drawing;
using Drareno.Xml;
using Drareno.Drawing.Xml;

namespace Drareno.Plotting.Xml
{
  public class LegendFormatter : PenBrushFormatter
  {
    public LegendFormatter()
    {
      SetType(typeof(Legend));
    }

    public override void Format(XmlDocument doc, XmlElement node, object obj)
    {
      base.Format(doc, node, obj);
      // The element just appended by base.Format, which receives the legend-specific data.
      XmlElement elt = (XmlElement)node.LastChild;
      Legend leg = (Legend)obj;

      if (leg.AliasKey != null && leg.AliasKey.Length > 0) {
        elt.SetAttribute("AliasKey", leg.AliasKey);
      }

      XmlFormatter.Append(doc, elt, "Position", leg.Position);
      XmlFormatter.Append(doc, elt, "FrameName", leg.FrameName);
      XmlFormatter.Append(doc, elt, "AtDev", leg.AtDev);

      // An end marker with Id 0 is not written at all, so Parse leaves EndMarker as the base
      // created it.
      if (leg.EndMarker.Id != 0) {
        XmlElement endm = doc.CreateElement("EndMarker");
	elt.AppendChild(endm);
	// Align None and Mode 0 are omitted, and Parse only sets them when the attribute is present.
	if (leg.EndMarker.Align != Align.None) {
	  endm.SetAttribute("Align", leg.EndMarker.Align.ToString());
	}
	if (leg.EndMarker.Mode != 0) {
	  endm.SetAttribute("Mode", XmlUtil.FromInt(leg.EndMarker.Mode));
	}
        XmlFormatter.Append(doc, endm, "Proxy", leg.EndMarker.Proxy);
      }

      // Parse accepts this either as a full Pen element or as a PenRef.
      FormatPen(doc, elt, "Pen", leg.Pen);

      // An empty point list is left out, and Parse then adds nothing.
      if (leg.Points.Count>0) {
        XmlFormatter.Append(doc, elt, "Points", leg.Points);
      }
    }

    public override object Parse(XmlElement elt)
    {
      Legend leg = (Legend)base.Parse(elt);

      // GetAttribute returns an empty string when the attribute is missing, so only a non-empty
      // alias overwrites the value.
      string aliasKey = elt.GetAttribute("AliasKey");
      if (aliasKey != null && aliasKey.Length>0) {
        leg.AliasKey = aliasKey;
      }

      foreach (XmlElement child in elt.ChildNodes) {
        switch(child.Name) {
        case "Position":
	  leg.Position = (float)XmlFormatter.Extract(child, typeof(float));
	break;
        case "FrameName":
	  leg.FrameName = (string)XmlFormatter.Extract(child, typeof(string));
	break;
        case "AtDev":
	  leg.AtDev = (bool)XmlFormatter.Extract(child, typeof(bool));
	break;
        case "EndMarker":
	  string align = child.GetAttribute("Align");
	  // Enum.Parse throws on a name that is not an Align member.
	  if (align.Length > 0)  leg.EndMarker.Align = (Align)Enum.Parse(typeof(Align), align);
	  string mode = child.GetAttribute("Mode");
	  if (mode.Length > 0)  leg.EndMarker.Mode = XmlUtil.ToInt(mode);
          XmlElement e = child["Proxy"];
	  leg.EndMarker.Proxy = (MarkerProxy)XmlFormatter.Extract(e, typeof(MarkerProxy));
	break;
        case "Pen":
          leg.Pen = (System.Drawing.Pen)XmlFormatter.Extract(child, typeof(System.Drawing.Pen));
  	  // The parsed pen is replaced by whatever the container returns for it.
  	  leg.Pen = PenContainer.Instance.Get(leg.Pen);
          break;
        case "PenRef":
	  leg.Pen = ExtractPenRef(child);
	break;
        case "Points":
	  LegendPoints lpoints = (LegendPoints)XmlFormatter.Extract(child, typeof(LegendPoints));
          // Points are appended, so points already in the list after base.Parse are kept.
          foreach (PointF p in lpoints) {
	    leg.Points.Add(p);
	  }
	break;
        default:
	break;
        }
      }
      return leg;
    }
  }
}
