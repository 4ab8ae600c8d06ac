/*
 * Extends TextBoxBaseFormatter for RichTextBox. After the control and text-box properties, sixteen
 * rich-text settings are written as named children and read back by name onto the control built by
 * base.Parse. Many of them are Selection properties, which describe the range currently selected
 * in the control. Their written values therefore come from the selection at format time, and the
 * parsed values are applied to whatever range is selected when each is set.
 */
namespace Drareno.Xml.Formatter.Controls {
	using System.Drawing;
	using System.Windows.Forms;
	using System.Xml;
	using Drareno.Xml;

	public class RichTextBoxFormatter : TextBoxBaseFormatter {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public RichTextBoxFormatter() : base() {
			SetType(typeof(RichTextBox));		
		}
		public override void Format(XmlDocument doc,XmlElement node,object obj) {
			base.Format(doc,node,obj);
			// TextBoxBaseFormatter.Format appended this control's element last, so LastChild is
			// where the rich-text settings go, after the base ones.
			XmlElement self = (XmlElement)node.LastChild;
			RichTextBox rich = (RichTextBox)obj;
			XmlFormatter.Append(doc,self,"BulletIndent",rich.BulletIndent);
			XmlFormatter.Append(doc,self,"DetectUrls",rich.DetectUrls);
			XmlFormatter.Append(doc,self,"RightMargin",rich.RightMargin);
			// RichTextBox uses its own RichTextBoxScrollBars type, so this ScrollBars child holds
			// a different enum than the one TextBoxFormatter writes. Parse extracts it as
			// RichTextBoxScrollBars to match.
			XmlFormatter.Append(doc,self,"ScrollBars",rich.ScrollBars);
			XmlFormatter.Append(doc,self,"SelectionAlignment",rich.SelectionAlignment);
			XmlFormatter.Append(doc,self,"SelectionBullet",rich.SelectionBullet);
			XmlFormatter.Append(doc,self,"SelectionCharOffset",rich.SelectionCharOffset);
			XmlFormatter.Append(doc,self,"SelectionColor",rich.SelectionColor);
			XmlFormatter.Append(doc,self,"SelectionFont",rich.SelectionFont);
			XmlFormatter.Append(doc,self,"SelectionHangingIndent",rich.SelectionHangingIndent);
			XmlFormatter.Append(doc,self,"SelectionIndent",rich.SelectionIndent);
			XmlFormatter.Append(doc,self,"SelectionProtected",rich.SelectionProtected);
			XmlFormatter.Append(doc,self,"SelectionRightIndent",rich.SelectionRightIndent);
			XmlFormatter.Append(doc,self,"SelectionTabs",rich.SelectionTabs);
			XmlFormatter.Append(doc,self,"ShowSelectionMargin",rich.ShowSelectionMargin);
			XmlFormatter.Append(doc,self,"ZoomFactor",rich.ZoomFactor);
		}
		public override object Parse(XmlElement elt) {
			// base.Parse has already applied TextBoxBase children such as SelectionStart and
			// SelectionLength, so the Selection values below land on that restored range.
			RichTextBox ret = (RichTextBox)base.Parse(elt);
			foreach (XmlElement child in elt.ChildNodes) {
				switch (child.Name) {
					case "BulletIndent":
						ret.BulletIndent = (int)XmlFormatter.Extract(child,typeof(int));
						break;
					case "DetectUrls":
						ret.DetectUrls = (bool)XmlFormatter.Extract(child,typeof(bool));
						break;
					case "RightMargin":
						ret.RightMargin = (int)XmlFormatter.Extract(child,typeof(int));
						break;
					case "ScrollBars":
						ret.ScrollBars = (RichTextBoxScrollBars)XmlFormatter.Extract(child,typeof(RichTextBoxScrollBars));
						break;
					case "SelectionAlignment":
						ret.SelectionAlignment = (HorizontalAlignment)XmlFormatter.Extract(child,typeof(HorizontalAlignment));
						break;
					case "SelectionBullet":
						ret.SelectionBullet = (bool)XmlFormatter.Extract(child,typeof(bool));
						break;
					case "SelectionCharOffset":
						ret.SelectionCharOffset = (int)XmlFormatter.Extract(child,typeof(int));
						break;
					case "SelectionColor":
						ret.SelectionColor = (Color)XmlFormatter.Extract(child,typeof(Color));
						break;
					case "SelectionFont":
						ret.SelectionFont = (Font)XmlFormatter.Extract(child,typeof(Font));
						break;
					case "SelectionHangingIndent":
						ret.SelectionHangingIndent = (int)XmlFormatter.Extract(child,typeof(int));
						break;
					case "SelectionIndent":
						ret.SelectionIndent = (int)XmlFormatter.Extract(child,typeof(int));
						break;
					case "SelectionProtected":
						ret.SelectionProtected = (bool)XmlFormatter.Extract(child,typeof(bool));
						break;
					case "SelectionRightIndent":
						ret.SelectionRightIndent = (int)XmlFormatter.Extract(child,typeof(int));
						break;
					case "SelectionTabs":
						// SelectionTabs is an array of tab positions, so it is extracted as int[]
						// rather than a single value.
						ret.SelectionTabs = (int[])XmlFormatter.Extract(child,typeof(int[]));
						break;
					case "ShowSelectionMargin":
						ret.ShowSelectionMargin = (bool)XmlFormatter.Extract(child,typeof(bool));
						break;
					case "ZoomFactor":
						// ZoomFactor is a float, unlike the integer margins and indents above.
						ret.ZoomFactor = (float)XmlFormatter.Extract(child,typeof(float));
						break;
				}
			}
			return ret;
		}
	}
}
