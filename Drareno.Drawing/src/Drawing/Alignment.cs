using System.ComponentModel;

namespace Drareno.Drawing {
	///	<summary>
	///	A horizontal alignment.
	///	<para/>
	///	Zero-able horizontal alignment, i.e. values that have a known meaning when default-ed to zero.
	/// This also means the default values are <c>None</c> or zero.
	/// 
	/// <seealso cref="VertAlign"/>
	/// <seealso cref="Align"/>
	///	</summary>
	///
	public enum HorAlign {
		/// <summary>
		/// HorAlign uses only bits 0 and 1, leaving the bits above for VertAlign.
		/// </summary>
		None = 0,
		Left   = 1,
		Center = 2,
		Right  = 3
	} 

	///	<summary>
	///	A vertical alignment.
	///	<para/>
	///	Zero-able horizontal alignment, i.e. values that have a known meaning when default-ed to zero.
	/// This also means the default values are <c>None</c> or zero.
	/// 
	/// <seealso cref="HorAlign"/>
	/// <seealso cref="Align"/>
	///	</summary>
	///
	public enum VertAlign {
		None = 0,
		/// <summary>
		/// Shifted by 4, so 16, 32 and 48 never overlap HorAlign's 1 to 3.
		/// </summary>
		Top = (1 << 4),
		Middle = (2 << 4),
		Bottom = (3 << 4)
	}

	///	<summary>
	///	A generic alignment.
	///	<para/>
	///	Zero-able generic alignment, i.e. values that have a known meaning when default-ed to zero.
	/// This also means the default values are <c>None</c> and zero. These enumerated values o can be
	/// de-ored to vertical and horixontal <see cref="VertAlign"/> and <see cref="HorAlign"/> (typecasting),
	///
	///	<seealso cref="VertAlign"/>
	/// <seealso cref="HorAlign"/>
	///	</summary>
	///
	public enum Align {
		None = 0,
		/// <summary>
		/// Single-axis members share the values of HorAlign and VertAlign, so a cast between the
		/// enums keeps its meaning.
		/// </summary>
		Left   = ((int)HorAlign.Left)  ,
		Center = ((int)HorAlign.Center),
		Right  = ((int)HorAlign.Right) ,
		Top    = ((int)VertAlign.Top)   ,
		Middle = ((int)VertAlign.Middle),
		Bottom = ((int)VertAlign.Bottom),
		/// <summary>
		/// Because the bits never overlap, the sum equals a bitwise OR. MiddleRight is 32 + 3 = 35;
		/// masking with 0x0F or 0x30 recovers HorAlign.Right or VertAlign.Middle.
		/// </summary>
		TopLeft      = (int)Top    + (int)HorAlign.Left  ,
		TopCenter    = (int)Top    + (int)HorAlign.Center,
		TopRight     = (int)Top    + (int)HorAlign.Right ,
		MiddleLeft   = (int)Middle + (int)HorAlign.Left  ,
		MiddleCenter = (int)Middle + (int)HorAlign.Center,
		MiddleRight  = (int)Middle + (int)HorAlign.Right ,
		BottomLeft   = (int)Bottom + (int)HorAlign.Left  ,
		BottomCenter = (int)Bottom + (int)HorAlign.Center,
		BottomRight  = (int)Bottom + (int)HorAlign.Right
	}
	
	///	<summary>
	///	A GDI+ IAlignable project specific interface.
	///	</summary>
	///
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public interface IAlignable {
		
		HorAlign HorAlign { get; set; }
		VertAlign VertAlign { get; set; }
		Align Align { get; set; }
	}
}
