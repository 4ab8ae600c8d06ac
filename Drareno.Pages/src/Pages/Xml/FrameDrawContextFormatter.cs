/*
 * Applies the inherited DrawContextFormatter reading and writing, unchanged, to FrameDrawContext
 * objects.
 */
namespace Drareno.Pages.Xml
{
	public class FrameDrawContextFormatter : Drareno.Drawing.Xml.DrawContextFormatter
	{
		#region Constructors
		public FrameDrawContextFormatter()
		{
			SetType(typeof(FrameDrawContext));
		}
		#endregion Constructors
	}
} //end of root namespace
