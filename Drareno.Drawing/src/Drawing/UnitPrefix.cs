namespace Drareno.Drawing
{
	/// <summary>
	/// Enum Prefix
	/// </summary>
	public enum UnitPrefix
	{
		/// <summary>
		/// Ordered from largest to smallest prefix, with None meaning no prefix.
		/// </summary>
		None  = 0,
		Exa   = 1,
		Peta  = 2,
		Tera  = 3,
		Giga  = 4,
		Mega  = 5,
		Kilo  = 6,
		Hecto = 7,
		Deca  = 8,
		Deci  = 9,
		Centi = 10,
		Milli = 11,
		Micro = 12,
		Nano  = 13,
		Pico  = 14,
		Femto = 15,
		Atto  = 16,
	}//end enum Prefix
}//end namespace Drareno.Drawing
