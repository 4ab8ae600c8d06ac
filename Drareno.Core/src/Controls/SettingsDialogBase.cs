/*
 * Base settings dialog that places a fill-docked TabControl above a bottom panel holding OK and
 * Cancel, whose DialogResult values close the form. These buttons are also bound to Enter and
 * Escape. Subclasses fill the dialog through AddTabPage, and EnableOk gates acceptance.
 * StartPosition is Manual, so the caller must place the window.
 */
using System.Drawing;
using System.Windows.Forms;
using Drareno.Forms;

namespace Drareno.Controls {
	/// <summary>
	/// Summary description for SettingsDialogBase.
	/// </summary>
	public abstract class SettingsDialogBase : Form, ISettingsDialog {
		private TabControl tab;
		private Button ok;

		public SettingsDialogBase(Form owner) {
			Owner = owner;

			tab = new TabControl();
			Panel panel = new Panel();
			ok = new FlatButton();

			Button cancel = new FlatButton();

			// Layout is suspended so docking is worked out once, after every control is
			// configured.
			tab.SuspendLayout();
			panel.SuspendLayout();
			SuspendLayout();
			//
			// tab
			//
			tab.Dock = DockStyle.Fill;
			// Location and Size are superseded by Dock Fill once layout runs.
			tab.Location = new Point(8, 8);
			tab.Size = new Size(408, 284);
			tab.Name = "tab";
			tab.Padding = new Point(10, 3);
			tab.Multiline = false;
			tab.SelectedIndex = 0;
			//
			// ok
			//
			ok.Anchor = AnchorStyles.Top;
			ok.DialogResult = DialogResult.OK;
			ok.Location = new Point(80, 8);
			ok.Size = new Size(96, 28);
			ok.Name = "ok";
			ok.Text = "OK";
			//
			// cancel
			//
			cancel.Anchor = AnchorStyles.Top;
			cancel.DialogResult = DialogResult.Cancel;
			cancel.Location = new Point(224, 8);
			cancel.Size = new Size(96, 28);
			cancel.Name = "cancel";
			cancel.Text = "cancel";
			//
			// panel
			//
			panel.Controls.Add(ok);
			panel.Controls.Add(cancel);
			panel.Dock = DockStyle.Bottom;
			panel.Location = new Point(8, 292);
			panel.Size = new Size(408, 40);
			panel.Name = "panel";
			//
			// Form
			//
			Controls.Add(tab);
			Controls.Add(panel);
			AcceptButton = ok;
			CancelButton = cancel;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(424, 336);
			DockPadding.Bottom = 6;
			DockPadding.Left = 8;
			DockPadding.Right = 8;
			DockPadding.Top = 8;
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.Manual;
			Name = "SettingsDialogBase";
			Text = "Settings...";

			tab.ResumeLayout(false);
			panel.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Only references are dropped here; the controls belong to Controls and are disposed by
		/// the base call.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(tab != null) {
				// controls
				tab = null;
				ok = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Reads and writes the OK button's Enabled state directly, so it must be used before
		/// Dispose clears ok.
		/// </summary>
		public bool EnableOk {
			get {
				return ok.Enabled;
			}
			set {
				ok.Enabled = value;
			}
		}

		protected void AddTabPage(TabPage p) {
			tab.TabPages.Add(p);
		}

		// from ISettingsDialog
		Form ISettingsDialog.Owner {
			get { return Owner; }
		}
	}
}
