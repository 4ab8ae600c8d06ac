/*
 * Applies FrameDrawContextFormatter's behaviour, unchanged, to PageDrawContext objects.
 */
namespace Drareno.Pages.Xml
{
	public class PageDrawContextFormatter : Drareno.Pages.Xml.FrameDrawContextFormatter
	{
		#region Constructors
		public PageDrawContextFormatter()
		{
			SetType(typeof(PageDrawContext));
		}
		#endregion Constructors
	}
} //end of root namespace
