/*
 * Sets the generic XML formatter base to handle IContainerData objects.
 */
using Drareno.Xml;
using Drareno.Xml.Formatter;

namespace Drareno.Drawing.Xml
{
	public class MContainerDataFormatter : XmlGenericFormatterAbstr
	{
		public MContainerDataFormatter() : base()
		{
			SetType(typeof(IContainerData));
		}
	}			
}
