/*
 * Writes and reads PlotAttrib objects as XML elements with optional Proxy, Peak and Pen children.
 */
using System.Drawing;
using System.Xml;
using Drareno.Drawing;
using Drareno.Xml;

namespace Drareno.Drawing.Xml
{
    /// <summary>
    /// Formatting of PlotAttrib objects
    /// </summary>
    public class PlotAttribFormatter : PenBrushFormatter
    {
        public PlotAttribFormatter()
        {
            SetType(typeof(PlotAttrib));
        }

        public override void Format(XmlDocument doc, XmlElement node, object obj)
        {
            PlotAttrib attrib = (PlotAttrib)obj;
            XmlElement e = doc.CreateElement(FormatName);
            node.AppendChild(e);
            // Proxy is written only when Id is non-zero, and Peak only when it is true. Parse
            // treats a missing Peak element as false.
            if(attrib.Id != 0)
                XmlFormatter.Append(doc, e, "Proxy", attrib.Proxy);
            if(attrib.Peak)
                XmlFormatter.Append(doc, e, "Peak", attrib.Peak);
            FormatPen(doc, e, "Pen", attrib.Pen);
        }

        public override object Parse(XmlElement elt)
        {
            PlotAttrib attrib = new PlotAttrib();
            // An element named Marker is accepted in place of Proxy when Proxy is absent.
            XmlElement e = elt["Proxy"];
            if(e == null)
                e = elt["Marker"];
            if(e != null)
                attrib.Proxy = (MarkerProxy)XmlFormatter.Extract(e, typeof(MarkerProxy));
            e = elt["Peak"];
            attrib.Peak = (e != null);
            e = elt["Pen"];
            if(e != null)
            {
                Pen pen = (Pen)XmlFormatter.Extract(e, typeof(Pen));
                // The parsed pen is passed through PenContainer.Instance.Get rather than stored
                // directly.
                attrib.Pen = PenContainer.Instance.Get(pen);
            }
            // PenRef is read after Pen, so when both elements exist the reference decides the pen.
            e = elt["PenRef"];
            if(e != null)
                attrib.Pen = ExtractPenRef(e);
            return attrib;
        }
    }
}
