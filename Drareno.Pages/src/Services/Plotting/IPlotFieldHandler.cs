/*
 * Declares linear and polar plot field setup on a frame path. It defines fields, adds plots at x,
 * y, sets section marks, paper scale, scale, unified scale, scale and combined bars and labels,
 * and adds or deletes named lines, circles, texts and numbers.
 */
namespace Drareno.Services.Plotting
{
    public interface IPlotFieldHandler
    {
        void DfnLinearPlotFld(string path);
        void DfnPolarPlotFld(string path);

        void AddLinearPlot(string path, float x, float y, float w, float h,
            int aln, bool scaleEven, bool clip);
        void AddPolarPlot(string path, float x, float y, bool clip);

        /// <summary>
        /// The frame-wide setters, SetFrameSecMark and SetFramePaperScale, take only the path; the
        /// plain ones add x and y to address one plot.
        /// </summary>
        void SetFrameSecMark(string path, int begin, int end);
        void SetSecMark(string path, float x, float y, int begin, int end);
        void SetFramePaperScale(string path, bool axis, float pscale, float mp, float mr);
        void SetPaperScale(string path, float x, float y, bool axis, float pscale,
            float mp, float mr);
        void SetScale(string path, float x, float y, bool axis, float m1, float m2, int mode);
        /// <summary>
        /// Like the frame-wide setters, it takes no x and y.
        /// </summary>
        void SetUnifyScale(string path, bool axis, bool unify, float pos);
        void SetScaleBar(string path, float x, float y, bool axis, string pen, float atx, float aty,
            float val, float len);
        /// <summary>
        /// Here pscale is a bool, while in SetPaperScale it is a float. arrowMode is a plain int.
        /// </summary>
        void SetCombiBar(string path, float x, float y, bool axis, string pen, float atx, float aty,
            bool pscale, float factor, string unit, string text, float tickLen, int arrowMode);
        void SetCombiLabel(string path, float x, float y, bool axis, float atx, float aty,
            float phi, int align, string brush);
        void SetCombiProp(string path, float x, float y, bool axis, string font, float fsz,
            string col, string tStyle, int nStyle, int digits);

        /// <summary>
        /// Each Add has a matching Del that takes only path, x, y and name.
        /// </summary>
        void AddSLine(string path, float x, float y, string name, string pen,
            float x1, float y1, float x2, float y2);
        void DelSLine(string path, float x, float y, string name);

        void AddSCircle(string path, float x, float y, string name, string pen,
            float x0, float y0, float rad);
        void DelSCircle(string path, float x, float y, string name);

        void AddSText(string path, float x, float y, string name, string text, float x0,
            float y0, float w0, float h0, float phi0, string fnt, float fsz, string color,
            string style, int align);
        void DelSText(string path, float x, float y, string name);

        /// <summary>
        /// On top of the AddSText arguments, this adds a val after text, and a number style, digits
        /// and unit at the end; style is named tstyle here.
        /// </summary>
        void AddSNumber(string path, float x, float y, string name, string text, float val,
            float x0, float y0, float w0, float h0, float phi0, string fnt, float fsz,
            string color, string tstyle, int align, int nstyle, int digits, string unit);
        void DelSNumber(string path, float x, float y, string name);
    }
}
