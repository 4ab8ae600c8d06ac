namespace Drareno.Pages
{
	/// <summary>
	/// Edit modes of a table frame. Clicking cycles through the first KeyCycleLength modes;
	/// Cells is set by selecting cells with the mouse or the keyboard, ByText edits like Item.
	/// </summary>
	public sealed class EditModes
	{
		public const int ByShape = 0;
		public const int Frame = 1;
		public const int Item = 2;
		public const int Row = 3;
		public const int Column = 4;
		public const int Table = 5;
		public const int Cells = 6;
		public const int ByText = 7;

		public const int KeyCycleLength = 6;

		EditModes()
		{
		}
	}
}
