/*
 * Gathers one drop-down toolbar button per registered service view into a single form. A click or
 * a digit key shows or hides that view, and the form sizes itself to fit the buttons. The form is
 * created lazily: an application starter runs StartApp, and the constructor stores the form in the
 * static field that Instance returns. Add and Remove hand their work to the form's thread with
 * BeginInvoke, and an entry list keeps buttons, tray menu items and views in step. A hidden debug
 * menu item toggles privileged mode, which gates views marked Privileged.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Drareno.Serial;
using System.Drawing;
using System.Windows.Forms;
using Drareno.Icons;
using Drareno.Controls;

namespace Drareno.Applic
{
	/// <summary>
	/// Summary description for ApplicBar.
	/// </summary>
	public class ApplicBar : DesktopToolbar, IFormContainer
	{		
		/// <summary>
		/// Acts only once the form exists. Passing false makes SetStandalone build the tray icon
		/// only when the process is not the launcher.
		/// </summary>
		public static void ShowApplicBar()
		{
			if (_instance != null) {
				_instance.SetStandalone(false);
			}
		}

		public static bool StandAlone {
			get { 
				Process proc = Process.GetCurrentProcess();
				// Read afresh on every call. It is true when the hosting process name begins with
				// "Launcher".
				return proc.ProcessName.StartsWith("Launcher");
			}
		}

		public static ApplicBar Instance {
			get { 
				// Locking on the type object serializes first-time creation. The constructor run
				// by StartApp sets _instance, so the result is null if that callback has not run
				// before the return.
				lock (typeof(ApplicBar)) {
					if (_instance == null) {
						new ApplicationStarter("ApplicationBar", new ApplicationInit(StartApp));
					}
					return _instance;
				}
			}
		}

		private static void StartApp() {
			new ApplicBar();
		}

		/// <summary>
		/// Set by the constructor itself rather than by StartApp, so it refers to the form from the
		/// start of construction.
		/// </summary>
		static private ApplicBar _instance = null;
		
		private ToolBar		   _tbar;
		private ImageList	   _images;
		private Icon		   _defaultIcon;
		private NotifyIcon	   _notifyIcon;
		private ContextMenu	   _notifyMenu;
		private ConfigDialog   _configDialog;
		private LayoutStyle	   _style;
		private bool		   _horizontal;
		/// <summary>
		/// Extra per-button width derived from screen DPI in the constructor and added to every
		/// button in the width calculations.
		/// </summary>
		private int			   _buttonBorder;
		/// <summary>
		/// Privileged mode. When false, clicks and tray items leave views marked Privileged
		/// untouched.
		/// </summary>
		private bool		   _priv = false;
		/// <summary>
		/// ApplicBarEntry objects, one per registered view, in registration order; the tray menu is
		/// rebuilt from this list.
		/// </summary>
		private ArrayList	   _entries;
		/// <summary>
		/// Set while buttons are added or removed, and while OnTBarSizeChanged resizes, so the
		/// toolbar's size event does not re-enter ResizeForm.
		/// </summary>
		private bool		   _changeSize;
		
		
		/// <summary>
		/// Initializes a new instance of the ApplicBar class.
		/// </summary>
		private ApplicBar() {
			_instance = this;
			_entries = new ArrayList();
			_style = LayoutStyle.ImageLeft;
			_horizontal = true;
			// The handle must exist before CreateGraphics can be called. The cast applies to DpiX
			// before the integer division, so 96 DPI gives 96/6 - 3 = 13 and 120 DPI gives 17.
			CreateHandle();
			Graphics graph = CreateGraphics();
			_buttonBorder = (int) graph.DpiX/6 - 3;
			graph.Dispose();
			
			_tbar = new ToolBar();
			_images = new ImageList();
			_images.ImageSize = new Size(16, 16);
			_defaultIcon = IconLoader.LoadIcon("ServiceSmall.ico");
			
			SuspendLayout();

			_tbar.BorderStyle = BorderStyle.Fixed3D;
			_tbar.ButtonSize = new Size(132, 28);
			_tbar.Cursor = Cursors.Default;
			_tbar.Divider = false;
			_tbar.DropDownArrows = true;
			_tbar.ShowToolTips = true;
			_tbar.Location = new System.Drawing.Point(0, 0);
			_tbar.Size = new System.Drawing.Size(272, 56);
			_tbar.ImageList = _images;
			_tbar.Name = "toolbar";
			_tbar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			_tbar.SizeChanged += new System.EventHandler(OnTBarSizeChanged);
			_tbar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(OnTBarButtonClick);
			Controls.Add(_tbar);

			DockPadding.Top = 1;
			MaximizeBox = false;
			MinimizeBox = true;
			ClientSize = new Size(64, 65);
			MinimumSize = new Size(0, 0);
			Icon = IconLoader.LoadIcon("Toolbar.ico");
			StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultLocation;
			Name = "ApplicBar";
			Text = "Quindos Service Bar";
			ResumeLayout(false);

			ContextMenu mainMenu = new ContextMenu();
			MenuItem iconSettings = new IconMenuItem("Configure...", "Configure.ico");
			iconSettings.Click += new System.EventHandler(OnClickConfig);
			iconSettings.Shortcut = Shortcut.CtrlC;
			mainMenu.MenuItems.Add(iconSettings);
			mainMenu.MenuItems.Add(new IconMenuItem("-"));
			mainMenu.MenuItems.Add(LanguageItem);
			mainMenu.MenuItems.Add(AboutItem);
			mainMenu.MenuItems.Add(DummyItem);
			MenuItem debugItem = new MenuItem("Debug");
			debugItem.Visible = false;
			debugItem.Shortcut = Shortcut.AltBksp;
			debugItem.Click += new System.EventHandler(OnClickDebug);
			mainMenu.MenuItems.Add(debugItem);
			
			// The same menu serves right-clicks on the form and on the toolbar.
			ContextMenu = _tbar.ContextMenu = mainMenu;

			_configDialog = new ConfigDialog(this);
			// The toolbar and dialog are built before this call; the ViewProperties setter below
			// uses _tbar through UpdateLayout.
			RestoreProperties();
			
			// In the launcher process the tray icon is created right away.
			if (StandAlone) {
				SetStandalone(true);
			}
		}

		protected override ArrayList FormsList {
			get { 
				ArrayList list = base.FormsList;
				list.Add(_configDialog);
				return list;
			}
		}

		/// <summary>
		///		Specifies the view properties of the view.
		/// </summary>
		protected override ViewProperties ViewProperties {
			get { 
				// Relies on the base returning the object made by CreateViewProperties. The
				// current layout settings are copied into it so they are saved with the rest.
				ApplicBarProperties prop = base.ViewProperties as ApplicBarProperties;
				prop.Style = _style;
				prop.Horizontal = _horizontal;
				prop.OnTop = AlwaysOnTop;
				prop.Edge = Edge;
				return prop;
			}
			set {
				ApplicBarProperties prop = value as ApplicBarProperties;
				_style = prop.Style;
				_horizontal = prop.Horizontal;
				AlwaysOnTop = prop.OnTop;
				Edge = prop.Edge;
				// The base receives the value before the layout is recomputed from the restored
				// style and orientation.
				base.ViewProperties = value;
				UpdateLayout();
			}
		}

		private int ToolbarBorder {
			get { 
				// The toolbar's 3D border needs 4 extra pixels of width, besides the form's own frame.
				return Width - ClientSize.Width + 4;
			}
		}

		private void SetStandalone(bool flag) {
			// Builds the tray icon only when the flag equals the process check. The constructor
			// passes true, so this happens in the launcher; ShowApplicBar passes false, so it
			// happens elsewhere. The tray menu stays empty until it pops up.
			if (flag == StandAlone) {
				_notifyMenu = new ContextMenu();
				_notifyMenu.Popup += new System.EventHandler(OnNotifyMenuPopup);
				
				_notifyIcon = new NotifyIcon();
				_notifyIcon.Icon = IconLoader.LoadIcon("Toolbar.ico");
				_notifyIcon.Text = Text;
				_notifyIcon.Visible = true;
				_notifyIcon.ContextMenu = _notifyMenu;
				_notifyIcon.DoubleClick += new EventHandler(OnClickNotify);
				ViewVisible = true;
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e) {
			char ch = e.KeyChar;
			if(char.IsDigit(ch)) {
				// Keys 1 to 9 map to buttons 0 to 8. A '0', or a digit above the button count, is
				// left unhandled; with 3 buttons, '2' clicks the second one.
				int no = (int) char.GetNumericValue(ch);
				if(no > 0 && no <= _tbar.Buttons.Count) {
					PerformTBarButtonClick(_tbar.Buttons[no - 1]);
					e.Handled = true;
				}
			}
			// The base handler runs even when the key was consumed.
			base.OnKeyPress (e);
		}

		protected override ViewProperties CreateViewProperties() {
			return (new ApplicBarProperties());
		}

		protected override void TriggerResize() {
			ResizeForm();
		}

		private void UpdateLayout() {
			// With no buttons, neither the sizes nor the window state are touched.
			if (_tbar.Buttons.Count > 0) {
				using (Graphics graph = CreateGraphics()) {
					int maxWidth = 0;
					foreach (ToolBarButton button in _tbar.Buttons) {
						// The widest label sets the width of every button.
						SizeF size = graph.MeasureString(button.Text, _tbar.Font);
						maxWidth = Math.Max(maxWidth, (int)size.Width);
					}
					UpdateButtonSize(maxWidth);
				}
				
				// Windows bug? The MinimizeBox disappears and FormWindowState.Minimized is 
				// set without the next alignment. Of course another solution would be to 
				//	never make ApplicBar visible, but it should be loadable for debugging purposes...
				WindowState = FormWindowState.Normal;
			}
		}

		/// <summary>
		/// Builds the button size from the widest label. For ImageLeft, a 60-pixel label with 16x16
		/// images gives 60+16+8 = 84 wide and 16+8+4 = 28 high. ImageOnly ignores the label:
		/// 16+12+8 = 36 wide.
		/// </summary>
		private void UpdateButtonSize(int width) { // dialog coordinates (DLU)
			Size size = new Size(width, 0);
			switch (_style) {
				case LayoutStyle.ImageLeft:
					_tbar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
					size.Width += _tbar.ImageSize.Width;
					size.Height = _tbar.ImageSize.Height + 8;
					break;
				case LayoutStyle.ImageTop:
					_tbar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Underneath;
					size.Height = _tbar.Font.Height + _tbar.ImageSize.Height + 4;
					break;
				case LayoutStyle.ImageOnly:
					_tbar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Underneath;
					size.Width = _tbar.ImageSize.Width + 12;
					size.Height = _tbar.ImageSize.Height + 4;
					break;
			}
			size.Width += 8;
			size.Height += 4;
			_tbar.ButtonSize = size;
			Size csize = ClientSize;
			// The form width is then recomputed from the new button size and count.
			UpdateWidth(csize.Width);
		}

		/// <summary>
		/// Horizontally the width fits all buttons. For example, 3 buttons of 84 with a border of
		/// 13 on a form with a 4-pixel frame give 8 + 4 + 3*97 = 303. Vertically the width fits one button.
		/// </summary>
		private void UpdateWidth(int width) { // dialog coordinates (DLU)
			int bWidth = _tbar.ButtonSize.Width + _buttonBorder;
			int factor = _horizontal ? _tbar.Buttons.Count : 1;

			Width = ToolbarBorder + factor * bWidth;
		}

		/// <summary>
		/// Clamps a requested width between one button and the full row (one button when vertical).
		/// It then changes the form width by the difference from the current client width.
		/// </summary>
		private void CheckWidth(int width) { // pixel coordinates
			int bWidth = _tbar.ButtonSize.Width + _buttonBorder;
			int factor = _horizontal ? _tbar.Buttons.Count : 1;
			int cWidth = width;
			int border = ToolbarBorder;
			if (cWidth > border + factor * bWidth ) cWidth = border + factor * bWidth;
			if (cWidth < border + bWidth ) cWidth = border + bWidth;
			
			int fWidth = ClientSize.Width;
			
			if (fWidth != cWidth) {
				Width += cWidth - fWidth ;
			}
		}

		internal void Add(ServiceView view, Menu menu) {
			// Skipped while exiting or before the handle exists, because BeginInvoke needs a
			// handle. The real work runs later on the form's thread, and errors are only traced.
			if (!Exiting && IsHandleCreated) {
				try {
					BeginInvoke(new AddDelegate(AddInvoke), new Object[]{view, menu});
				}
				catch(Exception e) {
					Debug.WriteLine("[ApplicBar.Add] caught " + e);
				}
			}
		}

		private delegate void AddDelegate(ServiceView view, Menu menu);

		private void AddInvoke(ServiceView view, Menu menu) {
			SuspendLayout();
			_tbar.SuspendLayout();
			_changeSize = true;

			string text = view.Text;
			// Drops the first word of a title with that prefix; the tooltip keeps the full title.
			if (text.StartsWith("Quindos ")) text = text.Substring(text.IndexOf(' ') + 1);
			ToolBarButton button = new ToolBarButton(text);
			if (view.Icon != null) {
				_images.Images.Add(view.Icon);
			}
			else {
				_images.Images.Add(_defaultIcon);
			}
			// Every button appends its own image, so image indices keep growing and are not reused
			// after Remove.
			button.ImageIndex = _images.Images.Count - 1;
			button.Tag = view;
			button.ToolTipText = view.Text;
			button.DropDownMenu = menu;
			button.Style = ToolBarButtonStyle.DropDownButton;
			_tbar.Buttons.Add(button);
			// Swaps the new button with the first earlier registry-editor button, so that editor
			// moves to the end of the bar.
			int last = _tbar.Buttons.Count - 1;
			for(int i = 0; i < last; ++i) {
				if(_tbar.Buttons[i].Tag is RegEditor.RegEditor) {
					ToolBarButton tmp = _tbar.Buttons[i];
					_tbar.Buttons[i] = _tbar.Buttons[last];
					_tbar.Buttons[last] = tmp;
					break;
				}
			}

			// The tray item is created here but added to the tray menu only when the menu pops up.
			MenuItem menuItem = new MenuItem(button.Text);
			menuItem.RadioCheck = true;
			menuItem.Click += new System.EventHandler(OnClickNotifyMenu);
			
			ApplicBarEntry entry = new ApplicBarEntry(view, button, menuItem);
			_entries.Add(entry);

			// Cleared before UpdateLayout, so size events raised by the relayout can resize the
			// form.
			_changeSize = false;
			UpdateLayout();
			_tbar.ResumeLayout(false);
			ResumeLayout(true);
			ResizeForm();
		}
		
		internal void Remove(ServiceView view) {
			if (!Exiting && IsHandleCreated) {
				try {
					BeginInvoke(new RemoveDelegate(RemoveInvoke), new Object[]{view});
				}
				catch(Exception e) {
					Debug.WriteLine("[ApplicBar.Remove] caught " + e);
				}
			}
		}

		private delegate void RemoveDelegate(ServiceView view);

		private void RemoveInvoke(ServiceView view) {
			SuspendLayout();
			_tbar.SuspendLayout();
			_changeSize = true;

			ApplicBarEntry found = null;
			foreach (ApplicBarEntry entry in _entries) {
				// Matches views by reference. An unknown view still leads to a relayout and
				// resize.
				if (entry.View == view) {
					found = entry;
					break;
				}
			}
			if (found != null) {
				_tbar.Buttons.Remove(found.Button);
				if (_notifyMenu != null) {
					_notifyMenu.MenuItems.Remove(found.MenuItem);
				}
				_entries.Remove(found);
				// Clears the button's Tag as well, so the detached button no longer refers to the
				// view.
				found.Clear();
			}
			_changeSize = false;
			UpdateLayout();
			_tbar.ResumeLayout(false);
			ResumeLayout(true);
			ResizeForm();
		}


		protected override void ExecStop() {
			base.ExecStop ();
			AppbarRemove();
			if (_notifyIcon != null) {
				_notifyIcon.DoubleClick -= new EventHandler(OnClickNotify);
				_notifyIcon.ContextMenu = null;
				_notifyIcon.Visible = false;
				_notifyIcon = null;
			}
			if (_configDialog != null) {
				_configDialog.Dispose();
				_configDialog = null;
			}
			
			_entries.Clear();
		}

		private void OnTBarSizeChanged(object source, EventArgs e) {
			// Re-entrancy guard: ResizeForm changes Height, which can change the toolbar's size
			// again.
			if (!_changeSize) {
				_changeSize = true;
				ResizeForm();
				_changeSize = false;
			}
		}

		/// <summary>
		/// Links one view to its button and tray item; Clear drops all three references.
		/// </summary>
		private class ApplicBarEntry {
			public  ServiceView			View;
			public  ToolBarButton		Button;
			public  MenuItem			MenuItem;

			public ApplicBarEntry(ServiceView v, ToolBarButton b, MenuItem i) {
				View = v;
				Button = b;
				MenuItem = i;
			}

			public void Clear() {
				if (Button != null) 
					Button.Tag = null;
				Button = null;
				MenuItem = null;
				View = null;
			}
		}

		private class Applic : ApplicationBase {
			/// <summary>
			/// Hands out the existing singleton rather than creating a new view.
			/// </summary>
			protected override ServiceView CreateView() {
				return ApplicBar._instance;
			}
			protected override void Stop() {
				// completely handled by ApplicBar.ExecStop() method
			}
		}

		private void ResizeForm() { // pixel coordinates
			// Toolbar height plus the non-client frame plus 2. A 34-pixel toolbar in a form whose
			// height exceeds its client height by 30 gives 66.
			int height = _tbar.Height + Height - ClientSize.Height + 2;
			if (height != Height)
				Height = height;
		}

		private void OnTBarButtonClick(object sender, ToolBarButtonClickEventArgs e) {
			PerformTBarButtonClick(e.Button);
		}

		private void PerformTBarButtonClick(ToolBarButton button) {
			if (button.Tag is ServiceView) {
				ServiceView service = button.Tag as ServiceView;
				// Privileged views toggle only in privileged mode. BringToFront runs on the view's
				// own thread through Invoke, and then the bar is activated.
				if (!service.Privileged || _priv) {
					service.ViewVisible = !service.ViewVisible;
					service.Invoke(new MethodInvoker(service.BringToFront));
					Activate();
				}
			}
		}

		private void OnClickConfig(object sender, System.EventArgs e) {
			// The dialog shows the current settings; CloseConfig copies them back only when apply
			// is true.
			_configDialog.ButtonStyle = _style;
			_configDialog.Horizontal = _horizontal;
			_configDialog.OnTop = AlwaysOnTop;
			_configDialog.Edge = Edge;
			_configDialog.Show();
		}

		internal void CloseConfig(bool apply) {
			_configDialog.Hide();
			if (apply) {
				_style = _configDialog.ButtonStyle;
				_horizontal = _configDialog.Horizontal;
				AlwaysOnTop = _configDialog.OnTop;
				Edge = _configDialog.Edge;
				UpdateLayout();
			}
		}

		private void OnClickNotify(object sender, EventArgs e) {
			ViewVisible = !ViewVisible;
		}

		private void OnClickNotifyMenu(object sender, EventArgs e) {
			MenuItem menuItem = sender as MenuItem;
			foreach (ApplicBarEntry entry in _entries) {
				if (entry.MenuItem == menuItem) {
					// A null View means the entry has already been cleared.
					if (entry.View != null && (!entry.View.Privileged || _priv)) {
						entry.View.ViewVisible = !entry.View.ViewVisible;
						Activate();
					}
					break;
				}
			}
		}

		private void OnNotifyMenuPopup(object sender, EventArgs e) {
			// Rebuilt on every popup, so order, enabled state and check marks follow the current
			// entries.
			_notifyMenu.MenuItems.Clear();
			foreach (ApplicBarEntry entry in _entries) {
				entry.MenuItem.Enabled = !entry.View.Privileged || _priv;
				entry.MenuItem.Checked = entry.View != null && entry.View.ViewVisible;
				_notifyMenu.MenuItems.Add(entry.MenuItem);
			}
		}

		public void SetVisible(string viewName, bool visible) {
			if (!Exiting && IsHandleCreated) {
				try {
					foreach (ApplicBarEntry entry in _entries) {
						// Matches by the view's class name, not its title, and the first match
						// wins. The bar itself is handled only when no entry matches.
						if (entry.View.GetType().Name == viewName) {
							// Invoke waits until the view's thread has set Visible. Any exception
							// is caught below and only traced.
							entry.View.Invoke(new SetVisibleDlg(ExecSetVisible), new Object[2]{entry.View, visible});
							return;
						}
					}
					if (viewName == "ApplicBar") {
						Invoke(new SetVisibleDlg(ExecSetVisible), new Object[2]{this, visible});
					}
				}
				catch(Exception e) {
					Debug.WriteLine("[ApplicBar.SetVisible] caught " + e);
				}
			}
		}

		private delegate void SetVisibleDlg(ServiceView view, bool visible);

		private void ExecSetVisible(ServiceView view, bool visible) {
			view.Visible = visible;
		}

		protected override ApplicationBase CreateApplication() {
			return new Applic();
		}

		private void OnClickDebug(object sender, EventArgs e) {
			_priv = !_priv;
			// The background colour shows whether privileged mode is on.
			BackColor = _priv ? Color.Ivory : SystemColors.Control;
		}

		#region Accessors

		internal bool PrivilegedMode {
			get {return _priv;}
		}

		#endregion

	}
}
