/*
 * Draws a shape chosen by MarkerId, looked up as a MarkerItem path, sized to a box and then
 * filled, outlined or both. The marker id lives in a MarkerRef that AliasValue exposes, while pen,
 * brush, fill mode, scale and visibility are held directly. Set and the copy constructor both copy
 * every field, including the alias key. Clear resets all fields to their defaults, and Dispose
 * only calls Clear.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using Drareno.Drawing.Design;
using Drareno.Alias;
using Drareno.Services;

namespace Drareno.Drawing
{
  public class MarkerAttrib : IAliasLeaf, IScaledDrawable, IDisposable, IAssignable
  {
    private string _aliasKey;

    //marker data
    private bool _filled; // drawn with Brush
    private bool _visible;
    private Brush _brush;
    private Pen _pen;
    private float _scale;
    private MarkerRef _ref;

    //---------------------------------------------------------------------

    public static MarkerId ParseMarkerId(string mark)
    {
      try
      {
        // The lookup ignores case. A null or empty name returns NoMrk without logging, and a name
        // that fails to parse is logged and also gives NoMrk.
        if (mark != null && mark.Length > 0)
          return (MarkerId)Enum.Parse(typeof(MarkerId), mark, true);
      }
      catch (Exception x)
      {
        Logger.LogError(null, "MarkerAttrib.Parse", "Unknown Marker Name: " + mark, x);
      }
      return MarkerId.NoMrk;
    }

    //---------------------------------------------------------------------

    public MarkerAttrib()
    {
      Init();
    }

    public MarkerAttrib(MarkerId id)
    {
      Init();
      MarkerId = id;
    }

    public MarkerAttrib(MarkerAttrib attrib)
    {
      Init();
      SetAttrib(attrib);
    }

    private void Init()
    {
      _ref = new MarkerRef();
      Clear();
    }

    //---------------------------------------------------------------------

    public virtual void Dispose()
    {
      Clear();
    }

    //---------------------------------------------------------------------

    public bool Visible
    {
      get { return _visible; }
      set { _visible = value; }
    }

    //---------------------------------------------------------------------

    [Category("Alias")]
    public string AliasId
    {
      get { return "[" + GetType().Name + "]"; }
    }

    [Category("Alias")]
    public string AliasKey
    {
      get { return _aliasKey; }
      set { _aliasKey = value; }
    }

    [Category("Alias")]
    public virtual object AliasValue
    {
      get { return _ref; }
      set { _ref.Set(value as MarkerRef); }
    }

    //---------------------------------------------------------------------

    [Category("Content")]
    public MarkerId MarkerId
    {
      get
      {
        return _ref.MarkerId;
      }
      set
      {
        _ref.MarkerId = value;
      }
    }

    [Category("Drawing")]
    [Editor(typeof(PenEditor), typeof(UITypeEditor))]
    [TypeConverter(typeof(PenConverter))]
    public Pen Pen
    {
      get { return _pen; }
      set { _pen = value; }
    }

    [Editor(typeof(BrushEditor), typeof(UITypeEditor))]
    [Category("Drawing")]
    [TypeConverter(typeof(BrushConverter))]
    public Brush Brush
    {
      get { return _brush; }
      set { _brush = value; }
    }

    [Category("Drawing")]
    public bool Filled
    {
      get
      {
        return _filled;
      }
      set
      {
        _filled = value;
      }
    }

    [Category("Drawing")]
    public float ScaleFactor
    {
      get
      {
        return _scale;
      }
      set
      {
        // Clamped to the range 0.01 to 1. Example: 2 becomes 1 and 0 becomes 0.01.
        _scale = Math.Min(Math.Max(value, 0.01f), 1);
      }
    }

    protected float PenWidth
    {
      get
      {
        // Inset pens and pens thinner than 0.01 give 0. Otherwise the result is half the width,
        // which is how far a center-aligned stroke reaches past the path on each side; that value
        // is passed to GetPath.
        if (_pen == null || _pen.Width < 0.01f || _pen.Alignment == PenAlignment.Inset)
          return 0;

        return PenContainer.GetPenWidth(_pen) / 2;  // PenAlignment.Center
      }
    }

    [Browsable(false)]
    public bool IsEmpty
    {
      get
      {
        // Visibility and scale are not considered, so a hidden marker or a scaled-down marker with
        // default content still counts as empty.
        return _pen == null && _brush == null && !_filled && _ref.MarkerId == MarkerId.NoMrk;
      }
    }

    //-------------------------------------------------------------------------

    private void Clear()
    {
      _aliasKey = null;
      _ref.MarkerId = MarkerId.NoMrk;
      _pen = null;
      _brush = null;
      _scale = 1;
      _filled = false;
      _visible = true;
    }

    private void SetAttrib(MarkerAttrib attr)
    {
      if (attr != null)
      {
        AliasKey = attr.AliasKey;
        MarkerId = attr.MarkerId;
        Pen = attr.Pen;
        Brush = attr.Brush;
        ScaleFactor = attr.ScaleFactor;
        Filled = attr.Filled;
        Visible = attr.Visible;
      }
      else
      {
        Clear();
      }
    }

    //---------------------------------------------------------------------

    public void Set(object orig)
    {
      // A source that is not a MarkerAttrib resets every field to its default, including the alias
      // key.
      SetAttrib(orig as MarkerAttrib);
    }

    public void Init(object context)
    {
    }

    public object Copy()
    {
      return new MarkerAttrib(this);
    }

    public SizeF GetMinimumSize(IGraphics g, object context)
    {
      // A marker reports no minimum size, so it takes whatever box it is given.
      return new SizeF();
    }

    public void Draw(IGraphics g, float width, float height)
    {
      Draw(g, width, height, null);
    }

    public void Draw(IGraphics g, float width, float height, object dc)
    {
      // In filled mode the fill uses the pen's own brush so that the fill matches the outline.
      // With no pen, filled mode falls back to _brush.
      Brush brush = _filled && _pen != null ? _pen.Brush : _brush;

      if (_visible && (_pen != null || brush != null))
      {
        MarkerItem mkr = MarkerItem.Lookup(_ref.MarkerId);
        // Only the path size is scaled by ScaleFactor, while the offset uses per-marker fractions
        // of the full box. Example: with TransX 0.5 and width 40, the path moves right by 20.
        GraphicsPath gp = mkr.GetPath(width * _scale, height * _scale, PenWidth, Filled);

        // The transform is saved and put back after drawing so that the translation does not carry
        // over to later drawing on g.
        Matrix trans = g.Transform;
        g.TranslateTransform(mkr.TransX * width, mkr.TransY * height);

        if (brush != null)
          g.FillPath(brush, gp, true);

        if (_pen != null)
          g.DrawPath(_pen, gp);

        g.Transform = trans;
        gp.Dispose();
      }
    }

    public override string ToString()
    {
      return MarkerId.ToString();
    }
  }
}
