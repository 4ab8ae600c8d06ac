/*
 * Hosts an editing panel that a subclass supplies through CreatePanel, and uses the panel's OK and
 * Cancel buttons as the dialog's accept and cancel buttons. Items passes a collection to the panel
 * and Apply forwards to it. The nested Applic gives the dialog an application object that creates
 * no view and whose Stop does nothing.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Drareno.Applic;
using Drareno.Drawing;

namespace Drareno.Controls.Design
{
	abstract class ShapeCollectionDialogBase : ServiceDialog
	{
		class Applic : ApplicationBase
		{
	        internal Applic (ServiceView view)
	        : base (view) { }

    		protected override ServiceView CreateView()
    		{
    		    return null;
			}
    		
    		protected override void Stop()
    		{ }
		}
		
		ShapeCollectionPanelBase			_panel;
		
		protected abstract ShapeCollectionPanelBase CreatePanel ();
		
		public ShapeCollectionDialogBase ()
		{
			// This abstract call runs from the base constructor, so an override executes before
			// the subclass constructor body; the overrides shown only build a new panel.
			_panel = CreatePanel ();

            SuspendLayout ();
			_panel.SuspendLayout ();
			
			Controls.Add (_panel);
            
            AcceptButton = _panel.OkButton;
            CancelButton = _panel.CancelButton;
            
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            
            ClientSize = new Size(512, 372);
			MinimumSize = new Size(360,240);
			DockPadding.All = 8;
            Name = "ShapeCollectionDialog";
			Text = "Edit Shape Collection...";
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			StartPosition = FormStartPosition.Manual;

			CreateDummyContextMenu ();
			CreateHandle ();
            
            RestoreProperties ();
            ResumeLayout (false);
			_panel.ResumeLayout (false);
		}
		
		public IList Items
		{
			set{ _panel.Items = value; }
		}
		
		public void Apply ()
		{
			_panel.Apply ();
		}
		
		protected override ViewProperties CreateViewProperties ()
		{
            return new DialogProperties ();
		}
		
		protected override ApplicationBase CreateApplication ()
		{
			return new Applic (this);
		}
	}
}
