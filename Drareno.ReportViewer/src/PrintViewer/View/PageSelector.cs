using System;
using System.Drawing;
using System.Windows.Forms;
using Drareno.Printing;

namespace Drareno.PrintViewer.View
{
	/// <summary>
	/// Bar above a report tab's page: first/previous buttons, a page combo and next/last buttons.
	/// It shows and changes the report's selected page through the tab.
	/// </summary>
	internal class PageSelector : Panel
	{
		private RepTabPage _tab;
		private ComboBox _combo;
		private Button _first, _prev, _next, _last;
		private bool _updating;

		public PageSelector(RepTabPage tab)
		{
			_tab = tab;
			Dock = DockStyle.Top;
			Height = 26;

			_first = CreateButton("|<", PageNav.FirstPage, 2);
			_prev  = CreateButton("<",  PageNav.PrevPage, 32);
			_combo = new ComboBox();
			_combo.DropDownStyle = ComboBoxStyle.DropDownList;
			_combo.Location = new Point(62, 2);
			_combo.Size = new Size(100, 21);
			_combo.SelectedIndexChanged += new EventHandler(OnComboChanged);
			_next  = CreateButton(">",  PageNav.NextPage, 166);
			_last  = CreateButton(">|", PageNav.LastPage, 196);

			Controls.AddRange(new Control[] { _first, _prev, _combo, _next, _last });
			UpdateCombo();
		}

		private Button CreateButton(string text, PageNav nav, int x)
		{
			Button button = new Button();
			button.Text = text;
			button.Tag = nav;
			button.Location = new Point(x, 1);
			button.Size = new Size(28, 23);
			button.FlatStyle = FlatStyle.Flat;
			button.Click += new EventHandler(OnButtonClick);
			return button;
		}

		private IReport Report
		{
			get { return _tab == null ? null : _tab.Report; }
		}

		/// <summary>
		/// Selects the page with this zero-based index; indexes outside the report are ignored.
		/// </summary>
		internal int SelectedIndex
		{
			set {
				IReport report = Report;
				if ( report != null && value >= 0 && value < report.PageCount )
				{
					_tab.SelectedIndex = value;
				}
			}
		}

		internal void SelectPage(PageNav mode)
		{
			IReport report = Report;
			if ( report == null ) return;
			int index = report.SelectedIndex;
			switch(mode)
			{
				case PageNav.FirstPage: index = 0; break;
				case PageNav.PrevPage:  index--; break;
				case PageNav.NextPage:  index++; break;
				case PageNav.LastPage:  index = report.PageCount - 1; break;
			}
			SelectedIndex = index;
		}

		/// <summary>
		/// Shows the report's selected page in the combo and enables the buttons that can move.
		/// </summary>
		internal void UpdateView()
		{
			if ( InvokeRequired && IsHandleCreated )
			{
				BeginInvoke(new MethodInvoker(UpdateView));
				return;
			}
			IReport report = Report;
			int count = report == null ? 0 : report.PageCount;
			int index = report == null ? -1 : report.SelectedIndex;
			_updating = true;
			if ( index >= 0 && index < _combo.Items.Count ) _combo.SelectedIndex = index;
			_updating = false;
			_first.Enabled = _prev.Enabled = index > 0;
			_next.Enabled = _last.Enabled = index < count - 1;
		}

		/// <summary>
		/// Refills the combo with one entry per page, after the report was laid out again.
		/// </summary>
		internal void UpdateCombo()
		{
			if ( InvokeRequired && IsHandleCreated )
			{
				BeginInvoke(new MethodInvoker(UpdateCombo));
				return;
			}
			IReport report = Report;
			int count = report == null ? 0 : report.PageCount;
			if ( _combo.Items.Count != count )
			{
				_updating = true;
				_combo.Items.Clear();
				for ( int i = 1; i <= count; i++ )
				{
					_combo.Items.Add(i + " / " + count);
				}
				_updating = false;
			}
			UpdateView();
		}

		private void OnComboChanged(object sender, EventArgs e)
		{
			if ( !_updating ) SelectedIndex = _combo.SelectedIndex;
		}

		private void OnButtonClick(object sender, EventArgs e)
		{
			SelectPage((PageNav)((Control)sender).Tag);
		}

		protected override void Dispose(bool disposing)
		{
			_tab = null;
			base.Dispose(disposing);
		}
	}
}
