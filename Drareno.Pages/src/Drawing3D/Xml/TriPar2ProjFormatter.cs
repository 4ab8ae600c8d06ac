using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;

namespace Drareno.Drawing3D.Xml
{
    /// <summary>
    /// Formatiert eine TriPar2 Projektion
    /// </summary>
    public class TriPar2ProjFormatter : XmlFormatterAbstr
    {
        /// <summary>
        /// Formatiert eine TriPar2 Projektion
        /// </summary>
        public TriPar2ProjFormatter()
        { 
            // Registers TriPar2Projection as the type handled by this formatter.
            SetType(typeof(TriPar2Projection));
        }

        /// <summary>
        /// Formatiert eine TriPar2 Projektion
        /// </summary>
        /// <param name="doc">XML Dokument</param>
        /// <param name="node">Knoten an den die Formatierung angefügt wird</param>
        /// <param name="obj">Das zu formatierende Objekt</param>
        public override void Format(XmlDocument doc, XmlElement node, object obj)
        {
            TriPar2Projection pro = (TriPar2Projection) obj;

            XmlElement elt = doc.CreateElement(FormatName);
            node.AppendChild(elt);

            // Only RotateX and RotateZ are written; Parse reads back exactly these two angles.
            XmlElement el = doc.CreateElement("Rotate");
        	elt.AppendChild(el);
            el.SetAttribute("X", XmlUtil.FromFloat(pro.RotateX));
            el.SetAttribute("Z", XmlUtil.FromFloat(pro.RotateZ));

            el = doc.CreateElement("Scale");
        	elt.AppendChild(el);
            el.SetAttribute("X", XmlUtil.FromFloat(pro.ScaleX));
            el.SetAttribute("Y", XmlUtil.FromFloat(pro.ScaleY));
            el.SetAttribute("Z", XmlUtil.FromFloat(pro.ScaleZ));
        }

        /// <summary>
        /// Parst ein TriPar2 Projektions Element
        /// </summary>
        /// <param name="elt">Das zu parsende Element</param>
        /// <returns>Das TriPar2Projection Objekt</returns>
        public override object Parse(XmlElement elt)
        {
            // Values not in the XML keep the defaults of a new TriPar2Projection.
            TriPar2Projection pro = new TriPar2Projection();

            XmlElement el = elt["Rotate"];

            if (el != null)
            {
                pro.RotateX = XmlUtil.ToFloat(el.GetAttribute("X"));
                pro.RotateZ = XmlUtil.ToFloat(el.GetAttribute("Z"));
            }

            el = elt["Scale"];

            if (el != null)
            {
                pro.ScaleX = XmlUtil.ToFloat(el.GetAttribute("X"));
                pro.ScaleY = XmlUtil.ToFloat(el.GetAttribute("Y"));
                pro.ScaleZ = XmlUtil.ToFloat(el.GetAttribute("Z"));
            }

            return pro;
        }
    }
}
