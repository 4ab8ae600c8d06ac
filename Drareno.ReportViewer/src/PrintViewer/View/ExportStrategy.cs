/*
 * Save-dialog strategy that exports the pages of the view's selected report, either as separate
 * files or into a page archive. The base class drives the dialog, and these overrides seed it from
 * the viewer's stored properties and remember the chosen directory. For each page item, the page
 * becomes the report's selected page and gets a three-digit suffix on its file name. Its aliases
 * are then evaluated, and it is written under GdiSyncRoot while the view shows busy.
 */
using Drareno.Alias;
using Drareno.Controls;
using Drareno.Drawing;
using Drareno.Printing;
using Drareno.Serial;
using Drareno.Util;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace Drareno.PrintViewer.View
{
	internal class ExportStrategy : SaveDialogStrategy
	{
		private PageSaveDialog _dialog;
		private RepMainView    _view;
		private MessageBoxInfo[] _boxes;

		public ExportStrategy(PageSaveDialog dg, RepMainView view, MessageBoxInfo[] boxes)
		{
			_dialog = dg;
			_view   = view;
			_boxes  = boxes;
		}

		protected override SaveDialog Dialog
		{
			get{ return _dialog; }
		}

		protected override string FileExtension
		{
			get{ return FileUtil.PAGE_EXT; }
		}

		protected override MessageBoxInfo SaveToArchiveError
		{
			get{ return _boxes[8]; }
		}

		protected override MessageBoxInfo SaveToFileError
		{
			get{ return _boxes[7]; }
		}

		protected override MessageBoxInfo CreateArchiveError
		{
			get{ return _boxes[5]; }
		}


		protected override object SingleItem
		{
			get{ return null; }
		}

		protected override ICollection MultipleItems
		{
			get{ return _view.SelectedReport.Pages; }
		}

		protected override void OnInitSingle()
		{
			_view.Busy = false;
		}

		/// <summary>
		/// Busy is cleared before the dialog opens. The dialog starts in the last export directory,
		/// uses the current tab's format options and lists every page of the selected report.
		/// </summary>
		protected override void OnInitMulti()
		{
			_view.Busy = false;
			_dialog.DefaultDir    = _view.Properties.PageDir;
			_dialog.DefaultOptions= _view.Properties.Options;
			_dialog.Options = _view.SelectedTab.FormatOptions;
			_dialog.MultipleItems = _view.SelectedReport.Pages;
		}

		protected override void OnConfirmSingle()
		{
		}

		/// <summary>
		/// Stores where the export went for next time: the archive's directory, or the dialog's
		/// FileName when pages are saved separately.
		/// </summary>
		protected override void OnConfirmMulti()
		{
			if ( _dialog.Archive )
			{
				_view.Properties.PageDir = FileUtil.GetDirectoryName(_dialog.ArchiveName);
			}
			else
			{
				_view.Properties.PageDir = _dialog.FileName;
			}
		}

		protected override bool OnSaveToArchive(PageArchive archive, string fileName, object item)
		{
			_view.Busy = true;
			IPageRef pr = item as IPageRef;
			IReport report = _view.SelectedReport;
			DrawContext dc = report.DrawContext;
			report.SelectedPage = pr.Page;
			// Inserts the page number before the extension: "out.xml" for page 7 gives dot 3 and
			// "out_007.xml"; numbers above 999 keep all their digits.
			int dot = fileName.Length - Path.GetExtension(fileName).Length;
			fileName = fileName.Substring(0, dot) + "_" + pr.Page.PageNumber.ToString("000") + fileName.Substring(dot);
			AliasUtil.EvaluateAliases(pr.Page, typeof(PageInfoAttrib), dc);
			bool res = false;
            // Only one save under GdiSyncRoot runs at a time.
            lock (GdiSyncRoot)
            {
                res = archive.Save(pr.Page, fileName, _dialog.Options);
            }
			_view.Busy = false;
			return res;
		}

		protected override bool OnSaveToFile(string fileName, object item)
		{
			_view.Busy = true;
			IPageRef pr = item as IPageRef;
			IReport report = _view.SelectedReport;

			DrawContext dc = report.DrawContext;
			report.SelectedPage = pr.Page;
			// Same page-number suffix as in OnSaveToArchive.
			int dot = fileName.Length - Path.GetExtension(fileName).Length;
			fileName = fileName.Substring(0, dot) + "_" + pr.Page.PageNumber.ToString("000") + fileName.Substring(dot);
			AliasUtil.EvaluateAliases(pr.Page, typeof(PageInfoAttrib), dc);
			bool res = false;
            lock (GdiSyncRoot)
            {
                res = PageUtil.Save(pr.Page, fileName, _dialog.Options);
            }
			_view.Busy = false;
			return res;
		}

		protected override void OnAddRecentFile(string fileName)
		{
		}

		protected override DialogResult OnShowDialog()
		{
			return _view.ShowSaveDialog(this.Dialog);
		}

		/// <summary>
		/// Re-lays out the report before refreshing the selected page and the tab, so the display
		/// reflects the report again.
		/// </summary>
		protected override void OnInvalidate()
		{
			_view.SelectedReport.Layout();
			_view.UpdateSelectedPage();
			_view.SelectedTab.InvalidateView();
		}
	}
}
