/*
 * Serializes a MenuItem. MenuFormatter first writes its sub-items under MenuItems, then thirteen
 * item properties follow as children named after the properties. Parse first lets MenuFormatter
 * build the item and attach its sub-items, then sets each property whose child it finds. Because
 * this class derives from MenuFormatter, an item's own sub-items are written and read through the
 * same base methods as any menu's.
 */
namespace Drareno.Xml.Formatter.Controls {
	using System;
	using System.Windows.Forms;
	using System.Xml;
	using Drareno.Xml;

	public class MenuItemFormatter : MenuFormatter {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MenuItemFormatter() : base() {
			SetType(typeof(MenuItem));
		}
		public override void Format(XmlDocument doc,XmlElement node,object obj) {
			base.Format(doc,node,obj);
			// The base call leaves this item's element as node's last child, already holding any
			// MenuItems element, so the property children come after the sub-items.
			XmlElement self = (XmlElement)node.LastChild;
			MenuItem menu = (MenuItem)obj;
			XmlFormatter.Append(doc,self,"BarBreak",menu.BarBreak);
			XmlFormatter.Append(doc,self,"Break",menu.Break);
			XmlFormatter.Append(doc,self,"Checked",menu.Checked);
			XmlFormatter.Append(doc,self,"DefaultItem",menu.DefaultItem);
			XmlFormatter.Append(doc,self,"Enabled",menu.Enabled);
			XmlFormatter.Append(doc,self,"Index",menu.Index);
			XmlFormatter.Append(doc,self,"MergeOrder",menu.MergeOrder);
			XmlFormatter.Append(doc,self,"MergeType",menu.MergeType);
			XmlFormatter.Append(doc,self,"RadioCheck",menu.RadioCheck);
			XmlFormatter.Append(doc,self,"Shortcut",menu.Shortcut);
			XmlFormatter.Append(doc,self,"ShowShortcut",menu.ShowShortcut);
			XmlFormatter.Append(doc,self,"Text",menu.Text);
			XmlFormatter.Append(doc,self,"Visible",menu.Visible);
		}

		public override object Parse(XmlElement elt) {
			// Sub-items are already attached by base.Parse; the loop below applies the properties
			// in document order and skips MenuItems and any unknown name.
			MenuItem ret = (MenuItem)base.Parse(elt);
			foreach (XmlElement child in elt.ChildNodes) {
				switch (child.Name) {
					case "BarBreak":
						// Each case converts the child with XmlFormatter.Extract to the property's
						// type and casts it. If a child is absent, that property keeps the value
						// it had on the object base.Parse returned.
						ret.BarBreak = (bool)XmlFormatter.Extract(child,typeof(bool));
						break;
					case "Break":
						ret.Break = (bool)XmlFormatter.Extract(child,typeof(bool));
						break;
					case "Checked":
						ret.Checked = (bool)XmlFormatter.Extract(child,typeof(bool));
						break;
					case "DefaultItem":
						ret.DefaultItem = (bool)XmlFormatter.Extract(child,typeof(bool));
						break;
					case "Enabled":
						ret.Enabled = (bool)XmlFormatter.Extract(child,typeof(bool));
						break;
					case "Index":
						ret.Index = (int)XmlFormatter.Extract(child,typeof(int));
						break;
					case "MergeOrder":
						ret.MergeOrder = (int)XmlFormatter.Extract(child,typeof(int));
						break;
					case "MergeType":
						ret.MergeType = (MenuMerge)XmlFormatter.Extract(child,typeof(MenuMerge));
						break;
					case "RadioCheck":
						ret.RadioCheck = (bool)XmlFormatter.Extract(child,typeof(bool));
						break;
					case "Shortcut":
						ret.Shortcut = (Shortcut)XmlFormatter.Extract(child,typeof(Shortcut));
						break;
					case "ShowShortcut":
						ret.ShowShortcut = (bool)XmlFormatter.Extract(child,typeof(bool));
						break;
					case "Text":
						ret.Text = (string)XmlFormatter.Extract(child,typeof(string));
						break;
					case "Visible":
						ret.Visible = (bool)XmlFormatter.Extract(child,typeof(bool));
						break;
				}
			}
			return ret;
		}
	}
}
