/*
 * Handles FrameShapeCollection objects using the inherited IListFormatter behaviour, changing only
 * the type.
 */
namespace Drareno.Pages.Xml
{
	public class FrameCollFormatter : Drareno.Xml.Formatter.Collections.IListFormatter
	{
		#region Constructors
		public FrameCollFormatter()
		{
			SetType(typeof(FrameShapeCollection));
		}
		#endregion Constructors
	}
} //end of root namespace
