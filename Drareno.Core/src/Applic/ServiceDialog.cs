using System.Windows.Forms;

namespace Drareno.Applic
{
	/// <summary>
	/// Base of the dialogs built as service views.
	/// </summary>
	public abstract class ServiceDialog : ServiceView
	{
		protected ServiceDialog() : base()
		{
		}

		/// <summary>
		/// Gives the dialog a context menu that holds the language and About items.
		/// </summary>
		protected void CreateDummyContextMenu()
		{
			ContextMenu = new ContextMenu(new MenuItem[] { LanguageItem, AboutItem, DummyItem });
		}
	}
}
