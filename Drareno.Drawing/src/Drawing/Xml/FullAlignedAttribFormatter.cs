/*
 * Writes a fully aligned attribute as an element that holds its alignment children and, when set,
 * an alias key attribute, and reads it back into a new object. Parse constructs the object itself
 * rather than calling base.Parse, so all of its state comes from ParseAlignable and the alias key.
 */
using System.Xml;

using Drareno.Alias;
using Drareno.Util;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Drawing;

namespace Drareno.Drawing.Xml
{
    public class FullAlignedAttribFormatter: FullAlignFormatter
    {
        public FullAlignedAttribFormatter() {
            SetType(typeof(FullAlignedAttrib));
        }
        //----------------------------------------------------------------------------
        public override
        void		    Format(XmlDocument doc, XmlElement node, object obj) {
            XmlElement   elt = doc.CreateElement(FormatName);
            node.AppendChild(elt);
            FullAlignedAttrib target = (FullAlignedAttrib) obj;

            // The alignment settings become child elements of the new element, not of node.
            FormatAlignable(doc, elt, target);  

            IAliasLeaf alias = (IAliasLeaf) obj;
            if(alias != null) {
                if(alias.AliasKey != null && alias.AliasKey.Length > 0)
                    elt.SetAttribute(FormatQual.AliasKey, alias.AliasKey);
            }
            
        }
        //----------------------------------------------------------------------------
        public override
        object	        Parse(XmlElement elt) {
            FullAlignedAttrib result = new FullAlignedAttrib();
            ParseAlignable(elt, result);
            string aliasKey = elt.GetAttribute(FormatQual.AliasKey);
            // An empty or missing AliasKey attribute leaves the alias key unset.
            if(aliasKey != null && aliasKey.Length > 0) {
                IAliasLeaf alias = result;
                alias.AliasKey = aliasKey;
            }
            return result;
        }
    }
}
