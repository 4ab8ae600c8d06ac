namespace Drareno.Drawing {
	///	<summary>
	///	The border style for text boxes to shown which borders are visible.
	/// <para/>
	/// <see cref="BorderMode.Outside"/>, <see cref="BorderMode.Inside"/>, <see cref="BorderMode.Both"/> and <see cref="BorderMode.Mixed"/> require a "given" style, i.e. are <see cref="BorderMode"/> instead of <see cref="BorderStyle"/>.
	///	</summary>
	///
	public enum BorderStyle {
		None       = 0,
		Horizontal = 1,
		Vertical   = 2,
		Rectangle  = 3,
		Note       = 4,
		Dotted     = 5,
		DropShadow = 6,
		DropShadow2= 7,
		Header     = 8,
		TopLine    = 9
	}

	///	<summary>
	///	The border style for text boxes to shown which borders are visible.
	///	<see cref="Outside"/>, <see cref="Inside"/>, <see cref="Both"/> and <see cref="Mixed"/> require a "given" style, i.e. are <see cref="BorderMode"/> instead of <see cref="BorderStyle"/>.
	///	</summary>
	///
	public enum BorderMode {
		/// <summary>
		/// A default BorderMode is None: no border is drawn.
		/// </summary>
		None    = 0,
		Outside = 1,
		Inside  = 2,
		/// <summary>
		/// Outside and Inside are single bits. Mixed takes the next bit, 4, so it never equals any
		/// combination of them.
		/// </summary>
		Both    = (int)Outside + (int)Inside, // = Outside | Inside.
		Mixed   = 4,                          // some lines drawn outside, others inside:
		Centered    = 8,
		Drawing     = 16,
		Border      = 32,
		ClearBorder = 64,
		Fill        = 128
	}
}
