/*
 * Declares axis settings for a plot: position, pen, reversal, units, markers, auto scale, shrink,
 * tick attributes and labels, and grid. Every method starts with the same path, x, y and axis
 * arguments, which pick the target, and the setting values follow them.
 */
namespace Drareno.Services.Plotting
{
    public interface IAxisHandler
    {
        void SetAxisPos(string path, float x, float y, bool axis, float m);
        void SetAxisPen(string path, float x, float y, bool axis, string pen);
        void SetAxisRevMode(string path, float x, float y, bool axis, bool enableRev, int makeRev);
        /// <summary>
        /// Unit settings bundle a factor, a unit string, an origin, a style, digits and two bool
        /// switches in one call.
        /// </summary>
        void SetAxisUnits(string path, float x, float y, bool axis, float fac,
            string units, float x0, float y0, int style, int digits, bool metric, bool format);
        void SetAxisMarker(string path, float x, float y, bool axis, int id, float x0, float y0);
        void SetAxisAutoScale(string path, float x, float y, bool axis, bool auto);
        void SetAxisShrink(string path, float x, float y, bool axis, float shrinkRef, float shrinkVal);
        /// <summary>
        /// The three tick methods add an ord argument right after the addressing arguments.
        /// </summary>
        void SetTicAtt(string path, float x, float y, bool axis, int ord, float raster,
            string pen, float len, int auto);
        void SetTicLab(string path, float x, float y, bool axis, int ord, int frac,
            bool rtz, float offs, float phi);
        void SetTicLabAtt(string path, float x, float y, bool axis, int ord, int each,
            string font, float fsz, string col, string style, int aln);
        void SetAxisGrid(string path, float x, float y, bool axis, float dis, string pen, bool lines);
    }
}
