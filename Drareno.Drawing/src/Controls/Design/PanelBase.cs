using System;
using System.Windows.Forms;

namespace Drareno.Controls.Design {

	/// <summary>
	/// Abstract base class for panels holding design properties.
	/// </summary>
	public abstract class PanelBase : Panel {

		#region Private fields

		/// <summary>
		/// Last validity reported through ContentValidChanged, so the event fires only on a real
		/// change.
		/// </summary>
		private bool _valid;

		#endregion

		#region Construction

		/// <summary>
		/// Default constructor.
		/// </summary>
		public PanelBase() {
			// Starts valid, so a panel that is invalid at first raises no event until its validity
			// is next checked.
			_valid = true;
		}

		#endregion

		#region Events

		/// <summary>
		/// Occurs when the validity of the panel has changed.
		/// </summary>
		public event EventHandler ContentValidChanged;

		/// <summary>
		/// Raises the <see cref="ContentValidChanged"/> event.
		/// </summary>
		protected void OnContentValidChanged(Object sender, EventArgs e) {
			// Compares the current ContentValid with the cached value; handlers subscribe child
			// controls to this, so every child change passes through here and the event is raised
			// only when the panel's overall state flips.
			bool v = ContentValid;
			if( v != _valid ) {
				_valid = v;
				// The sender passed in is ignored; listeners always receive this panel as the
				// sender.
				if( ContentValidChanged != null ) ContentValidChanged( this, EventArgs.Empty );
			}
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Indicates that the content of the panel is currently valid.
		/// </summary>
		public abstract bool ContentValid { get; }

		#endregion

	}

}
