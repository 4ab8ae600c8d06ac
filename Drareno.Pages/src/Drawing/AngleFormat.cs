namespace Drareno.Drawing
{
	/// <summary>
	/// Define constants that determine how the choordinates
	/// are formatted in the position dialog.
	/// </summary>
	public enum  AngleFormat
	{
		/// <summary>
		/// No format at all.
		/// </summary>
		None,

		/// <summary>
		/// Format is value in degrees as decimal number.
		/// </summary>
		Decimal,

		/// <summary>
		/// Format is value in degrees, minutes and secondes as decimal number.
		/// </summary>
		DegMinSec,

		/// <summary>
		/// Format is value in degrees and minutes as decimal number.
		/// </summary>
		DegMin,

		/// <summary>
		/// Format is value in degrees as decimal number.
		/// </summary>
		Deg
	}
}
