/*
 * Stores the selected page index and list view mode, defaulting to Details.
 */
using Drareno.Applic;

namespace Drareno.RegEditor
{
	internal class RegEditorProperties : ViewProperties
	{
		public int SelectedPage = 0;
		public System.Windows.Forms.View ViewStatus = System.Windows.Forms.View.Details;
	}
}
