/*
 * Extends the number-attribute format with a single numeric Value child. It is written only when
 * non-zero and read back after base.Parse has filled the inherited fields.
 */
using System.Xml;

using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Drawing;

namespace Drareno.Drawing.Xml
{
    public class NumberAttribFormatter: NumberAttribBaseFormatter
    {
        public NumberAttribFormatter() {
            SetType(typeof(NumberAttrib));
        }
        //------------------------------
        public override
        void		Format(XmlDocument doc, XmlElement node, object obj) {
            base.Format(doc, node, obj);

            NumberAttrib attr = (NumberAttrib) obj;
            XmlElement attrElt = (XmlElement) node.LastChild;

            // Zero is treated as unset, so a value of 0.0 produces no child and reads back as
            // whatever base.Parse left in Value.
            if(attr.Value != 0.0) {
                XmlFormatter.Append(doc, attrElt, FormatQual.Value, attr.Value);
            }
        }
        //------------------------------
        public override
        object	        Parse(XmlElement elt) {
            NumberAttrib result = (NumberAttrib) base.Parse(elt);

            // VALUE
            XmlElement child = elt[FormatQual.Value];
            if(child != null) {
                result.Value = (double)XmlFormatter.Extract(child, typeof(double));
            }

            return result;
        }

    }
}
