using System;

namespace Drareno.Drawing {
	/// <summary>
	/// Unit to choose the format for the number sytle.
	/// </summary>
	///
	public enum Unit {
		/// <summary>
		/// Implicit values are Mm = 0 and Dd = 1. DMS depends on Dd being 1, so reordering here
		/// changes DMS.
		/// </summary>
		Mm , // Millimeters are valid for all devices that have a mm system
		Dd   // Decimal-Degrees are useful for all kind of devices
	} 

	/// <summary>
	/// Unit-prefix to control the unit format for the number style.
	/// </summary>
	///
	public enum UnitPrefix {
		None = 0, // no prefix: "." + round of distance
		Unit = 1, // with unit: "." or "m" + complete distance
		Full = 2, // full info: unit + "-" + complete distance or as distance string is configured: x-y or angle
		SU   = 3, // dito + some units info: m, ° or °ø
		SU2  = 4, // dito + "m" or "m," + "°", "," or ".", "°ø" or "'"
		/// <summary>
		/// Bit 3 plus Dd gives 8 | 1 = 9, clear of the values 0 to 4 above.
		/// </summary>
		DMS  = ((1 << 3) | (int)Drareno.Drawing.Unit.Dd)  // show deg/min/sec as unit with prefix
	} 

	/// <summary>
	/// Scientific number style.
	/// </summary>
	///
	public enum NumberStyle {
		/// <summary>
		/// Fixpoint is 0, the value of an unset style.
		/// </summary>
		Fixpoint , // standard ("12345.67")
		Scientific 
	}

	/// <summary>
	/// A GDI+ INumberFormat project specific interface.
	/// </summary>
	/// <seealso cref="IImageFormat"/>
	///
	public interface INumberFormat {
		Unit Unit { get; set; }
		UnitPrefix Prefix { get; set; }
		NumberStyle NumberStyle { get; set; }
		int FractDigits { get; set; }
	} 
}
