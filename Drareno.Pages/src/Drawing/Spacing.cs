/*
 * Holds four float margins and routes every write through IsValid. IsValid ignores NaN, clamps
 * negatives to zero and reports whether the stored value would actually change. The property
 * setters and Set overloads call the virtual Update hook only after a real change, so subclasses
 * hear about edits but not about writes that change nothing. All reads as the common value when
 * all four sides match and as NaN otherwise. Width and Height are the sums of opposite sides.
 */
using System;
using System.ComponentModel;

using Drareno.Util;

namespace Drareno.Drawing
{
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class Spacing
  {
    /// <summary>
    /// Start at 0 and stay non-negative, because every write path clamps through IsValid.
    /// </summary>
    float _top, _left, _right, _bottom;

    public Spacing()
    {     
    }

    public Spacing(float l, float r, float t, float b)
    {
      Set(l, r, t, b);
    }

    [Browsable(false)]
    public bool IsEmpty
    {
      get { if(_left == 0.0f && _right == 0.0f && _top == 0.0f && _bottom == 0.0f) return true; return false; }      
    } 

    public float Left
    {       
      get { return _left; }
      set { if(IsValid(ref value, _left)) { _left = value;  Update(); } }
    }

    public float Right
    {       
      get { return _right; }
      set { if(IsValid(ref value, _right)) { _right = value; Update(); } }
    }    

    public float Top
    {       
      get { return _top; }
      set { if(IsValid(ref value, _top)) { _top = value; Update(); } }
    }    

    public float Bottom
    {      
      get { return _bottom; }
      set { if(IsValid(ref value, _bottom)) { _bottom = value; Update(); } }
    }

    public float All
    {      
        // Example: 2,2,2,2 gives 2; 2,2,2,3 gives NaN.
        get { if ((_left == _right)&&(_right == _top)&&(_top == _bottom)) return _left; return Single.NaN; }
        // Compared against All, a mixed state (NaN) always counts as a change. Setting All = 5 on
        // 1,2,3,4 writes 5 to every side, NaN input is ignored, and -3 becomes 0.
        set { if(IsValid(ref value, All)){  _left = _right = _top = _bottom = value;  Update();} }
	}

    public float Width { get { return _left + _right; } }

    public float Height { get { return _top + _bottom; } }

    /// <summary>
    /// Clamps val in place to at least 0 and returns true only if the clamped value differs from
    /// orig; NaN returns false and leaves val untouched. Example: val=-2, orig=0 gives val=0 and
    /// false; val=-2, orig=1 gives val=0 and true.
    /// </summary>
    private bool IsValid(ref float val, float orig)
    {
      if(!Single.IsNaN(val))
      {
        val = System.Math.Max(0.0f, val); // non-negative!!  
        return !(orig == val);
      }
      return false;
    }

    /// <summary>
    /// Change hook; empty here, so a plain Spacing has no side effects.
    /// </summary>
    protected virtual void Update() { }

    public void Set(Spacing s)
    {
      float val = 0.0f;
      bool modified = false;

      if(s != null)
      {       
        val = s.Left;
        if(IsValid(ref val, _left))
        { 
          _left = val;
          modified = true;
        }
        val = s.Right;
        if(IsValid(ref val, _right))
        { 
          _right = val;
          modified = true;
        }
        val = s.Top;
        if(IsValid(ref val, _top))
        { 
          _top = val; 
          modified = true;
        }
        val = s.Bottom;
        if(IsValid(ref val, _bottom))
        { 
          _bottom = val;
          modified = true;
        }
      }
      else
      {
        // A null source means all sides zero: if All is already 0 nothing changes, otherwise the
        // All setter writes 0 to every side.
        if(IsValid(ref val, All))
        {
          All = val;
          modified = true;
        }
      }

      if(modified) Update();      
    }
    
    /// <summary>
    /// Each side is checked on its own, so a NaN argument leaves that side as it was while the
    /// others still update.
    /// </summary>
    public void Set(float left, float right, float top, float bottom)
    {
      bool modified = false;
      if(IsValid(ref left, _left))
      { 
        _left = left;
        modified = true;
      }
      if(IsValid(ref right, _right))
      { 
        _right = right;
        modified = true;
      }
      if(IsValid(ref top, _top))
      { 
        _top = top;
        modified = true;
      }
      if(IsValid(ref bottom, _bottom))
      { 
        _bottom = bottom;
        modified = true;
      }

      if(modified) Update();
    }
    
    /// <summary>
    /// info is dereferenced without a null check, so callers must pass a PaperInfo.
    /// </summary>
    public void Set(PaperInfo info)
    {
        float val = 0.0f;
        bool modif = false;

        val = info.LeftMargin;
        if (IsValid(ref val, _left))
        {
            _left = val;
            modif = true;
        }

        val = info.RightMargin;
        if (IsValid(ref val, _right))
        {
            _right = val;
           modif = true;
        }

        val = info.TopMargin;
        if (IsValid(ref val, _top))
        {
            _top = val;
            modif = true;
        }

        val = info.BottomMargin;
        if (IsValid(ref val, _bottom))
        {
            _bottom = val;
            modif = true;
        }

        if (modif) Update();
    }

    public override string ToString()
    {
      return "l="+_left+ "; r="+_right+"; t="+_top+"; b="+_bottom;
    }

  }
}
