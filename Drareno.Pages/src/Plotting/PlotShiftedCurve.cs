/*
 * Draws the points of a referenced PlotCurve, each displaced by DeviationFactor times Shift along
 * its own angle Phi, on linear and on polar axes. It also reports the range the displaced points
 * cover, for axis scaling. The referenced curve comes from the constructor or SetCurve. GetScale,
 * GetRScale and both Draw methods read _curve.Points directly, so a curve must be attached before
 * any of them runs. Points hands out the referenced curve's collection, so points added to that
 * curve appear here as well.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using Drareno.Drawing;
using Drareno.Collections;
using Drareno.Util;

namespace Drareno.Plotting
{
    /// <summary>
    /// Eine Kurve, die die Punkte einer anderen Kurve verschoben darstellt.
    /// Alle Punkte einer Kurve haben die gleichen Zeicheneigenschaften.
    /// </summary>
	public class PlotShiftedCurve : BaseCurve
	{
        /// <summary>
        /// Name of the referenced curve; in this class it is only exposed through CurveRef and
        /// ToString, while the curve object itself arrives through the constructor or SetCurve.
        /// </summary>
        private string _curveName;
        private PlotCurve _curve;
        private float _shift;

        #region Serialisierung und andere Konstruktoren

        public PlotShiftedCurve()
            : this(null, null)
        {
        }

        public PlotShiftedCurve(string shifted, PlotCurve curve)
        {
            _curveName = shifted;
            _curve = curve;
        }
        #endregion

        #region Public Access
        /// <summary>
        /// Yields the referenced curve's own collection, or null while no curve is attached.
        /// </summary>
        public override PlotPointCollection Points
        {
            get { return _curve != null ? _curve.Points : null; }
        }

        /// <summary>
        /// Jeder Punkt der Kurve wird um den Betrag DeviationFactor*Shift
        /// in Richtung seines Winkels Phi verschoben.
        /// </summary>
        [Category("Curve")]
        public float Shift
        {
            get { return this._shift; }
            set { this._shift = value; }
        }

        /// <summary>
        /// Name des Curve resource
        /// </summary>
        [Category("Curve")]
        public string CurveRef
        {
            get { return this._curveName; }
            set { this._curveName = value; }
        }

        internal void SetCurve(PlotCurve curve)
        {
            _curve = curve;
        }
        #endregion

         #region BaseCurve Members

        /// <summary>
        /// Bereich der x- und y-Koordinaten, die von der Kurve belegt werden.
        /// Dies wird für das Bestimmen der Achsenwerte verwendet. <c>float.MaxValue</c>
        /// Zeigt an, daß keine Koordinate von der Kurve belegt wird.
        /// </summary>
        /// <param name="xmin">x-min-Achsenwert</param>
        /// <param name="xmax">x-max-Achsenwert</param>
        /// <param name="ymin">y-min-Achsenwert</param>
        /// <param name="ymax">y-max-Achsenwert</param>
        public override void GetScale(out float xmin, out float xmax, out float ymin, out float ymax)
        {
            float shiftF;
            int i;
            PlotPoint pp;
            float x, y;

            // Bounds start inverted so that the first point sets them; when both scale flags are
            // off or the curve has no points, xmin stays float.MaxValue, which signals that the
            // curve covers no coordinates.
            ymin = xmin = float.MaxValue;
            ymax = xmax = float.MinValue;
            if (UseForScaleX || UseForScaleY)
            {
                // Example: with _devFac 2 and _shift 1.5, each point is moved 3 units along its
                // angle before it counts toward the bounds.
                shiftF = _devFac * _shift;
                for (i = 0; i < _curve.Points.Count; i++)
                {
                    pp = _curve.Points[i];
                    x = pp.GetDevX(shiftF);
                    y = pp.GetDevY(shiftF);
                    if (x < xmin) xmin = x;
                    if (x > xmax) xmax = x;
                    if (y < ymin) ymin = y;
                    if (y > ymax) ymax = y;
                }
            }
        }

        /// <summary>
        /// Bereich der radialen Werte der verschobenen Punkte.</summary>
        /// <param name="rm1">Kleinster Wert</param>
        /// <param name="rm2">Größter Wert</param>
        public override void GetRScale(out float rm1, out float rm2)
        {
            rm1 = float.MaxValue;
            rm2 = float.MinValue;
            // Only the y-scale flag is checked, because the radial extent is taken from each
            // point's displaced y value.
            if (UseForScaleY)
            {
                float shiftF = _devFac * _shift;
                for (int i = 0; i < _curve.Points.Count; i++)
                {
                    PlotPoint pp = _curve.Points[i];
                    float r = pp.GetDevY(shiftF);
                    if (r < rm1) rm1 = r;
                    if (r > rm2) rm2 = r;
                }
            }
        }
         #endregion

        #region Drawing
        public void Draw(
            IGraphics g,
            PlotAttribProxy proxy,
            LinearPlotXAxis xAxis,
            LinearPlotYAxis yAxis)
        {
            _proxy = proxy;
            // Without points nothing is drawn; a single point is still passed to the buffer.
            if (Points.Count < 1)
                return;
            float shiftF = DeviationFactor * Shift;

            Pen pen = DefaultCurvePen;
            LineBuffer buf = new LineBuffer(g);
            for (int i = 0; i < _curve.Points.Count; i++)
            {
                PlotPoint pp = _curve.Points[i];
                float phi = pp.Phi;
                // Each point is moved by shiftF along its angle and then mapped to device
                // coordinates; for example, shiftF 2 with phi 0 adds 2 to X and nothing to Y.
                float x = xAxis.P(pp.X + shiftF * Drareno.Util.Math.CosF(phi));
                float y = yAxis.P(pp.Y + shiftF * Drareno.Util.Math.SinF(phi));
                buf.Add(pen, x, y);
            }
            // Ends the polyline collected in buf.
            buf.Close();
        }

        public void Draw(IGraphics g, PlotAttribProxy proxy, PolarPlotXAxis xAxis, PolarPlotYAxis yAxis)
        {
            PlotAttribProxy = proxy;
            // A line needs at least two points, so shorter curves are not drawn.
            if (Points.Count < 2)
                return;
            Pen pen = DefaultCurvePen;
            LineBuffer buf = new LineBuffer(g);
            // Device position of the pole, moved by XOffset and YOffset, with the YOffset distance
            // subtracted.
            float xM = xAxis.PMid + yAxis.PDis(XOffset);
            float yM = yAxis.PMid - yAxis.PDis(YOffset);
            float shiftF = DeviationFactor * Shift;

            PlotPoint pp = Points[0];
            float pX1 = xM;
            float pY1 = yM;
            float pX2, pY2;
            float x;
            // The first point only starts the line, and succ1 remembers whether its projection
            // succeeded.
            bool succ1 = pp.Project(yAxis, shiftF, ref pX1, ref pY1, out pX2, out pY2, out x);
            buf.Add(pen, pX2, pY2);
            for (int i = 1; i < Points.Count; i++)
            {
                pp = Points[i];
                float pX = xM;
                float pY = yM;
                bool succ = pp.Project(yAxis, shiftF, ref pX, ref pY, out pX1, out pY1, out x);
                // A point is added only when both it and its predecessor projected successfully;
                // otherwise the current run is closed, so failed points split the curve into
                // separate pieces.
                if (succ1 && succ)
                    buf.Add(pen, pX1, pY1);
                else
                    buf.Close();
                succ1 = succ;
            }
            buf.Close();
        }

        #endregion

        #region Conversion
        public override string ToString()
        {
            // Appends the referenced curve's name to the base description.
            return base.ToString() + ", curve=" + _curveName;
        }

        #endregion
	}
}
