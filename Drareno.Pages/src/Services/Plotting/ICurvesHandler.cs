/*
 * Declares curve operations in a plot addressed by path and x, y. They add, clear and delete
 * curves, shifted curves, points and legends, and set curve, point and offset attributes.
 */
using System.Collections;
using Drareno.Plotting;

namespace Drareno.Services.Plotting
{
    public interface ICurvesHandler
    {
        void AddCurve(string path, float x, float y, string name, bool closed);
        void DelCurve(string path, float x, float y, string name);
        void ClearCurve(string path, float x, float y, string name, bool closed);
        void AddShiftedCurve(string path, float x, float y, string shifted, string curve);
        void DelShiftedCurve(string path, float x, float y, string name);
        /// <summary>
        /// Points come as a non-generic IEnumerable, so this signature fixes no element type.
        /// </summary>
        void AddPoints(string path, float x, float y, string name, IEnumerable points);
        void AddLegend(string path, float x, float y, string name, float m, bool at, int mrk,
        string pen, string target, int dir, int mod, IEnumerable points);
        /// <summary>
        /// Legends are picked by a float lgd as well as by name.
        /// </summary>
        void DelLegend(string path, float x, float y, string name, float lgd);
        void ClearLegend(string path, float x, float y, string name, float lgd);

        /// <summary>
        /// drawFlags is a CurveStyle, so it takes combined bits: DrawCurve|FillDev is 0x01|0x18 =
        /// 0x19. crvAtt, devAtt and peakAtt are integer ids.
        /// </summary>
        void SetCurveAtt(string path, float x, float y, string name, float devFac,
            bool scaleX, bool scaleY, bool scaleBad, int crvAtt, int devAtt, int peakAtt, float peakLen,
            CurveStyle drawFlags, bool fill);
        /// <summary>
        /// The shifted variant has no scaleBad and no draw flags, and adds a shift.
        /// </summary>
        void SetShiftedCurveAtt(string path, float x, float y, string name, float devFac,
            bool scaleX, bool scaleY, int crvAtt, float shift);
        void SetCurveOffset(string path, float x, float y, string name, float dx,
            float dy, int mrk);
        void SetCurvePtAtt(string path, float x, float y, string name, int pnr, int crvAtt,
            int devAtt);
    }
}
