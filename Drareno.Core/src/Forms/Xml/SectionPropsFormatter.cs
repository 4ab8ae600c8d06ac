/*
 * Sets this generic XML formatter's target type to SectionProps on construction.
 */
using Drareno.Controls;
using Drareno.Xml.Formatter;
using Drareno.Forms;

namespace Drareno.Forms.Xml
{
	public class SectionPropsFormatter : XmlGenericFormatterAbstr
	{
		public SectionPropsFormatter()
		{
			SetType(typeof(SectionProps));
		}
	}
}
