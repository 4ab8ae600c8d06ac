/*
 * A bordered rectangle shape holding a settable image, with the alignment members inherited from
 * IImageAlignable.
 */
using Drareno.Util;
using System.Drawing;

namespace Drareno.Drawing
{
    public interface IImageShape : IBorderRect, IImageAlignable
    {
        Image Image { get; set; }
    }
}
