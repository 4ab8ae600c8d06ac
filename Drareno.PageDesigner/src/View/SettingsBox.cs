/*
 * A tabbed settings dialog around one PageDesignerProperties instance that it owns. Assigning
 * Settings loads the value into that instance and hands its parts to the tabs. Reading Settings
 * writes the tab values back into the same instance and returns it. The search path is committed
 * separately through ApplySearchPath. When a PageRef has been set, applying the draw context tab
 * resyncs that page.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Drareno.Util;
using Drareno.Drawing;
using Drareno.Controls.Tab;
using Drareno.Controls;

namespace Drareno.PageDesign.View
{
	public class SettingsBox : SettingsDialogBase
	{
		/// <summary>
		/// The Settings getter returns this same instance, and each read overwrites its fields from
		/// the tabs.
		/// </summary>
		private PageDesignerProperties _settings;
		private GeneralSettingsTab _general;
		private Controls.Tab.PageFormatTab _pageFormat;
		private GridTab _grid;
		private FormatOptionsTab _options;
		private DrawContextTab _dcTab;
		private ItemPropsTab _itemProps;
		private RulerTab _rulers;
		private SearchPathTab _searchPath;
		private IPageRef _pref = null;

		public SettingsBox(Form owner) : base(owner)
		{
			_settings = new PageDesignerProperties();

			_general = new GeneralSettingsTab(this);
			_pageFormat = new Controls.Tab.PageFormatTab(this);
			_grid = new GridTab(this);
			// This tab is handed the dialog's instance directly. Its values are not collected
			// again in the Settings getter.
			_itemProps = new ItemPropsTab(this);
			_dcTab = new DrawContextTab();
			// Only the draw context tab reports changes while the dialog is open.
			_dcTab.Apply += new EventHandler(OnValueChanged);
			_options = new FormatOptionsTab();
			_rulers = new RulerTab(this);
			_searchPath = new SearchPathTab(this);

			SuspendLayout();
			// 
			// _grid
			// 
			_grid.EnableDefault = false;
			// 
			// _itemProps
			// 
			_itemProps.Settings = _settings;
			// 
			// _dcTab
			// 
			_dcTab.Text = "Draw Context";
			// 
			// _options
			// 
			_options.ShowDefault = false;
			// 
			// SettingsBox.
			// 
			AddTabPage(_general);
			AddTabPage(_pageFormat);
			AddTabPage(_options);
			AddTabPage(_dcTab);
			AddTabPage(_grid);
			AddTabPage(_rulers);
			AddTabPage(_itemProps);
			AddTabPage(_searchPath);
			this.Name = "SettingsBox";
			this.Size = new System.Drawing.Size(480, 352);
			this.StartPosition = FormStartPosition.CenterParent;
			FormBorderStyle = FormBorderStyle.SizableToolWindow;

			ResumeLayout(false);
		}

		public PageDesignerProperties Settings
		{
			get
			{
				_settings.PageDir=_general.PageDir;
				_settings.DiagramDir=_general.DiagramDir;
				_settings.MruLength=_general.MruLength;
				_settings.HistoryLength=_general.HistoryLength;
				_settings.FormatOptions=_options.Options;

				_settings.ScaleFactor=_pageFormat.ScaleFactor;
				// GridInfo, RulerInfo, PaperInfo and DrawContext are filled in place through Set
				// rather than replaced.
				_settings.GridInfo.Set( _grid.GridInfo );
				_settings.RulerInfo.Set(_rulers.RulerInfo);
				_settings.PaperInfo.Set( _pageFormat.PaperInfo );
				_settings.DrawContext.Set( _dcTab.DrawContext );
				return _settings;
			}

			set
			{
				// The tabs are fed from the dialog's own instance after the load, not from the
				// caller's object.
				_settings.Set(value);
				_general.Settings=_settings;
				_pageFormat.PaperInfo=_settings.PaperInfo;
				_pageFormat.ScaleFactor=_settings.ScaleFactor;
				_grid.GridInfo=_settings.GridInfo;
				_rulers.RulerInfo=_settings.RulerInfo;
				_dcTab.DrawContext=_settings.DrawContext;
				_options.Options=_settings.FormatOptions;
			}
		}

		public SearchPath SearchPath
		{
			set
			{
				_searchPath.SearchPath=value;
			}
		}

		/// <summary>
		/// Reads the ruler tab directly, without refreshing Settings.
		/// </summary>
		public RulerInfo RulerInfo { get { return _rulers.RulerInfo; } }
				
		internal IPageRef PageRef
		{
			set { _pref = value; }
		}

		/// <summary>
		/// Search path edits are not part of Settings and take effect only when this is called.
		/// </summary>
		public void ApplySearchPath()
		{
			_searchPath.Apply();
		}

		private void OnValueChanged(object s, EventArgs e)
		{
			// Without a PageRef, an Apply from the draw context tab does nothing.
			if (_pref != null)
				_pref.Page.Sync();
		}
	}
}
