/*
 * Registers FrameFormatter's XML handling, unchanged, for DockedFrame objects.
 */
namespace Drareno.Pages.Xml
{
	public class DockedFrameFormatter : Drareno.Pages.Xml.FrameFormatter
	{
		#region Constructors
		public DockedFrameFormatter()
		{
			SetType(typeof(DockedFrame));
		}
		#endregion Constructors
	}
} //end of root namespace
