/*
 * Serialises a color legend item as one element with four attributes: the numeric value, its
 * label, and the lower and upper colors. Parse rebuilds the item only when the value reads back as
 * a number; otherwise it returns a newly constructed item unchanged.
 */
using System.Xml;
using System.Drawing;

using Drareno.Alias;
using Drareno.Util;
using Drareno.Services.Drawing;

using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Drawing;

namespace Drareno.Drawing.Xml
{
    public class ColorLegendItemFormatter: XmlFormatterAbstr
    {
        public ColorLegendItemFormatter() {
            SetType(typeof(ColorLegendItem));
        }
        //----------------------------------------------------------------------------
        public override
        void		    Format(XmlDocument doc, XmlElement node, object obj) {
            XmlElement   elt = doc.CreateElement(FormatName);
            node.AppendChild(elt);
            ColorLegendItem item = (ColorLegendItem) obj;

            elt.SetAttribute("Value", Strings.Format(item.Value));
            elt.SetAttribute("Label", item.Label);
            // Colors are written as 32-bit ARGB in eight lowercase hex digits. Opaque red, for
            // example, gives ToArgb 0xFFFF0000 and the text ffff0000.
            elt.SetAttribute("Lower", item.LowerColor.ToArgb().ToString("x8"));
            elt.SetAttribute("Upper", item.UpperColor.ToArgb().ToString("x8"));
        }
        //----------------------------------------------------------------------------
        public override
        object	        Parse(XmlElement elt) {
            ColorLegendItem result = new ColorLegendItem();
            double val = Strings.ParseDouble(elt.GetAttribute("Value"));   
            // A NaN from Strings.ParseDouble skips every field, so the label and colors are also
            // left at their constructed values and are not read separately.
            if(!double.IsNaN(val)) {
                result.Value = val;
                result.Label = elt.GetAttribute("Label");
                result.LowerColor = Color.FromArgb(Strings.ParseIntHex(elt.GetAttribute("Lower")));
                result.UpperColor = Color.FromArgb(Strings.ParseIntHex(elt.GetAttribute("Upper")));
            }
            return result;
        }
    }
}
