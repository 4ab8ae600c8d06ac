/*
 * Carries the numeric settings of a NumericUpDown: its display format (DecimalPlaces, Hexadecimal,
 * ThousandsSeparator), its stepping and range (Increment, Minimum, Maximum) and the current Value.
 * Format appends them to the element made by the UpDownBase chain. Parse assigns them in the order
 * the children appear, which for XML written by Format means the range is set before Value.
 */
using System.Xml;
using System.Windows.Forms;

namespace Drareno.Xml.Formatter.Controls
{
    public class NumericUpDownFormatter : UpDownBaseFormatter
    {
        public NumericUpDownFormatter()
        {
            this.SetType(typeof(NumericUpDown));
        }
        public override void Format(XmlDocument doc, XmlElement node, object obj)
        {
            base.Format(doc, node, obj);

            XmlElement x = (XmlElement)node.LastChild;
            NumericUpDown elt = (NumericUpDown)obj;


            XmlFormatter.Append(doc, x, "DecimalPlaces", elt.DecimalPlaces);
            XmlFormatter.Append(doc, x, "Hexadecimal", elt.Hexadecimal);
            // Increment, Maximum, Minimum and Value are read back with typeof(decimal) and unboxed
            // as decimal, so the stored form must convert to that exact type.
            XmlFormatter.Append(doc, x, "Increment", elt.Increment);
            XmlFormatter.Append(doc, x, "Maximum", elt.Maximum);
            XmlFormatter.Append(doc, x, "Minimum", elt.Minimum);
            XmlFormatter.Append(doc, x, "ThousandsSeparator", elt.ThousandsSeparator);
            // Value goes last so that on load the control already has its saved range, since Value
            // must lie within Minimum..Maximum. With the default range 0..100, a saved Maximum of
            // 200 and Value of 150 load only because Maximum is applied first.
            XmlFormatter.Append(doc, x, "Value", elt.Value);
        }
        public override object Parse(XmlElement elt)
        {
            NumericUpDown result = (NumericUpDown)base.Parse(elt);

            foreach (XmlElement item in elt.ChildNodes)
            {
                switch (item.Name)
                {
                    case "DecimalPlaces":
                        result.DecimalPlaces = (int)XmlFormatter.Extract(item, typeof(int));
                        break;
                    case "Hexadecimal":
                        result.Hexadecimal = (bool)XmlFormatter.Extract(item, typeof(bool));
                        break;
                    case "Increment":
                        result.Increment = (decimal)XmlFormatter.Extract(item, typeof(decimal));
                        break;
                    case "Maximum":
                        result.Maximum = (decimal)XmlFormatter.Extract(item, typeof(decimal));
                        break;
                    case "Minimum":
                        result.Minimum = (decimal)XmlFormatter.Extract(item, typeof(decimal));
                        break;
                    case "ThousandsSeparator":
                        result.ThousandsSeparator = (bool)XmlFormatter.Extract(item, typeof(bool));
                        break;
                    // If a Value child comes before Maximum or Minimum in hand-edited XML, it is
                    // checked against whatever range the control has at that moment.
                    case "Value":
                        result.Value = (decimal)XmlFormatter.Extract(item, typeof(decimal));
                        break;
                }
            }


            return result;
        }
    }


}
