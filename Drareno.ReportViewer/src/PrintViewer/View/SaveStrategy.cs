/*
 * Supplies the report-specific hooks for a SaveDialogStrategy base: the dialog, the extension, the
 * error message boxes, and the single report or page collection to save. For one item, the dialog
 * takes its options from the selected tab and writes them back there on confirm. For several
 * items, it uses the viewer properties. Each save sets the view's Busy flag, holds GdiSyncRoot
 * while writing and clears Busy afterwards. Confirmed paths update ReportDir, so the next dialog
 * opens in that folder.
 */
namespace Drareno.PrintViewer.View
{
    using System.Windows.Forms;
    using System.Collections;

    using Drareno.Controls;
    using Drareno.Drawing;
    using Drareno.Printing;
    using Drareno.Serial;
    using Drareno.Services.Log;
    using Drareno.Util;


    /// <summary>
    /// Implements DialogStrategy for SaveAs events. 
    /// </summary>
    internal class SaveStrategy : SaveDialogStrategy
    {
        #region Protected Members
        
        /// <summary>
        /// Supplied dialog that may be sub-classed for save object options.
        /// </summary>
        private ReportSaveDialog _dialog;

        /// <summary>
        /// Parent view.
        /// </summary>
        private RepMainView _view;

        /// <summary>
        /// Message box Serializeables...
        /// </summary>
        private MessageBoxInfo[] _boxes;

        #endregion

        #region Public Operations
        
        /// <summary>
        /// Initializes instance for an active view.
        /// </summary>
        /// <param name="dg">The save dialog to use.</param>
        /// <param name="view">The view of interest.</param>
        public SaveStrategy(ReportSaveDialog dg, RepMainView view, MessageBoxInfo[] boxes)
        {
            _dialog = dg;
            _view = view;
            _boxes = boxes;
        }


        #endregion

        #region Strategy Overrides

        protected override SaveDialog Dialog
        {
            get { return _dialog; }
        }

        protected override string FileExtension
        {
            get { return FileUtil.REP_EXT; }
        }

        /// <summary>
        /// _boxes must hold at least six entries; indexes 3, 4 and 5 are the archive-save,
        /// file-save and archive-creation error boxes.
        /// </summary>
        protected override MessageBoxInfo SaveToArchiveError
        {
            get { return _boxes[3]; }
        }

        protected override MessageBoxInfo SaveToFileError
        {
            get { return _boxes[4]; }
        }

        protected override MessageBoxInfo CreateArchiveError
        {
            get { return _boxes[5]; }
        }

        /// <summary>
        /// The single-item save targets the view's selected report, while the multi-item save
        /// targets all of the view's pages.
        /// </summary>
        protected override object SingleItem
        {
            get { return _view.SelectedReport; }
        }

        protected override ICollection MultipleItems
        {
            get { return _view.Pages; }
        }

        /// <summary>
        /// Busy is cleared before the dialog opens. The format options come from the selected tab,
        /// with the viewer properties only as defaults.
        /// </summary>
        protected override void OnInitSingle()
        {
            _view.Busy = false;
            _dialog.DefaultDir            = _view.Properties.ReportDir;
            _dialog.DefaultOptions        = _view.Properties.Options;
            _dialog.Options              = _view.SelectedTab.FormatOptions;
            _dialog.SingleItem            = _view.SelectedReport;
        }
        
        /// <summary>
        /// Multi-item saves have no per-tab options, so the viewer properties supply both the
        /// defaults and the starting options.
        /// </summary>
        protected override void OnInitMulti()
        {
            _view.Busy = false;
            _dialog.DefaultDir         = _view.Properties.ReportDir;
            _dialog.DefaultOptions     = _view.Properties.Options;
            _dialog.Options           = _view.Properties.Options;
            _dialog.MultipleItems      = _view.Pages;
        }
        
        /// <summary>
        /// Keeps the chosen options on the tab, so the next single save of that tab starts with
        /// them.
        /// </summary>
        protected override void OnConfirmSingle()
        {
            _view.SelectedTab.FormatOptions = _dialog.Options;
            _view.Properties.ReportDir = FileUtil.GetDirectoryName(_dialog.FileName);
        }

        /// <summary>
        /// With an archive, the archive's folder is remembered; otherwise the dialog's FileName is
        /// stored as-is, without taking a directory part.
        /// </summary>
        protected override void OnConfirmMulti()
        {
            if (_dialog.Archive)
            {
                _view.Properties.ReportDir = FileUtil.GetDirectoryName(_dialog.ArchiveName);
            }
            else
            {
                _view.Properties.ReportDir = _dialog.FileName;
            }
        }
        
        protected override bool OnSaveToArchive(PageArchive archive, string fileName, object item)
        {
            _view.Busy = true;
            // The item is either an IReport or an IStorableRef whose Storable holds one; anything
            // else is not handled.
            IReport pItem = item as IReport;
            if (pItem == null)
            {
                IStorableRef tItem = item as IStorableRef;
                pItem = tItem.Storable as IReport;
            }
            
            bool ret = false;
            // The save runs under the GdiSyncRoot lock, so only one holder of that lock draws or
            // writes at a time.
            lock (GdiSyncRoot)
            {
                ret = archive.Save(pItem, fileName, _dialog.Options);
            }
            _view.Busy = false;
            return ret;
        }
        
        protected override bool OnSaveToFile(string fileName, object item)
        {
            _view.Busy = true;
            IReport pItem = item as IReport;
            if (pItem == null)
            {
                IStorableRef tItem = item as IStorableRef;
                pItem = tItem.Storable as IReport;
            }
            
            bool ret = false;
            lock (GdiSyncRoot)
            {
                ret = PageUtil.Save(pItem, fileName, _dialog.Options);
            }
            
            _view.Busy = false;
            return ret;
        }
        
        /// <summary>
        /// Recording the file also marks the selected tab as saved.
        /// </summary>
        protected override void OnAddRecentFile(string fileName)
        {
            _view.SelectedTab.Dirty = false;
            _view.AddRecentFile(fileName);
        }
        
        protected override DialogResult OnShowDialog()
        {
            return _view.ShowSaveDialog(Dialog);
        }
        
        /// <summary>
        /// The selected page is updated before the tab is told to redraw, so the redraw shows the
        /// updated page.
        /// </summary>
        protected override void OnInvalidate()
        {
            _view.UpdateSelectedPage();
            _view.SelectedTab.InvalidateView();
        }

        #endregion
    }
}
