namespace Drareno.Drawing {
	using System;
	/// <summary>
	/// Takes a TextAttrib and parses its formatting. The formatting takes
	/// place as described in TextFormatParser and doesn't know of any format-
	/// parameter.
	/// The format-parameter are:<p>
	/// %v = PageInfoAttrib.Value</p>
	/// %f = PageInfoAttrib.Field</p>
	/// </summary>
	/// <seealso cref="TextFormatParser"/>
	public class PageInfoFormatParser : TextFormatParser {
		/// <summary>
		/// The Field
		/// @see PageInfoAttrib#Field
		/// </summary>
		private PageInfoField _field;
		/// <summary>
		/// The Value
		/// @see PageInfoAttrib#Value
		/// </summary>
		private String       _val;
		/// <summary>
		/// Creates a new
		/// </summary>
		public PageInfoFormatParser(DrawContext dc, Drareno.Drawing.PageInfoAttrib attrib) :base(dc, attrib) {
			// This text stays when the context holds no page under "Root.Page".
			_val = "<page not found>";
			_field = attrib.Field;
			// The page is looked up on every construction, so each format call reflects the page
			// currently being drawn.
			IPage page = dc["Root.Page"] as IPage;
			if(page!=null) {
				PaperInfo paperInfo = page.PaperInfo;
				Drareno.Drawing.PageInfo pageInfo = page.PageInfo;
				switch(_field) {
					case PageInfoField.PageNumber:
						_val = page.PageNumber.ToString();
						break;
					case PageInfoField.PaperFormat:
						_val = paperInfo.PaperFormat.ToString();
						break;
					case PageInfoField.PageOrientation:
						_val = paperInfo.Orientation.ToString();
						break;
					case PageInfoField.FileName:
						_val = pageInfo.FileName; 
						break;
					case PageInfoField.ArchiveName:
						_val = pageInfo.ArchiveName;
						break;
					case PageInfoField.ShortName:
                        _val = pageInfo.ShortName;
                        break;
					case PageInfoField.FullName:
                        _val = pageInfo.Name;
						break;
					case PageInfoField.UserName:
                        _val = pageInfo.UserName;
						break;
					case PageInfoField.MachineName:
                        _val = pageInfo.MachineName;
						break;
					case PageInfoField.CreationTime:
						_val = pageInfo.CreationTime;
						break;
					case PageInfoField.Version:
						_val = pageInfo.Version;
						break;
					case PageInfoField.MaxPageNumber:
						// The highest page number comes from the context entry "Max", not from the
						// page itself.
						object num = dc["Max"];
						// A missing "Max" entry is shown as question marks rather than an empty
						// text.
						_val = num != null ? num.ToString() : "???";
						break;
					default:
						// Unknown and any field without its own case end up here.
						_val = "<unknown field>";
						break;
				}
			}
		}
		/// <summary>
		/// @see TextFormatParser.GetValue()
		/// </summary>
		protected override String GetValue() {
			return _val;
		}
		/// <summary>
		/// @see TextFormatParser#GetField()
		/// </summary>
		protected override String GetField() {
			return _field.ToString();
		}
	}
}
