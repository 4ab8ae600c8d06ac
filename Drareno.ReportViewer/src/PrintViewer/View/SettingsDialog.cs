/*
 * A tabbed settings dialog built from five tab pages: general settings, format options, draw
 * context, ruler and search path. Its public properties read and write values straight through to
 * the tab that holds them, so callers never touch the tabs. The draw-context tab's Apply event is
 * the only tab event wired here; it makes the current report resynchronize. The report is optional
 * and may be set at any time before Apply fires.
 */
using System;
using System.Windows.Forms;

using Drareno.Controls;
using Drareno.Controls.Tab;
using Drareno.Drawing;
using Drareno.Util;
using Drareno.Printing;

namespace Drareno.PrintViewer.View
{
	internal class SettingsDialog : SettingsDialogBase
	{
		GeneralSettingsTab _generalTab;
		FormatOptionsTab   _optionsTab;
		DrawContextTab     _dcTab;
		RulerTab           _rulerTab;
		SearchPathTab      _searchTab;

		IReport _report;

		public SettingsDialog(Form owner) : base(owner)
		{
			_generalTab = new GeneralSettingsTab(this);

			_optionsTab            = new FormatOptionsTab();
			_optionsTab.ShowDefault = false;  // Report muss immer eigene Werte angeben

			_dcTab       = new DrawContextTab();
			// Wiring Apply here lets draw-context changes show up in the report at once, through
			// OnValueChanged.
			_dcTab.Apply += new EventHandler(OnValueChanged);

			_rulerTab  = new RulerTab(this);
			_searchTab = new SearchPathTab(this);

			// Layout is suspended while the pages are added, and ResumeLayout(false) skips an
			// immediate layout pass. The tabs appear in the order they are added.
			SuspendLayout();
			AddTabPage(_generalTab);
			AddTabPage(_optionsTab);
			AddTabPage(_dcTab);
			AddTabPage(_rulerTab);
			AddTabPage(_searchTab);

			Name = "SettingsDialog";
			Text = "Settings...";
			ClientSize = new System.Drawing.Size(424, 400);

			ResumeLayout(false);
		}

		protected override void Dispose(bool disposing)
		{
			// A null _generalTab marks the dialog as already cleaned up, so a second Dispose call
			// skips unsubscribing from a _dcTab that is now null.
			if(_generalTab != null)
			{
				_generalTab = null;
				_optionsTab = null;
				_dcTab.Apply -= new EventHandler(OnValueChanged);
				_dcTab      = null;
				_rulerTab   = null;
				_searchTab  = null;

				_report = null;
			}
			base.Dispose(disposing);
		}

		public string ReportDir
		{
			get { return _generalTab.ReportDir; }
			set { _generalTab.ReportDir = value; }
		}

		public string PageDir
		{
			get { return _generalTab.PageDir; }
			set { _generalTab.PageDir = value; }
		}

		public string TemplateDir
		{
			get { return _generalTab.TemplateDir; }
			set { _generalTab.TemplateDir = value; }
		}

		public int MruLength
		{
			get { return _generalTab.MruLength; }
			set { _generalTab.MruLength = value; }
		}

		public int RepaintTimeout
		{
			get { return _generalTab.RepaintTimeout; }
			set { _generalTab.RepaintTimeout = value; }
		}

		public DrawContext DrawContext
		{
			get { return _dcTab.DrawContext; }
			set { _dcTab.DrawContext = value; }
		}

		public XmlFormatOptions Options
		{
			get { return _optionsTab.Options; }
			set { _optionsTab.Options = value; }
		}

		public RulerInfo RulerInfo
		{
			get { return _rulerTab.RulerInfo; }
			set { _rulerTab.RulerInfo = value; }
		}

		/// <summary>
		/// Write-only: setting it only loads the tab, and edits take effect through
		/// ApplySearchPath.
		/// </summary>
		public SearchPath SearchPath
		{
			set { _searchTab.SearchPath = value; }
		}

		/// <summary>
		/// Takes over the search path edited in the Search Path tab.
		/// </summary>
		public void ApplySearchPath()
		{
			_searchTab.Apply();
		}

		public SendToEnum SendToBehaviour
		{
			get { return _generalTab.SendToBehaviour; }
			set { _generalTab.SendToBehaviour = value; }
		}

		/// <summary>
		/// Write-only, and it may stay null; OnValueChanged then does nothing.
		/// </summary>
		internal IReport Report
		{
			set { _report = value; }
		}

		internal void UpdateResources()
		{
			_generalTab.UpdateResources();
		}

		private void OnValueChanged(object s, EventArgs e)
		{
			if(_report != null) _report.Sync();
		}
	}
}
