using System;
using System.Windows.Forms;

namespace Drareno.Controls
{
	/// <summary>
	/// A menu whose IconMenuItems take their images by index from ImageList.
	/// </summary>
	public interface IconMenu
	{
		ImageList ImageList { get; }
	}

	/// <summary>
	/// Main menu with an image list for its IconMenuItems. StatusChanged tells a tool bar built from
	/// the menu to follow the items' enabled and checked states.
	/// </summary>
	public class IconMainMenu : MainMenu, IconMenu
	{
		private ImageList _imageList;

		public event EventHandler StatusChanged;

		public IconMainMenu()
		{
		}

		public ImageList ImageList
		{
			get { return _imageList; }
			set { _imageList = value; }
		}

		protected void OnStatusChanged()
		{
			EventHandler handler = StatusChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// Context menu with an image list for its IconMenuItems.
	/// </summary>
	public class IconContextMenu : ContextMenu, IconMenu
	{
		private ImageList _imageList;

		public IconContextMenu()
		{
		}

		protected override void OnPopup(EventArgs e)
		{
			base.OnPopup(e);
			IconMenuItem.Follow(this);
		}

		public ImageList ImageList
		{
			get { return _imageList; }
			set { _imageList = value; }
		}
	}
}
