/*
 * Formats and parses Page objects exactly as PageBaseFormatter does.
 */
namespace Drareno.Pages.Xml
{
	public class PageFormatter : Drareno.Pages.Xml.PageBaseFormatter
	{
		#region Constructors
		public PageFormatter()
		{
			SetType( typeof(Page) );
		}
		#endregion Constructors
	}
} //end of root namespace
