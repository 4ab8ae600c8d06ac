/*
 * Supplies the page designer's hooks for a generic save dialog strategy that saves either the
 * selected diagram or all open pages, to files or into an archive. The init hooks fill the dialog
 * from stored properties and diagram options, the confirm hooks store the chosen directory back,
 * and the save hooks write one item each. _diagram is shared state: it is set to the selected
 * diagram for a single save, to null for a multiple save, and replaced by each save call.
 * OnAddRecentFile and OnInvalidate therefore act on whichever diagram was set last.
 */
using System.Collections;
using System.Windows.Forms;

using Drareno.Serial;
using Drareno.Util;
using Drareno.Drawing;
using Drareno.Services;
using Drareno.Controls;
using Drareno.Services.Log;
using Drareno.PageDesign.View;
using Drareno.PageDesign.Services;

namespace Drareno.PageDesign.View
{
    internal class SaveStrategy : SaveDialogStrategy
    {
        private DiagramSaveDialog _dialog;
        private DiagramPanel _view;
        private PageDesignerProperties _props;
        private IDiagram _diagram;

        public SaveStrategy(DiagramSaveDialog dg, DiagramPanel view, PageDesignerProperties props)
        {
            _dialog = dg;
            _view = view;
            _props = props;
        }

        protected override SaveDialog Dialog {
            get { return _dialog; }
        }

        protected override string FileExtension {
            // Both init hooks set SaveAsPage to true, so the page extension is used unless the
            // dialog changes that flag.
            get { return _dialog.SaveAsPage ? FileUtil.PAGE_EXT : FileUtil.DIAG_EXT; }
        }

        protected override MessageBoxInfo CreateArchiveError {
            // Entries of the view's message box table are picked by position: 6 for archive
            // creation, 4 for archive saves, 5 for file saves.
            get { return _view.MessageBoxes[6]; }
        }

        protected override MessageBoxInfo SaveToArchiveError {
            get { return _view.MessageBoxes[4]; }
        }

        protected override MessageBoxInfo SaveToFileError {
            get { return _view.MessageBoxes[5]; }
        }

        protected override System.Collections.ICollection MultipleItems {
            get { return _view.Pages; }
        }

        protected override object SingleItem {
            get { return _diagram; }
        }

        protected override void OnInitSingle()
        {
            // Busy is cleared while the dialog is shown and set again only around each save.
            _view.Busy = false;
            _diagram = _view.Selected;
            _dialog.DefaultDir = _props.PageDir;
            _dialog.DefaultOptions = _props.FormatOptions;
            _dialog.Options = _diagram.FormatOptions;
            _dialog.SingleItem = _diagram.Page;
            _dialog.SaveAsPage = true;
        }

        protected override void OnInitMulti()
        {
            _view.Busy = false;
            _diagram = null;
            _dialog.DefaultDir = _props.PageDir;
            _dialog.DefaultOptions = _props.FormatOptions;
            _dialog.Options = _props.FormatOptions;
            _dialog.MultipleItems = _view.Pages;
            _dialog.SaveAsPage = true;
        }

        protected override DialogResult OnShowDialog()
        {
            return _view.ShowSaveDialog(_dialog);
        }

        protected override void OnConfirmSingle()
        {
            _diagram.FormatOptions = _dialog.Options;
            _props.PageDir = FileUtil.GetDirectoryName(_dialog.FileName);
        }

        protected override void OnConfirmMulti()
        {
            if(_dialog.Archive) {
                _props.PageDir = FileUtil.GetDirectoryName(_dialog.ArchiveName);
            }
            else {
                // Unlike the archive branch and the single confirm, this stores the dialog's
                // FileName as is, without taking its directory.
                _props.PageDir = _dialog.FileName; 
            }
        }

        protected override bool OnSaveToArchive(PageArchive archive, string fileName, object pref)
        {
            _view.Busy = true;
            _diagram = pref as DiagramPage;
            // Saves at scale 1 and then restores the previous factor; IDiagram derives from
            // IScalable, so the is-checks hold for any non-null diagram.
            double scale = _diagram is IScalable ? _diagram.ScaleFactor : 1;
            if(_diagram is IScalable) _diagram.ScaleFactor = 1;
            IPageRef page = _diagram.Page;
            bool done = false;
            // The write happens while holding GdiSyncRoot, which serializes it with other code
            // that locks the same object.
            lock(this.GdiSyncRoot) {
                done = archive.Save(page, fileName, _dialog.Options);
            }
            _view.Busy = false;
            if(_diagram is IScalable) _diagram.ScaleFactor = scale;
            return done;
        }

        protected override bool OnSaveToFile(string fileName, object pref)
        {
            _view.Busy = true;
            _diagram = pref as IDiagram;
            double scale = _diagram is IScalable ? _diagram.ScaleFactor : 1;
            if(_diagram is IScalable) _diagram.ScaleFactor = 1;
            IPageRef page = _diagram.Page;
            bool done = false;
            lock(this.GdiSyncRoot) {
                done = PageUtil.Save(page, fileName, _dialog.Options);
            }
            _view.Busy = false;
            if(_diagram is IScalable) _diagram.ScaleFactor = scale;
            return done;
        }

        protected override void OnAddRecentFile(string fileName)
        {
            // Marks the diagram held in _diagram as saved before recording the file name.
            _diagram.Dirty = false;
            _view.AddRecentFile(fileName);
        }
        protected override void OnInvalidate()
        {
            _view.UpdateSubject();
            _diagram.UpdateTitle();
            _view.InvalidateDiagram(false);
        }
    }
}
