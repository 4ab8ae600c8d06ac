using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Drareno.Drawing;
using Drareno.Util;
using Drareno.Alias;
using Drareno.Controls;
using Drareno.Serial;
using Drareno.Applic;
using Drareno.Services.Common;
using Drareno.PageViewer;

#if DEBUG
#else
using Drareno.Services;
#endif

namespace Drareno.PageViewer.View {
  #region PvMainView.SaveStrategyBase

  /// <summary>
  /// Base class for save/export strategies for the PageViewer.
  /// </summary>
  internal abstract class SaveStrategyBase : SaveDialogStrategy {
    protected PvMainView _view = null;
    protected PageViewerProperties _props = null;
    protected PvTabPage _tabPage = null; // reference to current tab page

    public SaveStrategyBase(PvMainView view, PageViewerProperties props) 
      : base() {
      _view = view;
      _props = props;
    }
    protected override MessageBoxInfo CreateArchiveError {
      get {
        return _view.MessageBoxes[(int)PageViewerMsgBox.ArchiveCreateError];
      }
    }
    protected override object SingleItem {
      get { return _tabPage; }
    }
    protected override ICollection MultipleItems { 
      get { return _view.Pages; }
    }
    protected override DialogResult OnShowDialog() {
      return _view.ShowSaveDialog(this.Dialog);
    }
    protected override void OnInvalidate() {
      _view.UpdateSelectedPage();
      _tabPage.InvalidateView();
    }
  }

  #endregion
  #region PvMainView.SaveStrategy
  /// <summary>
  /// Save: Define serialization strategy for saving pages to files or archives.
  /// </summary>
  internal class SaveStrategy : SaveStrategyBase {
    private PageSaveDialog _dialog = null;

    public SaveStrategy(PageSaveDialog dg, PvMainView view, 
      PageViewerProperties props) : base(view, props) {
      _dialog = dg;
    }
    protected override SaveDialog Dialog { get { return _dialog; } }
    protected override string FileExtension { get { return FileUtil.PAGE_EXT; } }

    protected override MessageBoxInfo SaveToArchiveError {
      get {
        return _view.MessageBoxes[(int)PageViewerMsgBox.ArchiveSaveError];
      }
    }
    protected override MessageBoxInfo SaveToFileError {
      get {
        return _view.MessageBoxes[(int)PageViewerMsgBox.FileSaveError];
      }
    }
    protected override void OnInitSingle() {
      _view.Busy = false;
      _tabPage = _view.SelectedTabPage;
      _dialog.DefaultDir = _view.PageDir;
      _dialog.DefaultOptions = _props.Options;
      _dialog.Options = _tabPage.FormatOptions;
      _dialog.SingleItem = _tabPage.Page;
    }
    protected override void OnInitMulti() {
      _view.Busy = false;
      _tabPage = null;
      _dialog.DefaultDir = _view.PageDir;
      _dialog.DefaultOptions = _props.Options;
      _dialog.Options = _props.Options;
      _dialog.MultipleItems = _view.Pages; 
    }
    protected override void OnConfirmSingle() {
      _tabPage.FormatOptions = _dialog.Options;
      _view.PageDir = FileUtil.GetDirectoryName(_dialog.FileName);
    }
    protected override void OnConfirmMulti() {
      if(_dialog.Archive) {
        _view.PageDir = FileUtil.GetDirectoryName(_dialog.ArchiveName);
      } else {
        _view.PageDir = _dialog.FileName;
      }
    }
    protected override bool OnSaveToArchive(PageArchive archive, 
      string fileName, object pref ) {
      _view.Busy = true;
      _tabPage = pref as PvTabPage;
      IPage page = _tabPage.Page;
      AliasUtil.EvaluateAliases(
        page, typeof(PageInfoAttrib), page.DrawContext);
      bool ret = false; 
      lock(GdiSyncRoot) {
        ret = archive.Save(page, fileName, _tabPage.FormatOptions);
      }
      _view.Busy = false;
      return ret;
    }
    protected override bool OnSaveToFile(string fileName, object pref) {
      _view.Busy = true;
      _tabPage = pref as PvTabPage;
      IPage page = _tabPage.Page;
      AliasUtil.EvaluateAliases(
        page, typeof(PageInfoAttrib), page.DrawContext);
      bool ret = false; 
      lock(GdiSyncRoot) {
        ret = PageUtil.Save(page, fileName, _tabPage.FormatOptions);
      }
      _view.Busy = false;
      return ret;
    }
    protected override void OnAddRecentFile(string fileName) {
      _tabPage.Dirty = false;
      _view.AddRecentFile(fileName);
    }
  }
  #endregion
  #region PvMainView.ExportStrategy

  /// <summary>
  /// ExportAsImage: Define serialization strategy for exporting pages as images.
  /// </summary>

  internal class ExportStrategy : SaveStrategyBase {
    protected ImageSaveDialog _dialog = null;
    private bool _portrait = false;

    public ExportStrategy(ImageSaveDialog dg, PvMainView view, 
      PageViewerProperties props) : base(view, props) {
      _dialog = dg;
    }
    protected override SaveDialog Dialog { get { return _dialog; } }
    protected override string FileExtension { 
      get { return _dialog.FileExtension; }
    }
    protected override MessageBoxInfo SaveToArchiveError {
      get {
        return _view.MessageBoxes[(int)PageViewerMsgBox.ArchiveExportError];
      }
    }
    protected override MessageBoxInfo SaveToFileError {
      get {
        return _view.MessageBoxes[(int)PageViewerMsgBox.FileExportError];
      }
    }
    protected override void OnInitSingle() {
      _view.Busy = false;
      _tabPage = _view.SelectedTabPage;
      _portrait = _tabPage.Page.PaperInfo.Portrait;
      _dialog.DefaultDir = _view.ExportDir;
      _dialog.SingleItem = _tabPage.Page;
      _dialog.InitImageSize(_tabPage.Page, _props.ImageSize);
      _dialog.FilterIndex = _props.ExportFilter;
    }
    protected override void OnInitMulti() {
      _view.Busy = false;
      IPage page = _view.SelectedPage;
      _portrait = page.PaperInfo.Portrait;
      _tabPage = null;
      _dialog.DefaultDir = _view.ExportDir;
      _dialog.MultipleItems = _view.Pages; 
      _dialog.InitImageSize(page, _props.ImageSize);
      _dialog.FilterIndex = _props.ExportFilter;
    }
    protected override void OnConfirmSingle() {
      Size size = _dialog.ScaleDialog.Resolution;
      IPage page = _tabPage.Page;
      if(page.PaperInfo.Portrait) {
        _props.ImageSize = size.Width;
      } else {
        _props.ImageSize = size.Height;
      }
      _view.ExportDir = FileUtil.GetDirectoryName(_dialog.FileName);
      _props.ExportFilter = _dialog.FilterIndex;
    }
    protected override void OnConfirmMulti() {
      Size size = _dialog.ScaleDialog.Resolution;
      IPage page = _view.SelectedPage;
      if(page.PaperInfo.Portrait) {
        _props.ImageSize = size.Width;
      } else {
        _props.ImageSize = size.Height;
      }
      if(_dialog.Archive) {
        _view.ExportDir = FileUtil.GetDirectoryName(_dialog.ArchiveName);
      } else {
        _view.ExportDir = _dialog.FileName;
      }
      _props.ExportFilter = _dialog.FilterIndex;
    }
    protected override bool OnSaveToArchive(PageArchive archive, 
      string fileName, object pref ) {
      _view.Busy = true;
      _tabPage = pref as PvTabPage;
      Size size = _dialog.ScaleDialog.Resolution;
      if(_portrait != _tabPage.Page.PaperInfo.Portrait) {
        int i =  size.Width;
        size.Width = size.Height;
        size.Height = i;     
      }
      bool ret = false; 
      lock(GdiSyncRoot) {          
        ret = archive.Export(
          _tabPage.Page, fileName, size, _tabPage.ImagePanel.Rotation);
      }
      _view.Busy = false;
      return ret;
    }
    protected override bool OnSaveToFile(string fileName, object pref) {
      _view.Busy = true;
      _tabPage = pref as PvTabPage;
      Size size = _dialog.ScaleDialog.Resolution;
      if(_portrait != _tabPage.Page.PaperInfo.Portrait) {
        int i =  size.Width;
        size.Width = size.Height;
        size.Height = i;     
      }
      bool ret = false; 
      lock(GdiSyncRoot) {          
        ret = PageUtil.Export(
              _tabPage.Page, fileName, size, _tabPage.ImagePanel.Rotation);
      }
      _view.Busy = false;
      return ret;
    }
    protected override void OnAddRecentFile(string fileName) {
      // do nothing, as exporting neither clears the page's dirty flag
      // nor adds the image to the recent files
    }
  }



  #endregion
  #region PageViewerProperties

  public class PageViewerProperties : PViewerProperties {

    public string ExportDir = "";
    public int ExportFilter = 0;
    public int ImageSize = 1000;

    public PageViewerProperties() {}
  }

  #endregion
}
