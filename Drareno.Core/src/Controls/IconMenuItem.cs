/*
 * Owner-drawn menu item that paints its background, icon stripe, icon or check box, text and
 * shortcut, and can act as a copy that mirrors another item. Static state holds system metrics,
 * the check and dot glyphs, and a color group refreshed on system color changes. OnMeasureItem
 * stores the item height in _height, which DrawCheckmark and DrawIcon use to center their images,
 * so measuring must precede drawing. OnDrawItem paints the background, then a separator or the
 * icon or check box, then the text. A copy keeps its source in _source: Follow and OnPopup refresh
 * its text and states, and OnClick forwards clicks.
 */
namespace Drareno.Controls
{
	using System;
	using System.Drawing;
	using System.Drawing.Text;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.IO;

	public class IconMenuItem : MenuItem
	{
        private bool _showInToolBar;
        private bool _checkBox;
        private int _index;
        private MenuItem _source;
        /// <summary>
        /// Static initializers run in declaration order, so ICON_SIZE and STRIPE_WIDTH must stay
        /// after BITMAP_SIZE. A 16-pixel small icon width gives ICON_SIZE 21 and STRIPE_WIDTH 26,
        /// the width of the left stripe.
        /// </summary>
        protected static int BITMAP_SIZE = SystemInformation.SmallIconSize.Width;
        private static int HEIGHT = SystemInformation.MenuHeight - 1;
        private static int ICON_SIZE = BITMAP_SIZE + 5;
        private static int STRIPE_WIDTH = ICON_SIZE + 5;
        private static bool SHOW_ICONS = Drareno.Applic.ServiceViewBase.ShowMenuItemIcons;
        /// <summary>
        /// Windows widens an owner-drawn item by the check-mark width; Mono's menus don't, and
        /// bar items would touch, a shortcut run into its item's text.
        /// </summary>
        private static readonly int CHECK_WIDTH = Type.GetType("Mono.Runtime") != null
                ? SystemInformation.MenuCheckSize.Width : 0;
        private int _height;
        private Image _image;
        private static Image _dotGlyph;
        private static Image _checkGlyph;
        private static readonly Control DUMMY = new Control();
        private static readonly ColorGroup COLORS = new ColorGroup();
        private static readonly TypeConverter KEY_CONV 
                = TypeDescriptor.GetConverter(typeof(Keys));

        static IconMenuItem()
        {
            // Reading Handle creates the hidden control's window, which it needs in order to
            // receive the system color notification subscribed next.
            IntPtr handle = DUMMY.Handle;
            DUMMY.SystemColorsChanged += new EventHandler(IconMenuItem.OnSystemColorsChanged);
            _dotGlyph = Drareno.Icons.IconLoader.LoadImage("DotGlyph.ico");
            _checkGlyph = Drareno.Icons.IconLoader.LoadImage("CheckGlyph.ico");
        }

        private static void OnSystemColorsChanged(object sender, EventArgs e)
        {
            COLORS.Update();
        }

        /// <summary>
        /// Mono's menus measure an owner-drawn item through OnMeasureItem only while a
        /// MeasureItem handler is attached; otherwise they size it by its text and _height stays 0.
        /// </summary>
        private static void OnMeasureEvent(object sender, MeasureItemEventArgs e)
        {
        }

		public IconMenuItem() : this("", -1)
		{}

        public IconMenuItem(string text) : this(text, -1)
        {}

        public IconMenuItem(string text, int index) : base(text)
        {
            _showInToolBar = true;
            _index = index;
            _image = null;
            OwnerDraw = SHOW_ICONS;
            MeasureItem += new MeasureItemEventHandler(OnMeasureEvent);
        }

        public IconMenuItem(string text, Image image) : base(text)
        {
            _showInToolBar = true;
            _index = -1;
            _image = image;
            OwnerDraw = SHOW_ICONS;
            MeasureItem += new MeasureItemEventHandler(OnMeasureEvent);
        }
        
        public IconMenuItem(string text, string image) : base(text)
        {
            _showInToolBar = true;
            _index = -1;
            // When the icon loader does not know the name, the image is loaded from the file.
            Image loaded = Drareno.Icons.IconLoader.LoadImage(image);
            // The loader's image is copied into a new Bitmap, so Dispose releases only the item's
            // own copy.
            _image = loaded != null ? new Bitmap(loaded) : null;
            if (_image == null && File.Exists(image))
            {
                try
                {
                    _image = new Bitmap(image);
                }
                catch (Exception)
                {
                    _image = null;
                }
            }
            OwnerDraw = SHOW_ICONS;
            MeasureItem += new MeasureItemEventHandler(OnMeasureEvent);
        }

		/// <summary>
		/// Used by CloneMenu and for the context-menu copies of main menu items.
		/// </summary>
		public IconMenuItem(MenuItem copy)
		{
			IconMenuItem item = copy as IconMenuItem;
			if (item != null)
			{
				_showInToolBar = item._showInToolBar;
				// The clone gets its own copy of the Image, so each item disposes only its own.
				_image = item._image != null ? (Image)item._image.Clone() : null;
				_index = item._index;
			}
			// Mono's MergeMenu takes only the sub items; CloneMenu also takes the text, states,
			// shortcut and owner drawing. The copy then follows its source (Follow, OnClick).
			CloneMenu(copy);
			_source = copy;
		}

		/// <summary>
		/// Gives the copies among a menu's items the current text and states of their sources.
		/// </summary>
		internal static void Follow(Menu menu)
		{
			foreach (MenuItem m in menu.MenuItems)
			{
				IconMenuItem item = m as IconMenuItem;
				if (item == null || item._source == null) continue;
				// Text, Enabled, Checked and Visible are copied from the source; the copy keeps
				// its own shortcut and image.
				item.Text = item._source.Text;
				item.Enabled = item._source.Enabled;
				item.Checked = item._source.Checked;
				item.Visible = item._source.Visible;
			}
		}

		protected override void OnPopup(EventArgs e)
		{
			base.OnPopup(e);
			// Runs after the Popup handlers raised by the base call. Any source states they change
			// therefore reach the copies among the sub items before the submenu shows.
			Follow(this);
		}

		/// <summary>
		/// A copy runs its source's Click handlers, also those added after the copy was made.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			// A copy's own Click handlers are not raised; only the source's click runs.
			if (_source != null) _source.PerformClick();
			else base.OnClick(e);
		}

		protected override void Dispose(bool disposing)
		{
			// The image is disposed whatever the disposing flag, including one handed in through
			// the Image setter, so setting Image passes ownership to the item. Clearing the field
			// keeps a second Dispose from disposing it again.
			if (_image != null)
			{
				_image.Dispose();
                _image = null;
			}
			base.Dispose(disposing);
		}

        public bool CheckBox
        {
            get
            {
                return _checkBox;
            }
            set
            {
                _checkBox = value;
            }
        }

		public int ImageIndex
		{
			get
			{
				return _index;
			}
			set
			{
				// Negative values are clamped to 0, so -1 becomes 0. This setter therefore can't
				// return the item to having no image-list entry.
				_index = Math.Max(value, 0);
			}
		}

		public bool ShowInToolBar
		{
			get
			{
				return _showInToolBar;
			}
			set
			{
				_showInToolBar = value;
			}
		}

		public Image Image
		{
			get
			{
				// The item's own image wins. Otherwise a non-negative index is looked up in the
				// ImageList of the main menu, or else of the context menu, when that menu is an
				// IconMenu. An index at or past the list's count, or no such menu or list, gives
				// null.
				if (_image != null) return _image;
				else if (_index >= 0)
				{
					IconMenu mainMenu = GetMainMenu() as IconMenu;
                    if (mainMenu == null)
                    {
                        mainMenu = GetContextMenu() as IconMenu;
                    }
					if (mainMenu != null)
					{
						ImageList imageList = mainMenu.ImageList;
						if (imageList != null && _index < imageList.Images.Count)
						{
							return imageList.Images[_index];
						}
					}
				}
				return null;
			}
			set
			{
				_image = value;
			}
		}

        public bool TopLevel
        {
            get
            {
                // True for items directly on the main menu. An item in no menu has a null parent
                // and no main menu, so it also counts as top level.
                return Parent == this.GetMainMenu();
            }
        }
        
        private string ShortcutText
        {
            get
            {
                // Top-level items never show a shortcut. The leading space keeps text and shortcut
                // apart when both are measured as one string, e.g. "Open" with Ctrl+O is measured
                // as "Open Ctrl+O".
                if (!TopLevel && ShowShortcut && Shortcut != Shortcut.None)
                    return " " + KEY_CONV.ConvertToString((Keys)Shortcut);
                return "";
            }
        }

		public override MenuItem CloneMenu()
		{
			return new IconMenuItem(this);
		}

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
            if (Text == "-")
            {
                e.ItemHeight = 8;
                e.ItemWidth = 4;
            }
            else
            {
                Graphics g = e.Graphics;
                string s = Text + ShortcutText;
                int textWidth = (int)g.MeasureString(s, SystemInformation.MenuFont).Width;
                e.ItemHeight = SystemInformation.MenuHeight + 4;
                // A top-level item is as wide as its text. A drop-down item is at least 140 wide:
                // text 60 wide gives max(140, 100) = 140, plus CHECK_WIDTH.
                e.ItemWidth = CHECK_WIDTH + (TopLevel ? textWidth : Math.Max(140, textWidth + 40));
            }
            _height = e.ItemHeight;    
        }
		
		protected override void OnDrawItem(DrawItemEventArgs e)
		{     
			try
			{
                bool selected;
				Graphics g = e.Graphics;
                Rectangle bounds = e.Bounds;

                DrawBackground(g, bounds, e.State);
				if (Text == "-")
				{
                    DrawSeparator(g, bounds);
                    return;
				}
				// The icon takes precedence over the check box. A checked item with an image shows
				// its state through the sunken frame DrawIcon draws, not through a glyph.
				Image image = Image;
				if (image != null)
				{
					selected = (e.State & DrawItemState.Selected) > 0;
					DrawIcon(g, image, bounds, selected);
				}
                else if (Checked || this.CheckBox || this.RadioCheck)
                {
                    selected = (e.State & DrawItemState.Selected) > 0;
                    DrawCheckmark(g, bounds, selected);                    
                }
                DrawMenuText(g, bounds, e.State);
			}
			catch (Exception ex)
			{
                // Paint errors are logged and swallowed. base.OnDrawItem still runs afterwards,
                // but the early return for separators skips it.
                Logging.LogService.LogError(this, "OnDrawItem", "", ex);
            }
			base.OnDrawItem (e);
		}

        protected virtual void DrawCheckmark(Graphics g, Rectangle bounds, bool selected)
        {
            // cornerX comes from bounds.Top and is passed as the y coordinate; cornerY comes from
            // bounds.Left and is passed as x. With _height 22, BITMAP_SIZE 16 and STRIPE_WIDTH 26,
            // the box sits 3 below the top and 5 right of the left edge.
            int cornerX = bounds.Top + (_height - BITMAP_SIZE) / 2, 
                    cornerY = bounds.Left + (STRIPE_WIDTH - BITMAP_SIZE) / 2;
            if (Enabled)
            {
                // A selected box gets a dim gray fill and sits one pixel up and left of the
                // unselected spot. A disabled box gets a flat border instead of a bump.
                if (selected)
                {
                    g.FillRectangle(Brushes.DimGray, cornerY + 1, cornerX, BITMAP_SIZE - 3, BITMAP_SIZE - 3);
                    DrawGlyph(g, cornerY + 2, cornerX + 1);
                    ControlPaint.DrawBorder3D(g, cornerY, cornerX - 1, BITMAP_SIZE - 3, BITMAP_SIZE - 3, Border3DStyle.Bump);
                }
                else
                {
                    DrawGlyph(g, cornerY + 3, cornerX + 2);
                    ControlPaint.DrawBorder3D(g, cornerY + 1, cornerX, BITMAP_SIZE - 3, BITMAP_SIZE - 3, Border3DStyle.Bump);
                }
            }
            else
            {
                DrawGlyph(g, cornerY + 3, cornerX + 2);
                ControlPaint.DrawBorder3D(g, cornerY + 1, cornerX, BITMAP_SIZE - 3, BITMAP_SIZE - 3, Border3DStyle.Flat);
            }

        }

        protected virtual void DrawGlyph(Graphics g, int left, int top)
        {
            // An unchecked item gets an empty ivory box. A checked one adds the check image, or
            // the dot when RadioCheck is set, always at 16 by 16.
            g.FillRectangle(Brushes.Ivory, left, top, BITMAP_SIZE - 5, BITMAP_SIZE - 5);
            if (Checked)
            {
                if (this.RadioCheck == false)
                {
                    g.DrawImage(_checkGlyph, left + 1, top + 1, 16, 16);
                }
                else
                {
                    g.DrawImage(_dotGlyph, left + 1, top + 1, 16, 16);
                }
            }
        }

		protected virtual void DrawIcon(Graphics g, Image icon, Rectangle bounds, bool selected)
		{
			int cornerX = bounds.Top + (_height - BITMAP_SIZE) / 2;
			int cornerY = bounds.Left + (STRIPE_WIDTH - BITMAP_SIZE) / 2;
			if (Checked)
			{
				// A checked item gets a sunken frame behind the icon, offset by 3 pixels when
				// selected and 2 otherwise.
				int dec = selected ? 3 : 2;
				g.FillRectangle(System.Drawing.Brushes.WhiteSmoke, cornerY - dec, cornerX - dec, BITMAP_SIZE, BITMAP_SIZE);
				ControlPaint.DrawBorder3D(g, cornerY - dec - 1, cornerX - dec - 1, BITMAP_SIZE + dec, BITMAP_SIZE + dec, Border3DStyle.Sunken);
			}
			if (Enabled)
			{
				if (selected)
				{
					// When selected, a dark disabled-style copy is drawn at the normal spot, and
					// the icon itself one pixel up and left of it.
					ControlPaint.DrawImageDisabled(g, icon, cornerY + 1, cornerX, Color.Black);
					g.DrawImage(icon, cornerY, cornerX - 1);
				}
				else
				{
					g.DrawImage(icon, cornerY + 1, cornerX);
				}
			}
			else
			{
				ControlPaint.DrawImageDisabled(g, icon, cornerY + 1, cornerX, SystemColors.HighlightText);
			}
		}
       
		private void DrawSeparator(Graphics g, Rectangle bounds)
		{
			int center = bounds.Y + bounds.Height / 2;
			Pen pen = new Pen(SystemColors.ControlDark);
			g.DrawLine(pen, bounds.X + ICON_SIZE + 7, center, bounds.X + bounds.Width - 2, center);
			pen.Dispose();
		}
		
		protected virtual void DrawBackground(Graphics g, Rectangle bounds, DrawItemState state)
		{
			Brush brush = null;
			Pen border = null;
			bool selected = (state & DrawItemState.Selected) > 0;
			// Highlighted means selected or hot-lit. A selected top-level item gets the stripe
			// color, bordered left, top and right when enabled. A highlighted disabled drop-down
			// item is painted like an unhighlighted one.
			if (selected || (state & DrawItemState.HotLight) > 0)
			{
				if (TopLevel && selected)
				{
				    // bounds is a struct passed by value, so narrowing or shifting it here doesn't
				    // change the caller's rectangle.
				    bounds.Inflate(-1,0);				
					brush = new SolidBrush(COLORS.Stripe);
					g.FillRectangle(brush, bounds);
                    if (Enabled)
                    {
                        ControlPaint.DrawBorder3D(g, bounds.Left, bounds.Top, bounds.Width,
                            bounds.Height, Border3DStyle.Flat, Border3DSide.Left | Border3DSide.Top | Border3DSide.Right);
                    }
                    else
                    {
                        ControlPaint.DrawBorder3D(g, bounds.Left, bounds.Top, bounds.Width, bounds.Height, Border3DStyle.Flat);
                    }
				}
				else
				{
                    if (Enabled)
                    {
                        brush = new SolidBrush(COLORS.Selection);
                        g.FillRectangle(brush, bounds);
                        border = new Pen(COLORS.Border);
                        g.DrawRectangle(border, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);                   
                    }
                    else
                    {
                        brush = new SolidBrush(COLORS.Stripe);
                        g.FillRectangle(brush, bounds);
                        bounds.X += STRIPE_WIDTH;
                        bounds.Width -= STRIPE_WIDTH;
                        brush.Dispose();
                        brush = new SolidBrush(COLORS.Background);
                        g.FillRectangle(brush, bounds);
                    }
	
				}
			}

			else if (!TopLevel)
			{
				brush = new SolidBrush(COLORS.Stripe);
				g.FillRectangle(brush, bounds);
				bounds.X += STRIPE_WIDTH;
				bounds.Width -= STRIPE_WIDTH;
				brush.Dispose();
				brush = new SolidBrush(COLORS.Background);
				g.FillRectangle(brush, bounds);
			}
			else
			{
				g.FillRectangle(SystemBrushes.Control, bounds);
			}
			if (brush != null) brush.Dispose();
			if (border != null) border.Dispose();
		}

		protected virtual void DrawMenuText(Graphics g, Rectangle bounds, DrawItemState state)
		{
			using (StringFormat format = new StringFormat())
			{
				format.HotkeyPrefix = (state & DrawItemState.NoAccelerator) > 0 ?
					HotkeyPrefix.Hide : HotkeyPrefix.Show;

                bool clearBlack = SystemColors.Control.ToArgb()
                    == Color.FromArgb(255, 0, 0, 0).ToArgb();
                bool clearWhite = SystemColors.Control.ToArgb()
                    == Color.FromArgb(255, 255, 255, 255).ToArgb();
                
                string text = Text;
				string origText = text; 
				if (TopLevel)
				{
					// Only the first & is removed, and only for measuring, so centering uses the
					// visible width: "&File" is measured as "File". The original text is put back
					// before drawing, so the prefix still shows.
					int index = text.IndexOf("&");
					if (index != -1) text = text.Remove(index, 1);
				}
				int step = (int)g.MeasureString(text, SystemInformation.MenuFont).Width;
				int x = TopLevel ? bounds.Left + (bounds.Width - step) / 2 : 
					bounds.Left + ICON_SIZE + 10;
				int y = bounds.Top + (TopLevel ? 2 : 4);
				Brush brush = null;
				// Disabled text uses the menu text color at alpha 120. Enabled text is black
				// unless the control color is exactly opaque black, in which case it uses the
				// opaque menu text color.
				if (!Enabled) brush = new SolidBrush(Color.FromArgb(120,SystemColors.MenuText));
                else if (clearBlack) brush = new SolidBrush(Color.FromArgb(255, SystemColors.MenuText));
				else brush = new SolidBrush(Color.Black);
                // With an exactly white control color, hot-lit items and selected drop-down items
                // switch to white text.
                if (clearWhite && (((state & DrawItemState.HotLight) > 0) 
                    || (((state & DrawItemState.Selected) > 0) && !TopLevel)))
                    brush = new SolidBrush(Color.FromArgb(255, Color.White));
				if (TopLevel) text = origText;
				g.DrawString(text, SystemInformation.MenuFont, brush, x, y, format);
				if (!TopLevel)
				{
					// Right-to-left layout places the shortcut's end at the given x, 10 pixels in
					// from the item's width.
					format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
					g.DrawString(ShortcutText, SystemInformation.MenuFont, brush, bounds.Width - 10, bounds.Top + ((TopLevel)? 2: 4), format);					
				}
				brush.Dispose();
			}
		}	
	}
}
