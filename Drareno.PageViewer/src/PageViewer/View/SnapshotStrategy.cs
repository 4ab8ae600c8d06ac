/*
 * Renders the current tab page's image panel as a bitmap and writes it either into a page archive
 * or to an ordinary image file. Both save methods take the tab page from the pref argument and set
 * the view's Busy flag while working. They render at the resolution held by the scale dialog and
 * hold GdiSyncRoot while rendering and writing. Single-file initialisation seeds that resolution
 * from the panel's current image size, and confirmation records the chosen directory and filter
 * index.
 */
namespace Drareno.PageViewer.View
{
  using System.Drawing;


  using Controls;
  using Plotting;
  using Util;


  /// <summary>
  /// 图表格式导出策略。
  /// </summary>
  internal class SnapshotStrategy : ExportStrategy
  {
    /// <summary>
    /// 构造图表格式导出策略。
    /// </summary>
    /// <param name="dg">保存对话框。</param>
    /// <param name="view">页查看器。</param>
    /// <param name="props">页查看器属性。</param>
    public SnapshotStrategy( ImageSaveDialog dg, PvMainView view, PageViewerProperties props )
      : base( dg, view, props )
    { }


    /// <summary>
    /// 初始化单文件时的窗口。
    /// </summary>
    protected override void OnInitSingle()
    {
      _view.Busy = false;
      base.OnInitSingle();
      // The panel's current image size is the default resolution.
      _dialog.ScaleDialog.Resolution = _tabPage.ImagePanel.ImageSize;
    }

    /// <summary>
    /// 单文件时确认操作。
    /// </summary>
    protected override void OnConfirmSingle()
    {
      _view.ExportDir = FileUtil.GetDirectoryName( _dialog.FileName );
      _props.ExportFilter = _dialog.FilterIndex;
    }

    /// <summary>
    /// 创建导出的位图。
    /// </summary>
    private Bitmap CreateBitmap()
    {
      // Reads the panel through _tabPage, so the save methods assign that field first.
      return _tabPage.ImagePanel.Export( _dialog.ScaleDialog.Resolution );
    }


    /// <summary>
    /// 以归档格式保存。
    /// </summary>
    /// <param name="archive">页存档器。</param>
    /// <param name="fileName">归档文件名。</param>
    /// <param name="pref">附加参数。</param>
    /// <returns>是否保存成功。</returns>
    protected override bool OnSaveToArchive( PageArchive archive, string fileName,
      object pref )
    {
      _view.Busy = true;
      _tabPage = pref as PvTabPage;
      bool rslt = false;

      lock( GdiSyncRoot )
      {
        // The using block disposes the bitmap after export, while the lock is still held.
        using( Bitmap bmp = CreateBitmap() )
          rslt = archive.Export( bmp, fileName );
      }

      _view.Busy = false;
      return rslt;
    }


    /// <summary>
    /// 以常规格式保存。
    /// </summary>
    /// <param name="fileName">文件名。</param>
    /// <param name="pref">附加参数。</param>
    /// <returns>是否保存成功。</returns>
    protected override bool OnSaveToFile( string fileName, object pref )
    {
      _view.Busy = true;
      _tabPage = pref as PvTabPage;
      bool rslt = false;

      lock( GdiSyncRoot )
      {
        using( Bitmap bmp = CreateBitmap() )
          rslt = PageUtil.Export( bmp, fileName );
      }

      _view.Busy = false;
      return rslt;
    }
  }
}
