/*
 * Holds the element and attribute names of the drawing XML as string constants, so that writers
 * and readers use one identical spelling.
 */
namespace Drareno.Drawing.Xml
{
	/// <summary>
	/// Element and attribute names the drawing formatters write and read. Each value equals its
	/// name; they are const, since the parsers switch on them.
	/// </summary>
	public class FormatQual
	{
		/// <summary>
		/// XML names are case-sensitive, so changing a value here means it no longer matches names
		/// in files written before the change. Because these are const, the value is compiled into
		/// every assembly that uses it.
		/// </summary>
		public const string AliasKey    = "AliasKey";
		public const string Align       = "Align";
		public const string Brush       = "Brush";
		public const string BrushRef    = "BrushRef";
		public const string Clip        = "Clip";
		public const string Color       = "Color";
		public const string Expression  = "Expression";
		public const string Filled      = "Filled";
		public const string Flags       = "Flags";
		public const string Font        = "Font";
		public const string Format      = "Format";
		public const string FractDigits = "FractDigits";
		public const string Image       = "Image";
		public const string ImageAlign  = "ImageAlign";
		public const string ImageRef    = "ImageRef";
		public const string ImageScale  = "ImageScale";
		public const string Key         = "Key";
		public const string MarkerId    = "MarkerId";
		public const string Number      = "Number";
		public const string NumberStyle = "NumberStyle";
		public const string Path        = "Path";
		public const string Pen         = "Pen";
		public const string PenRef      = "PenRef";
		public const string Prefix      = "Prefix";
		public const string Ref         = "Ref";
		public const string Scale       = "Scale";
		public const string Text        = "Text";
		public const string TextColor   = "TextColor";
		public const string TextStyle   = "TextStyle";
		public const string TrailSpaces = "TrailSpaces";
		public const string Unit        = "Unit";
		public const string Value       = "Value";
		public const string Vertical    = "Vertical";
		public const string Visible     = "Visible";
		public const string Wrap        = "Wrap";

		/// <summary>
		/// The private constructor keeps the class from being created; it only holds constants.
		/// </summary>
		private FormatQual()
		{
		}
	}
}
