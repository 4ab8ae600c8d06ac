/*
 * Serializes the check-specific state of a CheckBox on top of the ButtonBase settings. Format
 * appends AutoCheck, Appearance, CheckAlign, CheckState and ThreeState to the element the base
 * chain created. Parse reapplies each of them to the CheckBox that the base chain returns, in the
 * order the children appear in the XML.
 */
using System.Xml;
using System.Windows.Forms;

namespace Drareno.Xml.Formatter.Controls
{
    public class CheckBoxFormatter : ButtonBaseFormatter
    {
        public CheckBoxFormatter()
        {
            this.SetType(typeof(CheckBox));
        }

        public override void Format(XmlDocument doc, XmlElement node, object obj)
        {
            base.Format(doc, node, obj);

            XmlElement x = (XmlElement)node.LastChild;
            CheckBox elt = (CheckBox)obj;


            // AutoCheck, Appearance and CheckAlign are read from the CheckBox itself rather than
            // from ButtonBase, so RadioButtonFormatter keeps its own copies of the same three
            // entries.
            XmlFormatter.Append(doc, x, "AutoCheck", elt.AutoCheck);
            XmlFormatter.Append(doc, x, "Appearance", elt.Appearance);
            XmlFormatter.Append(doc, x, "CheckAlign", elt.CheckAlign);
            // Checked is not written separately because CheckState carries it: Checked is true for
            // both the Checked and Indeterminate states.
            XmlFormatter.Append(doc, x, "CheckState", elt.CheckState);
            XmlFormatter.Append(doc, x, "ThreeState", elt.ThreeState);

        }

        public override object Parse(XmlElement elt)
        {
            CheckBox result = (CheckBox)base.Parse(elt);

            foreach (XmlElement item in elt.ChildNodes)
            {


                // XML that lacks any of these children leaves that property at the value the
                // CheckBox has after base.Parse.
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
                    case ("CheckState"):
                        result.CheckState = (CheckState) XmlFormatter.Extract(item, typeof(CheckState));
                        break;
                    case ("ThreeState"):
                        result.ThreeState = (bool) XmlFormatter.Extract(item, typeof(bool));
                        break;
                
                
                }
            }

            return result;
        }
    }

}
