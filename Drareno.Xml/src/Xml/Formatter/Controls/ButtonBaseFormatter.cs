/*
 * Writes and reads the ButtonBase-level settings of a WinForms button. Format lets the
 * ControlFormatter base write the shared control data, then adds FlatStyle and TextAlign to the
 * element that call produced. Parse lets the base rebuild the object, then applies either of those
 * two child elements if it finds them.
 */
using System.Xml;
using System.Windows.Forms;

namespace Drareno.Xml.Formatter.Controls
{

    public class ButtonBaseFormatter:ControlFormatter
    {
        public ButtonBaseFormatter()
        {
            this.SetType(typeof(ButtonBase));
        }


        public override void Format(XmlDocument doc, XmlElement node, object obj)
        {
            base.Format(doc, node, obj);

            // The base call is taken to have appended the element for obj as node's last child, so
            // these values land inside that element rather than beside it.
            XmlElement x = (XmlElement)node.LastChild;
            ButtonBase elt = (ButtonBase)obj;


            XmlFormatter.Append(doc, x, "FlatStyle", elt.FlatStyle);
            XmlFormatter.Append(doc, x, "TextAlign", elt.TextAlign);

        }
        
        public override object Parse(XmlElement elt)
        {
            ButtonBase result = (ButtonBase)base.Parse(elt);

            // Children are matched by name. Names this level doesn't know, including those the
            // base already handled, fall through the switch untouched. Every child must be an
            // element, or the cast in the foreach throws.
            foreach (XmlElement item in elt.ChildNodes)
            {
                switch (item.Name)
                {
                    case "FlatStyle":
                        result.FlatStyle = (FlatStyle)XmlFormatter.Extract(item, typeof(FlatStyle));
                        break;
                    case "TextAlign":
                        result.TextAlign = (System.Drawing.ContentAlignment)XmlFormatter.Extract(item, typeof(System.Drawing.ContentAlignment));
                        break;
                }
            }


            return result;
        }
    }
    
        
}
