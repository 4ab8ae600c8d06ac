namespace Drareno.PrintViewer.View
{
	/// <summary>
	/// Moves of the page selector within a report.
	/// </summary>
	internal enum PageNav
	{
		FirstPage,
		PrevPage,
		NextPage,
		LastPage
	}
}
