/*
 * A WinForms TextBox that limits what can be typed to the number format set by InputType.
 * OnKeyDown classifies each key and sets InvalidInput, and OnKeyPress then swallows the character
 * when that flag is set. OnTextChanged parses the resulting text and, if that fails, puts back the
 * text saved at key-down. OnLeave turns a lone "-" or "." into zero. Both InvalidInput and
 * SavedText depend on KeyDown firing before KeyPress and TextChanged for the same keystroke.
 */
using System.Linq;
using System.Windows.Forms;

namespace RalraNor.TalroTor
{
	public class InputTextBox : TextBox
	{
		public InputTypeEnum InputType
		{
			get { return m_InputType; }
			set { m_InputType = value; }
		}
		InputTypeEnum m_InputType;
		/// <summary>
		/// Set for each key in OnKeyDown and read in OnKeyPress to decide whether the character is
		/// dropped.
		/// </summary>
		bool InvalidInput;
		/// <summary>
		/// Text as of the last key-down, put back when OnTextChanged finds the new text does not
		/// parse.
		/// </summary>
		string SavedText = "";
		public InputTextBox()
		{
		}

		public InputTextBox(InputTypeEnum input_type)
		{
			m_InputType = input_type;
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// Cleared on every key so that a rejection does not carry over to the next keystroke.
			InvalidInput = false;
			SaveTextString();

			if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9)
			|| (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9))
			{
				if (e.Shift && InputType != InputTypeEnum.Real)
				{   // Because "@" is "SHIFT + 2"
					InvalidInput = true;
				}
			}
			else if (InputType == InputTypeEnum.Integer)
			{
				if (e.KeyCode != Keys.Back
				&& e.KeyCode != Keys.OemMinus 
				&& e.KeyCode != Keys.Subtract)
				{
					InvalidInput = true;
				}
				else if ((e.KeyCode == Keys.OemMinus || e.KeyCode == Keys.Subtract)
				&& (this.Text.Contains('-') && !this.SelectedText.Contains('-')))
				{
					InvalidInput = true;
				}
			}
			else if (InputType == InputTypeEnum.UnsignedInteger)
			{
				if (e.KeyCode != Keys.Back)
				{
					InvalidInput = true;
				}
			}
			else if (InputType == InputTypeEnum.UnsignedIntegerSequence)
			{
				if (e.KeyCode != Keys.Back
				&& e.KeyCode != Keys.OemMinus
				&& e.KeyCode != Keys.Subtract
				&& e.KeyCode != Keys.Oemcomma)
				{
					InvalidInput = true;
				}
			}
			else if (InputType == InputTypeEnum.Real)
			{
				if (e.KeyCode != Keys.Back
				&& e.KeyCode != Keys.OemPeriod
				&& e.KeyCode != Keys.Decimal
				&& e.KeyCode != Keys.OemMinus
				&& e.KeyCode != Keys.Subtract)
				{
					InvalidInput = true;
				}
				else
				{
					if (e.KeyCode == Keys.OemPeriod ||e.KeyCode == Keys.Decimal)
					{
						if (this.Text.Contains('.') && !this.SelectedText.Contains('.'))
						{
							InvalidInput = true;
							return;
						}
					}
						
					if ((e.KeyCode == Keys.OemMinus || e.KeyCode == Keys.Subtract)
					&& (this.Text.Contains('-') && !this.SelectedText.Contains('-')))
					{
						InvalidInput = true;
					}
				}
			}
			else if (InputType == InputTypeEnum.UnsignedReal)
			{
				if (e.KeyCode != Keys.Back
				&& e.KeyCode != Keys.OemPeriod
				&& e.KeyCode != Keys.Decimal)
				{
					InvalidInput = true;
				}
				else if ((e.KeyCode == Keys.OemPeriod || e.KeyCode == Keys.Decimal)
				&& (this.Text.Contains('.') && !this.SelectedText.Contains('.')))
				{
					InvalidInput = true;
				}
			}
			// Letter keys were marked invalid by the branches above, so the clipboard shortcuts
			// are let through again here.
			if (e.Control && e.KeyCode == Keys.X)
			{       // Cut
				InvalidInput = false;
			}
			if (e.Control && e.KeyCode == Keys.C)
			{       // Copy
				InvalidInput = false;
			}
			if (e.Control && e.KeyCode == Keys.V)
			{       // Paste
				InvalidInput = false;
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (InvalidInput)
			{
				e.Handled = true;   // Prevent the key from being processed any further
			}
			base.OnKeyPress(e);
		}

		protected override void OnTextChanged(System.EventArgs e)
		{
			if (InputType == InputTypeEnum.Integer || InputType == InputTypeEnum.Real)
			{
				// Each pass removes the first '-' found and stops once that one is at index 0, so
				// "12-" becomes "12". Each assignment to Text re-enters this handler.
				while (this.Text.Contains('-'))
				{
					int i = this.Text.IndexOf('-');
					if (i == 0)
						break;

					this.Text = this.Text.Remove(i, 1);
				}
			}

			if (!CheckIfNumberValid())
			{
				RestoreTextString();
				// The restored text would otherwise leave the caret at the start.
				PutCursorToEnd();
			}

			base.OnTextChanged(e);
		}

		protected override void OnLeave(System.EventArgs e)
		{
			if (InputType == InputTypeEnum.Real || InputType == InputTypeEnum.UnsignedReal)
			{
				// On leaving, an entry left as only a sign or a point is replaced with "0.0".
				if (this.Text.Trim() == ".")
				{
					this.Text = "0.0";
				}
				if (this.Text.Trim() == "-")
				{
					this.Text = "0.0";
				}
			}
			if (InputType == InputTypeEnum.Integer)
			{
				if (this.Text.Trim() == "-")
				{
					this.Text = "0";
				}
			}

			base.OnLeave(e);
		}
		#region /***** Methods *****/

		protected bool CheckIfNumberValid()
		{
			// Partial entries are accepted so that the user can start with a sign or a point.
			if (this.Text == "" || this.Text == "-" || this.Text == "." || this.Text == "-.")
			{
				return true;
			}

			// UnsignedIntegerSequence matches neither parse check and is accepted here, so only
			// the key filter applies to it.
			if (InputType == InputTypeEnum.Integer || InputType == InputTypeEnum.UnsignedInteger)
			{
				int num;
				if (!int.TryParse(Text, out num))
					return false;
			}
			if (InputType == InputTypeEnum.Real || InputType == InputTypeEnum.UnsignedReal)
			{
				double num;
				if (!double.TryParse(Text, out num))
					return false;
			}
			return true;
		}

		void SaveTextString()
		{
			SavedText = this.Text;
		}

		void RestoreTextString()
		{
			this.Text = SavedText;
		}

		void PutCursorToEnd()
		{
			this.SelectionStart = Text.Length;
		}
		#endregion
	}
}
