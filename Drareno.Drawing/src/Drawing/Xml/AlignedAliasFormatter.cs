/*
 * Adds an alias key to the aligned-attribute XML round trip. Format lets the base write the
 * element and then tags it with the object's key. Parse lets the base build the AlignedAlias and
 * then restores the key through IAliasLeaf.
 */
using System.Xml;

using Drareno.Alias;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Drawing;


namespace Drareno.Drawing.Xml
{
    public class AlignedAliasFormatter: AlignedAttribFormatter
    {
        public AlignedAliasFormatter() {
            SetType(typeof(AlignedAlias));
        }
        //---------------------------------------
        public override
        void		Format(XmlDocument doc, XmlElement node, object obj) {
            base.Format(doc, node, obj);

            // Relies on the base having just appended its element as the last child of node;
            // appending anything else first would tag the wrong element.
            XmlElement attrElt = (XmlElement) node.LastChild;
            IAliasLeaf alias = (IAliasLeaf) obj;

            if(alias.AliasKey != null && alias.AliasKey.Length > 0)
                attrElt.SetAttribute(FormatQual.AliasKey, alias.AliasKey);
        }
        //---------------------------------------
        public override
        object	        Parse(XmlElement elt) {
            AlignedAlias result = (AlignedAlias) base.Parse(elt);

            string aliasKey = elt.GetAttribute(FormatQual.AliasKey);
            // GetAttribute returns an empty string for a missing attribute, so an element written
            // without a key leaves the key as the base parse left it.
            if(aliasKey != null && aliasKey.Length > 0) {
                IAliasLeaf leaf = result;
                leaf.AliasKey = aliasKey;
            }

            return result;
        }
    }
}
