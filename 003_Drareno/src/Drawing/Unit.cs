namespace Drareno.Drawing
{
	/// <summary>
	/// Enum Unit
	/// </summary>
	public enum Unit
	{
		/// <summary>
		/// Sequential values, not flags.
		/// </summary>
		None  = 0,
		Plain = 1,
		Metre = 2,
		Inch  = 3,
		Degree= 4,
	}
}
