/*
 * Declares named definitions of colours, pens, brushes, fonts and images, given mostly as strings.
 * It also manages image search paths and has a wait and pulse pair used for synchronisation.
 */
using System.Drawing;

namespace Drareno.Services.Common
{
    public interface IContainerService
    {
        void DfnColor(string name, string color);
        void DfnPen(string name, string color, float width, string dash, string align);
        void DfnPenFromBrush(string name, string brush, float width);
        void DfnBrush(string name, string color);
        /// <summary>
        /// Among the brush definitions, DfnFillBrush alone takes no name.
        /// </summary>
        void DfnFillBrush(bool hill, string hatch, string fore, string back);
        void DfnHatchBrush(string name, string style, string fore, string back);
        /// <summary>
        /// The gradient brush takes its bounds as a RectangleF, while its colours and wrap mode are
        /// strings.
        /// </summary>
        void DfnGradientBrush(string name, RectangleF bounds, string start,
            string end, float angle, string wrap);
        void DfnTextureBrush(string name, string texture, float scale, string wrap);
        void DfnFont(string name, string font);
        void DfnImage(string name, string file);
        void DfnImageSearchPath(string path, int mode);
        void ClearImagePath();

        void SyncWait();
        void SyncPulse();
    }
}
