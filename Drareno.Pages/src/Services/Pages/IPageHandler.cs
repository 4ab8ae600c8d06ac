/*
 * Combines page service and printer handling with setup from a plot service, locking, removal of
 * all pages and page selection.
 */
namespace Drareno.Services.Pages
{
    public interface IPageHandler : IPageService, Drareno.Services.Common.IPrinterHandler
    {
        void Init(Drareno.Services.Plotting.IPlotService plotService);
        void RequestLock();
        void RemoveAll();
        void Select(Drareno.Drawing.IPage p);
    }
}
