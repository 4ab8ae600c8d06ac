namespace Drareno.Controls.Design {
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Drareno.Util;
	using Drareno.Applic;

	/// <summary>
	/// Classic dialog window with a uniform list procedure for any kind of collection.
	/// </summary>
	public class CollectionDialog : DialogBase {

		//
		// --- The application class... this is a dummy.
		//

		internal class CollectionApplic : ApplicationBase {
			/// <summary>
			/// This application object only satisfies the ApplicationBase requirement of
			/// DialogBase; it has no view and nothing to stop.
			/// </summary>
			internal CollectionApplic(DialogBase dialog)
				: base(dialog) {
			}

			protected override ServiceView CreateView() {
				return null;
			}

			protected override void Stop() {
			}
		}

		//
		// --- Encapsulated panel that does the actual work...
		//

		private CollectionDialogPanel _panel;

		/// <summary>
		/// Provides a default collection dialog.
		/// </summary>
		public CollectionDialog() {
			Name = "CollectionDialog";
			Text = "Collection Editor";
			// This line assumes the base constructor has already called CreateDialogPanel. If
			// _panel were still null here, the Collection setter would throw.
			Collection = null;

			//
			// MyDialog specific...
			//

			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			DockPadding.All = 4;
			DockPadding.Bottom = 8;
			Width = 480;
		}

		public ICollection Collection {
			get {
				return _panel.Collection;
			}
			set {
				_panel.Collection = value;
			}
		}

		/// <summary>
		/// Override to provide your own CollectionDialogPanel.
		/// </summary>
		/// <returns></returns>
		protected override OkCancelPanel CreateDialogPanel() {
			// _panel is kept so the Collection property can delegate to the panel the base class
			// places in the dialog.
			_panel = new CollectionDialogPanel();
			return _panel;
		}

		protected override ApplicationBase CreateApplication() {
			return new CollectionApplic(this);
		}
	}
}
