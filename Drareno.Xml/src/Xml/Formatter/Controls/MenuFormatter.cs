/*
 * Writes a Menu's items under a MenuItems child, formatting each one through XmlFormatter.Format.
 * Parse adds each parsed item back in document order. The derived menu formatters call these
 * methods first to handle their items.
 */
namespace Drareno.Xml.Formatter.Controls {
	using System.Windows.Forms;
	using System.Xml;
	using Drareno.Xml;
	using Drareno.Xml.Formatter;

	public class MenuFormatter : XmlFormatterAbstr {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MenuFormatter() : base() {
			SetType(typeof(Menu));
		}
		public override void Format(XmlDocument doc,XmlElement node,object obj) {
			base.Format(doc,node,obj);
			XmlElement self = (XmlElement)node.LastChild;
			Menu menu = (Menu)obj;
			// An empty menu gets no MenuItems element, so Parse adds nothing for it.
			if (menu.MenuItems.Count > 0) {
				XmlElement items = doc.CreateElement("MenuItems");
				self.AppendChild(items);
				foreach (MenuItem item in menu.MenuItems) {
					XmlFormatter.Format(doc,items,item);
				}
			}
		}

		public override object Parse(XmlElement elt) {
			Menu ret = (Menu)base.Parse(elt);
			foreach (XmlElement child in elt.ChildNodes) {
				switch (child.Name) {
					case "MenuItems":
						// Every child of MenuItems must parse to a MenuItem, or the cast throws.
						foreach (XmlElement itemElt in child.ChildNodes) {
							MenuItem item = (MenuItem)XmlFormatter.Parse(itemElt);
							ret.MenuItems.Add(item);
						}
						break;
				}
			}
			return ret;
		}
	}
}
