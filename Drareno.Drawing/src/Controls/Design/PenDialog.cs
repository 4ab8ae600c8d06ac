/*
 * Pen dialog built on DialogBase. Its panel is a PenDialogPanel created during the base
 * constructor, and the Pen property reads and writes that panel's pen.
 */
using System.Windows.Forms;

using Drareno.Util;
namespace Drareno.Controls.Design {
    /// <summary>Dialog for editing Pen objects.</summary>
    public class PenDialog : DialogBase {
        private PenDialogPanel _panel;
        /// <summary>Creates a pen dialog.</summary>
        public PenDialog () {
            this.Name = "PenDialog";
            this.Text = "Select or create a Pen...";
            // _panel is already set here because the base constructor called CreateDialogPanel.
            Pen = null;
        }
        /// <summary>Editable object.</summary>
        public System.Drawing.Pen Pen {
            get { return _panel.Pen; }
            set { _panel.Pen = value; }
        }
        protected override OkCancelPanel CreateDialogPanel() {
            _panel = new PenDialogPanel();
            return _panel;
        }
        /// <summary>
        /// Minimal application object with no view and an empty Stop, returned by
        /// CreateApplication.
        /// </summary>
        internal class PenApplic : Applic.ApplicationBase {
			internal PenApplic(DialogBase dialog) : base(dialog) {}

			protected override Applic.ServiceView CreateView() {
				return null;
			}
			protected override void Stop() {
			}
		}
		protected override Drareno.Applic.ApplicationBase CreateApplication() {
			return new PenApplic(this);
		}
    }
}
