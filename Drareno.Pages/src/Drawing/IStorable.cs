/*
 * Declares where a drawable item is stored: a page number, a file, an archive, a default file name
 * and a draw context.
 */
using System.IO;

namespace Drareno.Drawing
{
    public interface IStorable
    {
        int PageNumber { get; set; }
        string File { get; set; }
        string Archive { get; set; }
        bool InArchive { get; }
        string DefaultFileName { get; }
        DrawContext DrawContext { get; }
    }
}
