/*
 * Declares a report: a stored, aliasable document with page info, layout attributes, a template, a
 * workpiece, and a page list with a selected page. It raises Changed and Changing, and offers
 * Sync, Layout and WaitForLayout.
 */
using System.Drawing.Drawing2D;

using Drareno.Services.Drawing;
using Drareno.Drawing;
using Drareno.Printing.Data;
using Drareno.Services.Plotting;
using Drareno.Alias;

namespace Drareno.Printing
{
    public interface IReport : IStorable, IAliasCollection, IPageRef
    {
        event ReportHandler Changed;
        /// <summary>
        /// Changing uses BusyHandler, so its subscribers get a bool busy flag rather than
        /// ReportEventArgs.
        /// </summary>
        event BusyHandler   Changing;

        bool             AutoLayout { get; set; }
        PageInfo         PageInfo   { get; set; }
        LayoutAttributes LayoutAttributes { get; set; }
        string           Name       { get; set; }
        /// <summary>
        /// Left, Top, Width and Height have no setters, so callers can't move or size a report
        /// through this interface.
        /// </summary>
        float            Left       { get; }
        float            Top        { get; }
        float            Width      { get; }
        float            Height     { get; }
        RWorkpiece       Workpiece  { get; }
        IReportTemplate  Template   { get; set; }
        string           TemplateFile { get; set; }
        int              SelectedIndex { get; set; }
        IPage            SelectedPage  { get; set; }
        IReportPageList  Pages { get; }
        int              PageCount { get; }

        void Sync();
        void Layout();
        void WaitForLayout();
    }
}
