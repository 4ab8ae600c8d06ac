/*
 * The base constructor first sets ServiceProperties; this one then calls SetType again with
 * DockableForm.Properties.
 */
namespace Drareno.Forms.Xml 
{
	using Drareno.Xml.Formatter;
	using Drareno.Applic.Xml;
	using Drareno.Forms;

	public class DefaultPropsFormatter : ViewPropsFormatter
	{
		public DefaultPropsFormatter()
		{
			SetType(typeof(DockableForm.Properties));
		}
	}
}
