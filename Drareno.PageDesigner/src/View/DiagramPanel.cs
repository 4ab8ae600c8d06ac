/*
 * Keeps the designer's open diagrams as tab pages and carries out page commands (create, open,
 * copy, save, store, restore, close) on them for the menus and toolbar. Whenever the selected tab
 * or its selection changes, UpdateViews passes the selected diagram's root selection to the
 * property viewer and diagram viewer, enables or disables the toolbar, refreshes the menu items
 * and resets the status bar subject. Loading, copying, saving and storing run through the main
 * view's PerformTask with strategy objects that receive this panel. Members that may be reached
 * from such tasks go through Invoke when InvokeRequired. Dialogs and message boxes are built once
 * in the constructor and reused, and message boxes are picked by their position in _boxes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Drareno.Drawing;
using Drareno.Controls;
using Drareno.PageDesign.Services;
using Drareno.Serial;
using Drareno.Pages.Design;
using Drareno.Util;


namespace Drareno.PageDesign.View
{
	internal class DiagramPanel : Panel, IDiagramHandler, IFormContainer, IMessageBoxContainer
	{
		/// <summary>
		/// Thin separator strip, docked right and 4 pixels wide, that paints a raised 3D edge on
		/// its right side, 2 pixels wide and starting 2 pixels below the top.
		/// </summary>
		private class SepPanel : Panel
		{
			protected override void OnPaintBackground(PaintEventArgs e)
			{
				base.OnPaintBackground (e);
				ControlPaint.DrawBorder3D (e.Graphics, new Rectangle (0,2,2,Height-2), Border3DStyle.Raised, Border3DSide.Right);
			}
		}
	
		/// <summary>
		/// Delegates for Control.Invoke; each one matches the signature of the Get, Set or Exec
		/// method it marshals onto the UI thread.
		/// </summary>
		private delegate IDiagram		GetTabDlg();
		private delegate void			SetTabDlg(IDiagram page);
		private delegate void			StringDlg(string fileName);
		private delegate DialogResult	ShowSaveDialogDlg(SaveDialog dialog);
		private delegate void			BoolDlg(bool dirty);


		/// <summary>
		/// Depth-first search that checks the control itself, then its children in Controls order,
		/// and returns the first DPageControl found, or null if there is none; assigning p inside
		/// the loop condition lets break keep the found value.
		/// </summary>
		private static DPageControl FindRoot(Control c)
		{
			DPageControl p = c as DPageControl;
			if (p == null) foreach (Control i in c.Controls) if ((p = FindRoot(i)) != null) break;
			return p;
		}

		private DsgMainView	_view;
		private CloseButtonTabControl	_tab;
		private DsgToolBar	_toolBar;

		private TextEntryBox	_createBox;
		private DiagramPropsBox	_diagPropsBox;
		private DiagramSaveDialog		_saveDialog;
		private PageSaveDialog	_storeDialog;
		private SearchDialog	_searchDialog;
		private ArchiveBrowser	_archiveBrowser;
		private ZoomFactorDialog _zoomDialog;
		private AliasEditorDialog _aliasEditor;

		/// <summary>
		/// Callers index this array by position: 0 holds the Open filter and title, 1 the close
		/// confirmation, 2 the archive question, 3 the copy error, 7 the Restore filter and title,
		/// 8 the restore error.
		/// </summary>
		private MessageBoxInfo[]	_boxes;

		private SelectionNode		_dummy;
		/// <summary>
		/// Wraps the status bar's UpdateMousePos and is handed to every DiagramPage built here, so
		/// each page reports the pointer position to the status bar.
		/// </summary>
		private MousePositionHandler _mousePosHandler;

		
		internal DiagramPanel (DsgMainView view)
		{
			_view						= view;
			_dummy						= new SelectionNode ();
			_mousePosHandler			= new MousePositionHandler (_view.StatusBar.UpdateMousePos);

			_tab						= new CloseButtonTabControl ();
			Panel sepPanel				= new SepPanel ();
			_toolBar					= new DsgToolBar (this);

			_createBox					= new TextEntryBox ();
			_diagPropsBox				= new DiagramPropsBox (view);
			_saveDialog					= new DiagramSaveDialog (view);
			_storeDialog				= new PageSaveDialog (view);
			_storeDialog.Text			= "Save Selected...";
			_storeDialog.Name			= "storeDialog";
			_searchDialog				= new SearchDialog (view);
			_archiveBrowser				= new ArchiveBrowser (view);
			_zoomDialog					= new ZoomFactorDialog ();
			_aliasEditor				= new AliasEditorDialog (view);

			_boxes						= new MessageBoxInfo[]
										  {
											new MessageBoxInfo (view,
																"OpenFileDialog",
																"Page (*.xml)|*.xml" +					// PageType
																"|Diagram (*.xdg)|*.xdg" +				// DiagramType
																"|HPGL File (*.hpgl)|*.hpgl" +			// HPGL file type
																"|Archive (*.zip)|*.zip" +				// Archive file type
																"|All Files (*.*)|*.*",
																"Open Diagram(s)...",
																MessageBoxButtons.OK, MessageBoxIcon.Error),
											new MessageBoxInfo (view,
																"ConfirmClose",
																"Close without saving?",
																"Close Diagram(s)...",
																MessageBoxButtons.OKCancel, MessageBoxIcon.Question),
											new MessageBoxInfo (view,
																"LoadFromArchive",
																"Choose \"Yes\" to load all contained Pages,"
																+ "\nor \"No\" to select Pages from the Archive.",
																"Load all Pages?",
																MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question),
											new MessageBoxInfo (view,
																"CopyPageError",
																"Unable to copy Page",
																"Copy Page...",
																MessageBoxButtons.OK, MessageBoxIcon.Error),
											new MessageBoxInfo (view,
																"SaveToArchiveError",
																"Unable to save File to Archive",
																"Save Page(s)...",
																MessageBoxButtons.OK, MessageBoxIcon.Error),
											new MessageBoxInfo (view,
																"SaveToFileError",
																"Unable to save File",
																"Save Page(s)...",
																MessageBoxButtons.OK, MessageBoxIcon.Error),
											new MessageBoxInfo (view,
																"CreateArchiveError",
																"Unable to create Archive",
																"Save Page(s)...",
																MessageBoxButtons.OK, MessageBoxIcon.Error),
											new MessageBoxInfo (view,
																"RestoreDialog",
																"Xml File (*.xml)|*.xml" +				// PageType
																"|Archives (*.zip)|*.zip" +				// Archive file type
																"|All Files (*.*)|*.*",
																"Restore...",
																MessageBoxButtons.OK, MessageBoxIcon.None),
											new MessageBoxInfo (view,
																"RestoreError",
																"Unable to restore the elements in the selected File",
																"Invalid File selected",
																MessageBoxButtons.OK, MessageBoxIcon.Error),
											new MessageBoxInfo (view,
																"RestoreError",
																"Unable to insert a Page in a Page",
																"Invalid File selected",
																MessageBoxButtons.OK, MessageBoxIcon.Error)
										  };

			// Layout stays suspended while docking and sizes are set, and is resumed without
			// forcing an immediate layout pass.
			_tab.SuspendLayout ();
			sepPanel.SuspendLayout ();
			SuspendLayout ();

			_tab.Dock									= DockStyle.Fill;
			_tab.SelectedIndexChanged					+= new EventHandler (OnSelectedIndexChanged);
			_tab.CloseButtonClicked						+= new EventHandler (OnCloseButtonClicked);
			_tab.ContextMenu							= _view.MainMenu.TabMenu;
			sepPanel.Dock								= DockStyle.Right;
			sepPanel.Location							= new Point (180,100);
			sepPanel.Size								= new Size (4, 250);
			_toolBar.Name								= "toolBar";
			_toolBar.Enabled							= false;
			_toolBar.Click								+= new EventHandler (OnClickToolBar);

			Controls.Add (sepPanel);
			Controls.Add (_tab);
			Controls.Add (_toolBar);

			BackColor									= SystemColors.Control;
			BorderStyle									= System.Windows.Forms.BorderStyle.Fixed3D;
			Dock										= DockStyle.Fill;
			DockPadding.All								= 2;
			Name										= "DiagramPanel";
			ContextMenu									= _view.MainMenu.OpenMenu;

			_tab.ResumeLayout (false);
			sepPanel.ResumeLayout (false);
			ResumeLayout (false);

			_toolBar.ResetSelectedType ();
		}


		/// <summary>
		/// Removes the event handlers added in the constructor and disposes the owned dialogs. The
		/// dialog block is guarded only by the _createBox null check, so a second call skips it,
		/// and any exception thrown here is swallowed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				_view			= null;
				_mousePosHandler= null;
				_boxes			= null;
				if (_tab != null)
				{
					_tab.SelectedIndexChanged				-= new EventHandler (OnSelectedIndexChanged);
					_tab.CloseButtonClicked					-= new EventHandler (OnCloseButtonClicked);
					_tab									= null;
				}
				if (_toolBar != null)
				{
					_toolBar.Click							-= new EventHandler (OnClickToolBar);
					_toolBar								= null;
				}
				if (_dummy != null)
				{
					_dummy.Dispose();
					_dummy									= null;
				}
				if (_createBox != null) 
				{
					_createBox.Dispose ();
					_createBox								= null;

					_diagPropsBox.Dispose ();
					_diagPropsBox							= null;

					_searchDialog.Dispose ();
					_searchDialog							= null;

					_saveDialog.Dispose ();
					_saveDialog								= null;

					_storeDialog.Dispose ();
					_storeDialog							= null;

					_archiveBrowser.Dispose ();
					_archiveBrowser							= null;

					_zoomDialog.Dispose ();
					_zoomDialog								= null;

					_aliasEditor.Dispose ();
					_aliasEditor							= null;
				}
				
				base.Dispose(disposing);
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>
		/// Builds a new array on every call holding the eight dialogs this panel owns.
		/// </summary>
		public Form[] Forms
		{
			get
			{
				return new Form[] {
									_createBox,
									_diagPropsBox,
									_saveDialog,
									_storeDialog,
									_searchDialog,
									_archiveBrowser,
									_zoomDialog,
									_aliasEditor
								  };
			}
		}

		public MessageBoxInfo[] MessageBoxes
		{
			get
			{
				return _boxes;
			}
		}

		/// <summary>
		/// Returns null when no tab is selected or the selected tab is not an IDiagram; from a
		/// worker thread the read is marshalled through Invoke and blocks until the UI thread
		/// answers.
		/// </summary>
		public IDiagram Selected
		{
			get
			{
				if (InvokeRequired)
				{
					return (IDiagram) Invoke (new GetTabDlg (GetSelectedTab));
				}
				else
				{
					return GetSelectedTab ();
				}
			}
			set
			{
				if (InvokeRequired)
				{
					Invoke (new SetTabDlg (SetSelectedTab), new object[] {value});
				}
				else 
				{
					SetSelectedTab (value);
				}
			}
		}
		
		/// <summary>
		/// A value that is not a TabPage is ignored and leaves the selection unchanged.
		/// </summary>
		private void SetSelectedTab (IDiagram value)
		{
			TabPage page = value as TabPage;
			
			if (page != null)
			{
				_tab.SelectedTab = page;
			}
		}

		private IDiagram GetSelectedTab ()
		{
			return _tab.SelectedTab as IDiagram;
		}

		public ICollection Diagrams
		{
			get
			{
				return _tab.TabPages;
			}
		}

		/// <summary>
		/// Does nothing without a selected diagram; UpdateSubject makes the status bar pick up the
		/// selected tab again after the change.
		/// </summary>
		public ScaleMode ScaleMode
		{
			set
			{
				if (Selected != null)
				{
					Selected.ScaleMode = value;
					UpdateSubject ();
				}
			}
		}

		/// <summary>
		/// Reads as 1.0 when nothing is selected; setting it also clears the main view's clipboard.
		/// </summary>
		public double ScaleFactor
		{
			get
			{
				return Selected != null ? Selected.ScaleFactor : 1.0;
			}
			set
			{
				if (Selected != null)
				{
					Selected.ScaleFactor = value;
					_view.Clipboard.Clear ();
					UpdateSubject ();
				}
			}
		}

		/// <summary>
		/// True when this panel or any child control has the input focus.
		/// </summary>
		public bool Entered
		{
			get
			{
				return ContainsFocus;
			}
		}

		internal IToolBar ToolBar
		{
			get
			{
				return _toolBar;
			}
		}

		internal ICollection Pages
		{
			get
			{
				return _tab.TabPages;
			}
		}

		internal bool Busy
		{
			set
			{
				_view.Busy = value;
			}
		}

		protected override void OnClick(EventArgs e)
		{
			Select ();
			base.OnClick (e);
		}

		private void OnClickToolBar(object sender, EventArgs e)
		{
			_toolBar.Select ();
		}

		/// <summary>
		/// A tab switch always counts as invalid, so the diagram viewer gets a full update.
		/// </summary>
		private void OnSelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateViews (true);
		}

		/// <summary>
		/// Events from diagrams other than the selected one are ignored by comparing root nodes.
		/// Dirty is combined with |=, so an invalid change marks the diagram dirty but a valid one
		/// never clears it.
		/// </summary>
		private void OnSelectionChanged(object sender, SelectionNode root, bool invalid)
		{
			IDiagram up = Selected;
			
			if (up != null && up.RootNode == root)
			{
				up.Dirty		|= invalid;
				UpdateViews (invalid);
			}
		}

		/// <summary>
		/// Only DiagramPage instances are added; any other IDiagram, or null, is ignored. When a
		/// tab was already selected, switching to the new page raises SelectedIndexChanged and so
		/// UpdateViews; the explicit call covers the first page, where there was no previous tab.
		/// </summary>
		private void AddTabPage (IDiagram diagram)
		{
			TabPage		prev = _tab.SelectedTab;
			DiagramPage page = diagram as DiagramPage;

			if (page != null)
			{
				// A page sent in while the designer was never shown comes before the tab control's
				// handle; Mono then leaves the page (whose handle DiagramPage makes) blank for good.
				IntPtr handle = _tab.Handle;
				_tab.TabPages.Add (page);
				_tab.SelectedTab			= page;	// call before TabPages.Add() -> exception, this is a Bug! :-(
				
				if (prev == null)
				{
					UpdateViews (true);		// update PropertyViewer and RootMenu
				}

				// The handler subscribed here is removed again in RemoveTabPage.
				diagram.SelectionChanged	+= new SelectionChanged (OnSelectionChanged);
			}
		}

		/// <summary>
		/// Only acts on a DiagramPage that is currently a tab; besides removing the tab it clears
		/// deleted selections, detaches the page's grid info provider, unsubscribes from selection
		/// changes and clears the page's selection state.
		/// </summary>
		private void RemoveTabPage (IDiagram diagram)
		{
			DiagramPage page = diagram as DiagramPage;

			if (page != null && _tab.TabPages.Contains (page))
			{
				_tab.TabPages.Remove (page);
				SelectionUtil.ClearDeleted (page);
				diagram.Page.GridInfoProvider = null;
				diagram.SelectionChanged		-= new SelectionChanged (OnSelectionChanged);
				page.Page.ClearSelectionState ();
			}
		}

		internal void SelectRoot ()
		{
			IDiagram diagram = Selected;

			// Does nothing when no diagram is selected.
			if (diagram != null) diagram.RootNode.Select (false);
		}

		/// <summary>
		/// Chooses what the property viewer shows from the root node's selection: with no shapes
		/// selected the root's own shape, with exactly one that shape, and with two or more the
		/// whole ArrayList. Example: selecting shapes A and B passes the list [A, B]. With no
		/// DiagramPage selected both viewers are cleared and the toolbar is disabled.
		/// </summary>
		private void UpdateViews (bool invalid)
		{
			IPropertyViewer	props = _view.PropertyViewer;
			IDiagramViewer	viewer= _view.DiagramViewer;
			DiagramPage		diag  = _tab.SelectedTab as DiagramPage;
			
			if (diag != null)
			{
				diag.PageControl.RequestRepaint ();
				
				_toolBar.Enabled		= true;

				SelectionNode	sel	= diag.RootNode;
				ArrayList		list= sel.SelectedShapes;
				object			val	= list;

				if (list.Count < 1)		// treat none as all selected
				{
					val = sel.Shape;
				}
				else if (list.Count == 1)
				{
					val = list[0];
				}

				props.Set (diag, val);
				viewer.Set (sel, invalid);
			}
			else
			{
				_toolBar.Enabled		= false;

				props.Set (null, null);
				viewer.Set (null, true);
			}

			_view.MainMenu.UpdateMenuItems ();
			UpdateSubject ();
		}

		/// <summary>
		/// The foreach casts each tab to DiagramPage, so every tab page must be one, which
		/// AddTabPage ensures.
		/// </summary>
		internal void UpdateRulers ()
		{
			foreach (DiagramPage i in _tab.TabPages)
			{
				i.UpdateRulers ();
			}
		}

		internal void UpdateSubject ()
		{
			if (InvokeRequired)
			{
				Invoke (new MethodInvoker (ExecUpdateSubject));
			}
			else
			{
				ExecUpdateSubject ();
			}
		}

		/// <summary>
		/// When the selected tab does not supply status bar data, or there is none, the status bar
		/// falls back to the grid info from the settings.
		/// </summary>
		private void ExecUpdateSubject ()
		{
			IPlotStatusBarSubject subject = _tab.SelectedTab as IPlotStatusBarSubject;

			_view.StatusBar.Subject	= subject;
			if (subject == null) _view.StatusBar.GridInfo = _view.Settings.GridInfo;
		}

		/// <summary>
		/// May be called from a worker thread; Invoke runs the update on the UI thread and waits
		/// for it to finish.
		/// </summary>
		internal void AddRecentFile (string fileName)
		{
			if (InvokeRequired)
			{
				Invoke (new StringDlg (ExecAddRecentFile), new object[] {fileName});
			}
			else
			{
				ExecAddRecentFile (fileName);
			}
		}

		private void ExecAddRecentFile (string fileName)
		{
			_view.MainMenu.AddRecentFile (fileName);
			_view.FileExplorer.SelectedFile		= fileName;
		}

		/// <summary>
		/// Shows the dialog on the UI thread and returns its result to the calling thread.
		/// </summary>
		internal DialogResult ShowSaveDialog (SaveDialog dialog)
		{
			if (InvokeRequired)
			{
				return (DialogResult) Invoke (new ShowSaveDialogDlg (ExecShowSaveDialog), new object[] {dialog});
			}
			else
			{
				return ExecShowSaveDialog (dialog);
			}
		}

		private DialogResult ExecShowSaveDialog (SaveDialog dialog)
		{
			return dialog.ShowSaveDialog ();
		}

		/// <summary>
		/// Does nothing if the page is already shown in a tab. The new diagram gets its properties
		/// from the current settings, with a new DPageControl around the page as its view.
		/// </summary>
		public void Add (IPage page)
		{
			IDiagram	up = LookupPage (page);
			
			if (up == null)
			{
				DPageControl	con	= new DPageControl (page);
				DiagramProperties p	= _view.Settings.ToDiagramProperties ();
				p.View				= con;
				up					= InitDiagram (p);
				AddTabPage (up);
			}
		}

		/// <summary>
		/// When pref is already a DiagramProperties its own View is used; otherwise default
		/// properties from the settings are wrapped around pref.Page. Unlike Add, nothing checks
		/// whether the page is already open.
		/// </summary>
		public void AddPage (IPageRef pref, XmlFormatOptions opt, bool dirty)
		{
			DiagramProperties p = pref as DiagramProperties;

			if (p == null)
			{
				DPageControl	con		= new DPageControl (pref.Page);
				p					= _view.Settings.ToDiagramProperties ();
				p.View				= con;
			}

			if (p != null)
			{
				DiagramPage page		= InitDiagram (p);
				page.FormatOptions		= opt;
				page.Dirty				= dirty;
				AddTabPage (page);
			}
		}

		public void Remove (IPage page)
		{
			IDiagram	up				= LookupPage (page);

			if (up != null)
			{
				RemoveTabPage (up);
			}
		}

		/// <summary>
		/// Matches by reference against each tab's Page and returns null when none matches.
		/// </summary>
		private IDiagram LookupPage (IPage page)
		{
			foreach (IDiagram i in _tab.TabPages)
			{
				if (i.Page == page)
				{
					return i;
				}
			}
		
			return null;
		}

		/// <summary>
		/// The entry box opens empty with the last used filter, paper format and orientation, and
		/// each OK stores the chosen values back into the settings. CreateDiagram as shown returns
		/// a page or throws, so the first OK ends the loop. The new page is marked dirty so that
		/// closing it asks for confirmation.
		/// </summary>
		public void Create ()
		{
			DiagramPage page					= null;
			PageDesignerProperties settings	= _view.Settings;

			_createBox.TextEntry				= "";
			_createBox.SelectedFilter			= settings.CreateFilter;
			_createBox.PaperFormat				= settings.PaperInfo.PaperFormat;
			_createBox.Orientation				= settings.PaperInfo.Orientation;

			DialogResult result;

			while ((result = _createBox.ShowDialog ()) == DialogResult.OK)
			{
				settings.CreateFilter			= _createBox.SelectedFilter;
				settings.PaperInfo.PaperFormat	= _createBox.PaperFormat;
				settings.PaperInfo.Orientation	= _createBox.Orientation;
				string		name				= FileUtil.CreatePath (settings.DiagramDir, _createBox.TextEntry);
				page							= CreateDiagram (name, _createBox.SelectedType);
				
				if (page != null) break;
			}

			if (page != null)
			{
				AddTabPage (page);
				page.Dirty					= true;
			}
		}

		private DiagramPage CreateDiagram (string name, Type type)
		{
			PageDesignerProperties settings	= _view.Settings;
			// The chosen type needs a public parameterless constructor; it is invoked with an
			// empty argument array.
			IPage pp						= (IPage)type.GetConstructor (Type.EmptyTypes).Invoke (Type.EmptyTypes);
			
			pp.File							= name;
			// Paper and draw context values are copied from the settings through Set rather than
			// shared.
			pp.PaperInfo.Set					(settings.PaperInfo);
			pp.DrawContext.Set					(settings.DrawContext);

			DiagramPage page				= new DiagramPage (new DPageControl (pp), _view.Settings, _mousePosHandler);
			page.ScaleFactor				= _view.Settings.ScaleFactor;
			page.LayoutMenu					= _view.MainMenu.PageMenu;
			page.SourceMenu					= _view.MainMenu.SourceMenu;

			return page;
		}

		/// <summary>
		/// Returns null when props is null or its View contains no DPageControl. The page's draw
		/// context takes the settings' draw context as its parent.
		/// </summary>
		private DiagramPage InitDiagram (DiagramProperties props)
		{
			DiagramPage	page					= null;

			if (props != null)
			{
				DPageControl root				= FindRoot (props.View);

				if (root != null)
				{
					page						= new DiagramPage (root, _view.Settings, _mousePosHandler);
					page.LayoutMenu				= _view.MainMenu.PageMenu;
					page.SourceMenu				= _view.MainMenu.SourceMenu;
					page.Properties				= props;
					page.Page.DrawContext.Parent= _view.Settings.DrawContext;
				}
			}

			return page;
		}

		/// <summary>
		/// The filter index last used is restored and saved back to the settings only when the user
		/// confirms; the dialog is disposed either way.
		/// </summary>
		public void Open ()
		{
			OpenFileDialog open					= new OpenFileDialog ();
			
			open.AddExtension					= true;
			open.CheckFileExists				= true;
			open.DefaultExt						= FileUtil.PAGE_EXT;
			open.Multiselect					= true;
			open.RestoreDirectory				= false;

			open.InitialDirectory				= _view.Settings.DiagramDir;
			open.FilterIndex					= _view.Settings.OpenFilter;
			open.Filter							= _boxes [0].Text;
			open.Title							= _boxes [0].Caption;

			DialogResult result					= open.ShowDialog ();
			
			if (result == DialogResult.OK)
			{
				_view.Settings.OpenFilter		= open.FilterIndex;
				Open (open.FileNames);
			}

			open.Dispose ();
		}

		public void Open (string file)
		{
			Open (new string[] {file});
		}

		/// <summary>
		/// Files are sorted numerically first. If any archive is among them, Yes loads everything,
		/// No replaces the list with the entries picked in the archive browser, and Cancel in
		/// either dialog stops the load. After the load task the settings remember the directory of
		/// the first file and every file is added to the recent list.
		/// </summary>
		public void Open (string[] files)
		{
			files				= FileUtil.SortNumerically (files);

			if (FileUtil.ArchiveIncluded (files))
			{
				DialogResult result	= _boxes [2].Show ();

				if (result == DialogResult.Cancel)
				{
					return;
				}
				else if (result == DialogResult.No)
				{
					_archiveBrowser.Entries	= PageUtil.List (files);
					result				= _archiveBrowser.ShowDialog ();
					
					if (result == DialogResult.Cancel)
					{
						return;
					}
					else
					{
						files			= _archiveBrowser.SelectedEntries;
					}
				}
			}

			XmlFormatOptions options	= _view.Settings.FormatOptions;
			DrawContext drawContext		= _view.Settings.DrawContext;
			_view.PerformTask (PageUtil.GetLoadThreadStart (files, new LoadStrategy (this, options, drawContext)));

			if (files.Length > 0)
			{
				_view.Settings.DiagramDir	= FileUtil.GetDirectoryName (files [0]);
			}
			foreach(string i in files)
			{
				AddRecentFile (i);
			}
		}

		/// <summary>
		/// Both Copy and CopyDelegate lock this panel. If PerformTask runs the task on another
		/// thread, the task's body waits until Copy has released the lock; on the same thread the
		/// re-entrant Monitor lets it through.
		/// </summary>
		public void Copy ()
		{
			lock (this)
			{
				_view.PerformTask (new ThreadStart (CopyDelegate));
			}
		}

		/// <summary>
		/// Before copying, source display is switched off and the scale is set to 1.0. On failure
		/// the shared error text is extended with the page name only while the box is shown and
		/// then restored, e.g. "Unable to copy Page: Sheet1".
		/// </summary>
		private void CopyDelegate ()
		{
			lock (this)
			{
				IDiagram	 up				= Selected;

				if (up != null)
				{
					bool		showSource	= up.ShowSource;
					up.ShowSource			= false;
					IPageRef	pref		= up.Properties;
					XmlFormatOptions opt	= PageUtil.CopyDefaultOptions;
					DrawContext	drawContext	= pref.Page.DrawContext;

					up.ScaleFactor			= 1.0;
					bool result				= PageUtil.Copy (pref, new CopyStrategy (this, opt, drawContext));

					if (!result)
					{
						string	old			= _boxes [3].Text;
						_boxes [3].Text		+= ": " + pref.Page.Name;
						_boxes [3].Show ();
						_boxes [3].Text		= old;
					}
				}
			}
		}
		
		/// <summary>
		/// Requires a selected diagram; the save strategy's ApplySingle runs as a task with the
		/// save dialog and current settings.
		/// </summary>
		public void Save ()
		{
			if (Selected != null)
			{
				lock (this)
				{
					_view.PerformTask (new ThreadStart (new SaveStrategy (_saveDialog, this, _view.Settings).ApplySingle));
				}
			}
		}

		/// <summary>
		/// Same as Save but runs ApplyMulti.
		/// </summary>
		public void SaveAll ()
		{
			if (Selected != null)
			{
				lock (this)
				{
					_view.PerformTask (new ThreadStart (new SaveStrategy (_saveDialog, this, _view.Settings).ApplyMulti));
				}
			}
		}

		/// <summary>
		/// A page without changes closes at once; a dirty page closes only if the confirmation box
		/// returns OK.
		/// </summary>
		public void Close ()
		{
			DiagramPage	page	= _tab.SelectedTab as DiagramPage;

			if (page != null)
			{
				if (!page.Dirty || 
					(_boxes [1].Show () == DialogResult.OK))
				{
					RemoveTabPage (page);
				}
			}
		}

		/// <summary>
		/// Asks once when any tab is open, whether or not pages are dirty, then removes each page
		/// and clears what is left of the tab collection.
		/// </summary>
		public void CloseAll ()
		{
			if (_tab.TabPages.Count > 0 &&
				(_boxes [1].Show () == DialogResult.OK))
			{
				foreach (DiagramPage i in _tab.TabPages)
				{
					RemoveTabPage (i);
				}
				
				_tab.TabPages.Clear ();
			}
		}

		/// <summary>
		/// Works like Save but with the "Save Selected..." dialog and the store strategy.
		/// </summary>
		public void Store ()
		{
			IDiagram	up = Selected;

			if (up != null)
			{
				lock (this)
				{
					_view.PerformTask (new ThreadStart (new StoreStrategy (_storeDialog, this, _view.Settings).ApplySingle));
				}
			}
		}

		/// <summary>
		/// Restores into the first selected node of the current diagram. The file dialog keeps
		/// reappearing until a file is restored or the user cancels; cancelling the archive browser
		/// also ends it, while choosing no entry or a file that fails to restore shows the dialog
		/// again.
		/// </summary>
		public void Restore ()
		{
			IDiagram	up			= Selected;

			if (up != null)
			{
				lock (this)
				{
					SelectionNode sel				= up.RootNode.FirstSelected;
					OpenFileDialog open				= new OpenFileDialog ();
					
					open.AddExtension				= true;
					open.CheckFileExists			= true;
					open.DefaultExt					= FileUtil.PAGE_EXT;
					open.Multiselect				= false;
					open.RestoreDirectory			= false;

					open.InitialDirectory			= _view.Settings.PageDir;
					open.FilterIndex				= 0;
					open.Filter						= _boxes [7].Text;
					open.Title						= _boxes [7].Caption;

					while (true)
					{
						DialogResult result			= open.ShowDialog ();

						if (result == DialogResult.OK)
						{
							string	file			= open.FileName;

							if (FileUtil.HasArchiveExt (file))
							{
								_archiveBrowser.Entries		= PageUtil.List (new string[] {file});
								result					= _archiveBrowser.ShowDialog ();

								if (result == DialogResult.OK)
								{
									string[] files		= _archiveBrowser.SelectedEntries;

									if (files.Length > 0 && Restore (sel, files [0]))
									{
										break;
									}
								}
								else
								{
									break;
								}
							}
							else
							{
								if (Restore (sel, open.FileName)) break;
							}
						}
						else
						{
							break;
						}
					}

					open.Dispose ();
				}
			}
		}

		/// <summary>
		/// A single loaded shape is added to the selection as it is. A list is shifted so its
		/// smallest X and Y land at zero: shapes at (30,40) and (50,20) give lx=30 and ly=20 and
		/// end up at (0,20) and (20,0), and are then added to the frame and the selection.
		/// Notification is turned off before the change and observers are told once at the end.
		/// Anything else, including an empty list, shows the restore error box and returns false.
		/// </summary>
		private bool Restore (SelectionNode sel, string file)
		{
			IFrame			frame	= sel.Shape as IFrame;
			object			obj		= PageUtil.Load (file);
			IShape			s		= obj as IShape;

			if (s != null)
			{
				sel.Diagram.DisableNotification ();
				sel.State			= SelectionState.Contained;
				sel.Add				(s);
				sel.Diagram.NotifyObservers (sel, true);

				return true;
			}
			else
			{
				ArrayList list		= obj as ArrayList;
				
				if (list != null && list.Count > 0)
				{
					sel.Diagram.DisableNotification ();
					sel.State			= SelectionState.Contained;
					
					float	lx			= float.MaxValue;
					float	ly			= float.MaxValue;
					
					foreach (IShape i in list)
					{
						lx				= System.Math.Min (lx, i.X);
						ly				= System.Math.Min (ly, i.Y);
					}
					
					foreach (IShape i in list)
					{
						i.Move			(-lx, -ly);
						frame.Shapes.Add (i);
						sel.Add			(i);
					}

					sel.Diagram.NotifyObservers (sel, true);

					return true;
				}
			}

			_boxes [8].Show ();
			return false;
		}

		/// <summary>
		/// Saved dialog bounds are reused; when none are stored the box is centred over the panel,
		/// e.g. a 400 pixel wide box on an 800 pixel wide panel is offset by 200, with the position
		/// clamped to at least 0. The bounds are saved whether or not the user confirms.
		/// </summary>
		public void Configure ()
		{
			IDiagram	up			= Selected;

			if (up != null)
			{
				_diagPropsBox.Diagram	= up;

				Rectangle rect			= _view.Settings.DialogBounds;

				if (rect.IsEmpty)
				{
					// center
					int x				= (Width - _diagPropsBox.Width) / 2;
					int y				= (Height - _diagPropsBox.Height) / 2;
					Point p				= PointToScreen (Location);
					rect.X				= System.Math.Max (0, p.X + x);
					rect.Y				= System.Math.Max (0, p.Y + y);
					rect.Size			= _diagPropsBox.Size;
				}

				_diagPropsBox.Bounds	= rect;

				if (_diagPropsBox.ShowDialog () == DialogResult.OK)
				{
					_diagPropsBox.Apply (_view.Settings);
					UpdateSubject ();
				}

				_view.Settings.DialogBounds = _diagPropsBox.Bounds;
			}
		}

		/// <summary>
		/// Shows the zoom dialog modally, owned by this panel, starting from the diagram's current
		/// scale; the scale changes only on OK.
		/// </summary>
		public void CustomizeScale ()
		{
			IDiagram diagram		= Selected;

			if (_zoomDialog != null && diagram != null)
			{
				_zoomDialog.ScaleFactor			= diagram.ScaleFactor;
				DialogResult result				= _zoomDialog.ShowDialog (this);

				if (result == DialogResult.OK)
				{
					diagram.ScaleFactor		= _zoomDialog.ScaleFactor;
					UpdateSubject ();
				}
			}
		}

		/// <summary>
		/// Toggles the search dialog after preparing it for the selected page, and hides it when no
		/// DiagramPage is selected.
		/// </summary>
		public void Search ()
		{
			DiagramPage page		= Selected as DiagramPage;

			if (page != null)
			{
				page.InitSearchDialog (_searchDialog);
				_searchDialog.Visible	= !_searchDialog.Visible;
			}
			else
			{
				_searchDialog.Visible	= false;
			}
		}

		/// <summary>
		/// Falls back to the page directory when the alias directory does not exist. The directory
		/// and filters are saved only on OK, the bounds every time; with no saved bounds the editor
		/// is centred using the panel's Left and Top.
		/// </summary>
		public void EditAliases ()
		{
			DiagramPage up				= Selected as DiagramPage;

			if (up != null)
			{
				_aliasEditor.Page		= up.Page;

				string defDir			= _view.Settings.AliasDir;
				
				if (!System.IO.Directory.Exists (defDir))
				{
					defDir				= _view.Settings.PageDir;
				}
				
				_aliasEditor.Dir		= defDir;
				_aliasEditor.Filters	= _view.Settings.AliasFilters;

				Rectangle rect			= _view.Settings.AliasBounds;

				if (rect.IsEmpty)
				{
					// center
					int x				= (Width - _aliasEditor.Width) / 2;
					int y				= (Height - _aliasEditor.Height) / 2;
					rect.X				= System.Math.Max (0, Left + x);
					rect.Y				= System.Math.Max (0, Top + y);
					rect.Width			= _aliasEditor.Width;
					rect.Height			= _aliasEditor.Height;
				}

				_aliasEditor.Bounds		= rect;

				DialogResult result		= _aliasEditor.ShowDialog ();

				if (result == DialogResult.OK)
				{
					_view.Settings.AliasDir		= _aliasEditor.Dir;
					_view.Settings.AliasFilters	= _aliasEditor.Filters;
				}

				_view.Settings.AliasBounds	= _aliasEditor.Bounds;
			}
		}

		/// <summary>
		/// Dirty is ORed into the page's state, so passing false never clears an existing dirty
		/// flag.
		/// </summary>
		public void InvalidateDiagram (bool dirty)
		{
			if (InvokeRequired)
			{
				Invoke (new BoolDlg (ExecInvalidateDiagram), new object[] {dirty});
			}
			else
			{
				ExecInvalidateDiagram (dirty);
			}
		}

		private void ExecInvalidateDiagram (bool dirty)
		{
			DiagramPage diag		= Selected as DiagramPage;

			if (diag != null)
			{
				_view.DiagramViewer.UpdateNames ();
				diag.Invalidate (true);
				diag.Dirty			|= dirty;
			}
		}

		/// <summary>
		/// Hands the close request to the view's DiagramHandler instead of acting on the clicked
		/// tab here.
		/// </summary>
		private void OnCloseButtonClicked(object sender, EventArgs e)
		{
			_view.DiagramHandler.Close ();
		}
	}
}
