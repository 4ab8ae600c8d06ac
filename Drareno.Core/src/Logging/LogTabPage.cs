/*
 * Adds IsSelected, which is true only when the parent is a TabControl whose SelectedTab is this
 * page.
 */
using System.Windows.Forms;

namespace Drareno.Logging
{
	internal class LogTabPage : TabPage
	{
		protected bool IsSelected
		{
			get
			{
				bool selected = false;
				TabControl tabControl = Parent as TabControl;
				if (tabControl!=null)
				{
					selected = tabControl.SelectedTab==this;
				}
				return selected;
			}
		}

	}
}
