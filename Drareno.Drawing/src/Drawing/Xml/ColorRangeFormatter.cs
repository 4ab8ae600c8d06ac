using System;
using System.Xml;

using Drareno.Drawing;
using Drareno.Xml;
using Drareno.Xml.Formatter;

namespace Drareno.Drawing.Xml {
    /// <summary>
    /// Class that saves in the form of Xml for ColorRanges.
    /// </summary>
    public class ColorRangeFormatter : XmlFormatterAbstr {

        /// <summary>
        /// constructor.
        /// </summary>
        public ColorRangeFormatter() {
            SetType(typeof(ColorRange));
        }

        /// <summary>
        /// Formats the object.
        /// </summary>
        /// <param name="doc">Target document.</param>
        /// <param name="node">Parent node.</param>
        /// <param name="obj">Object to format.</param>
        public override void Format( XmlDocument doc, XmlElement node, object obj ) {
            ColorRange rng = (ColorRange)obj;
            // Each range becomes its own child element under the parent, named after the
            // registered format name.
            XmlElement elt = doc.CreateElement(FormatName);
            node.AppendChild(elt);
            
            XmlFormatter.Append(doc, elt, "Base", rng.Base);
            XmlFormatter.Append(doc, elt, "Bright", rng.Bright);
            XmlFormatter.Append(doc, elt, "Dark", rng.Dark);
        }

        /// <summary>
        /// parse.
        /// </summary>
        /// <param name="elt">XmlElement as a source of parsing.</param>
        /// <returns>Created instance.</returns>
        public override object Parse( XmlElement elt ) {
            // A new ColorRange supplies the defaults, so a missing child element keeps its default
            // color instead of failing.
            ColorRange rng = new ColorRange();

            XmlElement f;
            // Each color is read only when its element is present, so files that leave out one of
            // the three colors still load.
            f=elt["Base"];if(f!=null)rng.Base=(System.Drawing.Color)XmlFormatter.Extract(f,typeof(System.Drawing.Color));
            f=elt["Bright"];if(f!=null)rng.Bright=(System.Drawing.Color)XmlFormatter.Extract(f,typeof(System.Drawing.Color));
            f=elt["Dark"];if(f!=null)rng.Dark=(System.Drawing.Color)XmlFormatter.Extract(f,typeof(System.Drawing.Color));
            
            return rng;
        }
    }
}
