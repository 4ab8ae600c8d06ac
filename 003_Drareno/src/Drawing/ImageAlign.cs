namespace Drareno.Drawing {
	/// <summary>
	/// Image alignment relative to test origin.
	/// </summary>
	///
	public enum ImageAlign {
		/// <summary>
		/// west of text.
		/// </summary>
		West  = 0, 

		/// <summary>
		/// east of text
		/// </summary>
		East  = 1, 

		/// <summary>
		/// north of text.
		/// </summary>
		North = 2, 

		/// <summary>
		/// south of text.
		/// </summary>
		South = 3
	}

	/// <summary>
	/// A GDI+ IImageFormat project specific interface.
	/// </summary>
	/// <seealso cref="INumberFormat"/>
	///
	public interface IImageFormat {
		/// <summary>
		/// An unset ImageAlign reads as West, the 0 member.
		/// </summary>
		ImageAlign ImageAlign { get; set; }
		float ImageScale { get; set; }
	}
}
