/*
 * Holds default service settings: a 636 by 472 startup window, minimum width 160, and menu icons
 * on.
 */
using System.Drawing;

namespace Drareno.Applic
{
	internal class DefaultProperties : ServiceProperties 
	{
		public bool CreateTextResourceFile = false;

		public Size DefaultWindowSize = new Size(636, 472);

		public int MinimumWindowWidth = 160;

		public bool MenuItemIcons = true;
		public string DefaultLanguage = "";
	}
}
