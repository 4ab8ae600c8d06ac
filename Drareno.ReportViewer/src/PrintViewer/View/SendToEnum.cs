namespace Drareno.PrintViewer.View
{
	/// <summary>
	/// What "Send To" hands on, in the order of the settings combo.
	/// </summary>
	public enum SendToEnum
	{
		CurrentPage = 0,
		AllPages    = 1,
		Template    = 2
	}
}
