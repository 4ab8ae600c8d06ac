using System.Windows.Forms;

namespace Drareno.Controls
{
	/// <summary>
	/// What a settings page sees of the dialog that holds it.
	/// </summary>
	public interface ISettingsDialog
	{
		Form Owner { get; }
		bool EnableOk { get; set; }
	}
}
