/*
 * Extends the scrollable-control serialization with the ActiveControl of a ContainerControl. The
 * value is written as one more child of the element produced by ScrollableControlFormatter and
 * read back into the rebuilt container.
 */
using System.Xml;
using System.Windows.Forms;

namespace Drareno.Xml.Formatter.Controls
{

    public class ContainerControlFormatter:ScrollableControlFormatter
    {
        public ContainerControlFormatter()
        {
            this.SetType(typeof(ContainerControl));
        }

        public override void Format(XmlDocument doc, XmlElement node, object obj)
        {
            base.Format(doc, node, obj);

            XmlElement x = (XmlElement)node.LastChild;
            ContainerControl elt = (ContainerControl)obj;


            XmlFormatter.Append(doc, x, "ActiveControl", elt.ActiveControl);

        }


        public override object Parse(XmlElement elt)
        {
            ContainerControl result = (ContainerControl)base.Parse(elt);

            foreach (XmlElement item in elt.ChildNodes)
            {
                switch (item.Name)
                {
                    case "ActiveControl":
                        // The value comes back through Extract as a Control and is assigned as is.
                        // base.Parse runs first, so whatever it restores is already on the
                        // container when ActiveControl is set.
                        result.ActiveControl = (Control)XmlFormatter.Extract(item, typeof(Control));
                        break;
                }
            }


            return result;
        }
    }
    
        
}
