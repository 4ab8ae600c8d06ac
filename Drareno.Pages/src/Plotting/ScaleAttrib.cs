/*
 * Expandable attribute holding a unify flag and a position. UnifiedPosition turns the position
 * into a fraction only when unify is set (25 gives 0.25) and returns -1 otherwise.
 */
using System;
using System.ComponentModel;
using Drareno.Drawing;
using Design=Drareno.Drawing.Design;
using Drareno.Plotting;
namespace Drareno.Plotting
{
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class ScaleAttrib : AttribBase
  {
    private bool       _unify;
    private float       _pos;

    public ScaleAttrib()
    {
      _unify = false;
      _pos   = -1;
    }

    public ScaleAttrib(bool u, float p)
    {
      _unify = u;
      _pos = p;
    }

    [Category("Content")]
    public bool Unify
    {
      get
      {
        return _unify;
      }

      set
      {
        _unify = value;
      }
    }

    [Category("Content")]
    public float Position
    {
      get
      {
        return _pos;
      }
      set
      {
        _pos = value;
      }
    }

    [Browsable(false)]
    public float UnifiedPosition
    {
      get
      {
        return _unify ? 0.01f*_pos : -1;
      }
    }

    [Browsable(false)]
    public bool IsEmpty
    {
      get 
      {
        // IsEmpty matches only the default state of the parameterless constructor: not unified and
        // position -1.
        return !_unify && _pos==-1;
      }
    }

    public void Set(ScaleAttrib a)
    {
      if (a!=null)
      {
        _unify = a._unify;
        _pos   = a._pos;
      }
      else
      {
        _unify = false;
        // Set(null) resets the position to 0 rather than -1, so the result does not count as
        // IsEmpty.
        _pos   = 0;
      }
    }
    #region Object pverrides
    public override string ToString()
    {
      return "unify="+_unify+"; pos="+Format(_pos);
    }
    #endregion
  }
}
