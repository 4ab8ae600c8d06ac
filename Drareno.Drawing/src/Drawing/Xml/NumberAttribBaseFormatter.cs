/*
 * Adds the number display settings (unit, unit prefix, number style and fraction digits) on top of
 * the text attribute format. Format lets TextAttribFormatter create the element, then appends each
 * setting as a child only when it differs from its unset marker. Parse lets the text formatter
 * build and fill the object, then scans the same children again for these four names.
 */
using System.Xml;

using Drareno.Util;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Drawing;
using Drareno.Services;
using Drareno.Services.Drawing;


namespace Drareno.Drawing.Xml
{
    public class NumberAttribBaseFormatter: TextAttribFormatter
    {
        public NumberAttribBaseFormatter() {
            SetType(typeof(NumberAttribBase));
        }
        //-------------------------------
        public override
        void		    Format(XmlDocument doc, XmlElement node, object obj) {
            base.Format(doc, node, obj);

            NumberAttribBase attr = (NumberAttribBase) obj;
            // This relies on the base chain appending the element as node's last child.
            XmlElement attrElt = (XmlElement) node.LastChild;

            // UNIT
            if(attr.Unit != Unit.None) {
                XmlFormatter.Append(doc, attrElt, FormatQual.Unit, attr.Unit);
            }

            // UNIT PREFIX
            if(attr.Prefix != UnitPrefix.None) {
                XmlFormatter.Append(doc, attrElt, FormatQual.Prefix, attr.Prefix);
            }

            // NUMBER STYLE
            if(attr.NumberStyle != NumberStyle.None) {
                XmlFormatter.Append(doc, attrElt, FormatQual.NumberStyle, attr.NumberStyle);
            }

            // FRACT DIGITS
            if(attr.FractDigits != NumberFormat.UnusedFractDigits) {
                // NumberFormat.UnusedFractDigits, not zero, means unset, so zero fraction digits
                // is still written.
                XmlFormatter.Append(doc, attrElt, FormatQual.FractDigits, attr.FractDigits);
            }
            
        }
        //-------------------------------
        public override
        object	        Parse(XmlElement elt) {
            // The cast requires base.Parse to produce a NumberAttribBase or an instance of a
            // subclass.
            NumberAttribBase result = (NumberAttribBase) base.Parse(elt);

	        // Enumerate child elements
	        foreach(XmlElement child in elt.ChildNodes) {
		        // Process child according to name
		        switch(child.Name) {
                // UNIT
                case FormatQual.Unit:
                    // Children written by the text level, such as Color or Font, match no case
                    // here and are skipped. Each level reads only its own names from the shared
                    // child list.
                    result.Unit = (Unit) (XmlFormatter.Extract(child, typeof(Unit)));
                    break;

                // PREFIX
                case FormatQual.Prefix:
                    result.Prefix = (UnitPrefix) (XmlFormatter.Extract(child, typeof(UnitPrefix)));
                    break;
                
                // NUMBERSTYLE
                case FormatQual.NumberStyle:
                    result.NumberStyle = (NumberStyle) (XmlFormatter.Extract(child, typeof(NumberStyle)));
                    break;

                // FRACTDIGITS
                case FormatQual.FractDigits:
                    result.FractDigits = (int) (XmlFormatter.Extract(child, typeof(int)));
                    break;
                }
	        }

            return result;
        }
    }
}
