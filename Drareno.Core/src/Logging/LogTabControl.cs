/*
 * Manages a WinForms tab control that holds one fixed text page and any number of log list pages,
 * each either online or loaded offline from an exported XML file. Colour and font settings are
 * pushed to every page, while search, clear and update commands go only to the selected tab.
 * Whenever the selection changes, the menu's enable flags and the status bar are recomputed from
 * the selected page. ViewData saves each page's state as a list and can rebuild all tabs from such
 * a list.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

namespace Drareno.Logging {
  internal class LogTabControl {

    private LogView			_view;
    private LogMenu			_menu;
    private TabControl		_tab;
    /// <summary>
    /// Created once and kept even while it is not in the tab collection, so LogToView shows or
    /// hides it by adding or removing it, and the colour and font getters always read from it.
    /// </summary>
    private LogTextPage		_pageTextView;


    internal LogTabControl(LogView view) {
      _view = view;
      _menu = view.LogMenu;

      _tab = new TabControl();
			_tab.Dock = DockStyle.Fill;
			_tab.Padding = new Point(8, 3); // padding around the text at each tab
      _tab.Name = "tabControl";
      _tab.ContextMenu = _menu.PageMenu;
      _tab.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
			_pageTextView = new LogTextPage(view, _menu.PageMenu);

			view.Controls.Add(_tab);

			// Called directly so that the menu and status bar match the empty tab control before
			// any selection event has fired.
			OnSelectedIndexChanged(null, null);
    }


		public Color TextForeColor {
			get { return _pageTextView.TextForeColor; }
			set { 
				_pageTextView.TextForeColor = value; 

				// The text page is set first because it may be absent from TabPages; the loop
				// casts every tab page to ILogPage.
				foreach (ILogPage p in _tab.TabPages)
					p.TextForeColor = value;
			}
		}

		public Color TextBackColor {
			get { return _pageTextView.TextBackColor; }
			set { 
				_pageTextView.TextBackColor = value; 

				foreach (ILogPage p in _tab.TabPages)
					p.TextBackColor = value;
			}
		}

		public Font TextFont {
			get { return _pageTextView.TextFont; }
			set { 
				_pageTextView.TextFont = value; 

				foreach (ILogPage p in _tab.TabPages)
					p.TextFont = value;
			}
		}

    /// <summary>
    /// True exactly when the text page is in the tab collection; the setter does nothing if the
    /// state would not change.
    /// </summary>
    internal bool LogToView {
      get { return _tab.TabPages.Contains(_pageTextView); }
      set {
        if (LogToView != value) {
					if (value) {
						_tab.TabPages.Add(_pageTextView);
						_menu.EnableClose = true;
					}
					else {
            _tab.TabPages.Remove(_pageTextView);
						_menu.EnableClose = _tab.TabPages.Count > 0;
					}
        }
      }
    }


    internal LogListPage ListPage {
      get {
				return _tab.SelectedTab as LogListPage;
      }
    }

		internal LStatus LogStatus {
			// When no list page is selected (the text page, or no tab at all), the status reads as
			// Online.
			get { return ListPage != null ? ListPage.LogStatus : LStatus.Online; }

			set {
				_menu.LogStatus = value;

				if (ListPage != null)
					ListPage.LogStatus = value;
			}
		}


		internal ArrayList  ViewData {

			get {
				ArrayList data = new ArrayList();

				foreach (ILogPage p in _tab.TabPages) {
					data.Add(p.ViewData);
				}

				return data;
			}

			set {

				// Going through the LogToView setter first keeps the menu's close flag in step
				// before the remaining tabs are cleared. In the loop, any entry that is not
				// ListViewData adds the text page back, and list entries become tabs appended in
				// list order.
				LogToView = false;
				_tab.TabPages.Clear();

				ListViewData list;

				foreach (ViewData d in value) {

					list = d as ListViewData;
					if (list == null) LogToView = true;
					else AddView(list.Name, list.Status, list.Filters);
				}
			}
		}


		public void Init() {
			_pageTextView.Init();
		}


		public int Search(string pattern, int offset, bool searchUp, bool ignoreCase) {

			ILogPage p = _tab.SelectedTab as ILogPage;
			if (p != null) return p.Search(pattern, offset, searchUp, ignoreCase);

			// Returned when nothing is selected or the selected tab is not an ILogPage.
			return -1;
		}


		public Point TranslatePosition(int pos) {

			ILogPage p = _tab.SelectedTab as ILogPage;
			if (p != null) return p.TranslatePosition(pos);

			return new Point();
		}


    public void AddOnlineView(string name) {
			LogListPage page = new LogListPage(_view, name);

      AddPage(page);
			page.UpdateView();
    }


		public void AddOfflineView(string name) {

			ArrayList list = ParseExported(name);

			LogListPage page = new LogListPage(_view, name, list);

			AddPage(page);
			page.UpdateView();
		}


		private void AddView(string name, LStatus status, ArrayList filters) {

			ArrayList list = null;

			// Only offline views reload their entries from the exported file at name; online views
			// pass a null list.
			if (status == LStatus.Offline) {
				list = ParseExported(name);
			}

			LogListPage page = new LogListPage(_view, name, list);

			page.Filters = filters;
			page.LogStatus = status;

			AddPage(page);
			page.UpdateView();
		}


		private ArrayList ParseExported(string name) {

			ArrayList list = null;

			// A thrown exception (a failed cast included) or a null result both yield an empty
			// list, so callers never get null.
			try {
				list = (ArrayList)  Drareno.Xml.XmlFacade.Parse(name);
			}
			catch (Exception) {
				list = new ArrayList();
			}
 
			return list != null ? list : new ArrayList();
		}


    private void AddPage(ILogPage page) {

			TabPage tabPage = page as TabPage;
			if (tabPage != null) {
				_tab.TabPages.Add(tabPage);

				// viewing the new page
				_tab.SelectedTab = tabPage;

				// New pages take the text page's current colours and font so they match the other
				// tabs.
				page.TextForeColor = TextForeColor;
				page.TextBackColor = TextBackColor;
				page.TextFont = TextFont;

				// The event doesn't get fired if the tab page is the first one!
				if (_tab.TabPages.Count == 1) 
					OnSelectedIndexChanged(null, null);
			}
    }


    public void RemovePage() {
      if (_tab.SelectedTab != null) {
        // The text page is removed through LogToView so the close flag is recomputed; any other
        // tab is removed directly.
        if (_tab.SelectedTab == _pageTextView) {
          LogToView = false;
        }
        else {
          _tab.TabPages.Remove(_tab.SelectedTab);
        }
      }
    }


    public void Clear() {
			ILogPage p = _tab.SelectedTab as ILogPage;
			if (p != null) p.Clear();
    }


    public void Update(Filter f) {
      LogListPage page = ListPage;
			if (page != null) page.UpdateView(f);
    }


    public void Update(ArrayList flist) {
      LogListPage page = ListPage;
      if (page != null) page.UpdateView(flist);
    }


    public void Update() {
      LogListPage page = ListPage;
			if (page != null) page.UpdateView();
    }


		public void UpdateSize() {
			LogListPage page = ListPage;
			if (page != null) page.UpdateSize();
		}


    public void Append(LogMessage msg) {
			// Every list page receives each message, not only the selected one, so background tabs
			// stay current; the text page is skipped.
			foreach (TabPage p in _tab.TabPages) {
				LogListPage l = p as LogListPage;
				if (l != null) l.Append(msg);
			}
    }


    // TabControl
    private void OnSelectedIndexChanged(object sender, System.EventArgs e) {

      _menu.EnableClose = _tab.TabPages.Count > 0 || LogToView;
      _menu.EnableEdit = ListPage != null;
			// Status commands stay disabled for a selected offline page.
			_menu.EnableStatus = ListPage != null && ListPage.LogStatus != LStatus.Offline;

      if (ListPage != null) {

				// updating menu
				_view.StatusBar.LogStatus = 
					_menu.LogStatus = ListPage.LogStatus;

				// updating list width
				ListPage.UpdateSize();

				bool enabled;
				string status;
				ListPage.GetFilterStatus(out enabled, out status);

				_view.StatusBar.SetFilterStatus(enabled, status);
			}
			else if (LogToView) {
				_view.StatusBar.LogStatus = 
					_menu.LogStatus = LStatus.Online;

				_view.StatusBar.SetSearchStatus(_menu.SearchPattern, new Point(int.MinValue, 0));
			}
			else {
				_view.StatusBar.LogStatus = 
					_menu.LogStatus = LStatus.Online;

				_view.StatusBar.SetFilterStatus(false, "");
			}

			ILogPage p = _tab.SelectedTab as ILogPage;
			if (p != null) p.ScrollToEnd();
		}


		internal void CheckMaxLines() {
			foreach (ILogPage p in _tab.TabPages)
				p.CheckMaxLines();
		}


		internal void LogToFileView(string s) {
			// A newline is appended to each string, and the text page receives it even while it is
			// not shown as a tab.
			_pageTextView.Append(s + "\n");
		}
  }
}
