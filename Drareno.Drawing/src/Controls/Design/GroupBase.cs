/*
 * Base for group boxes that report whether their content is valid. ContentValidChanged is raised
 * only when ContentValid differs from the last cached value. The cache starts at true, so the
 * first notification can only be a change to invalid.
 */
using System;
using System.Windows.Forms;

namespace Drareno.Controls.Design
{
	/* ----------------------------------------------------------------- */
	/// <summary>
	/// GroupBase class
	/// </summary>
	/* ----------------------------------------------------------------- */
	public abstract class GroupBase : GroupBox
	{
		public GroupBase() : base() {
			_valid = true;
		}

		public event EventHandler ContentValidChanged;

		protected void OnContentValidChanged(object sender, EventArgs e) {
			bool valid = ContentValid;
			// Returning here keeps repeated change calls silent until the computed validity
			// actually flips.
			if (valid == _valid) return;

			_valid = valid;
			var events = ContentValidChanged;
			if (events != null) {
				events(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Contents
		/// </summary>
		public abstract bool ContentValid { get; }

		private bool _valid;
	}
}
