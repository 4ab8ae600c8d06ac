using System.Windows.Forms;

namespace Drareno.Services.Design
{
	/// <summary>
	/// Tells the end of an embedded dialog and how it ended.
	/// </summary>
	public delegate void DialogEventHandler(object sender, DialogResult result);

	/// <summary>
	/// A dialog panel that a dialog viewer embeds; it edits its Subject.
	/// </summary>
	public interface IDialog
	{
		event DialogEventHandler Closed;
		object Subject { get; set; }
		Control EmbeddedControl { get; }
	}
}
