namespace Drareno.Pages.Xml
{
	public class TextFrameFormatter : Drareno.Pages.Xml.FrameFormatter
	{
		#region Properties
		/// <summary>
		/// Only the element name changes. The handled type stays as FrameFormatter sets it.
		/// </summary>
		public override string FormatName
		{
			get {
				return "TextFrame";
			}
		}
		#endregion Properties

		#region Constructors
		public TextFrameFormatter()
		{
		}
		#endregion Constructors
	}
} //end of root namespace
