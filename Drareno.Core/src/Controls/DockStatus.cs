namespace Drareno.Controls
{
	/// <summary>
	/// State of a dockable pane; DockStatusMenuItem cycles through the three in this order.
	/// </summary>
	public enum DockStatus
	{
		Docked,
		Hidden,
		Undocked
	}
}
