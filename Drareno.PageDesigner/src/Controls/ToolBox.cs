using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Drareno.Controls
{
	/// <summary>
	/// Data of a toolbox item; dragging an item puts this into the drag data.
	/// </summary>
	public class ToolBoxEventArgs : EventArgs
	{
		private ToolBoxItem _item;

		public ToolBoxEventArgs(ToolBoxItem item)
		{
			_item = item;
		}

		public ToolBoxItem Item
		{
			get { return _item; }
		}

		public object Tag
		{
			get { return _item == null ? null : _item.Tag; }
		}
	}

	/// <summary>
	/// One entry of a toolbox tab: caption, image index and a tag. An item with a negative image
	/// index and no tag serves as a group title.
	/// </summary>
	public class ToolBoxItem
	{
		private string _caption;
		private string _id;
		private int _imageIndex;
		private object _tag;
		private bool _enabled = true;
		internal ToolBoxTab Tab;

		public ToolBoxItem(string caption, int imageIndex, object tag)
		{
			_caption = caption;
			_imageIndex = imageIndex;
			_tag = tag;
			// A type tag is identified by its name, any other item by its first caption.
			Type type = tag as Type;
			_id = type != null ? type.Name : caption;
		}

		public string Caption
		{
			get { return _caption; }
			set { _caption = value; Invalidate(); }
		}

		public string Id
		{
			get { return _id; }
		}

		public int ImageIndex
		{
			get { return _imageIndex; }
		}

		public object Tag
		{
			get { return _tag; }
		}

		public bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; Invalidate(); }
		}

		private void Invalidate()
		{
			if ( Tab != null && Tab.Owner != null ) Tab.Owner.Invalidate();
		}
	}

	/// <summary>
	/// A captioned group of toolbox items, one of them selected.
	/// </summary>
	public class ToolBoxTab
	{
		private string _caption;
		private string _id;
		private ImageList _imageList;
		private ArrayList _items = new ArrayList();
		private ToolBoxItem _selected;
		internal ToolBox Owner;

		internal ToolBoxTab(ToolBox owner, string caption, ImageList imageList, object id)
		{
			Owner = owner;
			_caption = caption;
			_imageList = imageList;
			_id = id != null ? id.ToString() : caption;
		}

		public string Caption
		{
			get { return _caption; }
			set { _caption = value; if ( Owner != null ) Owner.Invalidate(); }
		}

		public string Id
		{
			get { return _id; }
		}

		public ImageList ImageList
		{
			get { return _imageList; }
		}

		public IList Items
		{
			get { return _items; }
		}

		public ToolBoxItem SelectedItem
		{
			get { return _selected; }
		}

		public object SelectedItemTag
		{
			get { return _selected == null ? null : _selected.Tag; }
		}

		/// <summary>
		/// Selects an item of this tab without raising the toolbox's selection event.
		/// </summary>
		public void SelectItem(ToolBoxItem item)
		{
			if ( item == null || _items.Contains(item) )
			{
				_selected = item;
				if ( Owner != null ) Owner.Invalidate();
			}
		}
	}

	/// <summary>
	/// A vertical toolbox: tab captions, with the items of the selected tab listed below its
	/// caption; it scrolls when the list is taller than the box. A click selects an item;
	/// dragging an item starts a copy drag of its ToolBoxEventArgs.
	/// </summary>
	public class ToolBox : ScrollableControl
	{
		private const int ROW_HEIGHT = 20;

		private ArrayList _tabs = new ArrayList();
		private int _selectedTab = -1;
		private ImageList _imageList;
		private BorderStyle _borderStyle = BorderStyle.None;
		private ToolBoxItem _pressed;
		private Rectangle _dragBox = Rectangle.Empty;
		private Font _titleFont;

		public event EventHandler ItemSelected;

		public ToolBox()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint
				| ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
			BackColor = SystemColors.Control;
			AutoScroll = true;
		}

		public ImageList ImageList
		{
			get { return _imageList; }
			set { _imageList = value; Invalidate(); }
		}

		public BorderStyle MyBorderStyle
		{
			get { return _borderStyle; }
			set { _borderStyle = value; Invalidate(); }
		}

		public ToolBoxTab SelectedTab
		{
			get { return _selectedTab >= 0 ? (ToolBoxTab)_tabs[_selectedTab] : null; }
		}

		public int SelectedTabIndex
		{
			get { return _selectedTab; }
			set {
				if ( value >= -1 && value < _tabs.Count )
				{
					_selectedTab = value;
					UpdateScrollSize();
				}
			}
		}

		public object SelectedItemTag
		{
			get { return SelectedTab == null ? null : SelectedTab.SelectedItemTag; }
		}

		/// <summary>
		/// Adds a tab; the first tab added becomes the selected one. A null id takes the caption.
		/// </summary>
		public ToolBoxTab AddTab(string caption, ImageList imageList, object id)
		{
			ToolBoxTab tab = new ToolBoxTab(this, caption, imageList, id);
			_tabs.Add(tab);
			if ( _selectedTab < 0 ) _selectedTab = 0;
			UpdateScrollSize();
			return tab;
		}

		/// <summary>
		/// Appends an item to the tab whose id is tabId, or to the tab at tabIndex when tabId is
		/// null. The first selectable item of a tab becomes its selected item.
		/// </summary>
		public void AddItem(ToolBoxItem item, object tabId, int tabIndex)
		{
			ToolBoxTab tab = null;
			if ( tabId != null )
			{
				foreach ( ToolBoxTab t in _tabs )
				{
					if ( t.Id == tabId.ToString() ) tab = t;
				}
			}
			else if ( tabIndex >= 0 && tabIndex < _tabs.Count )
			{
				tab = (ToolBoxTab)_tabs[tabIndex];
			}
			if ( tab == null ) return;
			item.Tab = tab;
			tab.Items.Add(item);
			if ( tab.SelectedItem == null && item.Enabled && item.ImageIndex >= 0 ) tab.SelectItem(item);
			UpdateScrollSize();
		}

		/// <summary>
		/// Sets the scrollable height to the rows shown: all tab captions and the selected tab's
		/// items.
		/// </summary>
		private void UpdateScrollSize()
		{
			int rows = _tabs.Count + (SelectedTab != null ? SelectedTab.Items.Count : 0);
			AutoScrollMinSize = new Size(0, rows * ROW_HEIGHT);
			Invalidate();
		}

		protected virtual void OnSelectItem(object sender, EventArgs e)
		{
			if ( ItemSelected != null ) ItemSelected(sender, e);
		}

		/// <summary>
		/// Returns the tab caption (item null) or the item at a client point, or null for both.
		/// </summary>
		private ToolBoxItem HitTest(Point pt, out ToolBoxTab hitTab)
		{
			hitTab = null;
			int y = AutoScrollPosition.Y;
			for ( int i = 0; i < _tabs.Count; i++ )
			{
				ToolBoxTab tab = (ToolBoxTab)_tabs[i];
				if ( pt.Y >= y && pt.Y < y + ROW_HEIGHT ) { hitTab = tab; return null; }
				y += ROW_HEIGHT;
				if ( i != _selectedTab ) continue;
				foreach ( ToolBoxItem item in tab.Items )
				{
					if ( pt.Y >= y && pt.Y < y + ROW_HEIGHT ) { hitTab = tab; return item; }
					y += ROW_HEIGHT;
				}
			}
			return null;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if ( e.Button != MouseButtons.Left ) return;
			ToolBoxTab tab;
			ToolBoxItem item = HitTest(new Point(e.X, e.Y), out tab);
			if ( tab != null && item == null )
			{
				SelectedTabIndex = _tabs.IndexOf(tab);
			}
			else if ( item != null && item.Enabled && item.ImageIndex >= 0 )
			{
				tab.SelectItem(item);
				OnSelectItem(this, new ToolBoxEventArgs(item));
				_pressed = item;
				Size drag = SystemInformation.DragSize;
				_dragBox = new Rectangle(e.X - drag.Width / 2, e.Y - drag.Height / 2, drag.Width, drag.Height);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if ( _pressed != null && (e.Button & MouseButtons.Left) != 0 && !_dragBox.Contains(e.X, e.Y) )
			{
				ToolBoxItem item = _pressed;
				_pressed = null;
				if ( item.Tag != null )
				{
					DoDragDrop(new DataObject(new ToolBoxEventArgs(item)), DragDropEffects.Copy);
				}
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			_pressed = null;
		}

		protected override void OnFontChanged(EventArgs e)
		{
			_titleFont = null;
			base.OnFontChanged(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			int y = AutoScrollPosition.Y;
			for ( int i = 0; i < _tabs.Count; i++ )
			{
				ToolBoxTab tab = (ToolBoxTab)_tabs[i];
				Rectangle header = new Rectangle(0, y, ClientSize.Width - 1, ROW_HEIGHT - 1);
				ControlPaint.DrawButton(g, header.X, header.Y, header.Width + 1, header.Height + 1, ButtonState.Normal);
				TextRenderer.DrawText(g, tab.Caption, Font, header, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
				y += ROW_HEIGHT;
				if ( i != _selectedTab ) continue;
				ImageList images = tab.ImageList != null ? tab.ImageList : _imageList;
				foreach ( ToolBoxItem item in tab.Items )
				{
					Rectangle row = new Rectangle(0, y, ClientSize.Width, ROW_HEIGHT);
					if ( item == tab.SelectedItem )
					{
						g.FillRectangle(SystemBrushes.Highlight, row);
					}
					bool title = item.ImageIndex < 0;
					if ( !title && images != null && item.ImageIndex < images.Images.Count )
					{
						images.Draw(g, 4, y + (ROW_HEIGHT - images.ImageSize.Height) / 2, item.ImageIndex);
					}
					Color color = item == tab.SelectedItem ? SystemColors.HighlightText
						: (item.Enabled ? ForeColor : SystemColors.GrayText);
					Rectangle text = new Rectangle(title ? 4 : 24, y, ClientSize.Width - (title ? 4 : 24), ROW_HEIGHT);
					if ( title && _titleFont == null ) _titleFont = new Font(Font, FontStyle.Bold);
					TextRenderer.DrawText(g, item.Caption, title ? _titleFont : Font, text, color,
						TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
					y += ROW_HEIGHT;
				}
			}
			if ( _borderStyle == BorderStyle.FixedSingle )
			{
				ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
			}
			else if ( _borderStyle == BorderStyle.Fixed3D )
			{
				ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Sunken);
			}
		}
	}
}
