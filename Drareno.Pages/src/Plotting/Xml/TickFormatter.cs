/*
 * Writes a Tick to XML and reads it back, building on PenBrushFormatter. Format lets the base
 * write the common part, then adds the label settings as attributes of one Label element and the
 * other settings as child elements. Parse lets the base create the tick, then sets properties from
 * the children it recognises. Older element names are also accepted there.
 */
using System;
using System.Xml;

using Drareno.Drawing;
using Drareno.Xml;
using Drareno.Drawing.Xml;

namespace Drareno.Plotting.Xml
{
  public class TickFormatter : PenBrushFormatter
  {
    public TickFormatter()
    {
      SetType(typeof(Tick));
    }

    public override void Format(XmlDocument doc, XmlElement node, object obj)
    {
      base.Format(doc, node, obj);

      XmlElement elt = (XmlElement)node.LastChild;
      Tick tick = (Tick)obj;

      if (tick.AliasKey != null && tick.AliasKey.Length > 0) {
	elt.SetAttribute("AliasKey", tick.AliasKey);
      }

      XmlElement lel = doc.CreateElement("Label");
      elt.AppendChild(lel);
      lel.SetAttribute("Dir", XmlUtil.FromFloat(tick.LabelDirection));
      lel.SetAttribute("Each", XmlUtil.FromInt(tick.LabelEach));
      lel.SetAttribute("Offset", XmlUtil.FromFloat(tick.LabelOffset));
      // Digits packs the number format into one value: -1 means AutoFormat, otherwise the absolute
      // number of fractional digits, with Zeroes stored beside it.
      int digits = tick.AutoFormat ? -1 : Math.Abs(tick.FractDigits);
      lel.SetAttribute("Digits", XmlUtil.FromInt(digits));
      // Zeroes is written only for fixed formats, because Parse reads it only when Digits is 0 or
      // more.
      if (digits >= 0) {
	lel.SetAttribute("Zeroes", tick.TrailingZeroes.ToString());
      }

      XmlFormatter.Append(doc, elt, "AutoRaster", tick.AutoRaster);
      XmlFormatter.Append(doc, elt, "Raster", tick.Raster);
      XmlFormatter.Append(doc, elt, "Length", tick.Length);
      // None and empty values are left out to keep the XML short; Parse then keeps the
      // tick's existing value.
      if (tick.Align != Align.None) {
	XmlFormatter.Append(doc, elt, "Align", tick.Align);
      }
      if (tick.TextStyle != TextStyle.None) {
	XmlFormatter.Append(doc, elt, "TextMode", tick.TextStyle);
      }
      if (!ColorContainer.IsEmpty(tick.TextColor)) {
        XmlFormatter.Append(doc, elt, "TextColor", tick.TextColor);
      }
      if (tick.Font != null ) {
        XmlFormatter.Append(doc, elt, "Font", tick.Font);
      }
      // Parse accepts the pen either as a full Pen element or as a PenRef.
      FormatPen(doc, elt, "Pen", tick.Pen);
    }

    public override object Parse(XmlElement elt)
    {
      Tick tick = (Tick)base.Parse(elt);

      // A missing attribute yields an empty string, so only a non-empty alias overwrites the
      // value.
      string aliasKey = elt.GetAttribute("AliasKey");
      if (aliasKey != null && aliasKey.Length>0) {
	tick.AliasKey = aliasKey;
      }

      foreach(XmlElement child in elt.ChildNodes) {
        switch(child.Name) {
        case "Label":
          tick.LabelDirection = XmlUtil.ToFloat(child.GetAttribute("Dir"));
          tick.LabelEach = XmlUtil.ToInt(child.GetAttribute("Each"));
          tick.LabelOffset = XmlUtil.ToFloat(child.GetAttribute("Offset"));
          // For Digits=-1, AutoFormat and FractDigits keep their current values.
          int digits = XmlUtil.ToInt(child.GetAttribute("Digits"));
          // Digits=2 with Zeroes=True gives FractDigits=-2, and with Zeroes=False gives
          // FractDigits=2; Digits=0 stays 0 either way.
          if (digits >=0) {
            string s = child.GetAttribute("Zeroes");
            // bool.Parse throws if Zeroes is missing here.
            if( bool.Parse(s) )  digits = -digits;
            tick.AutoFormat = false;
            tick.FractDigits = digits;
          }
          break;
        case "AutoRaster":
          tick.AutoRaster =  (int)XmlFormatter.Extract(child, typeof(int));
          break;
        case "Raster":
          tick.Raster =  (float)XmlFormatter.Extract(child, typeof(float));
          break;
        case "Length":
          tick.Length =  (float)XmlFormatter.Extract(child, typeof(float));
          break;
        case "Align":
          tick.Align =  (Align)XmlFormatter.Extract(child, typeof(Align));
          break;
        // Format writes TextMode, and both names are read into TextStyle.
        case "TextMode":
        case "TextStyle":
          tick.TextStyle =  (TextStyle)XmlFormatter.Extract(child, typeof(TextStyle));
          break;
        case "TextColor":
        // Color is read the same way as TextColor, which is the name Format writes.
        case "Color":
          tick.TextColor =  (System.Drawing.Color)XmlFormatter.Extract(child, typeof(System.Drawing.Color));
          break;
        case "Font":
          tick.Font =  (System.Drawing.Font)XmlFormatter.Extract(child, typeof(System.Drawing.Font));
          break;
        case "Pen":
          tick.Pen = (System.Drawing.Pen)XmlFormatter.Extract(child, typeof(System.Drawing.Pen));
	  // The parsed pen is replaced by whatever the container returns for it.
	  tick.Pen = PenContainer.Instance.Get(tick.Pen);
          break;
        case "PenRef":
	  tick.Pen = ExtractPenRef(child);
          break;
        default:
          break;
        }
      }
      return tick;
    }
  }
}
