namespace Drareno.Drawing {
	using System;
	using Drareno.Alias;

	/// <summary>
	/// A TextAtrtrib that convers information about the currently printed page.
	/// </summary>
	public class PageInfoAttrib : TextAttrib, IEvalAliasLeaf {
		/// <summary>
		/// The field
		/// @see PageInfoField
		/// </summary>
		private PageInfoField _field;
		/// <summary>
		/// Parse a field-NAME.
		/// Either the field-NAME can be received or its string-representation
		/// and the string representation can be start-substring of the 
		/// field's name. It's not case-sensitive either.
		/// @see PageInfoField
		/// @param field The name of the field of the field in its complete longform or its shortform
		/// @return The receieved field, or PageInfoField.Unknown when the field can not be received
		/// </summary>
		public static PageInfoField ParsePageInfoField(String field) {
			PageInfoField res=PageInfoField.Unknown;
			// Null or empty input is not parsed and yields Unknown.
			if(field!=null && field.Length>0) {
				try {
					// An exact, case-insensitive name or a numeric string is accepted first;
					// anything else throws and falls through to prefix matching.
					res=(PageInfoField)Enum.Parse(typeof(PageInfoField), field, true);
				} catch(Exception) {
					// Prefix matching returns the first enum value, in declaration order, whose
					// lowercase name starts with the input, so an ambiguous prefix picks the
					// earliest one.
					field=field.ToLower();
					String fieldString;
					foreach(PageInfoField f in Enum.GetValues(typeof(PageInfoField))) {
						fieldString = f.ToString().ToLower();
						if(fieldString.StartsWith(field)) {
							res=f;
							break;									
						}
					}
				}
			}
			return res;
		}
		/// <summary>
		/// @see TextAttrib#TextAttrib()
		/// The default-text to be displayed is "%v"
		/// </summary>
		public PageInfoAttrib() :base("%v") {
			// A new attribute starts with Unknown, which the parser renders as an unknown-field
			// text.
			Clear();
		}
		/// <summary>
		/// @see TextAttrib#TextAttrib(String)
		/// </summary>
		public PageInfoAttrib(String text) :base(text) {
			Clear();
		}
		/// <summary>
		/// @see TextAttrib#TextAttrib(TextAttrib)
		/// </summary>
		public PageInfoAttrib(PageInfoAttrib attrib) :base(attrib) {	
			Field	= attrib.Field;
		}
		/// <summary>
		/// Set the field from which data will be displayed.
		/// @see PageInfoField
		/// </summary>
		public PageInfoField Field  { get { return _field; } set { _field = value; } }
		/// <summary>
		/// Initializes all values
		/// </summary>
		private void Clear() {
			Field    = PageInfoField.Unknown;
		}
		/// <summary>
		/// @see IShapeAttrib#Set(object)
		/// </summary>
		public override void Set(object orig) {
			// The base part is copied even when orig is not a PageInfoAttrib; only the field is
			// then reset.
			base.Set(orig);
			PageInfoAttrib attrib = orig as PageInfoAttrib;
			if(attrib != null) {
				Field  = attrib.Field;
			} else {
				Clear();
			}
		}
		/// <summary>
		/// Returns a copy of the PageInfoAttrib
		/// @see Drareno.Drawing.TextAttrib
		/// </summary>
		public override object Copy() {
			return new PageInfoAttrib(this);
		}
		/// <summary>
		/// @see TextAttrib#formatText(DrawContext)
		/// </summary>
		public override String FormatText(DrawContext dc) {
			if(dc==null) {
				// Without a draw context the raw format text is returned unexpanded.
				return Text;
			} else {
				return new PageInfoFormatParser(dc, this).Format(Text);
			}
		}
		/// <summary>
		/// @see IEvalAliasLeaf#Evaluate(IAlias, object)
		/// </summary>
		public void Evaluate(IAlias root, object context) {
			// The formatted result replaces Text, so the format codes are lost after the first
			// evaluation.
			Text = FormatText(context as DrawContext);
		}
	}
}
