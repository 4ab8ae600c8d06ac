using System;
using System.Collections;
using System.Xml;

using Drareno.Drawing;
using Drareno.Xml;

namespace Drareno.Drawing.Xml {
    /// <summary>
    /// Class that saves ColorTables in the form of XML.
    /// </summary>
    public class ColorTableFormatter : Drareno.Xml.Formatter.XmlFormatterAbstr {

        /// <summary>
        /// constructor.
        /// </summary>
        public ColorTableFormatter() {
            SetType(typeof(ColorTable));
        }

        /// <summary>
        /// output.
        /// </summary>
        /// <param name="doc">Target document.</param>
        /// <param name="node">Parent node.</param>
        /// <param name="obj">Object to format.</param>
        public override void Format( XmlDocument doc, XmlElement node, object obj ) {
            ColorTable table = (ColorTable)obj;
            // One element per table is appended to the parent node; the four properties become
            // child elements.
            XmlElement elt = doc.CreateElement(FormatName);
            node.AppendChild(elt);
            
            XmlFormatter.Append(doc, elt, "MinColor", table.MinColor);
            XmlFormatter.Append(doc, elt, "MaxColor", table.MaxColor);
            XmlFormatter.Append(doc, elt, "Mode", table.Mode);
            // The map is written as an IDictionary of double keys to colors, and it is read back
            // through the same type.
            XmlFormatter.Append(doc, elt, "Elements", table.Elements);
        }

        /// <summary>
        /// parse.
        /// </summary>
        /// <param name="elt">XmlElement as a source of parsing.</param>
        /// <returns>Created instance.</returns>
        public override object Parse( XmlElement elt ) {
            // The table starts with black min and max colors, Interpolate mode and no entries;
            // absent elements keep these values.
            ColorTable tbl = new ColorTable();

            XmlElement f;
            f=elt["MinColor"];if(f!=null)tbl.MinColor=(System.Drawing.Color)XmlFormatter.Extract(f,typeof(System.Drawing.Color));
            f=elt["MaxColor"];if(f!=null)tbl.MaxColor=(System.Drawing.Color)XmlFormatter.Extract(f,typeof(System.Drawing.Color));
            f=elt["Mode"];if(f!=null)tbl.Mode=(ColorTable.MapMode)XmlFormatter.Extract(f,typeof(ColorTable.MapMode));
            // The Elements setter adds to the existing map rather than replacing it, so this
            // relies on the table being freshly created and empty.
            f=elt["Elements"];if(f!=null)tbl.Elements=(IDictionary)XmlFormatter.Extract(f,typeof(System.Collections.IDictionary));
            
            return tbl;
        }
    }
}
