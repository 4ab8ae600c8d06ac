/*
 * Abstract base for 3D plot frames that adds no members of its own; each constructor passes its
 * arguments unchanged to the matching PlotFrame constructor.
 */
using Drareno.Drawing;
using Drareno.Plotting3D.Cyl;

namespace Drareno.Pages
{
    public abstract class PlotFrame3D : PlotFrame, IPlotFrame3D
    {
        public PlotFrame3D()
        {
        }

        public PlotFrame3D(string name)
            : base(name)
        {
        }

        public PlotFrame3D(string name, float x, float y, float w, float h, float phi)
            : base(name, x, y, w, h, phi)
        {
        }

        public PlotFrame3D(string name, RectF r)
            : base(name, r)
        {
        }
    }
}
