/*
 * Serializes a ContextMenu as the Menu element written by MenuFormatter plus one RightToLeft
 * child, and restores that value on the menu that MenuFormatter.Parse builds.
 */
namespace Drareno.Xml.Formatter.Controls {
	using System.Windows.Forms;
	using System.Xml;
	using Drareno.Xml;
	using Drareno.Xml.Formatter;

	public class ContextMenuFormatter : MenuFormatter {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ContextMenuFormatter() : base() {
			SetType(typeof(ContextMenu));
		}
		public override void Format(XmlDocument doc,XmlElement node,object obj) {
			base.Format(doc,node,obj);
			// Relies on base.Format having appended this menu's element as the last child of node.
			XmlElement self = (XmlElement)node.LastChild;
			ContextMenu menu = (ContextMenu)obj;
			XmlFormatter.Append(doc,self,"RightToLeft",menu.RightToLeft);
		}

		public override object Parse(XmlElement elt) {
			ContextMenu ret = (ContextMenu)base.Parse(elt);
			// This is a second pass over the same children: MenuItems was handled by base.Parse,
			// and any other name is ignored here.
			foreach (XmlElement child in elt.ChildNodes) {
				switch (child.Name) {
					case "RightToLeft":
						ret.RightToLeft = (RightToLeft)XmlFormatter.Extract(child,typeof(RightToLeft));
						break;
				}
			}
			return ret;
		}
	}
}
