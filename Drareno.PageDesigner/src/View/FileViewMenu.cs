/*
 * Builds the right-click menu for the file view page. The Open, Rename, New Folder and Delete
 * items route their clicks straight to handlers on the page passed in. Two check items, Show All
 * Files and AutoComplete, keep their own state, and the page reads it back through the getters.
 * The menu's Popup event also goes to the page, and the write-only setters let the page switch the
 * command items on or off.
 */
using System;
using System.Windows.Forms;
using Drareno.Controls;
using Drareno.Drawing;
using Drareno.Icons;

namespace Drareno.PageDesign.View
{
	internal class FileViewMenu : IconContextMenu
	{
		private FileViewPage _page;
		private IconMenuItem _itemOpen;
		private IconMenuItem _itemRename;
		private IconMenuItem _itemNew;
		private IconMenuItem _itemDelete;
		private IconMenuItem _itemFilter;
		private IconMenuItem _itemComplete;
		
		public FileViewMenu(FileViewPage page)
		{
			_page = page;
			_itemOpen = new IconMenuItem("Open",0);
			// Open stays disabled until the page turns it on through OpenEnabled.
			_itemOpen.Enabled = false;
			_itemOpen.Click += new EventHandler(page.OnTreeViewClick);

			_itemRename 	= new IconMenuItem("Rename...",1);
			_itemRename.Click += new EventHandler(page.OnClickRename);

			_itemNew        = new IconMenuItem("New Folder...",2);
			_itemNew.Click += new EventHandler(page.OnClickNewFolder);
			
			_itemDelete	    = new IconMenuItem("Delete...",3);
			_itemDelete.Click += new EventHandler(page.OnClickDelete);

			// The two check items carry no icon index and toggle themselves in the handlers below.
			_itemFilter     = new IconMenuItem("Show All Files");
			_itemFilter.CheckBox = true;
			_itemFilter.Checked = false;
			_itemFilter.Click += new EventHandler(this.OnClickFilter);
			_itemComplete   = new IconMenuItem("AutoComplete");
			_itemComplete.CheckBox = true;
			_itemComplete.Checked = true;
			_itemComplete.Click += new EventHandler(this.OnClickComplete);

			this.ImageList = IconLoader.LoadImages(MENU);
			this.Popup += new EventHandler(page.OnMenuPopup);
			MenuItems.Add(_itemOpen);
			MenuItems.Add(new IconMenuItem("-"));
			MenuItems.Add(_itemNew);
			MenuItems.Add(_itemRename);
			MenuItems.Add(_itemDelete);
			MenuItems.Add(new IconMenuItem("-"));
			MenuItems.Add(_itemFilter);
			MenuItems.Add(_itemComplete);
		}

		public bool OpenEnabled	
		{
			set	
			{	
				_itemOpen.Enabled = value;
			}
		}
		public bool RenameEnabled	
		{
			set	
			{		
				_itemRename.Enabled = value;
			}
		}
		public bool NewDelEnabled
		{
			set
			{
				// One flag drives both New Folder and Delete together.
				_itemNew.Enabled = _itemDelete.Enabled = value;
			}
		}
		public bool CompleteChecked
		{
			get { return _itemComplete.Checked; }
		}
		public bool FilterChecked
		{
			get { return _itemFilter.Checked; }
		}

		private void OnClickFilter(Object sender,EventArgs e)
		{
			MenuItem mi = sender as MenuItem;
			// Checked is not flipped automatically on click, so the handler inverts it itself.
			mi.Checked = !mi.Checked;
		}
		private void OnClickComplete(Object sender,EventArgs e)
		{
			MenuItem mi = sender as MenuItem;
			mi.Checked = !mi.Checked;
			// Only the AutoComplete change is pushed to the page at once; the filter state is seen
			// only when the page reads FilterChecked.
			_page.UpdateSelector();
		}

		/// <summary>
		/// The order must match the icon indices 0 to 3 given to Open, Rename, New Folder and
		/// Delete.
		/// </summary>
		private static readonly string[] MENU = new string[] 
		{ "Open.ico",     "Rename.ico",   "NewFolder.ico", "Delete.ico" };

	}
}
