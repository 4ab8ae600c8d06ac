/*
 * Builds a tabbed settings dialog from five tabs and exposes their values as properties that read
 * and write straight through to the owning tab, so the dialog stores no copies of its own. The
 * search path is write-only and is committed only when ApplySearchPath calls the tab's Apply.
 * Applying draw-context changes calls Sync on the page assigned through Page, if one is set.
 */
namespace Drareno.PageViewer.View
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using Drareno.Controls;
	using Drareno.Controls.Tab;
	using Drareno.Drawing;

	internal class SettingsDialog : SettingsDialogBase
	{
		private GeneralSettingsTab _generalTab;
		private FormatOptionsTab _optionsTab;
		private DrawContextTab _dcTab;
		private RulerTab _rulerTab;
		private SearchPathTab _searchTab;
		private IPage _page;

		public SettingsDialog(Form owner) : base(owner)
		{
			_generalTab = new GeneralSettingsTab(this);
			_optionsTab = new FormatOptionsTab();
			_optionsTab.ShowDefault = false;
			_dcTab = new DrawContextTab();
			// The draw-context Apply event is the only tab event wired up here, and it leads to
			// OnValueChanged.
			_dcTab.Apply += new EventHandler(OnValueChanged);
			_rulerTab = new RulerTab(this);
			_searchTab = new SearchPathTab(this);
			// Layout is suspended while the tabs are added and resumed without forcing an
			// immediate layout pass.
			SuspendLayout();
			AddTabPage(_generalTab);
			AddTabPage(_optionsTab);
			AddTabPage(_dcTab);
			AddTabPage(_rulerTab);
			AddTabPage(_searchTab);
			Name = "SettingsDialog";
			Text = "Settings...";
			ClientSize = new Size(424, 336);
			ResumeLayout(false);
		}

		protected override void Dispose(bool disposing)
		{
			// _generalTab acts as the marker that cleanup has not yet run. The Apply handler is
			// removed before _dcTab is cleared, because the field is needed to detach it.
			if (_generalTab != null)
			{
				_generalTab = null;
				_optionsTab = null;
				_dcTab.Apply -= new EventHandler(OnValueChanged);
				_dcTab = null;
				_rulerTab = null;
				_searchTab = null;
				_page = null;
			}
			base.Dispose(disposing);
		}

		public string PageDir
		{
			set { _generalTab.PageDir = value; }
			get { return _generalTab.PageDir; }
		}

		public string ExportDir
		{
			set { _generalTab.ExportDir = value; }
			get { return _generalTab.ExportDir; }
		}

		public int MruLength
		{
			set { _generalTab.MruLength = value; }
			get { return _generalTab.MruLength; }
		}

		public int RepaintTimeout
		{
			set { _generalTab.RepaintTimeout = value; }
			get { return _generalTab.RepaintTimeout; }
		}

		public int ImageSize
		{
			set { _generalTab.ImageSize = value; }
			get { return _generalTab.ImageSize; }
		}

		public DrawContext DrawContext
		{
			set { _dcTab.DrawContext = value; }
			get { return _dcTab.DrawContext; }
		}

		public XmlFormatOptions Options
		{
			set { _optionsTab.Options = value; }
			get { return _optionsTab.Options; }
		}

		public RulerInfo RulerInfo
		{
			set { _rulerTab.RulerInfo = value; }
			get { return _rulerTab.RulerInfo; }
		}

		public Drareno.Util.SearchPath SearchPath
		{
			set { _searchTab.SearchPath = value; }
		}

		/// <summary>
		/// Page to resync when draw-context settings are applied, where null means no resync.
		/// </summary>
		internal IPage Page
		{
			set { _page = value; }
		}

		public void ApplySearchPath()
		{
			_searchTab.Apply();
		}

		private void OnValueChanged(object s, EventArgs e)
		{
			// With no page assigned, applying draw-context changes has no effect here.
			if (_page != null)
				_page.Sync();
		}
	}
}
