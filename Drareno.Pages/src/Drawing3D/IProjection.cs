/*
 * Declares how 3D points reach the screen. Each axis is projected into view coordinates, points
 * are then projected into a window whose bounds, scale and offset are exposed, and window points
 * are finally mapped to screen coordinates.
 */
using System.ComponentModel;
using System.Drawing;
using Drareno.Drawing;

namespace Drareno.Drawing3D
{
    /// <summary>
    /// Shows a projection held in a property as an expandable node in a property grid.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public interface IProjection
    {
        RectangleF Window          { get; }
        bool       IsWindowValid   { get; }
        float      WindowScale     { get; }
        PointF     WindowOffset    { get; }
        float      ProjectToViewX(IPoint3D p);
        float      ProjectToViewY(IPoint3D p);
        float      ProjectToViewZ(IPoint3D p);
        void       ProjectToView(IPoint3D p);
        PointF     ProjectToWindow(IPoint3D p);
        PointF     ProjectToWindow(IPoint3D p, bool updateWindow);
        void       ResetWindow();
        void       MapWindowToScreen(RectangleF size);
        void       ProjectToScreen(PointF[] pa);
        PointF     ProjectToScreen(PointF p2);
    }
}
