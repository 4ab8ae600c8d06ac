/*
 * Sets this XML formatter's target type to SourceLayoutProperties on construction.
 */
using Drareno.Xml.Formatter;
using Drareno.Applic.Xml;
using Drareno.Controls;

namespace Drareno.Controls.Xml
{
	public class SourceLayoutPropsFormatter : ViewPropsFormatter
	{
		public SourceLayoutPropsFormatter()
		{
			SetType(typeof(SourceLayoutProperties));
		}
	}
}
