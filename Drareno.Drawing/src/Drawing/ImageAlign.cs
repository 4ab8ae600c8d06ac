namespace Drareno.Drawing
{
	/// <summary>
	/// Enum ImageAlign
	/// </summary>
	public enum ImageAlign
	{
		/// <summary>
		/// Values step by 0x100 and are distinct modes, not combinable flags.
		/// </summary>
		None = 0x0000,
		Maximized = 0x100,
		Stretched = 0x200,
		Tiled     = 0x300,
		Brick  =    0x400,
		FlipX     = 0x500,
		FlipY     = 0x600,
		FlipXY    = 0x700,
		Plain     = 0x800
	}

}//end namespace Drareno.Drawing
