namespace Drareno.Services.PrinterOptions
{
	/// <summary>
	/// Helpers to parse and describe output formats.
	/// </summary>
	public class OutputFormatUtil
	{
		/// <summary>Parses a tristate value from its first character.</summary>
		/// <param name="s">The text to be parsed.</param>
		/// <returns>The parsed value, Unknown if not recognized.</returns>
		public static Tristate ParseTristate(string s)
		{
			Tristate result = Tristate.Unknown;
			if (s != null && s.Length > 0)
			{
				// Only the first character counts, so "yes", "y" and "True" all parse as True.
				switch (char.ToLower(s[0]))
				{
					case '1':
					case 't':
					case 'y':
						result = Tristate.True;
						break;
					case '0':
					case 'f':
					case 'n':
						result = Tristate.False;
						break;
				}
			}
			return result;
		}

		/// <summary>Parses an output format from its leading characters.</summary>
		/// <param name="s">The text to be parsed.</param>
		/// <returns>The parsed format, Unknown if not recognized.</returns>
		public static OutputFormat Parse(string s)
		{
			OutputFormat result = OutputFormat.Unknown;
			if (s != null && s.Length > 0)
			{
				switch (char.ToLower(s[0]))
				{
					case 'b':
						result = OutputFormat.BMP;
						break;
					case 'j':
						result = OutputFormat.JPEG;
						break;
					case 't':
						result = OutputFormat.TIFF;
						break;
					case 'e':
						result = OutputFormat.EPS;
						break;
					// 'p' means PDF by default; the second character picks PNG, PS or PCX.
					// Example: "pdf" stays PDF and "png" becomes PNG.
					case 'p':
						result = OutputFormat.PDF;
						if (s.Length > 1)
						{
							switch (char.ToLower(s[1]))
							{
								case 'n':
									result = OutputFormat.PNG;
									break;
								case 's':
									result = OutputFormat.PS;
									break;
								case 'c':
									result = OutputFormat.PCX;
									break;
							}
						}
						break;
				}
			}
			return result;
		}

		private static string FormatIntern(OutputFormat arg)
		{
			// Formats with no description return null, which the callers below replace with the
			// enum name.
			string text = null;
			switch (arg)
			{
				case OutputFormat.PDF:
					text = "Portable Document Format";
					break;
				case OutputFormat.PNG:
					text = "Portable Network Graphics";
					break;
				case OutputFormat.JPEG:
					text = "JPEG File Interchange Format";
					break;
				case OutputFormat.BMP:
					text = "Bitmap";
					break;
				case OutputFormat.PCX:
					text = "Picture Exchange Format";
					break;
				case OutputFormat.TIFF:
					text = "Tagged Image File Format";
					break;
				case OutputFormat.PS:
					text = "Postscript";
					break;
				case OutputFormat.EPS:
					text = "Encapsulated Postscript";
					break;
			}
			return text;
		}

		/// <summary>Returns a human readable name of the format.</summary>
		public static string Format(OutputFormat arg)
		{
			string text = FormatIntern(arg);
			return text != null ? text : arg.ToString();
		}

		/// <summary>Returns a human readable name of the format followed by its short name.</summary>
		public static string FormatLong(OutputFormat arg)
		{
			string text = FormatIntern(arg);
			return text != null ? text + " (" + arg.ToString() + ")" : arg.ToString();
		}

		/// <summary>
		/// The private constructor prevents instances; this class only has static helpers.
		/// </summary>
		private OutputFormatUtil()
		{
		}
	}
}
