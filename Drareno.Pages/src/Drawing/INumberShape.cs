/*
 * A text shape that also carries a settable double value.
 */
using Drareno.Util;

namespace Drareno.Drawing
{
    public interface INumberShape : ITextShape
    {
        double Value { get; set; }
    }
}
