/*
 * Main window of the report viewer, holding each open report in a tab page of the inherited tab
 * control and routing menu commands to the selected report. _selectedPage tracks the current page
 * and is resynchronised by ExecUpdateSelectedPage. Persistent settings live in _props, and the
 * ViewProperties property copies them, together with menu and toolbar state, to and from the base
 * class's property object. Opening, saving, exporting, copying, showing properties and laying out
 * are handed to PerformTask as ThreadStart delegates. Most commands lock on the view itself around
 * work on the selected page, and SelectedTab and ShowSaveDialog go through Invoke when called from
 * a thread that does not own the window.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Drareno.Applic;
using Drareno.Controls;
using Drareno.Drawing;
using Drareno.Icons;
using Drareno.Printer;
using Drareno.Printing;
using Drareno.Printing.Data;
using Drareno.PrintViewer.View;
using Drareno.Serial;
using Drareno.Services.Common;
using Drareno.Services.Drawing;
using Drareno.Util;

namespace Drareno.PrintViewer.View
{
	internal class RepMainView : PServiceView
	{
		/// <summary>
		/// Delegate types used with Invoke to run SetSelectedTab and ExecShowSaveDialog on the
		/// thread that owns the window.
		/// </summary>
		private delegate void SetTabDlg(RepTabPage page);
		private delegate DialogResult ShowSaveDialogDlg(SaveDialog dialog);

		private RepMainMenu     _mainMenu;
		private ReportSaveDialog      _saveDialog;
		private PageSaveDialog    _exportDialog;
		private ReportPropsDialog     _propsDialog;
		private SettingsDialog  _settingsDialog;
		private CreateReportBox _createBox;
		private CreateReportBox _templateBox;
		private GotoPageDialog  _pageDialog;
		/// <summary>
		/// The page last taken over by ExecUpdateSelectedPage or added by AddReport; null while no
		/// report is shown. It can lag the tab control's own selection until ExecUpdateSelectedPage
		/// runs.
		/// </summary>
		private RepTabPage _selectedPage = null;

		/// <summary>
		/// Settings kept between sessions; copied in and out by ViewProperties and edited through
		/// the settings, layout, alias and properties dialogs.
		/// </summary>
		private ReportViewerProperties _props;
		/// <summary>
		/// Dialog that supplies the data list Test and RunTest feed into the selected report.
		/// </summary>
		private XmlParserTestBox dialog = new XmlParserTestBox();

		internal RepMainView(ReportViewer model): base(model)
		{
			_props = new ReportViewerProperties();

			// _exportDialog also serves as the marker in Dispose: once it is null the dialogs have
			// been released.
			_saveDialog     = new ReportSaveDialog(this);

			_exportDialog        = new PageSaveDialog(this);
			_exportDialog.Name   = "ExportDialog";
			_exportDialog.Text   = "Export Pages...";

			_propsDialog    = new ReportPropsDialog(this);
			_settingsDialog = new SettingsDialog(this);
			_settingsDialog.SearchPath = TemplateContainer.Instance.SearchPath;
			_createBox   = new CreateReportBox(true);
			_templateBox = new CreateReportBox(false);
			_pageDialog  = new GotoPageDialog(this);

			// Entries are read by position. Index 0 is not a message but supplies the open
			// dialog's filter text and title, 1 asks about archives in Open, 2 confirms closing
			// dirty reports, and 6 reports copy failures. The whole array is also passed to
			// SaveStrategy and ExportStrategy. Inserting or reordering entries shifts all these
			// indices.
			_boxes = new MessageBoxInfo[] 
						 {
							 new MessageBoxInfo(
								 this,
								 "OpenFileDialog",
								 "Report (*.xrp)|*.xrp|Archives (*.zip)|*.zip|All Files (*.*)|*.*",
								 "Open Page(s)...",
								 MessageBoxButtons.OK,
								 MessageBoxIcon.Error),

							 new MessageBoxInfo(
								 this,
								 "LoadFromArchive",
								 "Choose \"Yes\" to load all contained Reports,\nor \"No\" to select Reports from the Archive.",
								 "Load all Pages?",
								 MessageBoxButtons.YesNoCancel,
								 MessageBoxIcon.Question),

								 new MessageBoxInfo(
									 this,
									 "CloseDialog",
									 "Really close Report(s) without saving?",
									 "Close Report(s)...",
									 MessageBoxButtons.OKCancel,
									 MessageBoxIcon.Question),
								 
								 new MessageBoxInfo(
									 this, 
									 "SaveToArchiveError",
									 "Unable to save Report to Archive",
									 "Save Report(s)...",
									 MessageBoxButtons.OK,
									 MessageBoxIcon.Error),

								 new MessageBoxInfo(
									 this, 
									 "SaveToFileError",
									 "Unable to save Report",
									 "Save Report(s)...",
									 MessageBoxButtons.OK,
									 MessageBoxIcon.Error),

								 new MessageBoxInfo(
									 this,
									 "CreateArchiveError",
									 "Unable to create Archive",
									 "Create Archive...",
									 MessageBoxButtons.OK,
									 MessageBoxIcon.Error),

								 new MessageBoxInfo(
									 this,
									 "CopyError",
									 "Unable to copy Report",
									 "Copy Report...",
									 MessageBoxButtons.OK,
									 MessageBoxIcon.Error),

								 new MessageBoxInfo(
									 this,
									 "ExportError",
									 "Unable to export Report",
									 "Export Report...",
									 MessageBoxButtons.OK,
									 MessageBoxIcon.Error),

								 new MessageBoxInfo(
									 this, 
									 "ExportToArchiveError",
									 "Unable to export Report to Archive",
									 "Export Report(s)...",
									 MessageBoxButtons.OK,
									 MessageBoxIcon.Error)
						 };

			this.Icon   = IconLoader.LoadIcon("ReportViewer.ico");
			this.Text   = "Quindos ReportViewer";

			this.Name = "ReportViewer";
						 
			// The menu is built before InitializeComponent, which receives it.
			_mainMenu   = new RepMainMenu(this, model);
			this.InitializeComponent(_mainMenu);
			// The navigation keys reach the selected report from the tab control that has the focus.
			_tab.KeyDown += new KeyEventHandler(OnTabKeyDown);
		}

		protected override void Dispose(bool disposing)
		{
			// Releases the dialogs once; on a second call _exportDialog is null and only the base
			// Dispose runs.
			if (_exportDialog != null)
			{
				_exportDialog.Dispose();
				_exportDialog = null;
				_saveDialog.Dispose();
				_saveDialog = null;
				_propsDialog.Dispose();
				_propsDialog = null;
				_settingsDialog.Dispose();
				_settingsDialog = null;
				_createBox.Dispose();
				_createBox = null;
				_templateBox.Dispose();
				_templateBox = null;
				_pageDialog.Dispose();
				_pageDialog = null;
			}

			base.Dispose(disposing);
		}

		protected override string HelpFile 
		{
			get { return "/141_Q6Q7_OutputReport.htm"; }
		}

		/// <summary>
		/// Extends the list gathered by the base class with this view's dialogs, including the
		/// options dialogs owned by the save and export dialogs.
		/// </summary>
		protected override ArrayList FormsList
		{
			get
			{
				ArrayList rc = base.FormsList;
				rc.Add(_saveDialog);
				rc.Add(_saveDialog.OptionsDialog);
				rc.Add(_exportDialog);
				rc.Add(_exportDialog.OptionsDialog);
				rc.Add(_propsDialog);
				rc.Add(_settingsDialog);
				rc.Add(_createBox);
				rc.Add(_templateBox);
				rc.Add(_pageDialog);
				return rc;
			}
		}

		protected override ViewProperties ViewProperties
		{
			get 
			{ 
				// The as-cast yields null for any other type, so the assignments below depend on
				// the base object being a ReportViewerProperties.
				ReportViewerProperties props = base.ViewProperties as ReportViewerProperties;

				props.DrawContext = _props.DrawContext;
				props.Options     = _props.Options;
				props.Layout      = _props.Layout;
				props.OpenFilter  = _props.OpenFilter;
				props.PageDir     = _props.PageDir;
				props.TemplateFile= _props.TemplateFile;
				props.TemplateDir = _props.TemplateDir;
				props.ReportDir   = _props.ReportDir;
				props.RepaintTimeout = _props.RepaintTimeout;
				props.MruLength      = _mainMenu.MruLength;
				props.MenuLength     = _mainMenu.MenuLength;
				props.RecentFiles    = _mainMenu.RecentFiles;
	            props.ToolBarStatus  = _toolBar.Status;
				props.ToolBarDock    = _toolBar.Dock;
				props.AlwaysOnTop    = AlwaysOnTop;
				props.DialogBounds   = _props.DialogBounds;
				props.AliasBounds    = _props.AliasBounds;
                props.AliasDir       = _props.AliasDir;
				props.AliasFilters   = _props.AliasFilters;
				props.SendToBehaviour = _props.SendToBehaviour;
	            props.PrinterName    = this.PrinterName;
				// RulerInfo is filled through Set rather than replaced by reference, so props and
				// _props keep their own RulerInfo objects.
				props.RulerInfo.Set(_props.RulerInfo);
				props.ScaleMode      = this.ScaleMode;

				return props;
			}
			set
			{
				ReportViewerProperties props = value as ReportViewerProperties;

				// A null or mistyped value is replaced by defaults, so every setting is reset
				// rather than left as it was.
				if (props == null) props = new ReportViewerProperties();

				_props.DrawContext = props.DrawContext;
				_props.Options     = props.Options;
				_props.Layout      = props.Layout;
				_props.OpenFilter  = props.OpenFilter;
				_props.PageDir     = props.PageDir;
				_props.TemplateFile= props.TemplateFile;
				_props.TemplateDir = props.TemplateDir;
				_props.ReportDir   = props.ReportDir;
				_props.RepaintTimeout = props.RepaintTimeout;
				_props.DialogBounds   = props.DialogBounds;
				_props.AliasBounds    = props.AliasBounds;
                _props.AliasDir       = props.AliasDir;
				_props.AliasFilters   = props.AliasFilters;
				_props.SendToBehaviour = props.SendToBehaviour;

				_mainMenu.MruLength  = props.MruLength;
				_mainMenu.MenuLength = props.MenuLength;
				_mainMenu.RecentFiles= props.RecentFiles;
				_toolBar.Status      = props.ToolBarStatus;
				_toolBar.Dock        = props.ToolBarDock;
				this.PrinterName     = props.PrinterName;
				AlwaysOnTop          = props.AlwaysOnTop;
				// Runs after AlwaysOnTop has been assigned, so the menu handler sees the restored
				// value; it is called with null sender and arguments.
				_mainMenu.OnClickOnTop(null, null);
				_props.RulerInfo.Set(props.RulerInfo);
				this.ScaleMode       = props.ScaleMode;

				// The base receives the original value, which may be null, not the replacement
				// built above.
				base.ViewProperties = value;
			}
		}

		internal ReportViewerProperties Properties
		{
			get { return _props; }
		}

		protected override string ServiceName
		{
			get { return "ReportViewer"; }
		}

		public override Image LoadImage()
		{
			return IconLoader.LoadImage("ReportViewer.ico");
		}

		/// <summary>
		/// The live tab collection; AddReport adds only RepTabPage instances to it.
		/// </summary>
		internal ICollection Pages
		{
			get { return _tab.TabPages; }
		}

		internal SendToEnum SendToBehaviour
		{
			get { return _props.SendToBehaviour; }
		}
		
		internal ContextMenu SourceMenu
		{
			get { return _mainMenu.SourceMenu; }
		}

		internal ContextMenu PageMenu
		{
			get { return _mainMenu.PageMenu; }
		}

		/// <summary>
		/// The getter returns _selectedPage, not the tab control's selection. The setter only
		/// changes the tab control's selection, through Invoke when called off the window's thread,
		/// and _selectedPage follows when ExecUpdateSelectedPage next runs.
		/// </summary>
		internal RepTabPage SelectedTab
		{
			get { return _selectedPage; }
			set
			{
				if (this.InvokeRequired)
				{
					SetTabDlg dlg = new SetTabDlg(SetSelectedTab);
					// Invoke blocks until the window's thread has made the change.
					this.Invoke(dlg, new object[] {value});
				}
				else
				{
					SetSelectedTab(value);
				}
			}
		}

		private void SetSelectedTab(RepTabPage page)
		{
			_tab.SelectedTab = page;
		}

		internal IReport SelectedReport
		{
			get 
			{
				RepTabPage page = SelectedTab;
				return page == null ? null : page.Report;
			}
		}
		

		internal void RequestLock()
		{
		}

		/// <summary>
		/// Adds a report with the current default format options and marks its page dirty.
		/// </summary>
		internal void Add(IReport rep)
		{
			this.AddReport(rep, _props.Options, true);
		}


		/// <summary>
		/// Does nothing when the report already has a tab. Otherwise it parents the report's draw
		/// context to the shared one, creates and selects a page, and applies the active scale mode
		/// to it if that mode is not None. Example: with ScaleMode.Width, adding a report waits for
		/// its layout and then fits the new page to the width.
		/// </summary>
		internal void AddReport(IReport rep, XmlFormatOptions options, bool dirty)
		{
			bool exists = (-1 < Lookup(rep));

			if (!exists)
			{
				rep.DrawContext.Parent = _props.DrawContext;

				RepTabPage page = new RepTabPage(this, rep, _props);
				page.Dirty            = dirty;
				page.FormatOptions    = options;

				_tab.TabPages.Add(page);
				_tab.SelectedTab = page;
				// _selectedPage is set directly so that ScaleToFit below, which reads SelectedTab,
				// acts on the new page.
				_selectedPage    = page;

				// exists is reused here to mean that a fit mode is active.
				exists = ScaleMode.None != this.ScaleMode;

				if (exists)
				{
					// The fit reads the page, which the report's background layout makes.
					rep.WaitForLayout();
					this.ScaleToFit(this.ScaleMode);
				}

				// The menu's view commands are active only while at least one tab exists.
				_mainMenu.ViewActive = _tab.TabPages.Count > 0;
			}
		}

		/// <summary>
		/// Removes and disposes the report's tab; reports without a tab are ignored. Unlike
		/// ClosePage it asks for no confirmation and does not call ReportViewer.RemoveReport.
		/// </summary>
		internal void Remove(IReport rep)
		{
			int idx = Lookup(rep);

			if (-1 < idx)
			{
				TabPage page = _tab.TabPages[idx];
				_tab.TabPages.RemoveAt(idx);
				page.Dispose();

				_mainMenu.ViewActive = _tab.TabPages.Count > 0;
			}
		}

		internal void RemoveAll()
		{
			if (_tab.TabPages.Count > 0)
			{
				// Walks from the last index down, so RemoveAt never shifts an index still to be
				// visited.
				for (int n = _tab.TabPages.Count - 1; n >= 0; n--)
				{
					TabPage page = _tab.TabPages[n];
					_tab.TabPages.RemoveAt(n);
					page.Dispose();
				}

				_mainMenu.ViewActive = false;
			}
		}

		internal void Select(IReport rep)
		{
			int idx = this.Lookup(rep);

			if (-1 < idx)
			{
				_tab.SelectedIndex = idx;
			}
		}

		/// <summary>
		/// Linear search comparing report references; returns the tab index or -1. The result of
		/// the as-cast is dereferenced, so every tab page has to be a RepTabPage.
		/// </summary>
		private int Lookup(IReport rep)
		{
			for (int n = 0; n < _tab.TabPages.Count; n++) 
			{
				RepTabPage page = _tab.TabPages[n] as RepTabPage;

				if (page.Report == rep)
				{
					return n;
				}
			}

			return -1;
		}


		protected override ViewProperties CreateViewProperties()
		{
			return new ReportViewerProperties();
		}


		/// <summary>
		/// Forwards wheel events to the selected page's image panel before the base handling.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			RepTabPage page = SelectedTab;

			if (page != null)
			{
				page.ImagePanel.SendMouseWheelEvent(e);
			}

			base.OnMouseWheel (e);
		}


		protected override void ExecUpdateSelectedPage()
		{
			// Brings _selectedPage in line with the tab control. The page being left gets its
			// source layout updated, then the menu, status bar and search dialog are pointed at
			// the new page's panel and source box, or cleared when no tab is selected.
			RepTabPage page = _tab.SelectedTab as RepTabPage;

			// Skipped when the same page stays selected; that page is updated below in either
			// case.
			if ((_selectedPage != null) && (_selectedPage != page))
			{
				_selectedPage.UpdateSourceLayout();
			}

			_selectedPage = page;

			if (_selectedPage != null) 
			{
				RepImagePanel panel = _selectedPage.ImagePanel;

				_mainMenu.Selected    = panel;
				_statusBar.Subject    = panel;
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
			// Incoming coordinates are treated as millimetres; when the ruler is not metric they
			// are divided by 25.4 to give inches, e.g. 50.8 becomes 2.0.
			if (!_props.RulerInfo.Metric)
			{
				x /= 25.4;
				y /= 25.4;
			}

			_statusBar.UpdateMousePos(x, y, blocking);
		}
		

		/// <summary>
		/// Ruler changes are applied to every open tab, not only the selected one.
		/// </summary>
		private void UpdateRulers()
		{
			foreach (RepTabPage tab in _tab.TabPages)
			{
				tab.UpdateRulers();
			}	
		}
	
		internal void PrintReport()
		{
			// Prints all pages of the selected report when the printer settings are valid and the
			// report has at least one page after layout. The page list is set only for this call
			// and cleared afterwards, so _printDoc holds no report between prints.
			if (_printDoc.PrinterSettings.IsValid)
			{
				RepTabPage page = SelectedTab;

				if (page != null)
				{
					lock (this)
					{
						// Waiting for layout makes PageCount and Pages reflect the finished
						// report.
						page.Report.WaitForLayout();

						if (page.Report.PageCount > 0)
						{
							_printDoc.PageList = 
								new SimplePageList(page.Report.PageInfo.PrintName, 
								                   page.Report.Pages);
							_printDoc.SafePrint();
							_printDoc.PageList = null;
						}
					}
				}
			}
		}

		internal void PreviewReport()
		{
			// Same sequence as PrintReport, except that the document goes to a preview dialog,
			// which is disposed once ShowPreview returns.
			if (_printDoc.PrinterSettings.IsValid)
			{
				RepTabPage page = SelectedTab;

				if (page != null)
				{
					lock (this)
					{
						page.Report.WaitForLayout();

						if (page.Report.PageCount > 0)
						{
							PrintPreviewDialog box =
								new PrintPreviewDialog ();
							box.Document = _printDoc;

							_printDoc.PageList = 
								new SimplePageList(page.Report.PageInfo.PrintName, 
								                   page.Report.Pages);

							this.ShowPreview(box);
							box.Dispose();
							_printDoc.PageList = null;
						}
					}
				}
			}
		}

		internal void ExportReport()
		{
			// Export is handed to PerformTask as ExportStrategy.ApplyMulti, using the export
			// dialog and the message box array.
			if (SelectedTab != null)
			{
				lock (this)
				{
					this.PerformTask(
						new ThreadStart(
						  new ExportStrategy (
						  _exportDialog, this, _boxes)
						  .ApplyMulti));
				}
			}
		}

		/// <summary>
		/// Builds the open dialog, taking its filter and title from _boxes[0], the start folder
		/// from ReportDir and the chosen filter from OpenFilter. Several files can be picked at
		/// once.
		/// </summary>
		private OpenFileDialog CreateOpenFileDialog()
		{
			OpenFileDialog dlg = new OpenFileDialog ();
			dlg.InitialDirectory = _props.ReportDir;
			dlg.DefaultExt       = FileUtil.REP_EXT;
			dlg.Multiselect      = true;
			dlg.Title            = _boxes[0].Caption;
			dlg.Filter           = _boxes[0].Text;
			dlg.FilterIndex      = _props.OpenFilter;
			dlg.CheckFileExists  = true;
			// Open(string[]) stores the folder of the first opened file in ReportDir, and later
			// dialogs start there.
			dlg.RestoreDirectory = false;
			return dlg;
		}

		internal void Open()
		{
			OpenFileDialog dlg = this.CreateOpenFileDialog();

			if (this.ShowDialog(dlg) == DialogResult.OK)
			{
				this.Open(dlg.FileNames);
			}
			
			// Disposed whether the user confirmed or cancelled.
			dlg.Dispose();
		}

		internal void Open(string file)
		{
			this.Open(new string[] { file });
		}

		internal void Open(string[] files)
		{
			// Files are sorted numerically first. If any of them is an archive, the user picks Yes
			// to load everything, No to choose entries in the archive browser, or Cancel to stop.
			// The resulting list is loaded through LoadReportStrategy in a single task, after
			// which ReportDir takes the first file's folder and every file joins the recent list.
			lock (this)
			{
				files = FileUtil.SortNumerically(files);

				if (FileUtil.ArchiveIncluded(files))
				{
					DialogResult rc = _boxes[1].Show();
				
					if (rc == DialogResult.Cancel)
					{
						return;
					}
					else if (rc == DialogResult.No)
					{
						// The browser lists the entries of the given files that carry the report
						// extension.
						_archiveBrowser.Entries = 
							PageUtil.List(files, new StringPredicate(FileUtil.HasReportExt));

						rc = this.ShowDialog(_archiveBrowser);

						if (rc == DialogResult.Cancel)
						{
							return;
						}

						files = _archiveBrowser.SelectedEntries;
					}
				}

				this.PerformTask 
					(
						PageUtil.GetLoadThreadStart
							(
								files, 
								new LoadReportStrategy 
									(
										this, 
										_props.Options, 
										_props.DrawContext
									)
							)
					);

				// An empty list leaves ReportDir unchanged.
				if (files.Length > 0)
				{
					_props.ReportDir = FileUtil.GetDirectoryName(files[0]);
				}

				foreach (string file in files)
				{
					_mainMenu.AddRecentFile(file);
				}
			}
		}

		internal void AddRecentFile(string fileName)
		{
			_mainMenu.AddRecentFile(fileName);
		}

		internal DialogResult ShowSaveDialog(SaveDialog dialog)
		{
			// Can be called from any thread; off the window's thread the dialog is shown through
			// Invoke, and the DialogResult is unboxed from the returned object.
			if (this.InvokeRequired)
			{
				ShowSaveDialogDlg dlg = new ShowSaveDialogDlg(this.ExecShowSaveDialog);
				return (DialogResult)this.Invoke(dlg, new object[] {dialog});
			}
			else
			{
				return ExecShowSaveDialog(dialog);
			}
		}

		/// <summary>
		/// TopMost is cleared while the save dialog is open and restored from AlwaysOnTop
		/// afterwards.
		/// </summary>
		private DialogResult ExecShowSaveDialog(SaveDialog dialog)
		{
			this.TopMost = false;
			DialogResult rc = dialog.ShowSaveDialog();
			this.TopMost = AlwaysOnTop;

			return rc;
		}


		internal void SelectTemplate()
		{
			// Lets the user pick a template for the selected report. The dialog starts from the
			// last used file and folder, which are stored back, together with the report's new
			// template, only on OK.
			IReport rep = this.SelectedReport;

			if (rep != null)
			{
				_templateBox.Clear();
				_templateBox.TemplateFile = _props.TemplateFile;
				_templateBox.TemplateDir  = _props.TemplateDir;
				DialogResult rc = _templateBox.ShowDialog();
				if (rc == DialogResult.OK)
				{
					_props.TemplateFile = _templateBox.TemplateFile;
					_props.TemplateDir  = _templateBox.TemplateDir;
					rep.Template = _templateBox.Template;
				}
			}
		}

		/// <summary>
		/// Save hands SaveStrategy.ApplySingle to PerformTask; SaveAll uses ApplyMulti with the
		/// same dialog and message boxes.
		/// </summary>
		internal void Save()
		{
			if (SelectedTab != null)
			{
				lock (this)
				{
					this.PerformTask(
						new ThreadStart(
							new SaveStrategy (
							_saveDialog, this, _boxes)
							.ApplySingle));
				}
			}
		}

		internal void SaveAll()
		{
			if (SelectedTab != null)
			{
				lock (this)
				{
					this.PerformTask(
						new ThreadStart(
							new SaveStrategy (
							_saveDialog, this, _boxes)
							.ApplyMulti));
				}
			}
		}

		internal void Copy()
		{
			this.PerformTask(new ThreadStart(CopyDelegate));
		}

		private void CopyDelegate()
		{
			// On failure the copy error text gets ": " and the report name for this one display,
			// e.g. "Unable to copy Report: Report1", and is then put back so _boxes[6] keeps its
			// base text.
			RepTabPage tab = SelectedTab;

			if (tab != null)
			{
				Busy = true;

				lock (this)
				{
					XmlFormatOptions options = PageUtil.CopyDefaultOptions;
					bool             okFlag  = 
					PageUtil.Copy(
						tab.Report, 
						new CopyStrategy (this, options, tab.Report.DrawContext));

					if (!okFlag)
					{
						string text = _boxes[6].Text;

						_boxes[6].Text += ": " + tab.Report.Name;
						_boxes[6].Show();
						_boxes[6].Text = text;
					}
				}
			}
		}

		/// <summary>
		/// True only when the user confirms with OK.
		/// </summary>
		private bool ConfirmClose()
		{
			return DialogResult.OK == _boxes[2].Show();
		}

		public override void ClosePage()
		{
			// Closes the selected tab, asking first only when it is dirty. The tab is removed and
			// disposed before ReportViewer.RemoveReport is called.
			RepTabPage tab = SelectedTab;

			if (tab != null)
			{
				lock (this)
				{
					if (!tab.Dirty || this.ConfirmClose())
					{
						IReport rep = tab.Report;
						_tab.TabPages.Remove(tab);
						tab.Dispose();

						_mainMenu.ViewActive = _tab.TabPages.Count > 0;
						ReportViewer.RemoveReport(rep);
					}
				}
			}
		}

		internal void CloseAll()
		{
			lock (this)
			{
				// flag ORs together the Dirty flags, so one dirty tab is enough to ask once for
				// all tabs; with no dirty tab everything closes without asking.
				bool flag = false;

				foreach (RepTabPage tab in _tab.TabPages)
				{
					flag |= tab.Dirty;
				}

				if (!flag || this.ConfirmClose())
				{
					_tab.TabPages.Clear();
					_mainMenu.ViewActive = false;
					ReportViewer.RemoveAllReports();
				}
			}
		}

		internal void SetAutoScale(bool flag)
		{
			// Auto-scale maps to ScaleMode.Width and switching it off maps to None. ScaleMode is
			// stored even with no tab open, so AddReport applies it to reports added later.
			this.ScaleMode = flag ? ScaleMode.Width : ScaleMode.None;

			RepTabPage tab = SelectedTab;

			if (tab != null)
			{
				lock (this)
				{
					tab.ImagePanel.AutoScale = flag;
					this.UpdateSelectedPage ();
				}
			}
		}

		internal void SetRotate(bool toLeft)
		{
			RepTabPage tab = SelectedTab;

			if (tab != null)
			{
				lock (this)
				{
					// Rotating left adds 90 and rotating right subtracts 90 from the panel's
					// rotation, e.g. two left turns from 0 give 180. The status bar then shows the
					// panel's resulting value.
					int angle = toLeft ? 90 : -90;
					tab.ImagePanel.Rotation += angle;
					_statusBar.Rotation = tab.ImagePanel.Rotation;
				}
			}
		}

		internal void ToggleDoubleBuffer(bool flag)
		{
			RepTabPage tab = SelectedTab;

			if (tab != null)
			{
				lock (this)
				{
					tab.ImagePanel.DoubleBuffer = flag;
				}
			}
		}

		internal void SetScale(double factor)
		{
			RepTabPage tab = SelectedTab;

			if (tab != null)
			{
				lock (this)
				{
					// A negative factor multiplies the current scale by its magnitude, while any
					// other factor replaces it. Example: with a current factor of 2.0, -0.5 gives
					// 1.0 and 0.5 gives 0.5.
					if (factor < 0)
					{
                        tab.ImagePanel.ScaleFactor *= System.Math.Abs(factor);
					}
					else
					{
						tab.ImagePanel.ScaleFactor = factor;
					}

					_statusBar.ScaleFactor = tab.ImagePanel.ScaleFactor;
				}
			}
		}

		internal void CustomizeScale()
		{
			// Presets the zoom dialog with the current factor and applies the dialog's factor only
			// on OK.
			RepTabPage tab = SelectedTab;

			if (tab != null)
			{
				lock (this)
				{
					_zoomDialog.ScaleFactor = tab.ImagePanel.ScaleFactor;
					DialogResult rc = this.ShowDialog(_zoomDialog);

					if (rc == DialogResult.OK)
					{
						tab.ImagePanel.ScaleFactor = _zoomDialog.ScaleFactor;
						_statusBar.ScaleFactor = tab.ImagePanel.ScaleFactor;
					}
				}
			}
		}

		internal void ScaleToFit(ScaleMode mode)
		{
			// The mode is stored even with no tab open, so AddReport applies it later. For the
			// selected tab, auto-scale is switched off before the panel fits itself, and the
			// status bar shows the resulting factor.
			this.ScaleMode = mode;

			RepTabPage tab = SelectedTab;

			if (tab != null)
			{
				lock (this)
				{
					this.ScaleMode = mode;
					tab.ImagePanel.AutoScale = false;
					tab.ImagePanel.ScaleToFit(mode);
					_statusBar.ScaleFactor = tab.ImagePanel.ScaleFactor;
				}
			}
		}

		internal void ShowSettings()
		{
			// Loads the dialog from _props and the menu and, on OK, writes the values back. Rulers
			// are redrawn only when the ruler settings differ. The selected report is handed to
			// the dialog only while it is open, and the selected page is redrawn whichever button
			// was used.
			lock (this)
			{
				_settingsDialog.Report       = SelectedReport;
				_settingsDialog.ReportDir    = _props.ReportDir;
				_settingsDialog.TemplateDir  = _props.TemplateDir;
				_settingsDialog.PageDir      = _props.PageDir;
				_settingsDialog.MruLength    = _mainMenu.MruLength;
				_settingsDialog.RepaintTimeout = _props.RepaintTimeout;
				_settingsDialog.DrawContext  = _props.DrawContext;
				_settingsDialog.Options      = _props.Options;
				_settingsDialog.RulerInfo    = _props.RulerInfo;
				_settingsDialog.SendToBehaviour = _props.SendToBehaviour;
				_settingsDialog.SearchPath   = TemplateContainer.Instance.SearchPath;

				if (DialogResult.OK == this.ShowDialog(_settingsDialog))
				{
					_props.ReportDir     = _settingsDialog.ReportDir;
                    _props.TemplateDir   = _settingsDialog.TemplateDir;
					_props.PageDir       = _settingsDialog.PageDir;
					_mainMenu.MruLength  = _settingsDialog.MruLength;
					_props.RepaintTimeout   = _settingsDialog.RepaintTimeout;
					_props.Options       = _settingsDialog.Options;
					_props.SendToBehaviour = _settingsDialog.SendToBehaviour; 
					// The shared draw context is updated in place rather than replaced, so the
					// object that AddReport made the parent of each report's context stays the
					// same.
					_props.DrawContext.Set(_settingsDialog.DrawContext);

					if (!_props.RulerInfo.Equals(_settingsDialog.RulerInfo))
					{
						_props.RulerInfo.Set(_settingsDialog.RulerInfo);
						this.UpdateRulers();
					}

					// The search path is applied only on OK.
					_settingsDialog.ApplySearchPath();
				}

				_settingsDialog.Report = null;

				RepTabPage page = SelectedTab;
				if (page != null)
				{
					page.InvalidateView();
				}
			}
		}

		internal void ShowProperties()
		{
			if (SelectedTab != null)
			{
				this.PerformTask(new ThreadStart(this.PerformShowProps));
			}
		}

		internal void PerformShowProps()
		{
			// The first time, the dialog is centred on the window, clamped at 0 so it never starts
			// beyond the top or left edge; later calls reuse the bounds saved after each close.
			// Example: Left 100, Width 800 and a dialog 400 wide give X = 100 + 200 = 300.
			lock (this)
			{
				Busy = false;
				RepTabPage tab = SelectedTab;
				_propsDialog.SelectedPage = tab;
				_propsDialog.DefaultOptions = _props.Options;

				if (_props.DialogBounds.IsEmpty)
				{
					int left = (this.Width  - _propsDialog.Width)  / 2;
					int top  = (this.Height - _propsDialog.Height) / 2;

					_props.DialogBounds.X      = System.Math.Max(0, this.Left + left);
					_props.DialogBounds.Y      = System.Math.Max(0, this.Top  + top);
					_props.DialogBounds.Width  = _propsDialog.Width;
					_props.DialogBounds.Height = _propsDialog.Height;
				}
				
				_propsDialog.Bounds = _props.DialogBounds;
				DialogResult rc = this.ShowDialog(_propsDialog);

				if (rc == DialogResult.OK)
				{
					// After OK, the tab becomes dirty when something changed. After Cancel, it
					// becomes dirty only if the state is exactly Changed, since some edits may
					// already have been applied. A tab that was already dirty stays dirty.
					tab.Dirty = tab.Dirty || _propsDialog.ValueChanged != PropsChangeState.Unchanged;
					tab.FormatOptions = _propsDialog.FormatOptions;
					tab.Report.DrawContext.Set(_propsDialog.DrawContext);
				}
				else 
				{
					tab.Dirty = tab.Dirty || _propsDialog.ValueChanged == PropsChangeState.Changed;
				}

				_props.DialogBounds = _propsDialog.Bounds;
				tab.InvalidateView();
			}
		}

		/// <summary>
		/// Hiding the source also hides an open search dialog, since that dialog searches the
		/// source box.
		/// </summary>
		internal void ShowSource(bool flag)
		{
			RepTabPage tab = SelectedTab;

			if (tab != null)
			{
				lock (this)
				{
					tab.ShowSource = flag;

					if (!flag && _searchDialog.Visible)
					{
						_searchDialog.Visible = false;
					}
				}
			}
		}

		internal void SearchSource()
		{
			// Toggles the search dialog after pointing it at the selected page's source box.
			RepTabPage tab = SelectedTab;

			if (tab != null)
			{
				lock (this)
				{
					_searchDialog.SearchTextBox = tab.SourceBox;
					_searchDialog.Visible = !_searchDialog.Visible;
				}
			}
		}

		/// <summary>
		/// The layout is handed to PerformTask; PerformReportLayout takes the lock itself.
		/// </summary>
		internal void TriggerLayout()
		{
			this.PerformTask(new ThreadStart(this.PerformReportLayout));
		}

		private void PerformReportLayout()
		{
			RepTabPage page = this.SelectedTab;

			if (page != null)
			{
				lock (this)
				{
					page.Report.Layout();
				}
			}
		}

        /// <summary>
        /// The layout settings are copied into _props through Set only on OK.
        /// </summary>
        internal void ConfigureLayout()
		{
			lock (this)
			{
				_layoutDialog.Properties = _props.Layout;
				DialogResult rc = this.ShowDialog(_layoutDialog);

				if (rc == DialogResult.OK)
				{
					_props.Layout.Set(_layoutDialog.Properties);
				}
			}
		}

		internal void EditAliases()
		{
			// Opens the alias editor on the selected report's template. It starts in AliasDir when
			// that folder exists and in ReportDir otherwise, and its bounds are centred on first
			// use as for the properties dialog. The report is laid out again after the editor
			// closes, whether or not OK was chosen.
			RepTabPage tab = SelectedTab;

			if (tab != null)
			{
				lock (this)
				{
					_aliasEditor.Page    = tab.Report.Template;
					_aliasEditor.Dir	 = Directory.Exists(_props.AliasDir) ? _props.AliasDir : _props.ReportDir;
					_aliasEditor.Filters = _props.AliasFilters;

					if (_props.AliasBounds.IsEmpty)
					{
						int left = (this.Width  - _aliasEditor.Width)  / 2;
						int top  = (this.Height - _aliasEditor.Height) / 2;

						_props.AliasBounds.X      = System.Math.Max(0, this.Left + left);
						_props.AliasBounds.Y      = System.Math.Max(0, this.Top  + top);
						_props.AliasBounds.Width  = _aliasEditor.Width;
						_props.AliasBounds.Height = _aliasEditor.Height;
					}
				
					_aliasEditor.Bounds = _props.AliasBounds;
					DialogResult rc = this.ShowDialog(_aliasEditor);

					if (rc == DialogResult.OK)
					{
                        _props.AliasDir   = _aliasEditor.Dir;
						_props.AliasFilters = _aliasEditor.Filters;
					}

					_props.AliasBounds = _aliasEditor.Bounds;

					tab.Report.Layout();
				}
			}
		}

		internal void GotoPage ()
		{
			// The dialog shows one-based page numbers while SelectedIndex is zero-based, so index
			// 0 appears as page 1 and page 5 becomes index 4.
			lock (this)
			{
				if (_selectedPage != null)
				{
					_pageDialog.PageNumber = _selectedPage.SelectedIndex + 1;

					if (_pageDialog.ShowDialog () == DialogResult.OK)
					{
						_selectedPage.SelectedIndex = _pageDialog.PageNumber - 1;
					}
				}
			}
		}

		internal void SelectPage (PageNav mode)
		{
			RepTabPage tab = SelectedTab;

			if (tab != null)
			{
				tab.SelectPage (mode);
			}
		}

		/// <summary>
		/// Keys reaching the form go to the selected page before the base handling.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			RepTabPage tab = SelectedTab;

			if (tab != null)
			{
				tab.ProcessKey (e);
			}

			base.OnKeyDown (e);
		}

		private void OnTabKeyDown(object sender, KeyEventArgs e)
		{
			RepTabPage tab = SelectedTab;

			if (tab != null)
			{
				tab.ProcessKey (e);
			}
		}
	
		/// <summary>
		/// Moves the selection to the neighbouring report tab; at either end it stays where it is.
		/// </summary>
		internal void SelectPrevReport()
		{
			int idx = _tab.SelectedIndex - 1;

			if (idx >= 0)
			{
				_tab.SelectedIndex = idx;
			}
		}

		internal void SelectNextReport()
		{
			int idx = _tab.SelectedIndex + 1;

			if (idx < _tab.TabCount)
			{
				_tab.SelectedIndex = idx;
			}
		}

		internal void Test()
		{
			// The double negation reads as: the dialog returned OK and a report is selected. Only
			// then is RunTest started, on a new single-threaded apartment thread.
			if ( ! ( dialog.ShowDialog() != DialogResult.OK || SelectedReport == null ) )
			{
				Thread thread = new Thread(new ThreadStart(this.RunTest));
				thread.SetApartmentState(ApartmentState.STA);
				thread.Start();
			}
		}

		/// <summary>
		/// Automatic layout is off while the data is fed in and switched back on at the end.
		/// RWorkpiece objects are applied to the workpiece through Set, REntry objects are added as
		/// entries, and any other object is skipped.
		/// </summary>
		private void RunTest()
		{
			IReport rep = SelectedReport;
			rep.AutoLayout = false;
			ArrayList data = dialog.Data;

			foreach (object obj in data)
			{
				RWorkpiece workp = obj as RWorkpiece;

				if (workp != null)
				{
					rep.Workpiece.Set(workp);
				}
				else
				{
					REntry      entry = obj as REntry;

					if (entry != null)
					{
						rep.Workpiece.AddEntry(entry);
					}
				}
			}

			rep.AutoLayout = true;
		}
	}
}
