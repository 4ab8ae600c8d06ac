/*
 * Adds a Panel's BorderStyle to the scrollable-control data. The value is written inside the
 * element the base chain creates and reapplied after the base chain has rebuilt the Panel.
 * TabPageFormatter builds on this class, so tab pages carry BorderStyle too.
 */
using System.Xml;
using System.Windows.Forms;

namespace Drareno.Xml.Formatter.Controls
{
    public class PanelFormatter:ScrollableControlFormatter
    {
        public PanelFormatter()
        {
            this.SetType(typeof(Panel));
        }

        public override void Format(XmlDocument doc, XmlElement node, object obj)
        {
            base.Format(doc, node, obj);

            XmlElement x = (XmlElement)node.LastChild;
            Panel elt = (Panel)obj;


            XmlFormatter.Append(doc, x, "BorderStyle", elt.BorderStyle);
        }
        public override object Parse(XmlElement elt)
        {
            Panel result = (Panel)base.Parse(elt);

            // Only BorderStyle is handled here; the other children belong to the
            // scrollable-control and control levels.
            foreach (XmlElement item in elt.ChildNodes)
            {
                switch (item.Name)
                {
                    case "BorderStyle":
                        result.BorderStyle = (BorderStyle)XmlFormatter.Extract(item, typeof(BorderStyle));
                        break;
                }
            }


            return result;
        }
    }


}
