/*
 * Adds the properties shared by text boxes to what ControlFormatter writes: ten children named
 * after the properties, each read back by name onto the control returned by
 * ControlFormatter.Parse. TextBoxFormatter and RichTextBoxFormatter build on this class by calling
 * its Format and Parse first. The values written here are therefore already set when their own
 * values are applied.
 */
namespace Drareno.Xml.Formatter.Controls {
	using System.Windows.Forms;
	using System.Xml;

	public class TextBoxBaseFormatter : ControlFormatter {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TextBoxBaseFormatter() : base() {
			SetType(typeof(TextBoxBase));
		}
		public override void Format(XmlDocument doc,XmlElement node,object obj) {
			base.Format(doc,node,obj);
			// Depends on ControlFormatter.Format having appended this control's element as node's
			// last child.
			XmlElement self = (XmlElement)node.LastChild;
			TextBoxBase text = (TextBoxBase)obj;
			XmlFormatter.Append(doc,self,"AcceptsTab",text.AcceptsTab);
			XmlFormatter.Append(doc,self,"AutoSize",text.AutoSize);
			XmlFormatter.Append(doc,self,"BorderStyle",text.BorderStyle);
			XmlFormatter.Append(doc,self,"HideSelection",text.HideSelection);
			XmlFormatter.Append(doc,self,"MaxLength",text.MaxLength);
			XmlFormatter.Append(doc,self,"Multiline",text.Multiline);
			XmlFormatter.Append(doc,self,"ReadOnly",text.ReadOnly);
			// SelectionLength is written before SelectionStart, and Parse applies children in
			// document order, so for output of Format the length is restored before the start.
			XmlFormatter.Append(doc,self,"SelectionLength",text.SelectionLength);
			XmlFormatter.Append(doc,self,"SelectionStart",text.SelectionStart);
			XmlFormatter.Append(doc,self,"WordWrap",text.WordWrap);
		}
		public override object Parse(XmlElement elt) {
			TextBoxBase ret = (TextBoxBase)base.Parse(elt);
			// Children are handled in the order they appear. Names this class does not know, such
			// as those written by derived formatters, fall through the switch and are left to
			// them.
			foreach (XmlElement child in elt.ChildNodes) {
				switch (child.Name) {
					case "AcceptsTab":
						ret.AcceptsTab = (bool)XmlFormatter.Extract(child,typeof(bool));
						break;
					case "AutoSize":
						ret.AutoSize = (bool)XmlFormatter.Extract(child,typeof(bool));
						break;
					case "BorderStyle":
						ret.BorderStyle = (BorderStyle)XmlFormatter.Extract(child,typeof(BorderStyle));
						break;
					case "HideSelection":
						ret.HideSelection = (bool)XmlFormatter.Extract(child,typeof(bool));
						break;
					case "MaxLength":
						ret.MaxLength = (int)XmlFormatter.Extract(child,typeof(int));
						break;
					case "Multiline":
						ret.Multiline = (bool)XmlFormatter.Extract(child,typeof(bool));
						break;
					case "ReadOnly":
						ret.ReadOnly = (bool)XmlFormatter.Extract(child,typeof(bool));
						break;
					case "SelectionLength":
						ret.SelectionLength = (int)XmlFormatter.Extract(child,typeof(int));
						break;
					case "SelectionStart":
						ret.SelectionStart = (int)XmlFormatter.Extract(child,typeof(int));
						break;
					case "WordWrap":
						ret.WordWrap = (bool)XmlFormatter.Extract(child,typeof(bool));
						break;
				}
			}
			return ret;
		}
	}
}
