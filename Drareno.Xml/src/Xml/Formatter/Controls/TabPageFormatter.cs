/*
 * Adds the ImageIndex and ToolTipText of a TabPage to the Panel serialization it inherits, so a
 * saved page also carries BorderStyle and the scrollable and control data of its base classes.
 * Parse applies the two values after the base chain has rebuilt the page.
 */
using System.Xml;
using System.Windows.Forms;

namespace Drareno.Xml.Formatter.Controls
{
    public class TabPageFormatter : PanelFormatter
    {
        public TabPageFormatter()
        {
            this.SetType(typeof(TabPage));
        }

        public override void Format(XmlDocument doc, XmlElement node, object obj)
        {
            base.Format(doc, node, obj);

            XmlElement x = (XmlElement)node.LastChild;
            TabPage elt = (TabPage)obj;


            XmlFormatter.Append(doc, x, "ImageIndex", elt.ImageIndex);
            XmlFormatter.Append(doc, x, "ToolTipText", elt.ToolTipText);
        }
        public override object Parse(XmlElement elt)
        {
            TabPage result = (TabPage)base.Parse(elt);

            foreach (XmlElement item in elt.ChildNodes)
            {
                switch (item.Name)
                {
                    case "ImageIndex":
                        // ImageIndex is a position in the owning TabControl's ImageList, with -1
                        // meaning no image.
                        result.ImageIndex = (int)XmlFormatter.Extract(item, typeof(int));
                        break;
                    case "ToolTipText":
                        result.ToolTipText = (string)XmlFormatter.Extract(item, typeof(string));
                        break;
                }
            }


            return result;
        }
    }


}
