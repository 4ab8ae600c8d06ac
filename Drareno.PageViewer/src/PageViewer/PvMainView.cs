/*
 * Hosts the page viewer's main window: it keeps loaded pages as tabs, routes menu commands to the
 * selected tab and persists the viewer's settings. Pages arrive through AddPage or
 * AddPageToContainer, which are handed to the load strategies that Open and OpenContainedPages
 * start through PerformTask. Tabs leave through Remove, RemoveAll, ClosePage and CloseAll. The
 * _props object is the working copy of settings; the ViewProperties property copies it to and from
 * the persisted form, and many commands read it or write it back. Most commands lock this window
 * object, so they do not overlap with one another.
 */
namespace Drareno.PageViewer
{
  using System;
  using System.IO;
  using System.Threading;
  using System.Collections;
  using System.Windows.Forms;
  using System.Drawing.Printing;

  using Drareno.Icons;
  using Drareno.Applic;
  using Drareno.Drawing;
  using Drareno.Services;
  using Drareno.Services.Drawing;
  using Drareno.Printer;
  using Drareno.Controls;
  using Drareno.Util;
  using Drareno.Services.Common;
  using Drareno.PageViewer.View;
  using Drareno.Pages;
  using Drareno.Serial;

  class PvMainView : PServiceView
  {
    /// <summary>
    /// Created before InitializeComponent, which receives it; ViewProperties and many commands read
    /// or set its MRU and view state.
    /// </summary>
    PvMainMenu      _mainMenu;
    PageSaveDialog  _saveDialog;
    ImageSaveDialog _exportDialog;
    PagePropsDialog _pgPropsDialog;
    SettingsDialog  _settingsDialog;
    /// <summary>
    /// Working settings shared with every PvTabPage and strategy created here; ViewProperties
    /// copies its fields one by one rather than replacing the object, so those holders keep seeing
    /// the same instance.
    /// </summary>
    PageViewerProperties _props;
    /// <summary>
    /// Target of AddPageToContainer; replaced each time OpenContainedPages starts a new container.
    /// </summary>
    ContainerPage   _currentContainer;
    /// <summary>
    /// Cached selection, updated by AddPage and ExecUpdateSelectedPage; the SelectedTabPage setter
    /// only changes _tab.SelectedTab.
    /// </summary>
    PvTabPage       _selectedPage;


    internal PvMainView (PageViewer model) : base (model)
    {
      _props = new PageViewerProperties();
      _saveDialog  = new PageSaveDialog (this);
      _exportDialog= new ImageSaveDialog(this);
      _pgPropsDialog = new PagePropsDialog (this);
      _settingsDialog= new SettingsDialog  (this);
      // Other methods reach these boxes by index (0 open dialog title and filter, 1 archive
      // question, 2 close confirmation, 6 copy error), so the order must be kept.
      _boxes = new MessageBoxInfo[]{
          new MessageBoxInfo (this, "OpenFileDialog", "Xml File (*.xml)|*.xml|Archive (*.zip)|*.zip|HPGL Files (*.hpgl)|*.hpgl|All Files (*.*)|*.*", "Open Page(s)...", MessageBoxButtons.OK, MessageBoxIcon.Hand),      
          new MessageBoxInfo (this, "LoadFromArchive", "Choose \"Yes\" to load all contained Pages,\nor \"No\" to select Pages from the Archive.", "Load all Pages?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question),
          new MessageBoxInfo (this, "ClosePageDialog", "Really close Page(s) without saving?", "Close Page(s)...", MessageBoxButtons.OKCancel, MessageBoxIcon.Question),
          new MessageBoxInfo (this, "SaveToArchiveError", "Unable to save Page to Archive", "Save Page(s)...", MessageBoxButtons.OK, MessageBoxIcon.Hand),
          new MessageBoxInfo (this, "SaveToFileError", "Unable to save File", "Save Page(s)...", MessageBoxButtons.OK, MessageBoxIcon.Hand),
          new MessageBoxInfo (this, "CreateArchiveError", "Unable to create Archive", "Save Page(s)...", MessageBoxButtons.OK, MessageBoxIcon.Hand),
          new MessageBoxInfo (this, "CopyPageError", "Unable to copy Page", "Copy Page...", MessageBoxButtons.OK, MessageBoxIcon.Hand),
          new MessageBoxInfo (this, "ExportPageError", "Unable to export Page", "Export Page...", MessageBoxButtons.OK, MessageBoxIcon.Hand),
          new MessageBoxInfo (this, "ExportToArchiveError", "Unable to export Page to Archive", "Export Page(s)...", MessageBoxButtons.OK, MessageBoxIcon.Hand)
        };

      Icon        = IconLoader.LoadIcon ("PageViewer.ico");
      Text        = "Quindos PageViewer";
      Name        = "PageViewer";
      _mainMenu = new PvMainMenu (this, model);
      InitializeComponent(_mainMenu);
    }


    protected override void Dispose (bool disposing) 
    {
      // The null check keeps a second Dispose call from disposing the dialogs again; all four are
      // created together in the constructor.
      if (_saveDialog != null)
      {
        _saveDialog.Dispose  (); _saveDialog  = null;
        _exportDialog.Dispose(); _exportDialog= null;
        _pgPropsDialog.Dispose();_pgPropsDialog=null;
        _settingsDialog.Dispose(); _settingsDialog=null;
        _mainMenu = null;
        _props = null;
        _currentContainer = null;
        _selectedPage = null;
      }
      base.Dispose (disposing);
    }


    protected override string HelpFile
    {
      get {return "/142_Q6Q7_OutputPlot.htm";}
    }


    protected override ArrayList FormsList
    {
      get 
      {
        // The four dialogs are appended to the base list, so whatever the base does with FormsList
        // also covers them.
        ArrayList list = base.FormsList;
        list.Add (_saveDialog);
        list.Add (_exportDialog);
        list.Add (_pgPropsDialog);
        list.Add (_settingsDialog);
        return list;
      }
    }


    protected override ViewProperties ViewProperties
    {
      get 
      {
        // Fills the base's properties object from _props, the main menu, the toolbar and window
        // state, so the returned object holds the current view state.
        PageViewerProperties props = base.ViewProperties as PageViewerProperties;
        props.DrawContext   = _props.DrawContext;
        props.Options       = _props.Options;
        props.Layout        = _props.Layout;
        props.ImageSize     = _props.ImageSize;
        props.ExportDir     = _props.ExportDir;
        props.ExportFilter  = _props.ExportFilter;
        props.OpenFilter    = _props.OpenFilter;
        props.PageDir       = _props.PageDir;
        props.RepaintTimeout= _props.RepaintTimeout;

        props.MruLength     = _mainMenu.MruLength;
        props.MenuLength    = _mainMenu.MenuLength;
        props.RecentFiles   = _mainMenu.RecentFiles;

        props.DialogBounds  = _props.DialogBounds;
        props.AliasBounds   = _props.AliasBounds;
        props.AliasFilters  = _props.AliasFilters;
        props.AliasDir      = _props.AliasDir;
        props.ToolBarStatus = _toolBar.Status;
        props.ToolBarDock   = _toolBar.Dock;
        props.AlwaysOnTop   = this.AlwaysOnTop;
        props.PrinterName   = this.PrinterName;
        props.RulerInfo.Set (_props.RulerInfo);
        props.ScaleMode     = this.ScaleMode;

        return props;
      }

      set 
      {
        PageViewerProperties props = value as PageViewerProperties;
        // A null or foreign value falls back to default settings, but the original value is still
        // passed to the base at the end.
        if (props == null) {props = new PageViewerProperties();}

        _props.DrawContext    = props.DrawContext;
        _props.Options        = props.Options;
        _props.Layout         = props.Layout;
        _props.ImageSize      = props.ImageSize;
        _props.ExportDir      = props.ExportDir;
        _props.ExportFilter   = props.ExportFilter;
        _props.OpenFilter     = props.OpenFilter;
        _props.PageDir        = props.PageDir;
        _props.RepaintTimeout = props.RepaintTimeout;
        
        _mainMenu.MruLength   = props.MruLength;
        _mainMenu.MenuLength  = props.MenuLength;
        _mainMenu.RecentFiles = props.RecentFiles;

        _props.DialogBounds   = props.DialogBounds;
        _props.AliasBounds    = props.AliasBounds;
        _props.AliasFilters   = props.AliasFilters;
        _props.AliasDir       = props.AliasDir;
        _toolBar.Status       = props.ToolBarStatus;
        _toolBar.Dock         = props.ToolBarDock;
        this.PrinterName      = props.PrinterName;
        this.AlwaysOnTop      = props.AlwaysOnTop;
        // Runs the menu's on-top handler only after AlwaysOnTop has been restored above.
        _mainMenu.OnClickOnTop(null, null);

        _props.RulerInfo.Set  (props.RulerInfo);
        this.ScaleMode        = props.ScaleMode;
        
        base.ViewProperties = value;
      }
    }


    protected override string ServiceName {get{return "PageViewer";}}


    public override System.Drawing.Image LoadImage()
    {
      return IconLoader.LoadImage ("PageViewer.ico");
    }


    internal ICollection  Pages      {get{return _tab.TabPages;}}
    internal ContextMenu  SourceMenu {get {return _mainMenu.SourceMenu;}}
    internal ContextMenu  PageMenu   {get {return _mainMenu.PageMenu;}}

    
    internal PvTabPage SelectedTabPage
    {
      set 
      {
        // Selection is marshalled through Invoke when called off the UI thread, because tab
        // controls must be changed on the thread that owns them.
        if (InvokeRequired)
        {
          SetTabDlg dlg = new SetTabDlg (this.SetSelectedTab);
          Invoke (dlg, new object [] {value});
        }
        else
        {
          SetSelectedTab (value);
        }
      }

      get {return _selectedPage;}
    }


    void SetSelectedTab (PvTabPage page)
    {
      _tab.SelectedTab = page;
    }


    internal IPage SelectedPage
    {
      get 
      {
        PvTabPage pvPage = SelectedTabPage;
        return (pvPage != null) ? pvPage.Page : null;
      }
    }


    internal string PageDir
    {
      set {_props.PageDir = value;}
      get 
      {
        // An empty or unset directory falls back to the process's current directory; the setter
        // stores the value unchanged, including null.
        string dir = _props.PageDir;
        if ((dir == null) || (dir.Length < 1)) {dir = Directory.GetCurrentDirectory();}
        return dir;
      }
    }


    internal string ExportDir
    {
      set {_props.ExportDir  = value;}
      get 
      {
        string dir = _props.ExportDir;
        if ((dir == null) || (dir.Length < 1)) {dir = Directory.GetCurrentDirectory();}
        return dir;
      }
    }


    internal void RequestLock()
    {
    }


    internal void Add (IPage page)
    {
      // A page without a file name has never been saved, so it is added as dirty.
      bool isNew = (page.File == null) || (page.File.Length < 1);
      AddPage (page, _props.Options, isNew);
    }


    internal void AddPage (IPageRef pr, XmlFormatOptions options, bool dirty)
    {
      IPage page = pr.Page;

      // A page already shown as a tab is ignored, so adding the same page twice does nothing.
      if (Lookup(page) < 0)
      {
        // Pages without a positive number get a generated one, because tab order is sorted by
        // PageNumber below.
        if (page.PageNumber <= 0) {page.PageNumber = PageViewer.GeneratePageNumber();}

        DrawContext parent = page.DrawContext.Root;
        // The page's root draw context is parented to the shared context in _props, so changes to
        // the shared settings reach the page; Remove undoes this link.
        if (parent != _props.DrawContext) {parent.Parent = _props.DrawContext;}

        PvTabPage tab = new PvTabPage (this, page, _props);
        tab.Dirty   = dirty;
        tab.FormatOptions = options;

        // Finds the first tab with a larger page number and inserts before it. With tabs numbered
        // 1, 3, 5, a new page 4 goes to index 2; page 6 finds none and is appended. Equal numbers
        // go after existing ones because the test is strict.
        ArrayList newList = new ArrayList (_tab.TabPages);
        bool insert = false;
        // The loop stops after one insertion, since inserting shifts later entries and a match
        // would otherwise be found again.
        for (int i=0; (i<newList.Count) && !insert; ++i)
        {
          PvTabPage temp = newList[i] as PvTabPage;
          if (page.PageNumber < temp.Page.PageNumber)
          {
            newList.Insert (i, tab);
            insert = true;
          }
        }

        if (insert)
        {
          // The tab collection is rebuilt from the sorted copy with layout suspended, so the
          // control does not lay out after each add.
          _tab.SuspendLayout();
          _tab.TabPages.Clear();
          _tab.TabPages.AddRange((TabPage[]) newList.ToArray(typeof(TabPage)));
          _tab.ResumeLayout(true);
        }
        else
        {
          _tab.TabPages.Add (tab);
        }
        _tab.SelectedTab = tab;
        _selectedPage = tab;

        // New pages follow a fixed fit mode at once; under AutoScale nothing is done here.
        if (this.ScaleMode != ScaleMode.AutoScale)
        {
          this.ScaleToFit (this.ScaleMode);
        }
        _mainMenu.ViewActive = (_tab.TabPages.Count > 0);
      } // if not in list
    }


    internal void Remove (IPage page)
    {
      int index = Lookup (page);
      if (index >= 0)
      {
        DrawContext context = page.DrawContext;
        // Walks up from the page's context to the one whose parent is the shared context and
        // detaches it; if no such link exists the loop ends on null and nothing is detached.
        while ((context != null) && (context.Parent != _props.DrawContext))
        {
          context = context.Parent;
        }

        if (context != null) {context.Parent = null;}

        // The tab is removed before it is disposed, so the control no longer refers to a disposed
        // page.
        TabPage tp = _tab.TabPages[index];
        _tab.TabPages.RemoveAt(index);
        tp.Dispose();
      
        _mainMenu.ViewActive = (_tab.TabPages.Count > 0);
      }
    }


    internal void RemoveAll()
    {
      if (_tab.TabPages.Count > 0)
      {
        // Tabs are copied out and the control cleared first, then each is disposed; a failing
        // Dispose is logged so the remaining tabs are still disposed.
        ArrayList tabs = new ArrayList();
        foreach (TabPage tp in _tab.TabPages) {tabs.Add (tp);}
        _tab.TabPages.Clear();
        
        foreach (TabPage tp in tabs) 
        {
          try
          {
            tp.Dispose();
          }
          catch (Exception ex)
          {
            Logger.LogError (this, "RemoveAll", "Unable to dispose a TabPage", ex);
          }
        }

        tabs.Clear();
        _mainMenu.ViewActive = false;
      }
    }


    internal void Select (IPage page)
    {
      int index = Lookup (page);
      if (index >= 0)
      {
        _tab.SelectedIndex = index;
      }
    }


    int Lookup (IPage page)
    {
      // Matches by reference on the page object; returns -1 when no tab shows it. Every tab is
      // assumed to be a PvTabPage.
      for (int i=0; i<_tab.TabPages.Count; ++i)
      {
        PvTabPage tab = _tab.TabPages[i] as PvTabPage;
        if (tab.Page == page)
        {
          return i;
        }
      }

      return -1;
    }


    protected override ViewProperties CreateViewProperties() {return new PageViewerProperties();}


    protected override void OnMouseWheel (System.Windows.Forms.MouseEventArgs e)
    {
      PvTabPage page = this.SelectedTabPage;
      if (page != null)
      {
        // Wheel events go to the selected page's image panel first, then to the base handler.
        page.ImagePanel.SendMouseWheelEvent (e);
      }
      base.OnMouseWheel (e);
    }


    protected override void ExecUpdateSelectedPage()
    {
      PvTabPage page = _tab.SelectedTab as PvTabPage;
      // The page losing selection gets one last source layout update before the cache moves to the
      // new one.
      if ((_selectedPage != null) && (_selectedPage != page))
      {
        _selectedPage.UpdateSourceLayout();
      }
      _selectedPage = page;

      if (_selectedPage != null)
      {
        // The menu, status bar and search dialog all switch to the new page's panel and source
        // box; with no selection they are cleared.
        PvImagePanel panel = _selectedPage.ImagePanel;
        _mainMenu.Selected = panel;
        _statusBar.Subject = panel;
        _searchDialog.SearchTextBox = _selectedPage.SourceBox;
        _selectedPage.UpdateSourceLayout();
        _mainMenu.ShowSource = _selectedPage.ShowSource;
      }
      else
      {
        _mainMenu.Selected = null;
        _statusBar.Subject = null;
      }
    }


    public override void UpdateMouseStatus (double x, double y, bool blocking)
    {
      // Coordinates are divided by 25.4 when the ruler is not metric, so 254 is shown as 10.
      if (! _props.RulerInfo.Metric)
      {
        x /= 25.4;
        y /= 25.4;
      }
      _statusBar.UpdateMousePos (x, y, blocking);
    }

    
    internal void PrintPage()
    {
      // Printing needs valid printer settings and a selected tab; otherwise nothing happens.
      if (_printDoc.PrinterSettings.IsValid)
      {
        PvTabPage page = this.SelectedTabPage;
        if (page != null)
        {
          lock (this)
          {
            // The print document is pointed at one page only for the print call and cleared
            // afterwards, so a later PrintAll or preview does not reuse it.
            _printDoc.Page     = page.Page;
            _printDoc.SafePrint();
            _printDoc.Page     = null;
          }
        }
      }
    }


    internal void PrintAll()
    {
      if (_printDoc.PrinterSettings.IsValid)
      {
        lock (this)
        {
          // PageEnumerable over the tab control supplies every open page to one print job; the
          // list is cleared after printing.
          _printDoc.PageList = new PageEnumerable (_tab);
          _printDoc.SafePrint();
          _printDoc.PageList = null;
        }
      }
    }


    internal void PreviewPage()
    {
      if (_printDoc.PrinterSettings.IsValid)
      {
        PvTabPage page = this.SelectedTabPage;
        if (page != null)
        {
          lock (this)
          {
            // A new preview dialog is built and disposed on each call; the shared print document's
            // Page is reset once the preview returns.
            System.Windows.Forms.PrintPreviewDialog dlg = new System.Windows.Forms.PrintPreviewDialog();
            dlg.Document = _printDoc;

            _printDoc.Page     = page.Page;
            this.ShowPreview (dlg);

            dlg.Dispose();
            _printDoc.Page     = null;
          }
        }
      }
    }


    internal void PreviewAll()
    {
      if (_printDoc.PrinterSettings.IsValid)
      {
        lock (this)
        {
          System.Windows.Forms.PrintPreviewDialog dlg = new System.Windows.Forms.PrintPreviewDialog();
          dlg.Document = _printDoc;

          _printDoc.PageList = new PageEnumerable (_tab);
          this.ShowPreview (dlg);

          dlg.Dispose();
          _printDoc.PageList = null;
        }
      }
    }


    /// <summary>
    /// The dialog's title and filter come from box 0; FilterIndex restores the filter last used,
    /// and multiselect lets one dialog open several pages.
    /// </summary>
    OpenFileDialog CreateOpenFileDialog()
    {
      OpenFileDialog dlg = new OpenFileDialog();

      dlg.InitialDirectory = this.PageDir;
      dlg.DefaultExt       = FileUtil.PAGE_EXT;
      dlg.Multiselect      = true;
      dlg.Title            = _boxes[0].Caption;
      dlg.Filter           = _boxes[0].Text;
      dlg.FilterIndex      = _props.OpenFilter;
      dlg.CheckFileExists  = true;
      dlg.RestoreDirectory = false;

      return dlg;
    }


    internal void Open()
    {
      OpenFileDialog dlg = CreateOpenFileDialog();
      if (this.ShowDialog (dlg) == DialogResult.OK)
      {
        // The chosen filter is remembered only when the dialog ends with OK.
        _props.OpenFilter = dlg.FilterIndex;
        Open (dlg.FileNames);
      }
      dlg.Dispose();
    }


    internal void Open (string file)
    {
      Open (new string[] {file});
    }


    internal void Open (string[] fileNames)
    {
      lock (this)
      {
        // Files are ordered numerically before loading, so pages load in that order.
        fileNames = FileUtil.SortNumerically (fileNames);
        if (FileUtil.ArchiveIncluded (fileNames))
        {
          // If any archive is among the files, Yes loads the names as given, No replaces them with
          // the entries picked in the archive browser, and Cancel at either step ends without
          // loading.
          DialogResult res = _boxes[1].Show();
          if (res == DialogResult.Cancel) 
          {
            return;
          }

          if (res == DialogResult.No)
          {
            _archiveBrowser.Entries = PageUtil.List (fileNames);
            res = this.ShowDialog (_archiveBrowser);
            
            if (res == DialogResult.Cancel)
            {
              return;
            }
            fileNames = _archiveBrowser.SelectedEntries;
          }
        }

        // Loading runs through PerformTask with a strategy bound to the current options and shared
        // draw context.
        this.PerformTask (PageUtil.GetLoadThreadStart (fileNames, new LoadPageStrategy (this, _props.Options, _props.DrawContext)));
        if (fileNames.Length > 0)
        {
          // The folder of the first file becomes the next default page directory.
          this.PageDir = FileUtil.GetDirectoryName (fileNames[0]);
        }

        foreach (string fileName in fileNames)
        {
          _mainMenu.AddRecentFile (fileName);
        }
      } // lock
    }


    internal void OpenContainer()
    {
      lock (this)
      {
        OpenFileDialog dlg = CreateOpenFileDialog();

        // The open dialog is shown again whenever the archive question or the archive browser is
        // cancelled or declined; only cancelling the file dialog itself ends the loop without
        // loading.
        while (true)
        {
          DialogResult res = this.ShowDialog (dlg);
          if (res == DialogResult.OK)
          {
            _props.OpenFilter = dlg.FilterIndex;
            string[] fileNames = dlg.FileNames;
            if (FileUtil.ArchiveIncluded (fileNames))
            {
              res = _boxes[1].Show();

              if (res == DialogResult.Yes) 
              {
                OpenContainedPages (PageUtil.List (fileNames));
                break;
              }

              if (res == DialogResult.No)
              {
                _archiveBrowser.Entries = PageUtil.List (fileNames);
                res = this.ShowDialog (_archiveBrowser);
                if (res == DialogResult.OK)
                {
                  OpenContainedPages (_archiveBrowser.SelectedEntries);
                  break;
                }
              }
            }
            else
            {
              OpenContainedPages (fileNames);
              break;
            }
          }
          else {break;}
        } //while(true)

        dlg.Dispose();
      }
    }


    void OpenContainedPages (string[] fileNames)
    {
      // A new container tab is made the load target before loading starts, so the
      // LoadContainerStrategy can feed pages into it through AddPageToContainer.
      _currentContainer = new ContainerPage();
      _currentContainer.PageNumber = PageViewer.GeneratePageNumber();
      Add (_currentContainer);

      // The file list is ordered with ContainerPage.MaxPageCount passed along.
      string[] files = FileUtil.SortNumerically (fileNames, ContainerPage.MaxPageCount);

      this.PerformTask (PageUtil.GetLoadThreadStart (files, 
                          new LoadContainerStrategy (this, _props.Options, _props.DrawContext)));

      if (files.Length > 0)
      {
        this.PageDir = FileUtil.GetDirectoryName (files[0]);
      }

      foreach (string fileName in files)
      {
        _mainMenu.AddRecentFile (fileName);
      }
    }


    internal void AddPageToContainer (IPageRef pr, XmlFormatOptions opt, bool dirty)
    {
      // Pages arriving before any container has been opened are dropped.
      if (_currentContainer != null)
      {
        _currentContainer.Add (pr.Page);
      }
    }


    internal void AddRecentFile (string fileName)
    {
      _mainMenu.AddRecentFile (fileName);
    }


    internal DialogResult ShowSaveDialog (SaveDialog dialog)
    {
      // Called from load or save tasks, so the dialog is shown on the UI thread through Invoke and
      // its result is returned to the caller.
      if (InvokeRequired)
      {
        ShowSaveDialogDlg dlg = new ShowSaveDialogDlg (this.ExecShowSaveDialog);
        return (DialogResult) Invoke (dlg, new object[] {dialog});
      }
      else
      {
        return this.ExecShowSaveDialog (dialog);
      }
    }


    DialogResult ExecShowSaveDialog (SaveDialog dialog)
    {
      // TopMost is cleared while the dialog is open so it cannot sit behind the always-on-top
      // window, then set back from AlwaysOnTop.
      TopMost = false;
      DialogResult res = dialog.ShowSaveDialog();
      TopMost = this.AlwaysOnTop;

      return res;
    }


    internal void Save()
    {
      // Save, export and snapshot commands need a selected page; the lock is held while the
      // strategy is handed to PerformTask.
      PvTabPage page = SelectedTabPage;
      if (page != null) 
      {
        lock (this)
        {
          SaveStrategy strategy = new SaveStrategy (_saveDialog, this, _props);
          // ApplySingle works on one page, ApplyMulti in SaveAll and ExportAll on several; both
          // use the same strategy type.
          this.PerformTask (new ThreadStart (strategy.ApplySingle));
        }
      }
    }


    internal void SaveAll()
    {
      PvTabPage page = SelectedTabPage;
      if (page != null) 
      {
        lock (this)
        {
          SaveStrategy strategy = new SaveStrategy (_saveDialog, this, _props);
          this.PerformTask (new ThreadStart (strategy.ApplyMulti));
        }
      }
    }


    internal void Export()
    {
      PvTabPage page = SelectedTabPage;
      if (page != null) 
      {
        lock (this)
        {
          ExportStrategy strategy = new ExportStrategy (_exportDialog, this, _props);
          this.PerformTask (new ThreadStart (strategy.ApplySingle));
        }
      }
    }


    internal void ExportAll()
    {
      PvTabPage page = SelectedTabPage;
      if (page != null) 
      {
        lock (this)
        {
          ExportStrategy strategy = new ExportStrategy (_exportDialog, this, _props);
          this.PerformTask (new ThreadStart (strategy.ApplyMulti));
        }
      }
    }


    internal void ExportSnapshot()
    {
      PvTabPage page = SelectedTabPage;
      if (page != null) 
      {
        lock (this)
        {
          // Snapshots share the export dialog with Export and ExportAll.
          SnapshotStrategy strategy = new SnapshotStrategy (_exportDialog, this, _props);
          this.PerformTask (new ThreadStart (strategy.ApplySingle));
        }
      }
    }


    internal void Copy()
    {
      // The copy runs as a task; the selected page is read inside the delegate.
      this.PerformTask (new ThreadStart (this.CopyDelegate));
    }


    void CopyDelegate()
    {
      PvTabPage currentPage = this.SelectedTabPage;
      if (currentPage != null)
      {
        lock (this)
        {
          // Copies use the default copy options and the source page's own draw context.
          XmlFormatOptions options = PageUtil.CopyDefaultOptions;
          bool res = PageUtil.Copy (currentPage.Page, new CopyStrategy (this, options, currentPage.Page.DrawContext));

          if (res == false)
          {
            // The page name is appended to the shared error text only for this display, then the
            // original text is restored so later messages are not extended again.
            string tempMsg = _boxes[6].Text;
            _boxes[6].Text += ": " + currentPage.Page.Name;
            _boxes[6].Show();
            _boxes[6].Text = tempMsg;
          }
        }
      }
    }


    /// <summary>
    /// True only when the user confirms with OK.
    /// </summary>
    bool ConfirmClose() {return DialogResult.OK == _boxes[2].Show();}


    public override void ClosePage()
    {
      PvTabPage page = this.SelectedTabPage;
      if (page != null)
      {
        lock (this)
        {
          // Clean pages close without asking; dirty pages need confirmation.
          if ((page.Dirty == false) || ConfirmClose())
          {
            IPage dataPage = page.Page;
            // The tab leaves the control and is disposed before the model is told to drop the
            // page.
            _tab.TabPages.Remove (page);
            page.Dispose();
            _mainMenu.ViewActive = (_tab.TabPages.Count > 0);
            PageViewer.RemovePage (dataPage);
          }
        }
      }
    }


    internal void CloseAll()
    {
      lock (this)
      {
        bool isDirty = false;

        // One confirmation covers every tab when at least one is dirty.
        foreach (PvTabPage page in _tab.TabPages) 
        {
          isDirty |= page.Dirty;
        }

        if ((isDirty == false) || ConfirmClose())
        {
          this.RemoveAll();
          _mainMenu.ViewActive = false;

          PageViewer.RemoveAllPages();
        }
      }
    }


    internal void SetAutoScale (bool flag)
    {
      // The scale mode is stored even when no page is open, so later pages use it.
      this.ScaleMode = flag ? ScaleMode.AutoScale : ScaleMode.NoScale;
      PvTabPage page = this.SelectedTabPage;
      if (page != null)
      {
        lock (this)
        {
          page.ImagePanel.AutoScale = flag;
          UpdateSelectedPage();
        }
      }
    }


    internal void SetRotate (bool toLeft)
    {
      PvTabPage page = this.SelectedTabPage;
      if (page != null)
      {
        lock (this)
        {
          // Turning left adds 90 degrees, turning right subtracts 90; the status bar shows the
          // panel's resulting value.
          int direction = toLeft ? 90 : -90;
          page.ImagePanel.Rotation += direction;
          _statusBar.Rotation = page.ImagePanel.Rotation;
        }
      }
    }


    internal void ToggleDoubleBuffer (bool flag)
    {
      PvTabPage page = this.SelectedTabPage;
      if (page != null)
      {
        lock (this)
        {
          page.ImagePanel.DoubleBuffer = flag;
        }
      }
    }


    internal void SetScale (double factor)
    {
      PvTabPage page = this.SelectedTabPage;
      if (page != null)
      {
        lock (this)
        {
          // A negative factor scales relative to the current one (-2 doubles, -0.5 halves); zero
          // or a positive factor replaces it.
          if (factor < 0)
          {
            page.ImagePanel.ScaleFactor *= System.Math.Abs (factor);
          }
          else
          {
            page.ImagePanel.ScaleFactor  = factor;
          }
          _statusBar.ScaleFactor = page.ImagePanel.ScaleFactor;
        }
      }
    }


    internal void CustomizeScale()
    {
      PvTabPage page = this.SelectedTabPage;
      if (page != null)
      {
        lock (this)
        {
          // The zoom dialog starts at the page's current factor, and the factor changes only when
          // it ends with OK.
          _zoomDialog.ScaleFactor = page.ImagePanel.ScaleFactor;
          DialogResult res = this.ShowDialog (_zoomDialog);
          if (res == DialogResult.OK)
          {
            page.ImagePanel.ScaleFactor = _zoomDialog.ScaleFactor;
            _statusBar.ScaleFactor = page.ImagePanel.ScaleFactor;
          }
        }
      }
    }


    internal void ScaleToFit (ScaleMode mode)
    {
      PvTabPage page = this.SelectedTabPage;
      if (page != null)
      {
        lock (this)
        {
          // AutoScale is switched off before fitting, so the fitted factor is not replaced by
          // automatic scaling; AddPage calls this for new pages.
          this.ScaleMode = mode;
          page.ImagePanel.AutoScale = false;
          page.ImagePanel.ScaleToFit (mode);
          _statusBar.ScaleFactor  = page.ImagePanel.ScaleFactor;
        }
      }
    }


    internal void ShowSettings()
    {
      lock (this)
      {
        // The dialog is loaded with current values; they are written back only on OK, except that
        // the page reference is cleared in every case.
        _settingsDialog.Page         = this.SelectedPage;
        _settingsDialog.PageDir      = this.PageDir;
        _settingsDialog.ExportDir    = this.ExportDir;
        _settingsDialog.MruLength    = _mainMenu.MruLength;
        _settingsDialog.RepaintTimeout= _props.RepaintTimeout;
        _settingsDialog.ImageSize    = _props.ImageSize;
        _settingsDialog.DrawContext  = _props.DrawContext;
        _settingsDialog.Options      = _props.Options;
        _settingsDialog.RulerInfo    = _props.RulerInfo;
        _settingsDialog.SearchPath   = ImageContainer.Instance.SearchPath;

        if (DialogResult.OK == this.ShowDialog (_settingsDialog))
        {
          this.PageDir    = _settingsDialog.PageDir;
          this.ExportDir  = _settingsDialog.ExportDir;
          _mainMenu.MruLength  = _settingsDialog.MruLength;
          _props.RepaintTimeout= _settingsDialog.RepaintTimeout;
          _props.ImageSize = _settingsDialog.ImageSize;
          _props.Options   = _settingsDialog.Options;
          // The shared draw context is updated in place with Set, so every page parented to it
          // sees the new values.
          _props.DrawContext.Set (_settingsDialog.DrawContext);
          
          // Rulers on all tabs are rebuilt only when the ruler settings actually changed.
          if (!_props.RulerInfo.Equals (_settingsDialog.RulerInfo))
          {
            _props.RulerInfo.Set (_settingsDialog.RulerInfo);
            this.UpdateRulers(); // applys changes on each TabPage
          }
          
          _settingsDialog.ApplySearchPath();
        }
        _settingsDialog.Page = null;

        PvTabPage page = this.SelectedTabPage;
        // The selected page is redrawn after the dialog closes whatever its result.
        if (page != null) {page.InvalidateView();}
      }
    }


    void UpdateRulers()
    {
      foreach (PvTabPage page in _tab.TabPages)
      {
        page.UpdateRulers();
      }
    }


    internal void ShowProperties()
    {
      PvTabPage page = this.SelectedTabPage;
      if (page != null) 
      {
        lock (this)
        {
          _pgPropsDialog.SelectedPage   = page;
          _pgPropsDialog.DefaultOptions = _props.Options;

          // On first use the dialog is centred on the main window and clamped to the screen
          // origin. With a window at Left 100, 800 wide, and a dialog 400 wide, X is 100 + 200 =
          // 300.
          if (_props.DialogBounds.IsEmpty)
          {
            int wdiff = (this.Width  - _pgPropsDialog.Width) / 2;
            int hdiff = (this.Height - _pgPropsDialog.Height) / 2;
            _props.DialogBounds.X      = System.Math.Max (0, this.Left + wdiff);
            _props.DialogBounds.Y      = System.Math.Max (0, this.Top  + hdiff);
            _props.DialogBounds.Width  = _pgPropsDialog.Width;
            _props.DialogBounds.Height = _pgPropsDialog.Height;
          }
          _pgPropsDialog.Bounds = _props.DialogBounds;

          DialogResult res = this.ShowDialog(_pgPropsDialog);
          if (res == DialogResult.OK) 
          {
            // On OK any state other than Unchanged marks the page dirty; a page that was dirty
            // stays dirty.
            page.Dirty |= _pgPropsDialog.ValueChanged != PagePropsChangeState.Unchanged;
            page.SelectedIndex = _pgPropsDialog.SelectedIndex;
            page.FormatOptions = _pgPropsDialog.FormatOptions;
            page.Page.PageInfo = _pgPropsDialog.PageInfo;
            page.Page.DrawContext.Set (_pgPropsDialog.DrawContext);
          }
          else
          {
            // On cancel the page is still marked dirty when the state is Changed. A page that was
            // dirty before stays dirty.
            page.Dirty |= _pgPropsDialog.ValueChanged == PagePropsChangeState.Changed;
          }
          // The dialog's position is remembered after OK and after cancel.
          _props.DialogBounds = _pgPropsDialog.Bounds;
          page.InvalidateView();
        }
      }
    }


    internal void ShowSource (bool flag)
    {
      PvTabPage page = this.SelectedTabPage;
      if (page != null)
      {
        lock (this)
        {
          page.ShowSource = flag;

          // Hiding the source also hides the search dialog, which searches the source box.
          if ((flag == false) && _searchDialog.Visible)
          {
            _searchDialog.Visible = false;
          }
        }
      }
    }


    internal void SearchSource()
    {
      PvTabPage page = this.SelectedTabPage;
      if (page != null)
      {
        lock (this)
        {
          // Each call toggles the search dialog, pointing it at the selected page's source box
          // first.
          _searchDialog.SearchTextBox = page.SourceBox;
          _searchDialog.Visible = !_searchDialog.Visible;
        }
      }
    }


    internal void ConfigureLayout()
    {
      lock (this)
      {
        _layoutDialog.Properties = _props.Layout;
        DialogResult res = this.ShowDialog(_layoutDialog);
        if (res == DialogResult.OK)
        {
          // The layout is copied into the existing settings object with Set, only on OK.
          _props.Layout.Set (_layoutDialog.Properties);
        }
      }
    }


    internal void EditAliases()
    {
      PvTabPage page = this.SelectedTabPage;
      if (page != null) 
      {
        lock (this)
        {
          _aliasEditor.Page = page.Page;
          // Falls back to the stored page directory when the alias directory does not exist; this
          // uses _props.PageDir directly, not the PageDir property with its current-directory
          // fallback.
          _aliasEditor.Dir = System.IO.Directory.Exists (_props.AliasDir) ? _props.AliasDir : _props.PageDir;
          _aliasEditor.Filters = _props.AliasFilters;

          // First use centres the editor on the main window the same way ShowProperties centres
          // its dialog.
          if (_props.AliasBounds.IsEmpty)
          {
            int wdiff = (this.Width  - _aliasEditor.Width) / 2;
            int hdiff = (this.Height - _aliasEditor.Height) / 2;
            _props.AliasBounds.X      = System.Math.Max (0, this.Left + wdiff);
            _props.AliasBounds.Y      = System.Math.Max (0, this.Top  + hdiff);
            _props.AliasBounds.Width  = _aliasEditor.Width;
            _props.AliasBounds.Height = _aliasEditor.Height;
          }
          _aliasEditor.Bounds = _props.AliasBounds;

          DialogResult res = this.ShowDialog(_aliasEditor);
          if (res == DialogResult.OK) 
          {
            _props.AliasDir = _aliasEditor.Dir;
            _props.AliasFilters = _aliasEditor.Filters;
          }
          // The editor's bounds are kept whatever the result, while directory and filters change
          // only on OK.
          _props.AliasBounds = _aliasEditor.Bounds;
          page.InvalidateView();
        }
      }
    }


    /// <summary>
    /// Used with Invoke to run selection and save dialogs on the UI thread.
    /// </summary>
    delegate void            SetTabDlg        (PvTabPage page);
    delegate DialogResult    ShowSaveDialogDlg(SaveDialog dialog);
  }
}
