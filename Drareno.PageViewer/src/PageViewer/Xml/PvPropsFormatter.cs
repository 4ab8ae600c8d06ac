/*
 * Sets up the inherited view-properties formatter for the PageViewerProperties type when it is
 * constructed.
 */
namespace Drareno.PageViewer.Xml
{
	using Drareno.Applic.Xml;
	using Drareno.PageViewer.View;
	using Drareno.Util;
	
	public class PvPropsFormatter : ViewPropsFormatter
	{
		public PvPropsFormatter()
		{
			SetType(typeof(PageViewerProperties));
		}
	}
}
