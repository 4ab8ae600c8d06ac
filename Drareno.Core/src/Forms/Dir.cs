namespace Drareno
{
	/// <summary>
	/// Compass direction of a border or corner, used for resizing and docking. The first nine
	/// values index DockableForm's resize cursors, so their order is fixed.
	/// </summary>
	public enum Dir
	{
		None,
		NW,
		N,
		NE,
		E,
		SE,
		S,
		SW,
		W,
		Undock
	}
}
