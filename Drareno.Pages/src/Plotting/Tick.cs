/*
 * Describes the tick marks of one plot axis: spacing (raster), tick length, pen, label settings
 * and text attributes. AutomaticRaster can derive the spacing from a span and a wanted tick count.
 * GetFirstM and GetLastM locate the outer tick positions inside a range that may run ascending or
 * descending, and Tics uses them to count ticks. FormatLabel turns a value into label text, with
 * fraction digits taken either from the raster or from FractDigits. Font, colour, style and
 * alignment are passed through to an owned TextAttrib, which Dispose releases.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using Drareno.Alias;
using Drareno.Drawing;
using Drareno.Drawing.Design;
using Drareno.Plotting.Design;
using Drareno.Util;

using Math     = System.Math;
using drarenoMath = Drareno.Util.Math;

namespace Drareno.Plotting {
  [TypeConverter(typeof(TickConverter))]
  public class Tick : ITextAlignable, IAlias, IDisposable {
    //****************************************************************
    #region Construction/Destruction/Clone
    private static readonly CultureInfo INVARIANT = CultureInfo.InvariantCulture;

    private TextAttrib _attrib;
    private Pen _pen;
    private float _raster;
    private int _autoRaster;
    private float _length;
    private int _labEach;
    private float _labOffset;
    /// <summary>
    /// The sign of this field carries meaning: TrailingZeroes is true when it is negative, and
    /// GetFractDigits uses only its absolute value as the digit count.
    /// </summary>
    private int _digits;
    private float _labDir;
    private bool _autoFormat;
    private string _aliasKey;

    public Tick() {
      _attrib     = new TextAttrib();
      _pen        =  null;
      _raster     =  0f;
      _autoRaster =  0;
      _length     =  2f;
      _labEach    =  0;
      _labOffset  = -1f;
      _autoFormat =  true;
      _digits     =  NumberFormat.UnusedFractDigits;
      _labDir     =  0f;
    }

    public virtual void Dispose() {
      if(_attrib!=null) {
        _attrib.Dispose();
        _attrib = null;
      }
      _pen      = null;
      _aliasKey = null;
    }
    #endregion
    //****************************************************************
    #region public fields
    [CategoryAttribute("Alias")]
    public string          AliasId       { get { return "[Tick] raster="+Strings.Format(Raster); } }
    [CategoryAttribute("Alias")]
    public string          AliasKey      { get { return _aliasKey; } set { _aliasKey = value; } }

    [CategoryAttribute("Raster")]
    public bool            IsOk          { get { return _raster>0; } }
    [CategoryAttribute("Raster")]
    public int             AutoRaster    { get { return _autoRaster; } set { _autoRaster = value; } }
    [CategoryAttribute("Raster")]
    public float           Raster        { get { return _raster; } set { _raster = value; } }

    [CategoryAttribute("Label")]
    public int             LabelEach     { get { return _labEach; } set { _labEach = value; } }
    [CategoryAttribute("Label")]
    public float           LabelOffset   { get { return _labOffset; } set { _labOffset = value; } }
    [CategoryAttribute("Label")]
    public float           LabelDirection{ get { return _labDir; } set { _labDir = value; } }
    [CategoryAttribute("Label")]
    public bool            AutoFormat    { get { return _autoFormat; } set { _autoFormat = value; } }

    [CategoryAttribute("Number")]
    public bool            TrailingZeroes{ get { return _digits<0; } }
    [CategoryAttribute("Number")]
    public int             FractDigits   { get { return _digits; } set { _digits = value; } }
    
    [CategoryAttribute("Drawing")]
    public float           Length        { get { return _length; } set { _length = value; } }
    [CategoryAttribute("Drawing"),
      Editor(typeof(PenEditor), typeof(UITypeEditor)),
      TypeConverter(typeof(PenConverter))]
    public Pen             Pen           { get { return _pen; } set { _pen = value; } }

    [CategoryAttribute("Text")]
    public Font            Font          { get { return _attrib.Font; } set { _attrib.Font=value; } }
    [CategoryAttribute("Text")]
    public Color           TextColor     { get { return _attrib.TextColor; } set { _attrib.TextColor = value; } }
    [CategoryAttribute("Text")]
    public TextStyle       TextStyle     { get { return _attrib.TextStyle; } set { _attrib.TextStyle = value; } }

    [CategoryAttribute("Align")]
    public HorAlign        HorAlign      { get { return _attrib.HorAlign; } set { _attrib.HorAlign=value; } }
    [CategoryAttribute("Align")]
    public VertAlign       VertAlign     { get { return _attrib.VertAlign; } set { _attrib.VertAlign=value; } }
    [CategoryAttribute("Align")]
    public Align           Align         { get { return _attrib.Align; } set { _attrib.Align=value; } }

    #endregion
    //****************************************************************
    #region Methods
    public void AutomaticRaster(float val) {
      // Runs only for a positive tick count. The absolute span is divided by that count and
      // snapped to the grid, so val=100 with AutoRaster=5 passes h=20 to Grid.OnGrid12255. A count
      // of zero or less leaves the raster unchanged.
      if(_autoRaster>0) {
        double h = Math.Abs(val)/_autoRaster;
        _raster = (float)Grid.OnGrid12255(h, Grid.ControlMode.Nearest);
      }
    }

    
    public bool OnRaster(float m) {
      return Grid.OnRaster(_raster, m);
    }

    /// <summary>
    /// If m1 already lies on the raster it is returned unchanged. Otherwise m1 is floored to a
    /// raster multiple and, for an ascending range, stepped up one raster unless that step passes
    /// m2. Example with raster 0.5, m1=1.2 and m2=3: the floor is 1.0, which is below m1, so 1.5 is
    /// returned.
    /// </summary>
    public float GetFirstM(float m1, float m2) {
      double m   = m1;
      double a   = Math.Round(m/_raster)*_raster;
      bool   neu = drarenoMath.AbsGreaterDelta(m-a);

      if(neu) {
        m = _raster*Math.Floor(m/_raster);
        if(m2>m1) {
          if(m<m1) {
            m += _raster;
            if(m>m2) m -= _raster;
          }
        }
        else {
          if(m>m1) {
            m -= _raster;
            if(m<m2) m += _raster;
          }
        }
      }

      return (float)m;
    }

    /// <summary>
    /// Mirrors GetFirstM from the m2 end. In an ascending range the floor never exceeds m2, so
    /// m2=3.2 with raster 0.5 gives 3.0.
    /// </summary>
    private float GetLastM(float m1, float m2) {
      double m   = m2;
      double a   = Math.Round(m/_raster)*_raster;
      bool   alt = drarenoMath.AbsGreaterDelta(m-a);

      if(alt) {
        m = _raster*Math.Floor(m/_raster);
        if(m2>m1) {
          if(m>m2) {
            m -= _raster;
            if(m<m1) m += _raster;
          }
        }
        else {
          if(m<m2) {
            m += _raster;
            if(m>m1) m -= _raster;
          }
        }
      }

      return (float)m;
    }
    
    /// <summary>
    /// Returns -1 when there is no raster, no pen, or when the first tick falls outside the range.
    /// Otherwise the count includes both ends: first 1.5, last 3.0 and raster 0.5 give 1+3=4.
    /// </summary>
    public int Tics(float m1, float m2) {
      int n = - 1;

      if(_raster>0 && _pen!=null) {
        float w0 = GetFirstM(m1,m2);
        float w1 = GetLastM(m1,m2);

        if(m2>m1) {
          if(w0>=m1 && w0<=m2) {
            n = 1 + (int)Math.Round(Math.Abs(w0-w1)/Raster);
          }
        }
        else {
          if(w0<=m1 && w0>=m2) {
            n = 1 + (int)Math.Round(Math.Abs(w0-w1)/Raster);
          }
        }
      }

      return n;
    }

    /// <summary>
    /// With AutoFormat off, the fixed digit count is used. With it on, the digits after the point
    /// are counted in the invariant text of raster*fac: 0.25 gives "0.25", so 2. Text without a '.'
    /// yields 0.
    /// </summary>
    public int GetFractDigits(double fac) {
      if(!AutoFormat) return Math.Abs(_digits);

      string sa  = ((float)(_raster*fac)).ToString(INVARIANT);
      int    sd  =   sa.IndexOf('.');
      return sd<0 ? 0 : sa.Length-sd-1;
    }

    /// <summary>
    /// Builds the custom pattern "0." followed by dig copies of '0' or '#'. With dig=2, 3.5 prints
    /// as "3.50" when trailing zeroes are kept and as "3.5" when they are not.
    /// </summary>
    public string FormatLabel(double val, double fac) {
      int    dig = GetFractDigits(fac);
      char   ch  = TrailingZeroes ? '0' : '#';
      string fmt = "0."+new string(ch, dig);
      return val.ToString(fmt, INVARIANT);
    }

    public override string ToString () { return AliasId; }
    #endregion
  }
}
