/*
 * Serializes a RadioButton's own check settings after the ButtonBase ones. AutoCheck, Appearance,
 * CheckAlign and Checked are appended to the element the base chain produced. Parse reapplies
 * whichever of them it finds to the RadioButton returned by the base chain.
 */
using System.Xml;
using System.Windows.Forms;

namespace Drareno.Xml.Formatter.Controls
{
    public class RadioButtonFormatter : ButtonBaseFormatter
    {
        public RadioButtonFormatter()
        {
            this.SetType(typeof(RadioButton));
        }

        public override void Format(XmlDocument doc, XmlElement node, object obj)
        {
            base.Format(doc, node, obj);

            XmlElement x = (XmlElement)node.LastChild;
            RadioButton elt = (RadioButton)obj;


            XmlFormatter.Append(doc, x, "AutoCheck", elt.AutoCheck);
            XmlFormatter.Append(doc, x, "Appearance", elt.Appearance);
            XmlFormatter.Append(doc, x, "CheckAlign", elt.CheckAlign);
            // RadioButton has no CheckState, so unlike CheckBoxFormatter its state is kept as the
            // plain Checked flag.
            XmlFormatter.Append(doc, x, "Checked", elt.Checked);

        }

        public override object Parse(XmlElement elt)
        {
            RadioButton result = (RadioButton)base.Parse(elt);

            foreach (XmlElement item in elt.ChildNodes)
            {


                // Children are applied in document order. The case names must match the entry
                // names used in Format exactly, or a value is written but never read.
                switch (item.Name)
                {

                    case ("AutoCheck"):
                        result.AutoCheck = (bool)XmlFormatter.Extract(item, typeof(bool));
                        break;
                    case ("Appearance"):
                        result.Appearance = (Appearance)XmlFormatter.Extract(item, typeof(Appearance));
                        break;
                    case ("CheckAlign"):
                        result.CheckAlign = (System.Drawing.ContentAlignment)XmlFormatter.Extract(item, typeof(System.Drawing.ContentAlignment));
                        break;
                    case ("Checked"):
                        result.Checked = (bool) XmlFormatter.Extract(item, typeof(bool));
                        break;
                
                
                }
            }

            return result;
        }
    }

}
