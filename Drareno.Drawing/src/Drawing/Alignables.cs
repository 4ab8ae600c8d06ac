namespace Drareno.Drawing {
	///	<summary>
	///	Alignment and text format of an attribute or of a context that supplies them as defaults.
	///	</summary>
	///
	public interface ITextAlignable : IAlignable, ITextFormat {
	}

	///	<summary>
	///	Alignment and image format (image alignment and scale).
	///	</summary>
	///
	public interface IImageAlignable : IAlignable, IImageFormat {
	}

	///	<summary>
	///	Text alignment and format plus the number format (unit, prefix, style, digits).
	///	</summary>
	///
	public interface INumberAlignable : ITextAlignable, INumberFormat {
	}

	///	<summary>
	///	All of text, image and number alignment and format, as frames and table entries hand them
	///	on to the attributes they draw.
	///	</summary>
	///
	public interface IFullAlignable : ITextAlignable, IImageAlignable, INumberAlignable {
	}
}
