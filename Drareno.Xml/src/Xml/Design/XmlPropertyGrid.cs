/*
 * Property grid that changes two behaviours. After a value edit, it selects each item up the
 * edited item's parent chain and then selects the edited item again. When the tab changes, it
 * re-assigns the selected object so the grid takes it afresh.
 */
namespace Drareno.Xml.Design {
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// XmlPropertyGrid は、選択オブジェクトが変更されたときの問題点を修正する
	/// プロパティグリッドコントロールです。
	/// </summary>
	public class XmlPropertyGrid : System.Windows.Forms.PropertyGrid {
		protected override void OnPropertyValueChanged(PropertyValueChangedEventArgs e) {
			GridItem item = base.SelectedGridItem;
			try {
				for (GridItem top = item;top != null;top = top.Parent) {
					top.Select();
				}
			} catch (ArgumentException) {
			}
			// The walk up the parents stops at the first item that throws ArgumentException;
			// selecting the original item again leaves the selection on the edited property.
			item.Select();
			base.OnPropertyValueChanged(e);
		}
		protected override void OnPropertyTabChanged(PropertyTabChangedEventArgs e) {
			object obj = base.SelectedObject;
			base.SelectedObject = null;
			base.SelectedObject = obj;
			base.OnPropertyTabChanged(e);
		}
	}
}
