/*
 * Formatter whose only setup is passing the ServiceProperties type to SetType in its constructor.
 */
namespace Drareno.Applic.Xml
{
	using Drareno.Xml.Formatter;

	public class ViewPropsFormatter : XmlGenericFormatterAbstr
	{
        public ViewPropsFormatter()
        {
            SetType(typeof(ServiceProperties));
        }
    }
}
