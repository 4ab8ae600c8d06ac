/*
 * Extends TextBoxBaseFormatter for TextBox with five more children: AcceptsReturn,
 * CharacterCasing, PasswordChar, ScrollBars and TextAlign. They are written after the base
 * properties and restored by name on the TextBox built by base.Parse.
 */
namespace Drareno.Xml.Formatter.Controls {
	using System.Windows.Forms;
	using System.Xml;
	using Drareno.Xml;

	public class TextBoxFormatter : TextBoxBaseFormatter {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TextBoxFormatter() : base() {
			SetType(typeof(TextBox));
		}
		public override void Format(XmlDocument doc,XmlElement node,object obj) {
			base.Format(doc,node,obj);
			XmlElement self = (XmlElement)node.LastChild;
			TextBox text = (TextBox)obj;
			XmlFormatter.Append(doc,self,"AcceptsReturn",text.AcceptsReturn);
			XmlFormatter.Append(doc,self,"CharacterCasing",text.CharacterCasing);
			XmlFormatter.Append(doc,self,"PasswordChar",text.PasswordChar);
			// TextBox uses the ScrollBars enum, while RichTextBoxFormatter writes a child of the
			// same name with a different type.
			XmlFormatter.Append(doc,self,"ScrollBars",text.ScrollBars);
			XmlFormatter.Append(doc,self,"TextAlign",text.TextAlign);
		}
		public override object Parse(XmlElement elt) {
			TextBox ret = (TextBox)base.Parse(elt);
			foreach (XmlElement child in elt.ChildNodes) {
				switch (child.Name) {
					case "AcceptsReturn":
						ret.AcceptsReturn = (bool)XmlFormatter.Extract(child,typeof(bool));
						break;
					case "CharacterCasing":
						ret.CharacterCasing = (CharacterCasing)XmlFormatter.Extract(child,typeof(CharacterCasing));
						break;
					case "PasswordChar":
						// PasswordChar is extracted as a char, the same type Format passes to
						// Append.
						ret.PasswordChar = (char)XmlFormatter.Extract(child,typeof(char));
						break;
					case "ScrollBars":
						ret.ScrollBars = (ScrollBars)XmlFormatter.Extract(child,typeof(ScrollBars));
						break;
					case "TextAlign":
						ret.TextAlign = (HorizontalAlignment)XmlFormatter.Extract(child,typeof(HorizontalAlignment));
						break;
				}
			}
			return ret;
		}
	}
}
