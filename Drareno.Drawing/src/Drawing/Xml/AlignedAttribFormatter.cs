/*
 * Writes and reads an aligned attribute as one element whose alignment is kept in an XML
 * attribute. Format builds the element itself. Parse takes its starting object from base.Parse and
 * then sets only Align on it.
 */
using System;
using System.Xml;

using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Drawing;

namespace Drareno.Drawing.Xml
{

    public class AlignedAttribFormatter: XmlFormatterAbstr
    {
        public AlignedAttribFormatter() {
            SetType(typeof(AlignedAttrib));
        }
        
        //----------------------------------------------------------------------------
        public override
        void		    Format(XmlDocument doc, XmlElement node, object obj) {
            AlignedAttrib target = (AlignedAttrib) obj;

            XmlElement attrElt = doc.CreateElement(FormatName);
            node.AppendChild(attrElt);
            
            // Align is stored by its enum member name, which is the form that Enum.Parse in Parse
            // reads back.
            attrElt.SetAttribute(FormatQual.Align, target.Align.ToString());
            
        }
        //----------------------------------------------------------------------------
        public override
        object	        Parse(XmlElement elt) {
            AlignedAttrib result = (AlignedAttrib) base.Parse(elt);

            string align = elt.GetAttribute(FormatQual.Align);
            if(align != null && align.Length > 0) {
                // Enum.Parse is case-sensitive and throws for a name that is not an Align member.
                // A missing attribute comes back as an empty string and leaves the alignment from
                // base.Parse.
                result.Align = (Align) Enum.Parse(typeof(Align), align);
            }

            return result;
        }
    }
}
