/*
 * Extends a page provider with adding and removing pages.
 */
using Drareno.Drawing;

namespace Drareno.Services.Pages
{
    public interface IPageService : IPageProvider
    {
        void Add(IPage p);
        void Remove(IPage p);
    }
}
