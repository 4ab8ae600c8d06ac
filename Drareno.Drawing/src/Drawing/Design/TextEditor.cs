namespace Drareno.Drawing.Design {
	using System;
	using System.Drawing.Design;
	using System.ComponentModel;
	using Drareno.Controls.Design;

	/// <summary>
	/// Default type editor for text properties.
	/// </summary>
	public class TextEditor : UITypeEditor {

		/// <summary>
		/// Indicates that this editor requires a value without actually painting it.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			// Modal makes the property grid show a "..." button that opens TextDialog, instead of
			// a drop-down.
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// Indicates that this editor does not paint a value.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override bool GetPaintValueSupported(ITypeDescriptorContext context) {
			return false;
		}

		/// <summary>
		/// Provides an editor for text properties.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="provider"></param>
		/// <param name="value"></param>
		/// <returns>The (possibly changed) value after the closing of the editor dialog.</returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			TextDialog dialog = new TextDialog();
			// A non-string value, including null, reaches the dialog as null.
			dialog.ContainedText = value as string;
			dialog.ShowDialog();
			// The closing reason comes from MyDialogResult, which TextDialog captures in
			// OnClosing.
			System.Windows.Forms.DialogResult result = dialog.MyDialogResult;
			// Any result other than OK returns the original value unchanged, so Cancel or closing
			// the window discards the edits.
			if (result == System.Windows.Forms.DialogResult.OK) {
				value = dialog.ContainedText;
			}
			return value;
		}
	}
}
