/*
 * Declares a text shape: border, alignment and text format, plus text, clipping, wrapping,
 * vertical, trailing-space and integer flag settings.
 */
using System;

namespace Drareno.Drawing
{
    public interface ITextShape : IBorderRect, ITextAlignable, ITextFormat
    {
        string Text { get; set; }
        bool Clip { get; set; }
        bool Wrap { get; set; }
        bool Vertical { get; set; }
        bool TrailingSpaces { get; set; }
        int Flags { get; set; }
    }
}
