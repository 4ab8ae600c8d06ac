using Drareno.Controls.Design;

namespace Drareno.Drawing
{
	/// <summary>
	/// Enum TextStyle
	/// </summary>
	[System.Flags]
	[System.ComponentModel.Editor(typeof(Drareno.Controls.Design.TextStyleEditor),
		typeof(System.Drawing.Design.UITypeEditor))]
	public enum TextStyle
	{
		/// <summary>
		/// Flags combine with bitwise OR; All (0xff) sets all eight style bits.
		/// </summary>
		None    = 0x0,
		Solid   = 0x1,
		Hollow  = 0x2, 
		Outlined= 0x4,
		Shadow  = 0x8, 
		Emboss  = 0x10,
		Engrave = 0x20,
		Block   = 0x40,
		Hatch   = 0x80,
		All     = 0xff,
	}// end enum TextStyle
}//end namespace Drareno.Drawing
