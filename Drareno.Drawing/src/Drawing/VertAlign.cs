namespace Drareno.Drawing
{
	/// <summary>
	/// Enum VertAlign
	/// </summary>
	public enum VertAlign
	{
		/// <summary>
		/// Values sit in the 0x10 to 0x30 range, separate from the low bits.
		/// </summary>
		None = 0x00,
		Top = 0x10,
		Middle = 0x20,
		Bottom = 0x30
	}
}
