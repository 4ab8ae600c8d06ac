using Drareno.Drawing;
using Drareno.Services;

namespace Drareno.Plotting.Model
{
  /// <summary>
  /// Handler that defines interface dealing with axis
  /// </summary>
  public abstract class AxisHandler : CurvesHandler
  {
		// SET AXIS

		/// <summary>
		/// Set position of an axis
		/// </summary>
		/// <param name="path">The path to the concerned plot</param>
		/// <param name="x">The x position of the plot</param>
		/// <param name="y">The y position of the plot</param>
    /// <param name="axis">Axis (false -> X-Axis; true -> Y-Axis)</param>
    /// <param name="m">New axis position</param>
    public void SetAxisPos(string path, float x, float y, bool axis, float m)
		{
      if (Logging)
        LogDebug("SetAxisPos", FormatAxis(path, x, y, axis)  + ", pos=" + Format(m));
			
			// A missing plot or axis gives null and the call ends without a warning, unlike the
			// curve setters.
			PlotAxis axes = GetPlotAxis(path, x, y, axis);
			if (axes != null) {
				// Only the position changes; every other axis setting stays as it was.
				axes.Position = m;
        UpdateAlias(path, axes); 
			} 
		}

		/// <summary>
		/// Sets axis pen
		/// </summary>
		/// <param name="path">The path to the concerned plot</param>
		/// <param name="x">The x position of the plot</param>
		/// <param name="y">The y position of the plot</param>
    /// <param name="axis">Axis (false -> X-Axis; true -> Y-Axis)</param>
		/// <param name="pen">Axis pen</param>
    public void SetAxisPen(string path, float x, float y, bool axis, string pen)
		{
      if (Logging)
				LogDebug("SetAxisPen", FormatAxis(path, x, y, axis)+ ", pen= " + pen);
			
			PlotAxis axes = GetPlotAxis(path, x, y, axis);
			if (axes != null) {
        axes.Pen = GetPen(pen);
        UpdateAlias(path, axes); 
      } 
		}

		/// <summary>
		/// Sets reverse mode of  an axis
    /// The parameter makeRev defines, whether the user should see the axes with reverse scale or not.
    /// By setting it 0, it just define the start and end meanings during the scale calc. 
    /// If begin-scale is something, then setting mkRev true would cause it to be the end. 
    /// If you derive from this class, you got to make the proper implementations, 
    /// where makeRev is used, to get consitent behavior. The positions might be defined 
		/// in other terms, as the ones used here.
		/// </summary>
		/// <param name="path">The path to the concerned plot</param>
		/// <param name="x">The x position of the plot</param>
		/// <param name="y">The y position of the plot</param>
    /// <param name="axis">Axis (false -> X-Axis; true -> Y-Axis)</param>
    /// <param name="enableRev">Allows/forbids the user to change the axes (bool enrev)</param>
    /// <param name="makeRev">Defines whether the user should see the axes with reversed scale or not</param>
		public void SetAxisRevMode(string path, float x, float y, bool axis, 
			bool enableRev, int makeRev)
		{
			if (Logging)
        LogDebug("SetAxisRevMode", 
          FormatAxis(path, x, y, axis) + ", enRev=" + enableRev + ", mkRev=" + makeRev);
			
			PlotAxis axes = GetPlotAxis(path, x, y, axis);
			if (axes != null) {
        // Reverse mode is handed to the axis as a pair, so enabling and the int reverse state
        // change in one step.
        axes.SetRev(enableRev, makeRev);
        UpdateAlias(path, axes); 
			} 
		}

		/// <summary>
		/// Sets auto-scaling for given axis
		/// </summary>
		/// <param name="path">The path to the concerned plot</param>
		/// <param name="x">The x position of the plot</param>
		/// <param name="y">The y position of the plot</param>
    /// <param name="axis">Axis (false -> X-Axis; true -> Y-Axis)</param>
    /// <param name="auto">Bool flag who defines wether the plot should auto-scale or not </param>
    public void SetAxisAutoScale(string path, float x, float y, bool axis, bool auto)
		{
			if (Logging)
        LogDebug("SetAxisAutoScale", FormatAxis(path, x, y, axis) + ", auto= " + auto);
			
			PlotAxis axes = GetPlotAxis(path, x, y, axis);
			if (axes != null) {
        axes.AutoScale = auto;
        UpdateAlias(path, axes); 
			} 
		}

		/// <summary>
		/// Sets shrink parameter for end-mode
		/// </summary>
		/// <param name="path">The path to the concerned plot</param>
		/// <param name="x">The x position of the plot</param>
		/// <param name="y">The y position of the plot</param>
    /// <param name="axis">Axis (false -> X-Axis; true -> Y-Axis)</param>
		/// <param name="shrinkRef">Reference value</param>
		/// <param name="shrinkVal">>Meaning depends on value of mod</param> 
		public void SetAxisShrink(string path, float x, float y, bool axis, 
			float shrinkRef, float shrinkVal)
		{
			if (Logging)
				LogDebug("SetAxisShrink", 
          FormatAxis(path, x, y, axis) + ", ref=" + shrinkRef + ", val=" + shrinkVal);
			
			PlotAxis axes = GetPlotAxis(path, x, y, axis);
			if (axes != null) {
				// ShrinkRef and ShrinkValue are always set together so the axis never holds a
				// value from one call and a reference from another.
				axes.ShrinkRef = shrinkRef;
				axes.ShrinkValue = shrinkVal;
        UpdateAlias(path, axes); 
      }
    }

    // UNITS, ATTRIBUTES

		/// <summary>
		/// Sets axis units attributes
		/// </summary>
		/// <param name="path">The path to the concerned plot</param>
		/// <param name="x">The x position of the plot</param>
		/// <param name="y">The y position of the plot</param>
    /// <param name="axis">Axis (false -> X-Axis; true -> Y-Axis)</param>
		/// <param name="fac">The factor by which the unit-sclae is multiplied</param>
		/// <param name="units">A string containing the units</param>
    /// <param name="x0">x position of unit label</param>
    /// <param name="y0">y position of unit label</param>
    /// <param name="style">The way the number should be displayed (NumberStyle)</param>
    /// <param name="digits">The number of digits to display behind the period</param>
    /// <param name="metric">
    /// Indicates whether to use a metric unit standard. This is the normal behaviour. 
    /// Especially meant to be used with computerial units, but only to unit-scales in powers of 1024!
    /// </param>
    /// <param name="format">FormatText.... or Free</param>
    public void SetAxisUnits(string path, float x, float y, bool axis, float fac, string units, 
      float x0, float y0, int style, int digits, bool metric, bool format)
		{
      // The integer style is cast to NumberStyle without a range check, so an undefined number is
      // stored as is and logs as a plain number.
      NumberStyle ostyle = (NumberStyle)style;
      if (Logging)
				LogDebug("SetAxisUnits", FormatAxis(path, x, y, axis) + ", fac= " + Format(fac) + 
					", units=" + units + ", x0=" + Format(x0) + ", y0=" + Format(y0) + ", style=" + ostyle +
          "; digits=" + digits + "; metric=" + metric + "; format=" + format);
      
      PlotAxis axes = GetPlotAxis(path, x, y, axis);
      if (axes!= null) {
        // The axis's existing UnitAttrib is edited in place, so every unit field is overwritten on
        // each call, not only the ones the caller cares about.
        UnitAttrib unit = axes.Unit;
        unit.Label = units;
        unit.X = x0;
        unit.Y = y0;
        unit.Factor = fac;
        unit.NumberStyle = ostyle;
        unit.FractDigits = digits;
        unit.Metric = metric;
        unit.FormatText = format;
        UpdateAlias(path, axes); 
      }
		}

    /// <summary>
    /// An additional marker in any axes can be defined with the 'SetAxisMarker' method. 
    /// The marker gets a predefined ID and defines its position on x- and y-axis, 
    /// depending on whether its set for x-axis (Axis=FALSE) 
    /// or for y-axis (Axis=TRUE).
    /// The 'id' defines the marker symbol and will be passed on to the 'MarkerLib'
    /// </summary>
    /// <param name="path">The path to the concerned plot</param>
    /// <param name="x">The x position of the plot</param>
    /// <param name="y">The y position of the plot</param>
    /// <param name="axis">Axis (false -> X-Axis; true -> Y-Axis)</param>
    /// <param name="id">
    /// The marker symbol (id number that will be passed on to the 'MarkerLib')
    /// </param>
    /// <param name="x0">x marker position (depending on the axis)</param>
    /// <param name="y0">y marker position (depending on the axis)</param>
    public void SetAxisMarker(string path, float x, float y, bool axis, int id, float x0, float y0)
    {
      if (Logging)
        LogDebug("SetAxisMarker", FormatAxis(path, x, y,axis) + ", id= " + id + 
          ", x0=" + Format(x0) + ", y0=" + Format(y0));
      
      PlotAxis axes = GetPlotAxis(path, x, y, axis);
      if (axes != null) {
        // A new MarkerAttrib replaces any earlier marker, so an axis keeps only one additional
        // marker.
        axes.Marker = new MarkerAttrib(id, x0, y0);
        UpdateAlias(path, axes); 
      }
    }

		/// <summary>
		/// Sets axis derivative grid
		/// </summary>
		/// <param name="path">The path to the concerned plot</param>
		/// <param name="x">The x position of the plot</param>
		/// <param name="y">The y position of the plot</param>
    /// <param name="axis">Axis (false -> X-Axis; true -> Y-Axis)</param>
		/// <param name="dis">The grid distance. All subdivisions, with a greater or equal distance 
		/// then the one defined here, are displayed</param>
    /// <param name="pen">The displayed grid's pen</param>
    /// <param name="lines">Bool which defines wether grid should be drawed or not</param>
    public void SetAxisGrid(string path, float x, float y, bool axis, float dis, string pen, 
      bool lines)
		{
      if (Logging)
				LogDebug("SetTicGrid", 
          FormatAxis(path, x, y, axis) + ", dis= " + Format(dis) + ", pen=" + pen + ", lines=" + lines);
			
			PlotAxis axes = GetPlotAxis(path, x, y, axis);
			if (axes != null) {
        // Subdivisions whose spacing is at least this distance get grid lines, so a larger value
        // gives a sparser grid.
        axes.GridDistance = dis;
        axes.GridPen = GetPen(pen);
        axes.DrawGridLines = lines;
        UpdateAlias(path, axes); 
      }
		}

		/// <summary>
		/// Description : Sets axis Tick attributes
		/// </summary>
		/// <param name="path">The path to the concerned plot</param>
		/// <param name="x">The x position of the plot</param>
		/// <param name="y">The y position of the plot</param>
    /// <param name="axis">Axis (false -> X-Axis; true -> Y-Axis)</param>
    /// <param name="ord">Order, which tic (0...8)</param>
		/// <param name="raster">Distance between tic's and labels</param>
    /// <param name="pen">Pen to draw</param>
    /// <param name="len">Tic-len</param>
    /// <param name="auto">Auto distribute </param>
		public void SetTicAtt(string path, float x, float y, bool axis, int ord, float raster, 
      string pen, float len, int auto)
		{
			if (Logging)
				LogDebug("SetTicAtt", FormatTick(path, x, y, axis, ord) + ", rast= " + Format(raster) + 
					", pen=" + pen + ", len=" + Format(len) + ", auto=" + auto);
			
			// The tick is chosen by its order; an order with no tick yields null and the call does
			// nothing.
			Tick tic = GetTick(path, x, y, axis, ord);
			if (tic != null) {
        tic.Pen = GetPen(pen);
        tic.Length = len;
        tic.AutoRaster = auto;
        // Raster is set after AutoRaster so both arrive together before UpdateAlias publishes the
        // tick.
        tic.Raster = raster;
        UpdateAlias(path, tic); 
			} 
		}

		/// <summary>
		/// Description : Sets axis Tick label attributes
		/// </summary>
		/// <param name="path">The path to the concerned plot</param>
		/// <param name="x">The x position of the plot</param>
		/// <param name="y">The y position of the plot</param>
    /// <param name="axis">Axis (false -> X-Axis; true -> Y-Axis)</param>
    /// <param name="ord">Order, which tic (0...8)</param>
    /// <param name="fract">Decimal places</param>
    /// <param name="rtz">Removes all trailing zeros</param>
    /// <param name="offs">Offset (moves the label up or down)</param>
    /// <param name="phi">Tic direction</param>
    public void SetTicLab(string path, float x, float y, bool axis, int ord, int fract, 
			bool rtz, float offs, float phi)
		{
			if (Logging)
				LogDebug("SetTicLab", FormatTick(path, x, y, axis, ord) + ", fract= " + fract + 
					", rtz=" + rtz + ", offs=" + Format(offs) + ", phi=" + Format(phi));
			
			Tick tic = GetTick(path, x, y, axis, ord);
			if (tic != null) {
        // A fract of exactly -1 is the switch for automatic label formatting; any other value is
        // taken as a digit count.
        tic.AutoFormat = fract == -1;
        // With fract -1 this stores +1 beside AutoFormat true; otherwise the sign carries rtz,
        // e.g. fract 3 with rtz stores 3 and without rtz stores -3, so a caller wanting trailing
        // zeros removed gets a positive count.
        tic.FractDigits = rtz && fract != -1 ? fract : -fract;
				tic.LabelOffset = offs;
				tic.LabelDirection = phi;
        UpdateAlias(path, tic); 
			} 
		}

		/// <summary>
		/// Sets axis tic label attributes
		/// </summary>
		/// <param name="path">The path to the concerned plot</param>
		/// <param name="x">The x position of the plot</param>
		/// <param name="y">The y position of the plot</param>
    /// <param name="axis">Axis (false -> X-Axis; true -> Y-Axis)</param>
    /// <param name="ord">Order, which tic (0...8)</param>
    /// <param name="each">Draw only each 'Draw'th tic label - create places for the next label.
    /// But, draws always the first and the last label.</param>
    /// <param name="font">Font family/name</param>
    /// <param name="fsz">Font size</param>
    /// <param name="color">Color of text in PlotLib Syntax</param>
    /// <param name="align">Alignment</param>
    public void SetTicLabAtt(string path, float x, float y, bool axis, int ord, int each, 
      string font, float fsz, string color, string style, int align)
		{
			// The alignment is parsed before logging so the log shows the parsed Align, not the
			// raw integer.
			Align oalign = AlignedAttrib.ParseAlign(align);
			if (Logging)
				LogDebug("SetTicLabAtt", FormatTick(path, x, y, axis, ord) + ", each=" + 
          (each) + ", " + FormatTextAttrib(font, fsz, color, style, oalign));

      Tick tick = GetTick(path, x, y, axis, ord);
			if (tick != null) {
        // each sets how often labels are drawn, e.g. 2 for every second label, with the first and
        // last label always drawn.
        tick.LabelEach = each;
        tick.Font = GetFont(font, fsz);
        tick.TextColor = GetColor(color);
        // The style string is parsed here; the parse result, not the raw string, is what the tick
        // stores.
        tick.TextStyle = TextAttrib.ParseTextStyle(style);
        tick.Align = oalign;
        UpdateAlias(path, tick); 
      }
    }
  }
}
