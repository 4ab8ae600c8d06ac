namespace Drareno.Drawing {
	/// <summary>
	/// A GDI+ IImageFormat project specific interface.
	/// </summary>
	/// <seealso cref="INumberFormat"/>
	///
	public interface IImageFormat {
		/// <summary>
		/// An unset ImageAlign reads as None, the 0 member.
		/// </summary>
		ImageAlign ImageAlign { get; set; }
		float ImageScale { get; set; }
	}
}
