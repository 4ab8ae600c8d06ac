using System;

namespace Drareno.Drawing {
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
