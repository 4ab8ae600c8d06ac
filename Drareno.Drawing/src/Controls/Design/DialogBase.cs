/*
 * Base for modal editing dialogs. The constructor asks the subclass for its OK/Cancel panel
 * through CreateDialogPanel and wires that panel's buttons as the accept and cancel buttons. It
 * then applies fixed tool-window styling, creates the handle and restores stored properties. The
 * result in effect at closing is copied into a field, which ContainerEditor reads through
 * MyDialogResult after ShowDialog returns.
 */
using System.Windows.Forms;
using Drareno.Util;
using Drareno.Applic;
namespace Drareno.Controls.Design {
    /// <summary>Dialog base, all container dialogs are derived from this class.</summary>
    public abstract class DialogBase : ServiceDialog {
        private DialogResult _dialogResult;
        public DialogBase() {
            
            _dialogResult = DialogResult.None;
            // Called from the base constructor, so a subclass override runs before that subclass's
            // own constructor body.
            OkCancelPanel op = CreateDialogPanel();
            this.Controls.Add(op);
            this.AcceptButton = op.OkButton;
            this.CancelButton = op.CancelButton;
            this.ClientSize = new System.Drawing.Size(282, 430);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Name = "DialogBase";
            this.Text = "...";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.DialogResult = DialogResult.Ignore;

            CreateDummyContextMenu();
            CreateHandle();
            RestoreProperties();
        }
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
            _dialogResult = this.DialogResult;
            base.OnClosing(e);
        }
        protected abstract OkCancelPanel CreateDialogPanel();
        internal DialogResult MyDialogResult { get { return _dialogResult; } }
        protected override ViewProperties CreateViewProperties() {
            return new DialogProperties();
        }
    }
}
