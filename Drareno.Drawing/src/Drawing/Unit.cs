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
		/// <summary>
		/// Units of their own: millimetre (a length already in the normalised mm), gon (the
		/// centesimal angle) and gram.
		/// </summary>
		Millimeter = 5,
		Gon   = 6,
		Weight= 7,
	}
}
