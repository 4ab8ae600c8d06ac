/*
 * Builds the main menu of a log viewer and turns menu clicks into calls on the owning LogView, its
 * current tab, or one of the dialogs the menu creates and keeps. The constructor creates the
 * dialogs, attaches the Click handlers and builds three context menus from the same items, so it
 * must finish before any property is used. The check marks of the File, View and Logging items are
 * the stored settings: the feature properties read and write Checked directly, and IsLogged maps a
 * message level onto them. Setters such as LogStatus, EnableClose and EnableEdit let the view push
 * its state back into the menu.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;

using Drareno.Controls;
using Drareno.Icons;
using Drareno.Serial;
using Drareno.Services.Log;
using Drareno.Xml;

namespace Drareno.Logging
{
   /// <summary>
   /// The menu.
   /// </summary>
   class LogMenu : IconMainMenu
   {
      /// <summary>
      /// ICON RESOURCES (string)
      /// </summary>
      private static readonly string[] ICONS = 
                        {  "Import.ico",    // 0
                           "Export.ico",    // 1
                           "ClearLogfile.ico",    // 2
                           "ClearBuffer.ico",    // 3
                           "Clear.ico",      // 4
                           "Open.ico" ,      // 5
                           "Close.ico",      // 6
                           "Edit.ico" ,      // 7
                           "Find.ico",       // 8
                           "Logfile.ico" ,   // 9
                           "Configure.ico",  // 10
                           "Font.ico" ,      // 11
                           "Foreground.ico", // 12
                           "Background.ico" ,// 13
                           "BufferSize.ico" }; // 14

      /// <summary>
      /// Icons for log status.
      /// </summary>
      private static Image greenDot = IconLoader.LoadImage("GreenDot.ico");
      /// <summary>
      /// These status images are loaded once for the type and shared by every LogMenu instance. The
      /// LogStatus setter swaps them onto the status item.
      /// </summary>
      private static Image redDot = IconLoader.LoadImage("RedDot.ico");
      private static Image grayDot = IconLoader.LoadImage("GrayDot.ico");

      /// <summary>
      /// File menu items.
      /// </summary>
      private Drareno.Controls.IconMenuItem itemClearOnStart;
      private Drareno.Controls.IconMenuItem itemLogToFile;
      private Drareno.Controls.IconMenuItem itemLogToConsole;

      /// <summary>
      /// View menu items.
      /// </summary>
      private Drareno.Controls.IconMenuItem itemClearView;
      private Drareno.Controls.IconMenuItem itemCloseView;
      private Drareno.Controls.IconMenuItem itemEdit;
      private Drareno.Controls.IconMenuItem itemSearch;
      private Drareno.Controls.IconMenuItem itemStatus;
      private Drareno.Controls.IconMenuItem itemScrolling;

      /// <summary>
      /// Logging menu items.
      /// </summary>
      private Drareno.Controls.IconMenuItem itemLogErrors;
      private Drareno.Controls.IconMenuItem itemLogWarnings;
      private Drareno.Controls.IconMenuItem itemLogInfo;
      private Drareno.Controls.IconMenuItem itemLogDebug;
      private Drareno.Controls.IconMenuItem itemLogStackTrace;
      private Drareno.Controls.IconMenuItem itemLogTimeStamp;
      private Drareno.Controls.IconMenuItem itemLogContext;
      private Drareno.Controls.IconMenuItem itemLogAssembly;
      private Drareno.Controls.IconMenuItem itemLogNamespace;

      /// <summary>
      /// The owning view. Every handler reaches logging, the current tab and the status bar through
      /// it. It is set only in the constructor.
      /// </summary>
      private LogView _view;

      /// <summary>
      /// Popup-Menu for PageBar.
      /// </summary>
      private ContextMenu     _pageMenu;

      /// <summary>
      /// Popup-Menu for TabBar.
      /// </summary>
      private ContextMenu     _openMenu;

      /// <summary>
      /// Popup-Menu for ToolBar.
      /// </summary>
      private ContextMenu     _toolBarMenu;

      /// <summary>
      /// Filter Dialog -child windows-
      /// </summary>
      private FilterDialog    _filterDialog;
      /// <summary>
      /// _editFilterDialog is built around _filterDialog, which is why OnClickEdit gives messages
      /// to one and filters to the other.
      /// </summary>
      private EditFilterDialog _editFilterDialog;
      private SettingsDialog  _settingsDialog;
      private NameDialog      _nameDialog;
      private SearchDialog    _searchDialog;

      /// <summary>
      /// MessageBoxInfo.
      /// </summary>
      private MessageBoxInfo[]   _msgBoxes;

      /// <summary>
      /// Constructor.
      /// </summary>
      internal LogMenu(LogView view)
      {
         _view = view;

         // Three entries indexed by the handlers: 0 for the log file picker, 1 for XML export and
         // 2 for XML import. Each handler reads its dialog title from Caption and its file filter
         // from Text.
         _msgBoxes = new MessageBoxInfo[3];
         _msgBoxes[0] = new MessageBoxInfo(view, "LogFileDialog", "Log File (*.log)|*.log", "Select LogFile...",
                  MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         _msgBoxes[1] = new MessageBoxInfo(view, "ExportDialog", "Xml File (*.xml)|*.xml", "Export to Xml File...",
                  MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         _msgBoxes[2] = new MessageBoxInfo(view, "ImportDialog", "Xml File (*.xml)|*.xml", "Import from Xml File...",
                  MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

         // These dialogs are created once and reused on every open. The font, color and file
         // dialogs in the handlers are instead created per click and disposed afterwards.
         _filterDialog = new FilterDialog(_view);
         _editFilterDialog = new EditFilterDialog(_view, _filterDialog);
         _settingsDialog = new SettingsDialog(_view);
         _nameDialog = new NameDialog(_view);
         _searchDialog = new SearchDialog(_view);

         // add images
         ImageList = IconLoader.LoadImages(ICONS);

         // menu
         MenuItem itemFile = new IconMenuItem("File");
           // The number after the text is a position in ICONS. For example, 0 matches Import.ico
           // for the import item and 14 matches BufferSize.ico for the buffer size item. Items
           // with no number get no icon index.
           MenuItem itemImport = new IconMenuItem("Import from Xml...", 0);
           MenuItem itemExport = new IconMenuItem("Export to Xml...", 1);
           // These three are fields rather than locals because the feature properties read and
           // write their Checked state after construction.
           itemClearOnStart = new IconMenuItem("Clear File on Startup");
           MenuItem itemClearFile = new IconMenuItem("Clear Log File", 2);
           MenuItem itemClearBuffer = new IconMenuItem("Clear Message Buffer", 3);
           itemLogToFile = new IconMenuItem("Log to File");
           itemLogToConsole = new IconMenuItem("Log to Console");

         MenuItem itemView = new IconMenuItem("View");
           itemClearView = new IconMenuItem("Clear", 4);
           MenuItem itemOpenView = new IconMenuItem("Open...", 5);
           itemCloseView = new IconMenuItem("Close...", 6);
           itemEdit = new IconMenuItem("Edit Filters...", 7);
           itemSearch = new IconMenuItem("Search...", 8);
           itemStatus = new IconMenuItem("Change Status");
           itemScrolling = new IconMenuItem("Scrolling");

         MenuItem itemLogging = new IconMenuItem("Logging");
           itemLogErrors = new IconMenuItem("Log Errors");
           itemLogWarnings = new IconMenuItem("Log Warnings");
           itemLogInfo = new IconMenuItem("Log Info");
           itemLogDebug = new IconMenuItem("Log Debug");
           itemLogStackTrace = new IconMenuItem("Log StackTrace");
           itemLogTimeStamp = new IconMenuItem("Log Timestamp");
           itemLogContext = new IconMenuItem("Log Thread Context");
           itemLogAssembly = new IconMenuItem("Log Assembly");
           itemLogNamespace = new IconMenuItem("Log Namespace");

         MenuItem itemConfigure = new IconMenuItem("Settings");
           MenuItem itemLogFile = new IconMenuItem("Log File...", 9);
           IconMenuItem itemToolBar = new IconMenuItem("Toolbar...", 10);
           IconMenuItem itemFont = new IconMenuItem("Font...", 11);
           IconMenuItem itemForeground = new IconMenuItem("Foreground...", 12);
           IconMenuItem itemBackground = new IconMenuItem("Background...", 13);
           MenuItem itemBufferSize = new IconMenuItem("Buffer Size...", 14);
           MenuItem itemSaveProps = new IconMenuItem("Save Profile...");
           MenuItem itemLoadProps = new IconMenuItem("Load Profile...");

         MenuItem itemHelp = new IconMenuItem("Help");
           MenuItem itemEmpty = new IconMenuItem("Log empty Line");
           MenuItem itemTest = new IconMenuItem("Log Test Messages");
           // The contents item, and further down the language and about items, come from the view.
           // This menu only places them, and it attaches a Click handler to the contents item.
           MenuItem itemContents = view.ContentsItem;

         MenuItems.AddRange(new MenuItem[] {itemFile,itemView,itemLogging,itemConfigure,itemHelp});
         itemFile.MenuItems.AddRange(new MenuItem[] {itemExport,itemImport,
                                                     new IconMenuItem("-"),
                                                     itemClearFile,itemClearBuffer,
                                                     new IconMenuItem("-"),
                                                     itemClearOnStart,itemLogToFile,itemLogToConsole});
         // Checked is left at its default here, so these three start unchecked until the view sets
         // ClearFileOnStartup, LogToFile or LogToConsole.
         itemClearOnStart.CheckBox = itemLogToFile.CheckBox = itemLogToConsole.CheckBox = true;
         itemExport.Click += new EventHandler(OnClickExport);
         itemImport.Click += new EventHandler(OnClickImport);
         itemClearOnStart.Click += new EventHandler(OnClickClearFileOnStartup);
         itemClearFile.Click += new EventHandler(OnClickClearFile);
         itemClearBuffer.Click += new EventHandler(OnClickClearBuffer);
         itemLogToFile.Click += new EventHandler(OnClickFileLogging);
         itemLogToConsole.Click += new EventHandler(OnClickConsoleLogging);

         itemExport.Shortcut = Shortcut.CtrlE;
         itemImport.Shortcut = Shortcut.CtrlI;

         // The order of this list matters. _pageMenu is merged from it, and EnableStatus uses
         // itemStatus.Index into the page menu. Counting Open, Close, Clear, separator, Edit,
         // Search and separator, Change Status sits at index 7.
         itemView.MenuItems.AddRange(new MenuItem[] {itemOpenView,itemCloseView,itemClearView,
                                                     new IconMenuItem("-"),
                                                     itemEdit,itemSearch,
                                                     new IconMenuItem("-"),
                                                     itemStatus,itemScrolling});
         itemOpenView.Click += new EventHandler(OnClickOpenView);
         itemClearView.Click += new EventHandler(OnClickClearView);
         itemCloseView.Click += new EventHandler(OnClickCloseView);
         itemEdit.Click += new EventHandler(OnClickEdit);
         itemSearch.Click += new EventHandler(OnClickSearch);
         itemStatus.Click += new EventHandler(OnClickStatus);
         // Scrolling starts checked. Its state is read and written through the Scrolling property.
         itemScrolling.CheckBox = true;
         itemScrolling.Checked = true;

         itemOpenView.Shortcut = Shortcut.CtrlO;
         itemClearView.Shortcut = Shortcut.CtrlR;
         itemCloseView.Shortcut = Shortcut.CtrlQ;
         itemEdit.Shortcut = Shortcut.F3;
         itemSearch.Shortcut = Shortcut.CtrlF3;
         itemStatus.Shortcut = Shortcut.CtrlP;
         itemScrolling.Shortcut = Shortcut.CtrlS;

         itemLogging.MenuItems.AddRange(new MenuItem[] {itemLogErrors,itemLogWarnings,itemLogInfo,itemLogDebug,
                                                        new IconMenuItem("-"),itemLogStackTrace,itemLogTimeStamp,
                                                        itemLogContext,itemLogAssembly,itemLogNamespace});
         // By default errors and warnings are shown while info and debug are hidden. IsLogged
         // reports these checks per level.
         itemLogErrors.Checked = true;
         itemLogErrors.CheckBox = true;
         itemLogWarnings.Checked = true;
         itemLogWarnings.CheckBox = true;
         itemLogInfo.Checked = false;
         itemLogInfo.CheckBox = true;
         itemLogDebug.Checked = false;
         itemLogDebug.CheckBox = true;

         // All five detail options start checked.
         itemLogStackTrace.Checked = true;
         itemLogStackTrace.CheckBox = true;
         itemLogTimeStamp.Checked = true;
         itemLogTimeStamp.CheckBox = true;
         itemLogContext.Checked = true;
         itemLogContext.CheckBox = true;
         itemLogAssembly.Checked = true;
         itemLogAssembly.CheckBox = true;
         itemLogNamespace.Checked = true;
         itemLogNamespace.CheckBox = true;

         // Each handler flips Checked itself, because a WinForms MenuItem does not toggle its own
         // check mark when clicked.
         itemLogErrors.Click += new EventHandler(OnClickToggleLogErrors);
         itemLogWarnings.Click += new EventHandler(OnClickToggleLogWarnings);
         itemLogInfo.Click += new EventHandler(OnClickToggleLogInfo);
         itemLogDebug.Click += new EventHandler(OnClickToggleLogDebug);
         itemLogStackTrace.Click += new EventHandler(OnClickToggleStackTrace);
         itemLogTimeStamp.Click += new EventHandler(OnClickToggleTimeStamp);
         itemLogContext.Click += new EventHandler(OnClickToggleLogContext);
         itemLogAssembly.Click += new EventHandler(OnClickToggleLogAssembly);
         itemLogNamespace.Click += new EventHandler(OnClickToggleLogNamespace);

         // The view's language item opens the Settings menu, followed by a separator and the items
         // created here.
         itemConfigure.MenuItems.AddRange(new MenuItem[] { 
         _view.LanguageItem,
         new IconMenuItem("-"), 
                                                           itemLogFile,itemToolBar,itemBufferSize,
                                                           itemFont,itemForeground,itemBackground,new IconMenuItem("-"),
                                                           itemSaveProps,itemLoadProps});
         itemLogFile.Click += new EventHandler(OnClickSetLogFile);
         itemToolBar.Click += new EventHandler(OnClickToolBar);
         itemFont.Click += new EventHandler(OnClickFont);
         itemForeground.Click += new EventHandler(OnClickForeground);
         itemBackground.Click += new EventHandler(OnClickBackground);
         itemBufferSize.Click += new EventHandler(OnClickBufferSize);
         itemSaveProps.Click += new EventHandler(OnClickSaveProps);
         itemLoadProps.Click += new EventHandler(OnClickLoadProps);

         // These four items are flagged with ShowInToolBar set to false. The log file and buffer
         // size items keep the default.
         itemToolBar.ShowInToolBar = false;
         itemFont.ShowInToolBar = false;
         itemForeground.ShowInToolBar = false;
         itemBackground.ShowInToolBar = false;

         itemLogFile.Shortcut = Shortcut.CtrlF;
         itemToolBar.Shortcut = Shortcut.CtrlShiftT;
         itemBufferSize.Shortcut = Shortcut.CtrlB;

         itemHelp.MenuItems.AddRange(new MenuItem[] {itemEmpty,itemTest,new IconMenuItem("-"),itemContents,_view.AboutItem});
         itemEmpty.Shortcut = Shortcut.Ins;
         itemTest.Shortcut = Shortcut.ShiftIns;
         itemEmpty.Click += new EventHandler(OnClickEmpty);
         itemTest.Click += new EventHandler(OnClickTest);
         itemContents.Click += new EventHandler(OnClickContents);

         // popup menu for PageBar
         _pageMenu = new ContextMenu();
         // MergeMenu adds copies of the View items to the page menu. The copies keep their own
         // Enabled state, which is why EnableStatus must set the original item and its copy
         // separately.
         _pageMenu.MergeMenu(itemView);

         // popup menu for TabBar
         _openMenu = new ContextMenu();
         // The tab bar popup holds one new item built from the Open item.
         _openMenu.MenuItems.Add(new IconMenuItem(itemOpenView));

         // popup menu for ToolBar
         _toolBarMenu = new ContextMenu();
         // The cast makes overload resolution pick the IconMenuItem constructor that takes a
         // MenuItem.
         _toolBarMenu.MenuItems.Add(new IconMenuItem((MenuItem)itemToolBar));
      }


      /// <summary>
      /// Access MessageBoxInfo.
      /// </summary>
      internal MessageBoxInfo[] MessageBoxes
      {
         // Returns the live array, so callers see and share the same MessageBoxInfo objects the
         // handlers use.
         get { return _msgBoxes; }
      }

      
      /// <summary>
      /// Forms.
      /// </summary>
      internal Form[]  Forms
      {
         get {
            // A new array is built on each read. It lists the five dialogs the constructor
            // created, in creation order.
            return new Form[] {_filterDialog,
                                 _editFilterDialog,
                                 _settingsDialog,
                                 _nameDialog,
                                 _searchDialog };
         }
      }
      

      /// <summary>
      /// ContextMenu for PageBar.
      /// </summary>
      internal ContextMenu PageMenu
      {
         get { return _pageMenu; }
      }


      /// <summary>
      /// ContextMenu for TabBar.
      /// </summary>
      internal ContextMenu TabMenu
      {
         get { return _openMenu; }
      }


      /// <summary>
      /// ContextMenu for ToolBar.
      /// </summary>
      internal ContextMenu ToolBarMenu
      {
         get { return _toolBarMenu; }
      }

   
      /// <summary>
      /// Enable/Disable close and clear menu items.
      /// </summary>
      internal bool EnableClose
      {
         set 
         {
            // Clear and Close are always enabled or disabled together.
            itemClearView.Enabled = itemCloseView.Enabled = value;
         }
      }


      /// <summary>
      /// Enable/Disable edit and find items (except for log list view).
      /// </summary>
      internal bool EnableEdit
      {
         set
         {
            // Edit and Search are mutually exclusive. For example, true enables Edit, disables
            // Search and hides an open search dialog. False does the reverse and leaves the
            // dialog's visibility unchanged.
            itemEdit.Enabled = value;
            itemSearch.Enabled = !value;
            if ( value ) _searchDialog.Visible = false;
         }
      }


      /// <summary>
      /// Enable/Disable status menu item.
      /// </summary>
      internal bool EnableStatus
      {
         set
         {
            // The page menu copy sits at the same index as itemStatus inside the View menu,
            // because _pageMenu was merged from that menu in order.
            itemStatus.Enabled = _pageMenu.MenuItems[itemStatus.Index].Enabled = value;
         }
      }


      /// <summary>
      /// Get search pattern.
      /// </summary>
      internal string SearchPattern
      {
         // Reads the pattern from the search dialog. That dialog is shown modelessly by
         // OnClickSearch, so the pattern can be read while the dialog stays open.
         get { return _searchDialog.SearchPattern; }
      }


      /// <summary>
      /// Set the logging status.
      /// </summary>
      internal LStatus LogStatus
      {
         set
         {
            // Offline shows the gray dot and Online the green dot. Any other status, such as
            // Paused, shows the red dot.
            if ( value == LStatus.Offline ) itemStatus.Image = grayDot;
            else if ( value == LStatus.Online ) itemStatus.Image = greenDot;
            else itemStatus.Image = redDot;
         }
      }


      #region Get/Set Features
      
      /// <summary>
      /// Each property in this region is a thin wrapper around one item's Checked state. Setting a
      /// property updates the menu at once, and the check mark is the only copy of that setting.
      /// </summary>
      internal bool ClearFileOnStartup
      {
         get { return itemClearOnStart.Checked; }
         set { itemClearOnStart.Checked = value; }
      }

      
      internal bool LogError
      {
         get { return itemLogErrors.Checked; }
         set { itemLogErrors.Checked = value; }
      }

      
      internal bool LogWarning
      {
         get { return itemLogWarnings.Checked; }
         set { itemLogWarnings.Checked = value; }
      }


      internal bool LogInfo
      {
         get { return itemLogInfo.Checked; }
         set { itemLogInfo.Checked = value; }
      }


      internal bool LogDebug
      {
         get { return itemLogDebug.Checked; }
         set { itemLogDebug.Checked = value; }
      }


      internal bool LogStackTrace
      {
         get { return itemLogStackTrace.Checked; }
         set { itemLogStackTrace.Checked = value; }
      }


      internal bool LogTimeStamp
      {
         get { return itemLogTimeStamp.Checked; }
         set { itemLogTimeStamp.Checked = value; }
      }


      internal bool LogContext
      {
         get { return itemLogContext.Checked; }
         set { itemLogContext.Checked = value; }
      }

      internal bool LogAssembly
      {
         get { return itemLogAssembly.Checked; }
         set { itemLogAssembly.Checked = value; }
      }

      internal bool LogNamespace
      {
         get { return itemLogNamespace.Checked; }
         set { itemLogNamespace.Checked = value; }
      }


      /// <summary>
      /// The setter changes only the check mark. The click path goes through SetFileLogging
      /// instead.
      /// </summary>
      internal bool LogToFile
      {
         get { return itemLogToFile.Checked; }
         set { itemLogToFile.Checked = value; }
      }


      internal bool LogToConsole
      {
         get { return itemLogToConsole.Checked; }
         set { itemLogToConsole.Checked = value; }
      }

      
      internal bool Scrolling
      {
         get { return itemScrolling.Checked; }
         set { itemScrolling.Checked = value; }
      }

      #endregion

      
      /// <summary>
      /// Returns TRUE if level is set/checked for logging.
      /// </summary>
      internal bool IsLogged(LogLevel level)
      {
         // Maps the four message levels onto their check items. LogLevel.Empty and any other level
         // return false.
         switch ( level ) {
            case(LogLevel.Error): return LogError;
            case (LogLevel.Warning): return LogWarning;
            case (LogLevel.Info): return LogInfo;
            case (LogLevel.Debug): return LogDebug;
               default : return false;
         }
      }

      
      /// <summary>
      /// Disposes the filter, settings and name dialogs, clears the message box table, and then
      /// lets the base menu dispose itself.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         _msgBoxes = null;
         _filterDialog.Dispose();
         _filterDialog = null;
         _settingsDialog.Dispose();
         _settingsDialog = null;
         _nameDialog.Dispose();
         _nameDialog = null;
         base.Dispose (disposing);
      }


      /// <summary>
      /// Log empty line.
      /// </summary>
      private void LogEmpty()
      {
         // An Empty-level entry with no source object, empty method and text strings, and no
         // exception, which the view renders as a blank line.
         _view.Log(LogLevel.Empty,null,"","",null);
      }

      
      /// <summary>
      /// Log 4 test messages.
      /// </summary>
      private void LogTestMessages()
      {
         // The exception is thrown two calls deep, so the logged Error entry carries a real stack
         // trace through SomeMethod and ThrowsAnExceptionMethod.
         try
         {
            SomeMethod();
         } 
         catch ( Exception ex )
         {
            // All four test messages use this menu as the source and the label "OnClickTest", in
            // the order Error, Warning, Info and Debug.
            _view.Log(LogLevel.Error,this,"OnClickTest","Error Messages reflect severe exceptional program states, like missing resources, failed assertions, or uncaught exceptions. Example",ex);
         }
         _view.Log(LogLevel.Warning,this,"OnClickTest","Warning Messages are used to indicate recoverable exceptional program states.",null);
         _view.Log(LogLevel.Info,this,"OnClickTest","Info Messages contain information on the current program state.",null);
         _view.Log(LogLevel.Debug,this,"OnClickTest","Debug Messages provide detailed debugging information.",null);
      }

      
      /// <summary>
      /// Exists only to add a stack frame between LogTestMessages and the throwing method.
      /// </summary>
      private void SomeMethod()
      {
         ThrowsAnExceptionMethod();
      }


      /// <summary>
      /// Always throws. LogTestMessages catches the exception and logs it as the Error sample.
      /// </summary>
      private void ThrowsAnExceptionMethod()
      {
         throw new FileNotFoundException("Just a test");
      }

      #region Handle all events of menu item

      private void OnClickEmpty(object sender, EventArgs e)
      {
         LogEmpty();
      }


      private void OnClickTest(object sender, EventArgs e)
      {
         // The empty line comes first to separate the test block from earlier output.
         LogEmpty();
         LogTestMessages();
      }


      private void OnClickContents(object sender, EventArgs e)
      {
         MessageBox.Show("Function not implemented!","LogMenu.OnClickContents");
      }


      private void OnClickSaveProps(object sender, EventArgs e)
      {
         // Saves the view's properties. The true argument is passed through to StoreProperties.
         _view.StoreProperties(true);
      }


      private void OnClickLoadProps(object sender, EventArgs e)
      {
         // Reloads the view's properties, passing the same true argument to RestoreProperties.
         _view.RestoreProperties(true);
      }

      
      private void OnClickClearBuffer(object sender, EventArgs e)
      {
         // Clears the view's message buffer. The log file is cleared separately by
         // OnClickClearFile.
         _view.ClearBuffer();
      }


      private void OnClickClearFile(object sender, EventArgs e)
      {
         _view.ClearFile();
      }


      private void OnClickClearFileOnStartup(object sender, EventArgs e)
      {
         // Only flips the check mark. The view reads it through ClearFileOnStartup.
         itemClearOnStart.Checked = !itemClearOnStart.Checked;
      }


      private void OnClickFont(object sender, EventArgs e)
      {
         // The font dialog opens on the current tab font. Only OK applies the new font and redraws
         // the tab, and the dialog is disposed either way.
         FontDialog dlg = new FontDialog();
         dlg.Font =_view.Tab.TextFont;
         DialogResult result = dlg.ShowDialog();
         if ( result == DialogResult.OK )
         {
            _view.Tab.TextFont = dlg.Font;
            _view.Tab.Update();
         }
         dlg.Dispose();
      }


      private void OnClickToolBar(object sender, EventArgs e)
      {
         _view.ConfigureToolBar();
      }

      
      private void OnClickForeground(object sender, EventArgs e)
      {
         ColorDialog dlg = new ColorDialog();
         // The color dialog opens preset to the current text color, and the tab color is replaced
         // only on OK.
         dlg.Color = _view.Tab.TextForeColor;
         DialogResult result = dlg.ShowDialog();
         if ( result == DialogResult.OK )
         {
            _view.Tab.TextForeColor = dlg.Color;
         }
         dlg.Dispose();
      }


      private void OnClickBackground(object sender, EventArgs e)
      {
         ColorDialog dlg = new ColorDialog();
         // Same pattern as OnClickForeground, but for the tab's background color.
         dlg.Color = _view.Tab.TextBackColor;
         DialogResult result = dlg.ShowDialog();
         if ( result == DialogResult.OK )
         {
            _view.Tab.TextBackColor = dlg.Color;
         }
         dlg.Dispose();
      }


      private void OnClickBufferSize(object sender, EventArgs e)
      {
         // The dialog is prefilled with the view's current limits. On OK both values are copied
         // back, minimum first. The dialog is kept for reuse and disposed in Dispose.
         _settingsDialog.Set(_view.MinLines,_view.MaxLines);
         DialogResult result = _settingsDialog.ShowDialog();
         if ( result == DialogResult.OK )
         {
            _view.MinLines = _settingsDialog.MinLines;
            _view.MaxLines = _settingsDialog.MaxLines;
         }
      }


      private void OnClickToggleLogErrors(object sender, EventArgs e)
      {
         itemLogErrors.Checked = !itemLogErrors.Checked;
         // Level toggles call Update, while the detail toggles below call UpdateSize instead.
         _view.Tab.Update();
      }


      private void OnClickToggleLogWarnings(object sender, EventArgs e)
      {
         itemLogWarnings.Checked = !itemLogWarnings.Checked;
         _view.Tab.Update();
      }


      private void OnClickToggleLogInfo(object sender, EventArgs e)
      {
         itemLogInfo.Checked = !itemLogInfo.Checked;
         _view.Tab.Update();
      }


      private void OnClickToggleLogDebug(object sender, EventArgs e)
      {
         itemLogDebug.Checked = !itemLogDebug.Checked;
         _view.Tab.Update();
      }


      private void OnClickToggleStackTrace(object sender, EventArgs e)
      {
         itemLogStackTrace.Checked = !itemLogStackTrace.Checked;
         // The detail toggles (stack trace, timestamp, context, assembly, namespace) call
         // UpdateSize after flipping the check.
         _view.Tab.UpdateSize();
      }


      private void OnClickToggleTimeStamp (object sender, EventArgs e)
      {
         itemLogTimeStamp.Checked = !itemLogTimeStamp.Checked;
         _view.Tab.UpdateSize();
      }


      private void OnClickToggleLogContext(object sender, EventArgs e)
      {
         itemLogContext.Checked = !itemLogContext.Checked;
         _view.Tab.UpdateSize();
      }


      private void OnClickToggleLogAssembly(object sender, EventArgs e)
      {
         itemLogAssembly.Checked = !itemLogAssembly.Checked;
         _view.Tab.UpdateSize();
      }


      private void OnClickToggleLogNamespace(object sender, EventArgs e)
      {
         itemLogNamespace.Checked = !itemLogNamespace.Checked;
         _view.Tab.UpdateSize();
      }


      private void OnClickFileLogging(object sender, EventArgs e)
      {
         // The check takes the value SetFileLogging returns, not the requested one. If the view
         // reports logging off, the item stays unchecked.
         itemLogToFile.Checked = _view.SetFileLogging(!itemLogToFile.Checked, true);
      }


      private void OnClickConsoleLogging(object sender, EventArgs e)
      {
         // Only the check mark changes; nothing is sent to the view here. The setting is read back
         // through LogToConsole.
         itemLogToConsole.Checked = !itemLogToConsole.Checked;
      }


      internal void OnClickClearView(object sender, EventArgs e)
      {
         // Clears only the current tab's page.
         _view.Tab.Clear();
      }


      internal void OnClickOpenView(object sender, EventArgs e)
      {
         // The entry is reset so a name typed earlier does not carry over. The view choice is
         // offered only while the tab is not yet logging to the view.
         _nameDialog.Entry = "";
         _nameDialog.ViewSelectable = !_view.Tab.LogToView;
         if ( _nameDialog.ShowDialog() == DialogResult.OK )
         {
            // If the view choice was offered and the list view option is not checked, the tab
            // starts logging to the view. Otherwise a new online view named after the entry is
            // added. When ViewSelectable is false, OK always adds an online view.
            if ( _nameDialog.ViewSelectable && !_nameDialog.ListViewChecked )
               _view.Tab.LogToView = true;
            else
               _view.Tab.AddOnlineView(_nameDialog.Entry);
         }
      }


      internal void OnClickCloseView(object sender, EventArgs e)
      {
         _view.Tab.RemovePage();
      }


      internal void OnClickEdit(object sender, EventArgs e)
      {
         // Filters can only be edited on a list page. With no current list page the click does
         // nothing.
         LogListPage page = _view.Tab.ListPage;
         if ( page != null )
         {
            // The filter dialog gets the page's messages, and the edit dialog gets the page's
            // filters and the tab's background color.
            _filterDialog.LogMessages = page.LogMessages;
            _editFilterDialog.Filters = page.Filters;
            _editFilterDialog.FilterBackColor = _view.Tab.TextBackColor;
            if ( _editFilterDialog.ShowDialog() == DialogResult.OK )
            {
               // On OK the edited filters replace the page's filters. The page then reports
               // whether filtering is active along with a summary, and the status bar shows both.
               page.Filters = _editFilterDialog.Filters;
               bool shown;
               string info;
               page.GetFilterStatus(out shown, out info);
               _view.StatusBar.SetFilterStatus(shown,info);
            }
         }
      }


      private void OnClickSetLogFile(object sender, EventArgs e)
      {
         // Title and filter come from the first message box entry. The current log file is split
         // so the dialog opens in its folder with its name preselected.
         OpenFileDialog dlg = new OpenFileDialog();
         dlg.Title = _msgBoxes[0].Caption;
         dlg.Filter = _msgBoxes[0].Text;
         dlg.FilterIndex = 1;
         string file = _view.LogFile;
         dlg.FileName = Path.GetFileName(file);
         dlg.InitialDirectory = Path.GetDirectoryName(file);
         // CheckFileExists is false so a new log file name can be chosen. AddExtension and
         // DefaultExt append ".log" when the typed name has no extension.
         dlg.CheckFileExists = false;
         dlg.AddExtension = true;
         dlg.DefaultExt = ".log";
         dlg.Multiselect = false;
         DialogResult result = dlg.ShowDialog();
         if ( result == DialogResult.OK )
         {
            // The view's log file changes only on OK, and the dialog is disposed either way.
            _view.LogFile = dlg.FileName;
         }
         dlg.Dispose();
      }


      private void OnClickExport(object sender, EventArgs e)
      {
         SaveFileDialog dlg = new SaveFileDialog();
         // The export dialog opens in the view's log directory and uses the second message box
         // entry for its title and filter.
         dlg.InitialDirectory = _view.LogDirectory;
         dlg.Title = _msgBoxes[1].Caption;
         dlg.Filter = _msgBoxes[1].Text;
         dlg.FilterIndex = 1;
         dlg.CheckFileExists = false;
         dlg.AddExtension = true;
         dlg.DefaultExt = ".xml";
         if ( dlg.ShowDialog() == DialogResult.OK )
         {
            try
            {
               // Writes the view's messages to the chosen XML file. Any failure is shown in an
               // error box titled like the dialog instead of propagating.
               XmlFacade.Format(_view.LogMessages,dlg.FileName);
            } catch ( Exception ex )
            {
               MessageBox.Show(ex.Message, dlg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
         }
         dlg.Dispose();
      }


      private void OnClickImport(object sender, EventArgs e)
      {
         OpenFileDialog dlg = new OpenFileDialog();
         // The import dialog uses the third message box entry. The chosen file opens as a new
         // offline view, with no exception handling here.
         dlg.InitialDirectory = _view.LogDirectory;
         dlg.Title = _msgBoxes[2].Caption;
         dlg.Filter = _msgBoxes[2].Text;
         dlg.FilterIndex = 1;
         dlg.CheckFileExists = false;
         dlg.AddExtension = true;
         dlg.DefaultExt = ".xml";
         dlg.Multiselect = false;
         if ( dlg.ShowDialog() == DialogResult.OK )
         {
            _view.Tab.AddOfflineView(dlg.FileName);
         }
         dlg.Dispose();
      }


      internal void OnClickStatus(object sender, EventArgs e)
      {
         // The status toggles between Online and Paused. A tab in any state other than Paused,
         // including Offline, moves to Paused. The status bar and the tab are then set to the same
         // value.
         LStatus status = ( _view.Tab.LogStatus == LStatus.Paused ) ? LStatus.Online : LStatus.Paused;
         _view.StatusBar.LogStatus = _view.Tab.LogStatus = status;
      }


      internal void OnClickSearch(object sender, EventArgs e)
      {
         // Show is modeless, so logging continues while the dialog stays open. Repeated clicks
         // reuse the same dialog.
         _searchDialog.Show();
      }
      #endregion

   }      
}
