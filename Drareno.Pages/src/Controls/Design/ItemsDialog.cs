/*
 * Hosts an ItemsDialogPanel in a sizable tool-window dialog, takes its OK and Cancel buttons from
 * that panel, and passes the item collection given to Items straight on to the panel. The
 * constructor suspends the panel's layout, sets the window defaults, creates the handle and
 * restores the saved properties, and only then resumes layout. The nested Applic shows no view of
 * its own and does nothing when stopped.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Drareno.Collections;
using Drareno.Applic;

namespace Drareno.Controls.Design
{
	// dialog to edit table items
	internal class ItemsDialog : ServiceDialog
	{
		//////// Constructors ////////
		public ItemsDialog()
		{
			_panel = new ItemsDialogPanel();
			// Layout stays suspended until the last line of the constructor, after the handle is
			// created and the saved properties are restored.
			_panel.SuspendLayout();
            Controls.Add(_panel);
            AcceptButton = _panel.OkButton;
            CancelButton = _panel.CancelButton;

			ShowInTaskbar = false;
			MaximizeBox = false;
			MinimizeBox = false;
			MinimumSize = new Size(480, 320);
			ClientSize = new System.Drawing.Size(640, 480);
			DockPadding.All = 8;
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			// With Manual the form opens at its Location value instead of a position Windows Forms
			// chooses.
			StartPosition = FormStartPosition.Manual;
			Name = "ItemsDialog";
			Text = "Edit TableItems...";
			base.CreateDummyContextMenu();
			base.CreateHandle();
			base.RestoreProperties();
			_panel.ResumeLayout(false);
		}

		//////// Properties ////////
		public ITableItemCollection Items{
			// Items can only be set, and the dialog keeps no reference of its own, so the panel
			// holds the only copy.
			set{ 
				_panel.Items = value; 
			}
		}

		//////// Implementation of ServiceDialog ////////
		protected override ApplicationBase CreateApplication()
		{
			return new Applic(this);
		}
		protected override ViewProperties CreateViewProperties()
		{
			return new DialogProperties();
		}

		//////// Member data ////////
		private ItemsDialogPanel _panel;

		//////// Applic inner class ////////
		private class Applic : ApplicationBase
		{
			internal Applic(ServiceView view) : base(view)
			{
			}
			protected override ServiceView CreateView()
			{
				// Returns null, so this application provides no view of its own.
				return null;
			}
			protected override void Stop()
			{
			}
			
		}

	}
}
