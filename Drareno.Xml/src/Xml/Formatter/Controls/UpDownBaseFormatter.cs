/*
 * Handles the settings shared by the spin-box controls, on top of ContainerControlFormatter:
 * BorderStyle, InterceptArrowKeys, ReadOnly, TextAlign and UpDownAlign. Format appends them to the
 * element the container chain produced, and Parse assigns them to the rebuilt control.
 * DomainUpDownFormatter and NumericUpDownFormatter derive from this class and add their own values
 * after these.
 */
using System.Xml;
using System.Windows.Forms;

namespace Drareno.Xml.Formatter.Controls
{
    public class UpDownBaseFormatter : ContainerControlFormatter
    {
        public UpDownBaseFormatter()
        {
            this.SetType(typeof(UpDownBase));
        }
        public override void Format(XmlDocument doc, XmlElement node, object obj)
        {
            base.Format(doc, node, obj);

            XmlElement x = (XmlElement)node.LastChild;
            UpDownBase elt = (UpDownBase)obj;


            XmlFormatter.Append(doc, x, "BorderStyle", elt.BorderStyle);
            XmlFormatter.Append(doc, x, "InterceptArrowKeys", elt.InterceptArrowKeys);
            XmlFormatter.Append(doc, x, "ReadOnly",  elt.ReadOnly);
            // TextAlign here is a HorizontalAlignment, not the ContentAlignment used by
            // ButtonBaseFormatter, so the two entries share a name but not a type.
            XmlFormatter.Append(doc, x, "TextAlign", elt.TextAlign);
            XmlFormatter.Append(doc, x, "UpDownAlign", elt.UpDownAlign);
        }
        public override object Parse(XmlElement elt)
        {
            UpDownBase result = (UpDownBase)base.Parse(elt);

            foreach (XmlElement item in elt.ChildNodes)
            {
                switch (item.Name)
                {
                    case "BorderStyle":
                        result.BorderStyle = (BorderStyle)XmlFormatter.Extract(item, typeof(BorderStyle));
                        break;
                    case "InterceptArrowKeys":
                        result.InterceptArrowKeys = (bool)XmlFormatter.Extract(item, typeof(bool));
                        break;
                    case "ReadOnly":
                        result.ReadOnly = (bool)XmlFormatter.Extract(item, typeof(bool));
                        break;
                    case "TextAlign":
                        result.TextAlign = (HorizontalAlignment)XmlFormatter.Extract(item, typeof(HorizontalAlignment));
                        break;
                    case "UpDownAlign":
                        // UpDownAlign chooses which side the arrow buttons sit on; it is read back
                        // as LeftRightAlignment.
                        result.UpDownAlign = (LeftRightAlignment)XmlFormatter.Extract(item, typeof(LeftRightAlignment)); ;
                        break;
                }
            }


            return result;
        }


    }


}
