/*
 * Extends the text attribute format with an expression and a key, both stored as child elements of
 * the element the text formatter creates. Parse reads them back by name after base.Parse.
 */
using System;
using System.Xml;

using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Drawing;

namespace Drareno.Drawing.Xml
{
    public class SwitchAttribFormatter: TextAttribFormatter
    {
        public SwitchAttribFormatter() {
            SetType(typeof(SwitchAttrib));
        }
        //-------------------------------
        public override
        void		Format(XmlDocument doc, XmlElement node, object obj) {
            base.Format(doc, node, obj);

            SwitchAttrib attr = (SwitchAttrib) obj;
            XmlElement attrElt = (XmlElement) node.LastChild;

            // Unlike the optional fields in the sibling formatters, Expression and Key are
            // appended without any check on their values.
            XmlFormatter.Append(doc, attrElt, FormatQual.Expression, attr.Expression);
            XmlFormatter.Append(doc, attrElt, FormatQual.Key, attr.Key);
        }
        //-------------------------------
        public override
        object	    Parse(XmlElement elt) {
            SwitchAttrib attr = (SwitchAttrib) base.Parse(elt);
            
            // Enumerate child elements
            foreach(XmlElement child in elt.ChildNodes) {
                // Process child according to name
                switch(child.Name) {
                // Children that belong to the text level match no case here and are left alone.
                case FormatQual.Expression:
                    attr.Expression = (string) XmlFormatter.Extract(child, typeof(String));
                    break;
                    
                case FormatQual.Key:
                    attr.Key = (string) XmlFormatter.Extract(child, typeof(String));
                    break;
                }
            }
            
            return attr;
        }

    }
}
