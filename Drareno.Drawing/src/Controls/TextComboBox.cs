using System.Windows.Forms;

namespace Drareno.Controls {
	/// <summary>
	/// Combo box of texts (names, enum values, shapes) in the flat look of the other controls;
	/// the base of the container and enum combos.
	/// </summary>
	public class TextComboBox : ComboBox {
		public TextComboBox() {
			FlatStyle = FlatStyle.Flat;
		}
	}
}
