/*
 * Reuses FrameFormatter, including its Frame type, unchanged except that FormatName reports
 * "ImageFrame".
 */
namespace Drareno.Pages.Xml
{
	public class ImageFrameFormatter : Drareno.Pages.Xml.FrameFormatter
	{
		#region Properties
		public override string FormatName
		{
			get {
				return "ImageFrame";
			}
		}
		#endregion Properties

		#region Constructors
		public ImageFrameFormatter()
		{
		}

		#endregion Constructors
	}
} //end of root namespace
