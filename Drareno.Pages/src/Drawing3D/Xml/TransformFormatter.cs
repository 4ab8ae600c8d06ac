using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;

namespace Drareno.Drawing3D.Xml
{
    /// <summary>
    /// Formatieren einer Transform Matrix
    /// </summary>
    public class TransformFormatter : XmlFormatterAbstr
    {
        /// <summary>
        /// Formatiert eine Transform Matrix
        /// </summary>
        public TransformFormatter()
        { 
            // Registers Transform3D as the type handled by this formatter.
            SetType(typeof(Transform3D));
        }

        /// <summary>
        /// Formatiert eine Transform Matrix
        /// </summary>
        /// <param name="doc">XML Dokument</param>
        /// <param name="node">Knoten an den die Formatierung angefügt wird</param>
        /// <param name="obj">Das zu formatierende Objekt</param>
        public override void Format(XmlDocument doc, XmlElement node, object obj)
        {
            Transform3D trs = (Transform3D) obj;
		
            // Das Element für diesen Formatierer anhängen
            XmlElement elt = doc.CreateElement(FormatName);
            node.AppendChild(elt);

            // The array holds the 3x4 matrix row by row: rotation/scale in m11..m33 and the
            // translation tx, ty, tz as the fourth entry of each row.
            double[] mat = trs.ToArray();

            // Das Element für X
            XmlElement el = doc.CreateElement("X");
            elt.AppendChild(el);
            el.SetAttribute("m11", XmlUtil.FromDouble(mat[0]));
            el.SetAttribute("m12", XmlUtil.FromDouble(mat[1]));
            el.SetAttribute("m13", XmlUtil.FromDouble(mat[2]));
            el.SetAttribute("tx", XmlUtil.FromDouble(mat[3]));

            // Das Element für Y
            el = doc.CreateElement("Y");
            elt.AppendChild(el);
            el.SetAttribute("m21", XmlUtil.FromDouble(mat[4]));
            el.SetAttribute("m22", XmlUtil.FromDouble(mat[5]));
            el.SetAttribute("m23", XmlUtil.FromDouble(mat[6]));
            el.SetAttribute("ty", XmlUtil.FromDouble(mat[7]));

            // Das Element für Z
            el = doc.CreateElement("Z");
            elt.AppendChild(el);
            el.SetAttribute("m31", XmlUtil.FromDouble(mat[8]));
            el.SetAttribute("m32", XmlUtil.FromDouble(mat[9]));
            el.SetAttribute("m33", XmlUtil.FromDouble(mat[10]));
            el.SetAttribute("tz", XmlUtil.FromDouble(mat[11]));
        }

        /// <summary>
        /// Parst ein Transform3d Element
        /// </summary>
        /// <param name="elt">Das zu parsende Element</param>
        /// <returns>Das Transform3d Objekt</returns>
        public override object Parse(XmlElement elt)
        {
            // A missing X, Y or Z element leaves its row at 0, so a partial element gives a matrix
            // with zero rows rather than an error.
            double [] mat = new double [12];

            XmlElement el = elt["X"];

            if (el != null)
            {
                mat[0] = XmlUtil.ToDouble(el.GetAttribute("m11"));
                mat[1] = XmlUtil.ToDouble(el.GetAttribute("m12"));
                mat[2] = XmlUtil.ToDouble(el.GetAttribute("m13"));
                mat[3] = XmlUtil.ToDouble(el.GetAttribute("tx"));
            }

            el = elt["Y"];

            if (el != null)
            {
                mat[4] = XmlUtil.ToDouble(el.GetAttribute("m21"));
                mat[5] = XmlUtil.ToDouble(el.GetAttribute("m22"));
                mat[6] = XmlUtil.ToDouble(el.GetAttribute("m23"));
                mat[7] = XmlUtil.ToDouble(el.GetAttribute("ty"));
            }

            el = elt["Z"];

            if (el != null)
            {
                mat[8] = XmlUtil.ToDouble(el.GetAttribute("m31"));
                mat[9] = XmlUtil.ToDouble(el.GetAttribute("m32"));
                mat[10] = XmlUtil.ToDouble(el.GetAttribute("m33"));
                mat[11] = XmlUtil.ToDouble(el.GetAttribute("tz"));
            }

            return new Transform3D(mat);
        }
    }
}
