/*
 * Extends MenuFormatter for MainMenu. Format adds one RightToLeft child after the menu items
 * written by the base class, and Parse reads that child back onto the menu the base builds.
 */
namespace Drareno.Xml.Formatter.Controls {
	using System.Windows.Forms;
	using System.Xml;
	using Drareno.Xml;

	public class MainMenuFormatter : MenuFormatter {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MainMenuFormatter() : base() {
			SetType(typeof(MainMenu));
		}
		public override void Format(XmlDocument doc,XmlElement node,object obj) {
			base.Format(doc,node,obj);
			// The base call must append the element first, so LastChild is this menu's element.
			XmlElement self = (XmlElement)node.LastChild;
			MainMenu menu = (MainMenu)obj;
			XmlFormatter.Append(doc,self,"RightToLeft",menu.RightToLeft);
		}

		public override object Parse(XmlElement elt) {
			MainMenu ret = (MainMenu)base.Parse(elt);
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
