/*
 * Declares a 3D shape bounded by a pair of values on each of x, y and z. It exposes its points,
 * projects them into a window and draws them with a pen.
 */
using System.ComponentModel;
using System.Drawing;
using Drareno.Drawing;

namespace Drareno.Drawing3D
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public interface IShape3D
    {
        float X0 { get; set; }
        float X1 { get; set; }
        float Y0 { get; set; }
        float Y1 { get; set; }
        float Z0 { get; set; }
        float Z1 { get; set; }
        Point3D[] Points { get; }

        /// <summary>
        /// The values come as pairs per axis, x0, x1, y0, y1, z0, z1, and not grouped by point.
        /// </summary>
        void Set(float x0, float x1, float y0, float y1, float z0, float z1);
        void ProjectToWindow(IProjection project, bool updateWindow);
        void Draw(IGraphics g, Pen pen, IProjection project);
    }
}
