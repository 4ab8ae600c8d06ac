/*
 * Declares an enumerable set of pages with a document name and paper info.
 */
using System.Collections;
using Drareno.Drawing;

namespace Drareno.Printer
{
    public interface IPageList : IEnumerable
    {
        string        DocumentName { get; }
        PaperInfo     PaperInfo    { get; }
    }
}
