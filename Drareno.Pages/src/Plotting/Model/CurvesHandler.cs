using Drareno.Collections;
using Drareno.Drawing;
using Drareno.Services;
using System.Drawing;
using System.Collections;

namespace Drareno.Plotting.Model
{
  /// <summary>
  /// Handler that defines interface dealing with curves
  /// </summary>
  public abstract class CurvesHandler : PlotHandler
  {
    // Usefull align constants
    private static Align[] DIRECTIONS = new Align[8]{
      Align.MiddleRight, // ORI_LEFT
      Align.BottomCenter, // ORI_BOTTOM
      Align.BottomRight,  // ORI_BOTTOM_LEFT
      Align.BottomLeft,   // ORI_BOTTOM_RIGHT
      Align.TopLeft,   // ORI_TOP_RIGHT
      Align.TopCenter, // ORI_TOP
      Align.MiddleLeft,  // ORI_RIGHT
      Align.TopRight   // ORI_TOP_LEFT
    };

    /// <summary>
    /// Add a curve to given plot
    /// If a curve with the same name already exists, it will be updated
    /// If not, a new curve will be proposed 
    /// </summary>
    /// <param name="path">The path to the concerned plot</param>
    /// <param name="x">The x position of the plot</param>
    /// <param name="y">The y position of the plot</param>
    /// <param name="name">The name of the curve</param>
    /// <param name="closed">Flag which defines if the curve is closed or not</param>
    public void AddCurve(string path, float x, float y, string name, bool closed)
		{
      if (Logging)
        LogDebug("AddCurve", FormatCurve(path, x, y, name) + ", closed= " + closed);

			Plot2D plot = GetPlot2D(path, x, y);
      if (plot != null) {
        PlotCurve curve = plot.Curves[name];
        // Only a missing curve is created; an existing one keeps its points and only has its
        // closed flag changed.
        if (curve == null)
          curve = plot.Curves.Add(name, closed);
        else
          curve.Points.Closed = closed;
        UpdateAlias(path, curve); 
      }
		}

		/// <summary>
		/// Delete a curve to given plot
		/// </summary>
		/// <param name="path">The path to the concerned plot</param>
		/// <param name="x">The x position of the plot</param>
		/// <param name="y">The y position of the plot</param>
		/// <param name="name">The name of the curve to delete</param>
    public void DelCurve(string path, float x, float y, string name)
		{
			if (Logging)
				LogDebug("DelCurve", FormatCurve(path, x, y, name));
			
			Plot2D plot = GetPlot2D(path, x, y);
      if (plot != null) 
        plot.Curves.Remove(name);
		}

		/// <summary>
		/// Clear a curve in given plot's path
		/// </summary>
		/// <param name="path">The path to the concerned plot</param>
		/// <param name="x">The x position of the plot</param>
		/// <param name="y">The y position of the plot</param>
		/// <param name="name">The name of the curve to clear</param>
		/// <param name="closed">Flag which defines if the curve is closed or not</param>
    public void ClearCurve(string path, float x, float y, string name, bool closed)
		{
			if (Logging)
				LogDebug("ClearCurve", FormatCurve(path, x, y, name));

			PlotCurve curve = GetPlotCurve2D(path, x, y, name);
			if (curve != null) {
        // Points are cleared before the closed flag is set so the curve ends up empty with the new
        // flag either way.
        curve.Points.Clear();
        curve.Points.Closed = closed;
        UpdateAlias(path, curve); 
			} else {
				// The curve did not exist, so clearing it becomes creating an empty curve with the
				// requested closed flag.
				Plot2D plot = GetPlot2D(path, x, y);
        if (plot != null) {
          curve = plot.Curves.Add(name, closed);
		      UpdateAlias(path, curve); 
				}
			}
		}

		/// <summary>
		/// Add a shifted curve to given plot
		/// </summary>
		/// <param name="path">The path to the concerned plot</param>
		/// <param name="x">The x position of the plot</param>
		/// <param name="y">The y position of the plot</param>
    /// <param name="shifted">The shifted curve's name</param>
    /// <param name="curve">The name of the curve to shift</param>
    public void AddShiftedCurve(string path, float x, float y, string shifted, string curve)
		{
			if (Logging)
        LogDebug("AddShiftedCurve", FormatCurve(path, x, y, shifted) + ", curve= " + curve);

			Plot2D plot = GetPlot2D(path, x, y);
			PlotShiftedCurve sc = null;
			if (plot != null) {
        // Adding does not check for an existing shifted curve of the same name; any duplicate rule
        // rests on the collection's Add.
        sc = plot.ShiftedCurves.Add(shifted, curve);
        UpdateAlias(path, sc);
			}
		}
		
		/// <summary>
		/// Delete a shifted curve to given plot
		/// </summary>
		/// <param name="path">The path to the concerned plot</param>
		/// <param name="x">The x position of the plot</param>
		/// <param name="y">The y position of the plot</param>
    /// <param name="name">The name of shifted curve to delete</param>
    public void DelShiftedCurve(string path, float x, float y, string name)
		{
			if (Logging)
				LogDebug("DelShiftedCurve", FormatCurve(path, x, y, name));
			
			Plot2D plot = GetPlot2D(path, x, y);
			if (plot != null)
        plot.ShiftedCurves.Remove(name);
		}

		/// <summary>
		/// Add some points in a curve (create one if necessary)
		/// </summary>
		/// <param name="path">The path to the concerned plot</param>
		/// <param name="x">The x position of the plot</param>
		/// <param name="y">The y position of the plot</param>
    /// <param name="name">The curve's name</param>
		/// <param name="points">List of points (System.Drawing.PointF)</param>
    public void AddPoints(string path, float x, float y, string name, IEnumerable points)
		{
			if (Logging)
				LogDebug("AddPoints", FormatCurve(path, x, y, name));

			PlotPointCollection collection = GetPlotPointCollection(path, x, y, name);
			// A missing curve or a null points sequence makes the call a no-op, including the
			// alias update.
			if (collection != null &&	points != null) {
        // Each item is cast to PlotPoint, so the sequence must hold PlotPoint instances even
        // though the docs mention PointF.
        foreach (PlotPoint point in points)
          collection.Add(point);
        UpdateAlias(path, collection);
			}
		}

		/// <summary>
		/// Add a legend in a curve (create one if necessary)
		/// </summary>
		/// <param name="path">The path to the concerned plot</param>
		/// <param name="x">The x position of the plot</param>
		/// <param name="y">The y position of the plot</param>
    /// <param name="name">The curve's name</param>
    /// <param name="lgd">The legend position. Can be greater than one for 2d legends</param>
		/// <param name="at">flag which defines if user coordinates should be used</param>
		/// <param name="mrk">Marker id, can have custom values (negative ones) to include text</param>
    /// <param name="pen">Pen style used to draw this legend</param>
    /// <param name="target">The target frame to draw the legend 
		/// (no need to supply the completed path; just the frame name is sufficient) </param>
		/// <param name="dir">Direction where the arrow should point to</param>
		/// <param name="mod">Ending mode</param>
		/// <param name="points">List (2d-legends) of points (System.Drawing.PointF)</param>
    public void AddLegend(string path, float x, float y, string name, float lgd, bool at, int mrk, string pen,
      string target, int dir, int mod, IEnumerable points)
		{
			if (Logging)
				LogDebug("AddLegend", FormatLegend(path, x, y, name, lgd) + 
          ", at=" + at + ", mrk=" + mrk + ", pen=" + pen + ", target=" + target + ", dir="+dir + 
          ", mod=" + mod);

			PlotCurve curve = GetPlotCurve2D(path, x, y, name);
			// A legend may be added before its curve exists; the curve is created open, as with
			// closed false in AddCurve.
			if (curve == null) {
				Plot2D plot = GetPlot2D(path, x, y);
				if (plot == null)
					return;
				curve = plot.Curves.Add(name, false);
			}
			
			// Legends are looked up by their float position, so a 2-D legend at 1.5 and a vertex
			// legend at 0 live side by side in the same curve.
			Legend legend = curve.Legends[lgd];
			if (legend == null) {
        // A new legend needs its target frame to exist; if the frame is unknown the call ends
        // here, but a curve created just above stays in the plot.
        IFrame frame = GetFrame(target);
        if (frame == null) 
					return;
				// The legend keeps the frame's full name, so a caller may pass just the short
				// frame name as target.
				legend = new Legend(lgd, frame.FullName);
        curve.Legends.Add(legend);
			}
			
			legend.AtDev = at;
			legend.Pen = GetPen(pen);
			legend.EndMarker.Id = mrk;
			// dir is reduced modulo 8 so any non-negative direction maps into the eight-entry
			// table, e.g. dir 10 gives entry 2 (LowerRight); a negative dir leaves a negative
			// remainder in C#, e.g. -1 % 8 is -1, which is outside the table.
			legend.EndMarker.Align = DIRECTIONS[dir % 8];
			legend.EndMarker.Mode = mod;

			// Points legend...
			legend.Points.Clear();
      // Each item is unboxed to PointF, so the sequence must hold PointF values or the cast
      // throws.
      if (points != null)
        foreach (PointF pt in points)
          legend.Points.Add(pt);
      UpdateAlias(path, legend);
		}

		/// <summary>
		/// Delete a legend in a curve
		/// </summary>
		/// <param name="path">The path to the concerned plot</param>
		/// <param name="x">The x position of the plot</param>
		/// <param name="y">The y position of the plot</param>
    /// <param name="name">The curve's name</param>
    /// <param name="lgd">The position of the legend: &gt;=1 2d legend; 0 means vertix legend</param>
    public void DelLegend(string path, float x, float y, string name, float lgd)
		{
			if (Logging)
				LogDebug("DelLegend", FormatLegend(path, x, y, name, lgd));
			
			PlotCurve curve = GetPlotCurve2D(path, x, y, name);
			if (curve != null) 
				curve.Legends.Remove(lgd);
			else Logger.LogWarning(this, "DelLegend", 
          "Curve not found: " + FormatCurve(path, x, y, name));
		}

		/// <summary>
		/// Clear a curve in given plot's path
		/// </summary>
		/// <param name="path">The path to the concerned plot</param>
		/// <param name="x">The x position of the plot</param>
		/// <param name="y">The y position of the plot</param>
    /// <param name="name">The curve's name</param>
    /// <param name="lgd">The position of the legend: &gt;=1 2d legend; 0 means vertix legend</param>
    public void ClearLegend(string path, float x, float y, string name, float lgd)
		{
			if (Logging)
				LogDebug("ClearLegend", FormatLegend(path, x, y, name, lgd));
			
      Legend legend = GetLegend(path, x, y, name, lgd);
			if (legend != null) {
        legend.Points.Clear();
        UpdateAlias(path, legend);
			}
		}

		/// <summary>
		/// Sets a curve offset
		/// </summary>
		/// <param name="path">The path to the concerned plot</param>
		/// <param name="x">The x position of the plot</param>
		/// <param name="y">The y position of the plot</param>
    /// <param name="name">The curve's name</param>
		/// <param name="dx">Offset correction along x-axes</param>
		/// <param name="dy">Offset correction along y-axes (deviation)</param>
		/// <param name="mrk">Marker correction (defines symbols for markers, or its characters; around...; nothing)</param>
    public void SetCurveOffset(string path, float x, float y, string name, float dx, float dy, int mrk)
		{
			if (Logging)
				LogDebug("SetCurveOffset", FormatCurve(path, x, y, name) +
        ", dx=" + Format(dx) + ", dy=" + Format(dy) + ", mrk=" + mrk);
			
			PlotCurve curve = GetPlotCurve2D(path, x, y, name);
			if (curve != null) {
				curve.XOffset = dx;
				curve.YOffset = dy;
				curve.MarkerId = mrk;
        UpdateAlias(path, curve);
			} else  Logger.LogWarning(this, "SetCurveOffset", 
          "Curve not found: " + FormatCurve(path, x, y, name));
		}

		/// <summary>
		/// Edit a point of a curve!
		/// </summary>
		/// <param name="path">The path to the concerned plot</param>
		/// <param name="x">The x position of the plot</param>
		/// <param name="y">The y position of the plot</param>
    /// <param name="name">The curve's name</param>
    /// <param name="pnr">Point number (0,1,2...)</param>
    /// <param name="crvAtt">New curve attribute associated to the point</param>
		/// <param name="devAtt">New deviation attribute associated to the point</param>
    public void SetCurvePtAtt(string path, float x, float y, string name, 
      int pnr, int crvAtt, int devAtt)
		{
			if (Logging)
				LogDebug("SetCurvePtAtt", FormatCurve(path, x, y, name) + 
          ", pnr=" + pnr + ", crvAtt= " + crvAtt + ", devAtt=" + devAtt);

			PlotPointCollection collection = GetPlotPointCollection(path, x, y, name);
			// Out-of-range or negative point numbers are ignored silently rather than throwing,
			// e.g. pnr 5 on a 5-point curve does nothing.
			bool changed = collection != null && pnr >= 0 && pnr < collection.Count;
			if (changed) {
				collection[pnr].SetAttribs(crvAtt, devAtt);
        UpdateAlias(path, collection);
      }
		}

		/// <summary>
		/// Sets curve attributes
		/// </summary>
		/// <param name="path">The path to the concerned plot</param>
		/// <param name="x">The x position of the plot</param>
		/// <param name="y">The y position of the plot</param>
    /// <param name="name">The curve's name</param>
		/// <param name="devFac">Weight of statistical deviation (define error-bars)</param>
		/// <param name="scx">Flag which defines if the x-component should be used to scale axis</param>
		/// <param name="scy">Flag which defines if the y-component should be used to scale axis</param>
    /// <param name="scbad">Flag which defines if bad-points should be used to scale axes</param>
    /// <param name="crvAtt">Curve attribute</param>
    /// <param name="devAtt">Deviation attribute</param>
    /// <param name="peakAtt">Peak attribute</param>
		/// <param name="peakLen">Peak length (how far the peaks should be drawed)</param>
    /// <param name="drawFlags">Do not specify error-bars and/or peaks drawing</param>
		/// <param name="fill">Defines if the curve should be filled</param>
    public void SetCurveAtt(string path, float x, float y, string name, float devFac, 
      bool scx, bool scy, bool scbad, int crvAtt, int devAtt, int peakAtt, float peakLen, 
      CurveStyle drawFlags, bool fill)
		{
			if (Logging)
				LogDebug("SetCurveAtt", FormatCurve(path, x, y, name) + ", devFac=" + Format(devFac) +
					", scx=" + scx +	", scy=" + scy + ", scbad=" + scbad + ", crvAtt=" + crvAtt +
					", devAtt=" + devAtt + ", peakAtt=" + peakAtt + ", peakLen=" + Format(peakLen) +
          ", drawFlags=" + drawFlags + ", fill=" + fill);
			
			PlotCurve curve = GetPlotCurve2D(path, x, y, name);
			if (curve != null) {
				curve.DeviationFactor = devFac;
				curve.UseForScaleX  = scx;
				curve.UseForScaleY  = scy;
				curve.UseForScaleBad = scbad;
				curve.CurveAttrib = crvAtt;
				curve.DevAttrib = devAtt;
				curve.PeakAttrib = peakAtt;
				curve.PeakLen = peakLen;
				// fill adds FillChart, which fills the bars or steps of a chart curve.
				curve.CurveStyle = fill ? drawFlags | CurveStyle.FillChart : drawFlags;
        UpdateAlias(path, curve);
			} else  Logger.LogWarning(this, "SetCurveAtt", 
          "Curve not found: " + FormatCurve(path, x, y, name));
		}

		/// <summary>
		/// Sets shifted curve attributes
		/// </summary>
		/// <param name="path">The path to the concerned plot</param>
		/// <param name="x">The x position of the plot</param>
		/// <param name="y">The y position of the plot</param>
    /// <param name="name">The shifted curve's name</param>
		/// <param name="devFac">Weight of statistical deviation (define error-bars)</param>
		/// <param name="scx">Flag which defines if the x-component should be used to scale axis</param>
		/// <param name="scy">Flag which defines if the y-component should be used to scale axis</param>
    /// <param name="crvAtt">Curve attribute</param>
    /// <param name="shift">The shifted curve's shift</param>
    public void SetShiftedCurveAtt(string path, float x, float y, string name, float devFac, 
			bool scx, bool scy, int crvAtt, float shift)
		{
			if (Logging)
				LogDebug("SetShiftedCurveAtt", FormatCurve(path, x, y, name) + 
          ", devFac=" + Format(devFac) + ", scx=" + scx +	", scy=" + scy + ", crvAtt=" + crvAtt +
          ", shift=" + Format(shift));
			
			PlotShiftedCurve curve = GetShiftedCurve2D(path, x, y, name);
			if (curve != null) {
				curve.DeviationFactor = devFac;
				curve.UseForScaleX  = scx;
				curve.UseForScaleY  = scy;
				curve.CurveAttrib = crvAtt;
				// Unlike the other setters this one does not call UpdateAlias after changing the
				// shifted curve.
				curve.Shift = shift;
			} else  Logger.LogWarning(this, "SetShiftedCurveAtt", 
          "ShiftedCurve not found: " + FormatCurve(path, x, y, name));
		}
	}
}
