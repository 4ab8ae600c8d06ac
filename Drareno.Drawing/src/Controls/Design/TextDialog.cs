namespace Drareno.Controls.Design {
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Drareno.Applic;

	/// <summary>
	/// Simple dialog window that is used by TextEditor to provide a simple field to enter text.
	/// </summary>
	public class TextDialog : ServiceDialog {

		//
		// --- The application class... this is a dummy.
		//

		internal class TextDialogApplic : ApplicationBase {
			internal TextDialogApplic(ServiceView dialog) : base(dialog) {
			}

			protected override ServiceView CreateView() {
				return null;
			}

			protected override void Stop() {
			}
		}

		/// <summary>
		/// The result defaults to Cancel, so closing the window without a button reports Cancel.
		/// </summary>
		private DialogResult _dr = DialogResult.Cancel;

		//
		// --- Encapsulated textbox that is the actual part for editing.
		//

		private TextBox tBox;

		public TextDialog() {

			//
			// Avoid problems with subclasses in designer by moving things here...
			//

			Button ok = new FlatButton();
			// The buttons are anchored right at x 200 and 312 within the 416-pixel panel, so they
			// stay at the right edge when the dialog is resized.
			Button cancel = new FlatButton();
			Panel panel = new Panel();
			tBox = new FlatTextBox();

			panel.SuspendLayout();
			SuspendLayout();

			tBox.BorderStyle = BorderStyle.FixedSingle;
			tBox.Dock = DockStyle.Fill;
			tBox.Location = new Point(4, 4);
			tBox.Size = new Size(416, 164);
			tBox.Text = "";
			tBox.Multiline = true;
			// AcceptsReturn lets Enter start a new line in the text box instead of triggering the
			// OK AcceptButton.
			tBox.AcceptsReturn = true;

			panel.Controls.Add(ok);
			panel.Controls.Add(cancel);
			panel.Dock = DockStyle.Bottom;
			panel.Location = new Point(4, 168);
			panel.Size = new Size(416, 36);
			panel.Name = "panel";

			ok.Anchor = AnchorStyles.Right;
			ok.DialogResult = DialogResult.OK;
			ok.Location = new Point(200, 8);
			ok.Size = new Size(88, 28);
			ok.Name = "ok";
			ok.Text = "OK";

			cancel.Anchor = AnchorStyles.Right;
			cancel.DialogResult = DialogResult.Cancel;
			cancel.Location = new Point(312, 8);
			cancel.Size = new Size(88, 28);
			cancel.Name = "cancel";
			cancel.Text = "cancel";

			Controls.Add(tBox);
			Controls.Add(panel);
			AcceptButton = ok;
			CancelButton = cancel;
			ShowInTaskbar = false;
			ClientSize = new Size(424, 212);
			MinimumSize = new Size(256, 132);
			DockPadding.All = 8;
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			// A Manual start position leaves the window location to RestoreProperties.
			StartPosition = FormStartPosition.Manual;

			Name = "TextDialog";
			Text = "Enter Text...";

			CreateDummyContextMenu();
			// The handle is created before RestoreProperties, presumably so the restored settings
			// apply to a live window.
			CreateHandle();
			RestoreProperties();

			panel.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Set an retrieve the encapsulated text (by the textbox).
		/// </summary>
		public string ContainedText {
			set {
				tBox.Text = value;
			}
			get {
				return tBox.Text;
			}
		}

		public DialogResult MyDialogResult {
			get {
				return _dr;
			}
		}

		//
		// --- Class-specific event handling...
		//

		protected override ViewProperties CreateViewProperties() {
			return new DialogProperties();
		}

		protected override void OnClosing(CancelEventArgs e) {
			// DialogResult is captured here, while the form is closing, and exposed through
			// MyDialogResult for TextEditor to read after ShowDialog.
			_dr = DialogResult;
			base.OnClosing(e);
		}

		protected override ApplicationBase CreateApplication() {
			return new TextDialogApplic(this);
		}
	}
}
