/*
 * Extends the icon main menu with a recent-files submenu and a pages submenu. The recent submenu
 * keeps Clear at index 0 and a separator at index 1. File entries start at index 2, oldest first,
 * and are capped at the MRU length. The pages submenu is rebuilt from the virtual Pages collection
 * each time it pops up, with one radio-checked item per page and the page object in Tag. Here
 * Pages returns null, so overrides of Pages, ResolvePageName, SelectedPage and the click handlers
 * supply the content.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Drareno.Icons;
using Drareno.Logging;

namespace Drareno.Controls
{
	public class MruMainMenu : IconMainMenu
	{
		private MenuItem _itemRecent;
		private MenuItem _itemClearMRU;
		static private Image _file = IconLoader.LoadImage("File.ico");
		static private Image _zip = IconLoader.LoadImage("Zip.ico");
		private int _mruLength;

		private MenuItem _itemPages1;
		private int _menuLength;

		public MruMainMenu()
		{
			// Default caps are five recent files, and a new menu column every 25 pages.
			_mruLength	= 5;
			_menuLength	= 25;

			// Recent Menu
			_itemClearMRU = new IconMenuItem("Clear", "Clear.ico");
			_itemClearMRU.Click += new EventHandler(OnClearRecent);
			_itemRecent = new IconMenuItem("Recent Files...", "File.ico");
			// Stays disabled until AddRecentFile puts in an entry; Clear disables it again.
			_itemRecent.Enabled = false;
			_itemRecent.MenuItems.Add(_itemClearMRU);
			_itemRecent.MenuItems.Add(new IconMenuItem("-"));

			// Pages Menu
			_itemPages1 = new IconMenuItem();
			_itemPages1.Select += new EventHandler(OnSelectPages);
			_itemPages1.Popup += new EventHandler(OnPopupPages);
			// Placeholder child so the item opens as a drop-down; OnPopupPages clears it and fills
			// in the pages.
			_itemPages1.MenuItems.Add(new MenuItem());
		}

		public MenuItem PagesItem
		{
			get { return _itemPages1; }
		}

		public MenuItem RecentFilesItem
		{
			get { return _itemRecent; }
		}

		public string[] RecentFiles
		{
			get
			{
				int i = _itemRecent.MenuItems.Count;
				if (i<3)
				{
					return new string[0];
				}
				else
				{
					// Skips Clear and the separator: with 4 child items the result holds the texts
					// of items 2 and 3.
					string[] result = new string[i-2];
					for (int n=2; n<i; n++)
					{
						result[n-2] = _itemRecent.MenuItems[n].Text;
					}
					return result;
				}
			}
			set
			{
				// Appends without clearing first, so entries already present stay and duplicates
				// are skipped.
				foreach (string t in value)
				{
					AddRecentFile(t);
				}
			}
		}

		public int MruLength 
		{
			get { return _mruLength; }
			set 
			{ 
				// Clamped to at least 1; lowering it drops the oldest entries from index 2, e.g.
				// going from 5 to 3 with a full list removes two.
				_mruLength = Math.Max(value, 1);
				while (_itemRecent.MenuItems.Count>_mruLength+2)
				{
					_itemRecent.MenuItems.RemoveAt(2);
				}
			}
		}

		public int MenuLength 
		{
			get { return _menuLength; }
			set 
			{ 
				_menuLength = value;
			}
		}

		protected virtual ICollection Pages
		{
			get { return null; }
		}

		public void AddRecentFile(string text)
		{
			string pattern = text.ToLower();
			// Duplex
			int len = _itemRecent.MenuItems.Count;
			bool duplex = false;
			if (len>2)
			{
				for (int i=2; i<len; i++)
				{
					// The comparison ignores case, so a path differing only in case counts as
					// already listed and is neither added nor moved.
					duplex = (_itemRecent.MenuItems[i].Text.ToLower()==pattern);
					if (duplex)
					{
						break;
					}
				}
			}
			// Add Menu
			if (!duplex)
			{
				// When full, the oldest entry at index 2 goes and the new one is appended at the
				// end.
				if (len>=_mruLength+2)
				{
					_itemRecent.MenuItems.RemoveAt(2);
				}
				Image icon = _file;
				if (Path.HasExtension(text) && Path.GetExtension(text).ToLower()==".zip")
				{
					icon = _zip;
				}
				MenuItem m = new IconMenuItem(text, icon);
				m.Click += new EventHandler(OnClickMRU);
				_itemRecent.MenuItems.Add(m);
			}
			_itemRecent.Enabled = true;
		}

		private void OnClearRecent(object sender, EventArgs e)
		{
			while (_itemRecent.MenuItems.Count>2)
			{
				_itemRecent.MenuItems.RemoveAt(2);
			}
			_itemRecent.Enabled = false;
		}

		protected virtual void OnClickMRU(object sender, EventArgs e)
		{
		}

		private void OnSelectPages(object sender, EventArgs e)
		{
			MenuItem clickedMenuItem = (sender as MenuItem);
			// Fills the submenu here too when it has no items, e.g. after a popup found no pages.
			if (clickedMenuItem.MenuItems.Count<1)
			{
				OnPopupPages(sender, e);
			}
		}

		// necessary for derived main menus
		protected virtual string ResolvePageName(object page)
		{
			return string.Empty;
		}

		// currently visible object
		protected virtual object SelectedPage
		{
			get { return null; }
		}

		protected virtual bool PagesAreEqual(object curr, object selected)
		{
			return (curr==selected);
		}

		private void OnPopupPages(object sender, EventArgs e)
		{
			if (Pages!=null)
			{
				MenuItem clickedMenuItem = (sender as MenuItem);
				// The clicked item itself is filled: Mono opens the drop-down of that item once this
				// handler returns, so a list swapped into another item came up empty.
				MenuItem submenu = clickedMenuItem;

				// Items
				int i = 0;
				submenu.MenuItems.Clear();
				object selectedPage = SelectedPage;
				foreach (object p in Pages)
				{
					string m = ResolvePageName(p);
					IconMenuItem item = new IconMenuItem(m);
					item.CheckBox = true;
					item.RadioCheck = true;
					// Starts a new column every _menuLength items: with 25, items 0, 25 and 50 get
					// BarBreak.
					item.BarBreak = (i % _menuLength) == 0;
					item.Tag = p;
					item.Checked = PagesAreEqual(p, selectedPage);
					item.Click += new EventHandler(OnClickPageItem);
					submenu.MenuItems.Add(item);
					i++;
				}
			}
		}

		protected virtual void OnClickPageItem(object sender, EventArgs e)
		{
		}

	}
}
