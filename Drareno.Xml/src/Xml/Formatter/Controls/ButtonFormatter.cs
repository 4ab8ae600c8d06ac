/*
 * Adds the DialogResult of a Button on top of the ButtonBase settings. Format writes it after the
 * inherited FlatStyle and TextAlign inside the same element, and Parse applies it to the object
 * the ButtonBase chain has already built and configured.
 */
using System.Xml;
using System.Windows.Forms;

namespace Drareno.Xml.Formatter.Controls
{
    public class ButtonFormatter : ButtonBaseFormatter
    {
        public ButtonFormatter()
        {
            this.SetType(typeof(Button));
        }

        public override void Format(XmlDocument doc, XmlElement node, object obj)
        {
            base.Format(doc, node, obj);

            XmlElement x = (XmlElement)node.LastChild;
            Button elt = (Button)obj;


            XmlFormatter.Append(doc, x, "DialogResult", elt.DialogResult);
        }

        public override object Parse(XmlElement elt)
        {
            // base.Parse has already applied FlatStyle and TextAlign; this pass reads the same
            // children again and acts only on DialogResult.
            Button result = (Button)base.Parse(elt);

            foreach (XmlElement item in elt.ChildNodes)
            {
                switch (item.Name)
                {
                    case "DialogResult":
                        result.DialogResult = (DialogResult)XmlFormatter.Extract(item, typeof(DialogResult));
                        break;
                }
            }


            return result;
        }

    }

}
