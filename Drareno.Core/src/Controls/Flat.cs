/*
 * Three standard WinForms input controls preset in their constructors to a flat look; the text box
 * gets a fixed single border instead of a flat style.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Drareno.Controls {
	public class FlatRadioButton : RadioButton {
		public FlatRadioButton() {
			FlatStyle = FlatStyle.Flat;
		}
	}



	public class FlatComboBox : ComboBox {
		public FlatComboBox() {
			FlatStyle = FlatStyle.Flat;
		}
	}



	public class FlatTextBox : TextBox {
		public FlatTextBox() {
			BorderStyle = BorderStyle.FixedSingle;
		}
	}
}
