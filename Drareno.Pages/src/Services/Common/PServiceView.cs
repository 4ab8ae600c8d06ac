using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Drareno.Applic;
using Drareno.Printer;
using Drareno.Serial;
using Drareno.Controls;
using Drareno.Util;

namespace Drareno.Services.Common
{
	/// <summary>
	/// Specializes ServiceView to use the generic printing and plotting components.
	/// </summary>
	public abstract class PServiceView : ServiceView,
			IFormContainer,
			IMessageBoxContainer,
			IPlotPanelClient,
			IPrinterClient
	{
		// Members
		protected PagePrintDocument		_printDoc;

		// Print & Plot
		protected CloseButtonTabControl	_tab;
		protected IconMenuToolBar		_toolBar;
		protected PlotStatusBar			_statusBar;
		protected MessageBoxInfo[]		_boxes;

		// Forms
		protected ZoomFactorDialog		_zoomDialog;
		protected SearchDialog			_searchDialog;
		protected SourceLayoutDialog	_layoutDialog;
		protected ArchiveBrowser		_archiveBrowser;
		protected AliasEditorDialog		_aliasEditor;

		// Plotting state
		private ScaleMode _scaleMode;
		private bool _doubleBuffer;

		// Constructor
		protected PServiceView(IApplication model) : base(model)
		{
			_printDoc = new PagePrintDocument();

			_zoomDialog = new ZoomFactorDialog();
			_searchDialog = new SearchDialog(this);
			_layoutDialog = new SourceLayoutDialog(this);
			_archiveBrowser = new ArchiveBrowser(this);
			_aliasEditor = new AliasEditorDialog(this);

			_tab = new CloseButtonTabControl();
			_statusBar = new PlotStatusBar(this, true, true);

			_scaleMode = ScaleMode.AutoScale;
			_doubleBuffer = true;
		}

		protected abstract void ExecUpdateSelectedPage();
		public abstract void ClosePage();
		public abstract void UpdateMouseStatus(double x, double y, bool blocking);

		// Constructs main window, menu, tab control and status bar.
		// Must be called by constructors of derived classes
		protected void InitializeComponent(IMenuContainer mcont)
		{
			Panel innerPanel = new Panel();
			_tab.SuspendLayout();
			innerPanel.SuspendLayout();
			this.SuspendLayout();

			// Tab control
			_tab.Size = new Size(586, 674);
			_tab.Alignment = TabAlignment.Top;
			_tab.Dock = DockStyle.Fill;

			// Note: it is not recommended to use Multine controls with
			//  OwnerDrawn - flickering. However close button seems to
			//  require the owner drawn mode. So better set multiline
			//  to false.
			_tab.Multiline = false;
			_tab.Appearance = TabAppearance.Normal;
			_tab.SelectedIndexChanged += new EventHandler(this.OnSelectedIndexChanged);
			_tab.ControlAdded += new ControlEventHandler(this.OnTabPagesChanged);
			_tab.ControlRemoved += new ControlEventHandler(this.OnTabPagesChanged);
			_tab.CloseButtonClicked += new EventHandler(this.OnCloseButtonClicked);

			// Panel combining tab control and tool bar
			innerPanel.Dock = DockStyle.Fill;
			innerPanel.Padding = new Padding(4);
			innerPanel.Name = "layoutPanel";
			innerPanel.Size = new Size(592,681);
			innerPanel.Controls.Add(_tab);

			// Context menus
			_tab.ContextMenu = mcont.TabMenu;

			// Tool bar
			_toolBar = new IconMenuToolBar(mcont.MainMenu);
			_toolBar.ContextMenu = mcont.ToolBarMenu;

			// Main window
			this.MinimumSize = new Size(320,240);
			this.ContextMenu = mcont.OpenMenu;

			// Main menu
			this.Menu = mcont.MainMenu;

			// Put everything together
			this.Controls.Add(innerPanel);
			this.Controls.Add(_toolBar);
			this.Controls.Add(_statusBar);

			// Complete window layout
			_tab.ResumeLayout(true);
			innerPanel.ResumeLayout(true);
			this.ResumeLayout(true);
			this.OnSizeChanged(null);

			this.RestoreProperties();
			this.RegisterInBar();
			this.UpdatePrinter();
		}

		/// <summary>
		/// Performs view cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Additional cleanup
			if (_tab != null)
			{
				// Handlers are removed with new delegates; removal matches by target and method,
				// so these detach the ones added in InitializeComponent.
				_tab.SelectedIndexChanged -= new EventHandler(this.OnSelectedIndexChanged);
				_tab.ControlAdded -= new ControlEventHandler(this.OnTabPagesChanged);
				_tab.ControlRemoved -= new ControlEventHandler(this.OnTabPagesChanged);

				_tab.CloseButtonClicked -= new EventHandler(this.OnCloseButtonClicked);
				_tab = null;

				// The dialogs are disposed only while _tab is set, so a second Dispose call skips
				// this block.
				_zoomDialog.Dispose();
				_zoomDialog = null;

				_searchDialog.Dispose();
				_searchDialog = null;

				_layoutDialog.Dispose();
				_layoutDialog = null;

				_archiveBrowser.Dispose();
				_archiveBrowser = null;

				_aliasEditor.Dispose();
				_aliasEditor = null;

				_toolBar = null;
				_statusBar = null;
				_boxes = null;

				_printDoc.Dispose();
				_printDoc = null;
			}

			// Cleanup via Form.Dispose()
			try {base.Dispose(disposing);}
			catch (Exception) {}
		}

		/// <summary>
		/// Returns double buffering enabled status.
		/// </summary>
		public bool DoubleBuffer
		{
			get {return _doubleBuffer;}
			set {_doubleBuffer = value;}
		}

		/// <summary>
		/// Sets a new double buffering setting.
		/// CALL ONLY BEFORE or WHILE plot evaluation.
		/// </summary>
		public void SetDoubleBuffer(bool value)
		{
			_doubleBuffer = value;
		}

		// Gets the list of sub windows connected with model view
		protected override ArrayList FormsList
		{
			get
			{
				ArrayList list = base.FormsList;
				list.Add(_zoomDialog);
				list.Add(_searchDialog);
				list.Add(_layoutDialog);
				list.Add(_archiveBrowser);
				list.Add(_aliasEditor);
				list.Add(_toolBar.ConfigDialog);
				return list;
			}
		}

		protected override ArrayList MessageBoxList
		{
			get
			{
				ArrayList list = base.MessageBoxList;
				list.AddRange(_boxes);
				return list;
			}
		}

		public bool Busy
		{
			set{if (_statusBar != null) _statusBar.Busy = value;}
		}

		/// <summary>
		/// Shows a print preview of the print document. Mono's preview leaves its own controller on
		/// the document; later prints and previews would go to it, so the document's controller is
		/// put back.
		/// </summary>
		protected void ShowPreview(PrintPreviewDialog dlg)
		{
			System.Drawing.Printing.PrintController pc = _printDoc.PrintController;
			ShowDialog(dlg);
			_printDoc.PrintController = pc;
		}

		/// <summary>
		/// Gets/sets the name of the current printer.
		/// </summary>
		public string PrinterName
		{
			get
			{
				return _printDoc.PrinterSettings.PrinterName;
			}

			set
			{
				string name = _printDoc.PrinterSettings.PrinterName;
				// The name is tried first and reverted if the printer settings turn invalid, so an
				// unknown name leaves the old printer active.
				_printDoc.PrinterSettings.PrinterName = value;
				if (_printDoc.PrinterSettings.IsValid)
				{
					lock (this)
					{
						this.UpdatePrinter();
						// The model is expected to implement IPrinterHandler; otherwise h is null
						// and the call throws.
						IPrinterHandler h = this.Model as IPrinterHandler;
						h.OnPrinterChanged(this.PrinterName);
					}
				}
				else
					_printDoc.PrinterSettings.PrinterName = name;
			}
		}

		/// <summary>
		/// Returns true only if printer is valid and printing enabled.
		/// </summary>
		public bool PrinterNameValid
		{
			get {return _printDoc.PrinterSettings.IsValid;}
		}

		// Plotting state
		protected ScaleMode ScaleMode
		{
			get {return _scaleMode;}
			set {_scaleMode = value;}
		}

		// Restore all text resources
		protected override void RestoreTextResourceInternal()
		{
			base.RestoreTextResourceInternal();
			this.UpdatePrinter();
		}

		protected override void OnLanguageChanged()
		{
			_toolBar.UpdateText();
		}

		/// <summary>
		/// Hides this window when shown as a non-model dialog.
		/// </summary>
		protected override void OnClosing(CancelEventArgs args)
		{
			// Closing only hides the view; cancelling keeps the form and its dialogs alive for
			// reuse.
			this.ViewVisible = false;
			args.Cancel = true;
			base.OnClosing(args);
		}

		// Restores client size, after window state changed to non-minimized
		protected override void OnVisibleChanged(EventArgs args)
		{
			// Restored on becoming visible and stored on size change only while visible, so sizes
			// from hidden or minimized states are not saved.
			if (this.Visible)
				this.RestoreClientSize();
			base.OnVisibleChanged(args);
		}

		protected override void OnSizeChanged(EventArgs args)
		{
			if (this.ViewVisible) this.StoreClientSize();
			base.OnSizeChanged(args);
		}

		// Plotting
		private void OnSelectedIndexChanged(Object sender, EventArgs e)
		{
			this.UpdateSelectedPage();
		}

		private void OnTabPagesChanged(Object sender, ControlEventArgs e)
		{
			this.UpdateSelectedPage();
		}

		private void OnCloseButtonClicked(Object sender, EventArgs e)
		{
			this.ClosePage();
		}

		// Properties
		// View properties
		protected override ViewProperties ViewProperties
		{
			get
			{
				// Base properties must be PViewerProperties; the cast result is used without a
				// null check.
				PViewerProperties props = base.ViewProperties as PViewerProperties;
				props.DoubleBuffer = _doubleBuffer;

				return props;
			}

			set
			{
				if (value != null)
				{
					PViewerProperties props = value as PViewerProperties;
					this.DoubleBuffer = props.DoubleBuffer;

					base.ViewProperties = value;
				}
			}
		}

		// Methods

		/// <summary>
		/// Delegates a task to perform to the status bar in order to display
		/// something like a busy indication or completion report.
		/// </summary>
		protected void PerformTask(System.Threading.ThreadStart task)
		{
			_statusBar.PerformTask(task);
		}

		/// <summary>
		/// Updates the printer in status bar.
		/// </summary>
		public void UpdatePrinter()
		{
			_statusBar.PrinterName = this.PrinterName;
		}

		/// <summary>
		/// Updates the current zoom status.
		/// </summary>
		public void UpdateZoomStatus(double zoom)
		{
			_statusBar.ScaleFactor = zoom;
		}

		// Actual tool bar configuration
		public void ConfigureToolBar()
		{
			lock (this)
			{
				_toolBar.Configure();
			}
		}

		/// <summary>
		/// Selects a new printer and configures the view.
		/// </summary>
		public void SelectPrinter()
		{
			if (_printDoc.SelectPrinter())
			{
				lock (this)
				{
					this.UpdatePrinter();
					IPrinterHandler h = this.Model as IPrinterHandler;
					h.OnPrinterChanged(this.PrinterName);
				}
			}
		}

		/// <summary>
		/// Sets printer to given name.
		/// </summary>
		public bool UsePrinter(string name)
		{
			bool r = false;
			// Without a window handle the printer is not changed and false is returned.
			if (this.IsHandleCreated)
				if (_printDoc.UsePrinter(name))
				{
					lock (this)
					{
						this.UpdatePrinter();
						r = true;
					}
				}
			return r;
		}

		/// <summary>
		/// Updates information about currently selected page.
		/// </summary>
		public void UpdateSelectedPage()
		{
			// Tab events may come from another thread; the page update is marshalled to the UI
			// thread.
			if (this.InvokeRequired)
				this.Invoke(new MethodInvoker(ExecUpdateSelectedPage));
			else
				ExecUpdateSelectedPage();
		}
	}
}
