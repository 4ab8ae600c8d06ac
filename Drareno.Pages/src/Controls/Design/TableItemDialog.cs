using System.Drawing;
using System.Windows.Forms;

using Drareno.Applic;
using Drareno.Collections;

namespace Drareno.Controls.Design
{
	// TableItemDialog is a collection editor for a list of table items.
	internal class TableItemDialog : ServiceDialog
	{
		// TableItemDialog members...
		private TableItemPanel _panel;

		// TableItemDialog constructor...
		public TableItemDialog() {
			// Create neccesary controls...
			_panel = new TableItemPanel();

			// Suspend all neccesary controls...
			this.SuspendLayout();
			_panel.SuspendLayout();

			// Register controls...
			this.Controls.Add(_panel);

			// Setup the dialog buttons...
			AcceptButton = _panel.OkButton;
			CancelButton = _panel.CancelButton;

			// Setup dialog...
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;

			// Setup panel dialog...
			ClientSize = new Size(512, 372);
			MinimumSize = new Size(360, 240);

			// Setup dialog box frame..
			DockPadding.All = 8;
			Name = "TableItemDialog";
			Text = "Edit Table Item Collection...";

			// Setup dialog window...
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			// Manual start position lets RestoreProperties below set the saved dialog position.
			StartPosition = FormStartPosition.Manual;

			// Create context menu...
			CreateDummyContextMenu();
			// The handle is created before the saved properties are restored.
			CreateHandle();

			// Restore the dialog position...
			RestoreProperties();

			// Resume all controls...
			this.ResumeLayout(false);
			_panel.ResumeLayout(false);
		}

		// Make items accessible...
		public ITableElementList Elements {
			set { _panel.Elements = value; }
		}

		// Applies the changes...
		public void Apply() {
			// Apply changes...
			_panel.Apply();
		}

		// Creates an empty view properties object...
		protected override ViewProperties CreateViewProperties()
		{
			return new DialogProperties();
		}

		// Creates an empty application...
		protected override ApplicationBase CreateApplication()
		{
			// The dialog acts as its own view, so this application has no separate view to create.
			return new Applic(this);
		}

		private class Applic : ApplicationBase
		{
			internal Applic(ServiceView view) : base(view) {
			}

			// Create the display controls...
			protected override ServiceView CreateView() {
				return null;
			}

			// Things to do on shutdown...
			protected override void Stop() {
			}
		}
	}
}
