/*
 * A text shape bound to a settable PageInfoField value.
 */
using Drareno.Util;

namespace Drareno.Drawing
{
    public interface IPageInfoShape : ITextShape
    {
        PageInfoField Field { get; set; }
    }
}
