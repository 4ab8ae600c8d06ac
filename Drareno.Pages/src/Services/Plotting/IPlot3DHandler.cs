/*
 * Declares cylinder plot setup on a frame path. It defines the field, lays out and borders its
 * views, and sets projection, bars, units, text, axes, arrows, labels, deviation drawing and
 * colours. Plots and curves are then added with transforms. Methods that take an int id take it
 * right after the path, and per-plot methods take x and y.
 */
using Drareno.Drawing;
using Drareno.Plotting3D;

namespace Drareno.Services.Plotting
{
    public interface IPlot3DHandler
    {
        void DfnCylPlotFld(string path);
        void SetPlotViewBounds(string path, int id, float x, float y, float w, float h);
        void SetPlotViewSpacing(string path, int id, float l, float r, float t, float b);
        void SetPlotViewClip(string path, int id, bool clip);
        void SetPlotViewBorder(string path, int id, string pen, BorderStyle style, float radius);
        void SetCylPlotFldAutoLayout(string path, float lColW, float rColW, float tRowH, string hAln, string vAln);
        /// <summary>
        /// The projection arrives as a float array, so its length is not fixed by this signature.
        /// </summary>
        void SetCylPlotProjection(string path, float[] project);
        void SetCylPlotViewBar(string path, int id, float x, float y, float val,
            string pen, float tickLen);
        void SetCylPlotViewFactor(string path, int id, float factor);
        void SetCylPlotViewUnit(string path, int id, float x, float y, string label,
            int style, int fractDigits, bool formatText, string unit);
        void SetCylPlotViewTextAtt(string path, int id, string font, float fsz,
            string col, string style);
        void SetCylPlotViewAxisAtt(string path, int id, string axes, string axPen,
            float axLen, IPoint3D axPos);
        void SetCylPlotViewArrowAtt(string path, int id, float arrLen, int arrGrid);
        void SetCylPlotViewLabelAtt(string path, int id, int barAln, int labAln, float labOffs, int digits);
        /// <summary>
        /// ExcAtt, ProjAtt and DrawAtt take no view id, unlike the other view setters. Here
        /// excDrawStyles is a string, not the ExcDrawStyles flags enum.
        /// </summary>
        void SetCylPlotViewExcAtt(string path, string excPen, string excDrawStyles, float dotSize);
        /// <summary>
        /// draw and fill are flag enums: DrawCurve|DrawDevCurve is 0x03, and fill Solid|Shaded
        /// equals ShadedDeviations (3). The other drawing settings arrive as strings.
        /// </summary>
        void SetCylPlotViewProjAtt(string path, int grid, InterpolationMode mode, CurveStyle3D draw,
            FillStyle3D fill, string origins, string edges, string curve, string dev, string peak,
            string tol, bool centered, bool useDev, float posDev);
        void SetCylPlotViewDrawAtt(string path, string baseCol, string bright, string dark,
            float lightLat, float lightLon);

        /// <summary>
        /// Transforms come as double arrays, while the coordinates and tolerances are float.
        /// </summary>
        void AddCylPlot(string path, float x, float y, float diameter, float tolLow, float tolUp,
            double[] transform);
        void AddCylPlotCurve(string path, float x, float y, string crv, double[] transform,
            System.Collections.IEnumerable points);
        void SetCylPlotCurveAtt(string path, float x, float y, string crv, string crvPen,
            string devPen, string peakPen, float peakLen, bool closed);
        void SetCylPlotSortOrder(string path, float x, float y, int order);
    }
}
