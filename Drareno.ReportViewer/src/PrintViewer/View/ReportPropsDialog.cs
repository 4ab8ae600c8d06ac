/*
 * Properties dialog for one report, with tabs for details, layout, file info, format options and
 * draw context. Edits on the details, layout and draw-context tabs are pushed straight into the
 * report, and ValueChanged tells the caller what still has to be done. SelectedPage must be set
 * before any tab raises an event, because the handlers use the report it assigns.
 */
using Drareno.Controls;
using Drareno.Controls.Tab;
using Drareno.Printing;
using System;
using System.Windows.Forms;

namespace Drareno.PrintViewer.View
{
	internal class ReportPropsDialog : SettingsDialogBase
	{
		private IReport         _report;

		private PropertyTab     _propTab;
		private PropertyTab     _layoutTab;
		private FormatOptionsTab _optionsTab;
        private DrawContextTab  _dcTab;
        private FileInfoTab     _fileInfoTab;

		public ReportPropsDialog(Form owner) : base(owner)
		{
			// TabPages
			_propTab = new PropertyTab();
			_propTab.Text   = "Details";
			_propTab.ShowApply = true;
			_propTab.Changed += new EventHandler(OnValueChanged);
			_propTab.Apply   += new EventHandler(OnLayoutChanged);
			_layoutTab = new PropertyTab();
			_layoutTab.Text   = "Layout";
			_layoutTab.Name   = "LayoutTab";
			_layoutTab.ShowApply = true;
			_layoutTab.Changed   += new EventHandler(OnValueChanged);
			_layoutTab.Apply     += new EventHandler(OnLayoutChanged);
			_optionsTab = new FormatOptionsTab();
			_optionsTab.ShowDefault = true;
            _dcTab = new DrawContextTab();
            _dcTab.Apply += new EventHandler(this.OnValueChanged);
            _fileInfoTab = new FileInfoTab(this);

			// add pages to tabcontrol
			SuspendLayout();
			AddTabPage(_propTab);
			AddTabPage(_layoutTab);
            AddTabPage(_fileInfoTab);
			AddTabPage(_optionsTab);
			AddTabPage(_dcTab);

			Name = "ReportPropsDialog";
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			StartPosition   = FormStartPosition.Manual;
			// The size after the tabs are added becomes the lower bound for resizing.
			MinimumSize     = Size;
			this.Text = "Report Properties...";

			ResumeLayout(false);
		}

		public RepTabPage SelectedPage
		{
			set
			{
				_report = value.Report;
				_propTab.Selected   = _report;
				_layoutTab.Selected = _report.LayoutAttributes;
                _fileInfoTab.Storable = _report;
                _dcTab.DrawContext  = _report.DrawContext;
				// Format options come from the tab page, not from the report.
				_optionsTab.Options = value.FormatOptions;
			}
		}

        public Drawing.DrawContext DrawContext
        {
            get { return _dcTab.DrawContext; }
        }
		
		public PropsChangeState ValueChanged
		{
			get
			{
				// Draw-context edits count only when the options include the draw context; a
				// change to the options alone is reported as ChangeOnConfirm.
				if (
					_propTab.ValueChanged || _layoutTab.ValueChanged || 
					(_dcTab.ValueChanged && (_optionsTab.Options & Drawing.XmlFormatOptions.IncludeDrawContext) != 0 ) )
				{
					return PropsChangeState.Changed;
				}
				else
				{
					if ( _optionsTab.ValueChanged )
					{
						return PropsChangeState.ChangeOnConfirm;
					}
				}
				return PropsChangeState.Unchanged;
			}
		}

		public Drawing.XmlFormatOptions FormatOptions
		{
			get{ return _optionsTab.Options; }
		}

		public Drawing.XmlFormatOptions DefaultOptions
		{
			set{ _optionsTab.DefaultOptions = value; }
		}

		private void OnValueChanged(object s, EventArgs e)
		{
			// Layout edits need a full relayout; other edits, including the draw-context Apply,
			// only need Sync.
			if ( s == _layoutTab )
			{
				_report.Layout();
			}
			else
			{
				_report.Sync();
			}
		}

		/// <summary>
		/// Wired only to Apply on the details and layout tabs, so applying either one relayouts the
		/// report.
		/// </summary>
		private void OnLayoutChanged(object s, EventArgs e)
		{
			_report.Layout();
		}
	}
}
