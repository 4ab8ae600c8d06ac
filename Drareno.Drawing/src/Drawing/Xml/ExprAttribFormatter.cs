/*
 * Extends the number-attribute format with an optional expression string and an optional numeric
 * value. Each is stored as a child of the element the base formatter creates. Parse reads both
 * back by name after base.Parse has filled the inherited number and text fields.
 */
using System.Xml;

using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Drawing;

namespace Drareno.Drawing.Xml
{
    public class ExprAttribFormatter: NumberAttribBaseFormatter
    {        
        public ExprAttribFormatter() {
            SetType(typeof(ExprAttrib));
        }
        //----------------------------
        public override
        void		Format(XmlDocument doc, XmlElement node, object obj) {
            base.Format(doc, node, obj);

            ExprAttrib attr = (ExprAttrib) obj;
            // The base chain appends this attribute's element as the last child of node, so
            // LastChild is that element.
            XmlElement attrElt = (XmlElement) node.LastChild;

            // EXPRESSION
            if(attr.Expression != null && attr.Expression.Length > 0) {
                XmlFormatter.Append(doc, attrElt, FormatQual.Expression, attr.Expression);
            }

            // VALUE
            if(!double.IsNaN(attr.Value)) {
                XmlFormatter.Append(doc, attrElt, FormatQual.Value, attr.Value);
            }

        }
        //---------------------------
        public override
        object	        Parse(XmlElement elt) {
            ExprAttrib result = (ExprAttrib) base.Parse(elt);

            XmlElement child = elt[FormatQual.Expression];
            if(child != null) {
                result.Expression = (string)XmlFormatter.Extract(child, typeof(string));
            }

            child = elt[FormatQual.Value];
            if(child != null) {
                result.Value = (double)XmlFormatter.Extract(child, typeof(double));
            }

            return result;
        }
    }
}
