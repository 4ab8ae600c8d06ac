/*
 * Extends an application with the collection of currently selected pages.
 */
using System.Collections;

namespace Drareno.Services.Pages
{
    public interface IPageProvider : IApplication
    {
        ICollection SelectedPages { get; }
    }
}
