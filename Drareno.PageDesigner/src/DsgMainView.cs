/*
 * The page designer's main window. It builds a split layout with the diagram pane on one side and
 * the explorer and property panes in a nested split, adds a menu, tool bar and status bar, and
 * exposes the panes to other code through internal properties. One PageDesignerProperties
 * instance, _settings, holds the view's settings. The ViewProperties getter copies the MRU list
 * and tool bar state into it, and the setter pushes them back out. The settings, layout and tool
 * bar dialogs edit that same instance. Saved properties are restored only after the sections are
 * initialized and docked.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Drareno.Applic;
using Drareno.Drawing;
using Drareno.Forms;
using Drareno.Icons;
using Drareno.Services;
using Drareno.Services.Drawing;

using Drareno.PageDesign.Services;
using Drareno.PageDesign.View;

namespace Drareno.PageDesign
{
	internal class DsgMainView : RootSectionForm
	{
		public DsgMainView(Drareno.PageDesign.Services.PageDesigner model) : base(model)
		{
			ViewVisible = false;

			// instantiate dialogs
			_settings = new PageDesignerProperties();

			_clpBrowser = new ClipboardBrowser();

			_layoutDialog = new Controls.SourceLayoutDialog(this);

			_settingsDialog = new SettingsBox(this);

			//---------------------------------------------------------------

			// menu
			_menu = new DsgMainMenu(this, model);

			// status bar
			_statusBar = new Controls.PlotStatusBar(this, false, false);

			// tool bar
			_toolBar = new Controls.IconMenuToolBar(_menu);
			// The tool bar is built from the menu and takes its context menu from it, so the menu
			// has to exist first.
			_toolBar.ContextMenu = _menu.ToolBarMenu;

			// This is a static assignment on SelectionUtil, so if more than one view is
			// constructed, the last one assigned is the one it refers to.
			SelectionUtil.MainView = this;

			//---------------------------------------------------------------

			_root = new SplitSection();
			_root.Vertical = false;
			_root.SecondaryAlign = SecAlign.Near;

			// second split
			SplitSection split = new SplitSection(_root);
			split.Vertical = true;
			split.SecondaryAlign = SecAlign.Far;

			//---------------------------------------------------------------

			_diagView = new DiagramPanel(this);

			_propView = new PropertyPanel(this);

			_explView = new ExplorerPanel(this);

			//---------------------------------------------------------------

			// obtain some images from resources
			Icon RootIcon = IconLoader.LoadIcon("PageDesigner.ico");

			// leafs
			LeafSection splExpl = new LeafSection(split,
				_explView,
				"Explorer Pane", RootIcon);

			LeafSection splProp = new LeafSection(split,
				_propView,
				"Property Pane", RootIcon);

			// The root split gets the diagram leaf as primary and the nested split as secondary.
			// Each leaf is created with its parent section before being linked below.
			LeafSection diagView = new LeafSection(_root,
				_diagView,
				"Diagram Pane", RootIcon);

			// link to sections
			_root.Primary = diagView;
			_root.Secondary = split;

			split.Primary = splExpl;
			split.Secondary = splProp;

			_menu.Leaves = new LeafSection[]
			{
				splExpl,
				splProp,
				diagView
			};

			SuspendLayout();

			// add controls
			Controls.Add(_root); // first dock
			// Windows Forms docks controls from the end of the Controls collection backwards. The
			// status bar and tool bar therefore claim their edges before _root, which is set to
			// fill the remaining area after Init.
			Controls.Add(_toolBar); // in middle
			Controls.Add(_statusBar); // second dock

			// window properties
			ClientSize = new Size(1000, 720);
			MinimumSize = new Size(420, 384);

			Menu = _menu;
			Name = "DsgMainView";
			Text = "Lanlalio PageDesigner";

			Icon = RootIcon;

			ResumeLayout(true);

			// init split sections
			_root.Init();

			_root.Dock = DockStyle.Fill;

			//---------------------------------------------------------------

			// restore properties
			this.RestoreProperties();

			// register in window list
			base.RegisterInBar();
		}

		//----------------------------------------
		// ServiceView imlementation

		protected override string ServiceName
		{
			get
			{
				return "PageDesigner";
			}
		}

		public override Image LoadImage()
		{
			return IconLoader.LoadImage("PageDesigner.ico");
		}

		//----------------------------------------

		protected override ArrayList FormsList
		{
			get
			{
				// Extends the base list with the dialogs owned by this view, including the tool
				// bar's configuration dialog.
				ArrayList list = base.FormsList;

				list.Add(_layoutDialog);
				list.Add(_settingsDialog);

				list.Add(_toolBar.ConfigDialog);

				return list;
			}
		}

		//----------------------------------------

		protected override Drareno.Applic.ViewProperties ViewProperties
		{
			get
			{
				// Expects the base value to be a PageDesignerProperties, the type
				// CreateViewProperties returns. The current MRU list and tool bar state go into
				// _settings first, and then _settings is copied into props.
				PageDesignerProperties props = base.ViewProperties as PageDesignerProperties;

				_settings.MruList = FileExplorer.MruList;

				// update toolbar properties
				_settings.ToolBarStatus = _toolBar.Status;
				_settings.ToolBarDock = _toolBar.Dock;

				props.Set(_settings);

				return props;
			}
			set
			{
				// The order matters here. _settings is filled first, the MRU list and tool bar
				// state are then read from it, and only afterwards does the base receive the same
				// value.
				_settings.Set(value as PageDesignerProperties);

				FileExplorer.MruList = _settings.MruList;

				// restore toolbar properties
				_toolBar.Status = _settings.ToolBarStatus;
				_toolBar.Dock = _settings.ToolBarDock;

				base.ViewProperties = value;
			}
		}

		public override Section RootSection
		{
			get
			{
				return _root;
			}
		}

		//----------------------------------------
		// implementation

		internal PageDesignerProperties Settings
		{
			get
			{
				return _settings;
			}
		}

		internal DsgMainMenu MainMenu
		{
			get
			{
				return _menu;
			}
		}

		//----------------------------------------

		internal IDiagramHandler DiagramHandler
		{
			get
			{
				return _diagView;
			}
		}

		//----------------------------------------

		internal IToolBar ToolBar
		{
			get
			{
				return _diagView.ToolBar;
			}
		}

		//----------------------------------------

		internal IDiagramViewer DiagramViewer
		{
			get
			{
				return _explView.DiagramViewer;
			}
		}

		//----------------------------------------

		internal IFileExplorer FileExplorer
		{
			get
			{
				return _explView.FileExplorer;
			}
		}

		//----------------------------------------

		internal IPropertyViewer PropertyViewer
		{
			get
			{
				return _propView;
			}
		}

		//----------------------------------------

		internal IClipboard Clipboard
		{
			get
			{
				return _clpBrowser;
			}
		}

		//----------------------------------------

		internal Controls.PlotStatusBar StatusBar
		{
			get
			{
				return _statusBar;
			}
		}

		//----------------------------------------

		internal bool Busy
		{
			get
			{
				return _statusBar.Busy;
			}

			set
			{
				_statusBar.Busy = value;
			}
		}

		/// <summary>
		/// Hands the delegate to the status bar, which decides how the task is run.
		/// </summary>
		internal void PerformTask(ThreadStart task)
		{
			_statusBar.PerformTask(task);
		}

		//----------------------------------------

		protected override ViewProperties CreateViewProperties()
		{
			return new PageDesignerProperties();
		}

		protected override void OnLanguageChanged()
		{
			// update toolbar menu
			_toolBar.UpdateText();

			// The grid info from the settings is shown only while no page is selected in the
			// diagram pane.
			if (_diagView.Selected == null)
			{
				_statusBar.GridInfo = _settings.GridInfo;
			}

			base.OnLanguageChanged();
		}

		internal void CustomizeSettings()
		{
			// The selected page is given to the dialog for its duration and cleared at the end,
			// whether the dialog returns OK or not.
			_settingsDialog.PageRef = _diagView.Selected;

			_settingsDialog.Settings = _settings;
			_settingsDialog.SearchPath = ImageContainer.Instance.SearchPath;

			// check dialog result
			if (_settingsDialog.ShowDialog() == DialogResult.OK)
			{
				// Rulers are redrawn only when the ruler settings actually differ. Set copies into
				// the existing RulerInfo object instead of replacing it.
				if (!_settings.RulerInfo.Equals(_settingsDialog.RulerInfo))
				{
					_settings.RulerInfo.Set(_settingsDialog.RulerInfo);

					// apply changes to ruler
					_diagView.UpdateRulers();
				}

				// settings
				_settings.Set(_settingsDialog.Settings);

				// update image container
				_settingsDialog.ApplySearchPath();

				// update diagram
				_diagView.UpdateSubject();
				// The subject is updated before the diagram is invalidated, so the redraw uses the
				// new settings.
				_diagView.InvalidateDiagram(true);
			}

			// release
			_settingsDialog.PageRef = null;
		}

		internal void ConfigureLayout()
		{
			// On OK the dialog's result is copied into the existing LayoutProperties object. On
			// cancel this method writes nothing back to _settings.
			_layoutDialog.Properties = _settings.LayoutProperties;

			if (_layoutDialog.ShowDialog() == DialogResult.OK)
			{
				// update properties
				_settings.LayoutProperties.Set(_layoutDialog.Properties);
			}
		}

		/// <summary>
		/// Configure reports whether anything changed, and only then is the tool bar state copied
		/// into _settings, the same fields the ViewProperties getter refreshes.
		/// </summary>
		internal void ConfigureToolBar()
		{
			// configure dialog
			bool changed = _toolBar.Configure();

			// check user action
			if (changed)
			{
				// store changed properties
				_settings.ToolBarStatus = _toolBar.Status;
				_settings.ToolBarDock = _toolBar.Dock;
			}
		}

		//----------------------------------------

		// fields
		private SplitSection _root;

		private DsgMainMenu _menu;

		private Controls.IconMenuToolBar _toolBar;
		private Controls.PlotStatusBar _statusBar;

		private ExplorerPanel _explView;
		private PropertyPanel _propView;
		private DiagramPanel _diagView;

		private ClipboardBrowser _clpBrowser;

		private Controls.SourceLayoutDialog _layoutDialog;

		private SettingsBox _settingsDialog;

		/// <summary>
		/// Created first in the constructor. The menu, dialogs and property accessors of this view
		/// all work on this one instance.
		/// </summary>
		private PageDesignerProperties _settings;
	}
}
