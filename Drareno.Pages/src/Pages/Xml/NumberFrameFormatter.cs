/*
 * Reuses FrameFormatter, including its Frame type, unchanged except that FormatName reports
 * "NumberFrame".
 */
namespace Drareno.Pages.Xml
{
	public class NumberFrameFormatter : Drareno.Pages.Xml.FrameFormatter
	{
		#region Properties
		public override string FormatName
		{
			get {
				return "NumberFrame";
			}
		}
		#endregion Properties

		#region Constructors
		public NumberFrameFormatter()
		{
		}
		#endregion Constructors
	}
} //end of root namespace
