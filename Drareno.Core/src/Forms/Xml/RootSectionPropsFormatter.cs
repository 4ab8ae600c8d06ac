/*
 * Sets this XML formatter's target type to RootSectionProps on construction.
 */
using Drareno.Xml.Formatter;
using Drareno.Applic.Xml;
using Drareno.Forms;

namespace Drareno.Forms.Xml
{
	public class RootSectionPropsFormatter : ViewPropsFormatter
	{
		public RootSectionPropsFormatter()
		{
			SetType(typeof(RootSectionProps));
		}
	}
}
