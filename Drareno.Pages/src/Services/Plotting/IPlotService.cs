/*
 * Combines every plotting handler into one service: containers, shapes, frames, tables, plot
 * fields, axes, curves, markers, printers, page storage, 3D plots, context attributes and aliases.
 * It adds window control, export, save, load, move and copy of pages and frames, and insertion
 * into reports.
 */
using Drareno.Drawing;
using Drareno.Plotting;
using Drareno.Drawing3D;
using Drareno.Plotting3D;
using Drareno.Alias;

using Drareno.Collections;
using Drareno.Services.Common;

namespace Drareno.Services.Plotting
{
    /// <summary>
    /// IPrinterHandler here resolves to the type in this namespace, Drareno.Services.Plotting,
    /// because the enclosing namespace takes precedence over the using of Drareno.Services.Common,
    /// which declares another IPrinterHandler.
    /// </summary>
    public interface IPlotService : IService, IContainerService,IShapeHandler, IFrameHandler,
        ITableHandler, IPlotFieldHandler, IAxisHandler, ICurvesHandler, IContainerHandler,
        IPrinterHandler, IPageDepository, IPlot3DHandler, IContextAttributeHandler, IAliasHandler
    {
        /// <summary>
        /// Write-only: the property has no getter.
        /// </summary>
        string RootKey { set; }
        void SetDoubleBuffer(bool value);
        void RequestFocus(bool top);
        void SetWindowBounds(int x, int y, int w, int h);

        /// <summary>
        /// Pages are addressed by int number, frames by path string; each export has overloads with
        /// and without an imFmt string.
        /// </summary>
        void ExportAllPages(string dir, int width,  int height, string imFmt);
        void ExportPage(int pageNr, string file, int width, int height);
        void ExportPage(int pageNr, string file, int width, int height, string imFmt);
        void ExportFrame(string path, string file, int width, int height);
        void ExportFrame(string path, string file, int width, int height, string imFmt);

        void SaveAllPages(string dir, string options);
        void SavePage(int pageNr, string file, string options);
        void SaveFrame(string path, string file, string options);

        void LoadPage(string file);
        void LoadFrame(string path, string file);
        void SendFrame(string path, byte[] buffer, bool zipped);

        void MovePage(int oldPageNr, int newPageNr);
        void MoveFrame(string oldPath, string newPath);
        void CopyPage(int oldPageNr, int newPageNr, string options);
        void CopyFrame(string oldPath, string newPath, string options);

        void InsertInReport(string path, string handle, string entryId, int entryOrd, string label);
        /// <summary>
        /// pageNrs is a string, not the int number used elsewhere, and increment is the one
        /// argument the single-path InsertInReport lacks.
        /// </summary>
        void InsertPagesInReport(string pageNrs, string handle, string entryId, int entryOrd, string label, int increment);
    }
}
