/*
 * Tab page that shows one report. It owns an image panel for the pages and a page selector, and it
 * redraws whenever the report signals a change. While the report is busy, the tab sets the main
 * view's busy flag, but only if this tab holds the selected report. Keyboard input is turned into
 * page navigation or into switching to the previous or next report. Dispose unhooks the report
 * events and disposes the owned controls before calling the base class.
 */
using Drareno.Printing;
using Drareno.Controls;
using Drareno.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Drareno.PrintViewer.View
{
	internal class RepTabPage : PlotTabPageBase
	{
		private RepImagePanel _imPanel = null;
		private PageSelector  _selector = null;
		private IReport _report= null;
		private RepMainView _view;

		public RepTabPage(RepMainView view, IReport report, ReportViewerProperties props) : base(
                   props.RepaintTimeout, props.RulerInfo, props.Layout, view.SourceMenu)
		{
			_view = view;
			_report = report;
			// These subscriptions last until Dispose removes them.
			_report.Changed += new ReportHandler(OnReportChanged);
			_report.Changing += new BusyHandler(OnReportChanging);
			Panel panel = PagePanel;
            _imPanel= new RepImagePanel(view, _report, panel, Rulers);
			_selector = new PageSelector(this);
			panel.Controls.Add(_selector);
			// The tab caption is the report name without directory and extension, e.g.
			// "reports\sales.rep" gives "sales".
			Text = Path.GetFileNameWithoutExtension(report.Name);
			ContextMenu = view.PageMenu;
		}

        protected override void Dispose(bool d)
        {
            ContextMenu = null;

            if (_imPanel != null)
            {
                _imPanel.Dispose();
                _imPanel = null;
            }

            if (_report != null)
            {
                // New delegate instances remove the earlier subscriptions, because delegates with
                // the same target and method compare equal.
                _report.Changed -= new ReportHandler(OnReportChanged);
                _report.Changing -= new BusyHandler(OnReportChanging);
                _report = null;
            }

            if ( _selector != null )
            {
                _selector.Dispose();
                _selector = null;
            }

            base.Dispose(d);
        }

		public override Drawing.IStorable Storable
		{
			get{ return _report; }
		}

		// Report of this Tab
		internal IReport Report
		{
			get{ return _report; }
		}

        internal RepImagePanel ImagePanel
        {
            get { return _imPanel; }
        }

		/*
		 * The selected Page
		 */
		internal int SelectedIndex
		{
			get{ return _report.SelectedIndex; }
			// Only a real change reaches the report, and the selector and view are refreshed only
			// when a selector exists.
			set
			{
				if ( _report.SelectedIndex != value )
				{
					_report.SelectedIndex = value;
					if ( _selector != null )
					{
						_selector.UpdateView();
                        InvalidateView();
					}
				}
			}
		}

        public override void InvalidateView()
        {
            base.InvalidateView ();
            // The layout thread can report a change before the selector exists or after Dispose.
            if (_selector != null) _selector.UpdateCombo();
        }

		internal void SelectPage(PageNav mode)
		{
			_selector.SelectPage(mode);
		}

		// called if report layout has changed
		private void OnReportChanged(object source, ReportEventArgs args)
		{
			this.InvalidateView();
		}

		/// <summary>
		/// Busy changes from a report that is not selected are ignored, so they do not touch the
		/// shared busy flag.
		/// </summary>
		private void OnReportChanging(object source, bool busy)
		{
			if ( _view.SelectedReport == source )
			{
				_view.Busy = busy;
			}
		}

		public void ProcessKey(KeyEventArgs e)
		{
			// The event is marked handled up front and the earlier value is restored in the
			// default case, so only recognised keys count as handled.
			bool handled = e.Handled;
			e.Handled = true;
			if ( _selector != null )
			{
				switch(e.KeyCode)
				{
					case Keys.PageDown:
					case Keys.Down:
                    case Keys.Add:
						_selector.SelectPage(PageNav.NextPage);
						break;
					case Keys.PageUp:
					case Keys.Up:
                    case Keys.Subtract:
						_selector.SelectPage(PageNav.PrevPage);
						break;
					case Keys.Left:
						_view.SelectPrevReport();
						break;
					case Keys.Right:
						_view.SelectNextReport();
						break;
					// Home and 1 go to the first page, End and M to the last; the keys 2 to 9 set
					// selector indices 1 to 8.
					case Keys.Home:
					case Keys.D1:
					case Keys.NumPad1:
						_selector.SelectPage(PageNav.FirstPage);
						break;
					case Keys.End:
					case Keys.M:
						_selector.SelectPage(PageNav.LastPage);
						break;
					case Keys.D2:
					case Keys.NumPad2:
						_selector.SelectedIndex = 1;
						break;
					case Keys.D3:
					case Keys.NumPad3:
						_selector.SelectedIndex = 2;
						break;
					case Keys.D4:
					case Keys.NumPad4:
						_selector.SelectedIndex = 3;
						break;
					case Keys.D5:
					case Keys.NumPad5:
						_selector.SelectedIndex = 4;
						break;
					case Keys.D6:
					case Keys.NumPad6:
						_selector.SelectedIndex = 5;
						break;
					case Keys.D7:
					case Keys.NumPad7:
						_selector.SelectedIndex = 6;
						break;
					case Keys.D8:
					case Keys.NumPad8:
						_selector.SelectedIndex = 7;
						break;
					case Keys.D9:
					case Keys.NumPad9:
						_selector.SelectedIndex = 8;
						break;
					default:
						e.Handled = handled;
						break;
				}
			}
		}
	}
}
