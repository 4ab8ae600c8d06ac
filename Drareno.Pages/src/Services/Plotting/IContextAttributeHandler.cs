/*
 * Declares per-page context settings: design mode, background, PostScript, paper offset, title,
 * watermark, shadow, page grid, text style and HPGL options. Every method except LogDebug takes a
 * page number first.
 */
using Drareno.Plotting3D;

namespace Drareno.Services.Plotting
{
    public interface IContextAttributeHandler
    {
        void ResetContextAttribs(int page);

        void LogDebug(int logLevel);
        void SetDesignMode(int page, bool mode);
        void EnableBackground(int page, bool mode);
        void EnablePostscript(int page, bool mode);
        void SetPaperOffset(int page, float x, float y);
        /// <summary>
        /// SetTitle takes flags and a margin that SetWatermark lacks; apart from these, both take
        /// text, font, size, colour, style and alignment.
        /// </summary>
        void SetTitle(int page, int flags, float margin, string text, string font,
            float fsz, string col, string style, int align);
        void SetWatermark(int page, string text, string font, float fsz,
            string col, string style, int align);
        void SetShadowBrush(int page, string brush);
        void SetPageGrid(int page, string pen, float minor, float major, bool metric);
        void SetTextStyleAttribs(int page, string hatchStyle, float relOffset, float penWidth);

        void IgnoreColorsHpgl(int page, bool mode);
        void AdjustFontHpgl(int page, string name, int relSize);
    }
}
