/*
 * Holds a marker choice and an X/Y offset. The id is kept in a MarkerProxy that resolves it to the
 * IMarker returned by Marker. The linear x axis, for example, draws that marker at its far end,
 * shifted by X and Y.
 */
using System;
using System.ComponentModel;
using Drareno.Collections;
using Drareno.Drawing;

namespace Drareno.Plotting
{
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class MarkerAttrib : AttribBase
  {
    private MarkerProxy _marker;
    private float       _posX, _posY;

    public MarkerAttrib()
    {
      // Id 0 with zero offsets is the state IsEmpty reports as empty.
      _marker = new MarkerProxy(0);
    }

    public MarkerAttrib(int m, float x, float y)
    {
      _marker = new MarkerProxy(m);
      _posX   = x;
      _posY   = y;
    }

    [Category("Content"),
    TypeConverter(typeof(Drareno.Drawing.Design.MarkerConverter))]
    public int Id
    {
      get
      {
        return _marker.Id;
      }

      set
      {
        _marker.Id = value;
      }
    }

    [Category("Content")]
    public IMarker Marker
    {
      get
      {
        return _marker.Marker;
      }
    }

    internal MarkerProxy Proxy
    {
      get
      {
        return _marker;
      }

      // Assigning a proxy here shares that instance, unlike Set, which copies only the id.
      set
      {
        _marker = value;
      }
    }

    [Category("Position")]
    public float X
    {
      get
      {
        return _posX;
      }

      set
      {
        _posX = value;
      }
    }

    [Category("Position")]
    public float Y
    {
      get
      {
        return _posY;
      }

      set
      {
        _posY = value;
      }
    }

    [Browsable(false)]
    public bool IsEmpty
    {
      get 
      {
        // Empty means marker id 0 with no offset, the default state.
        return _marker.Id==0 && _posX==0 && _posY==0;
      }
    }

    public void Set(MarkerAttrib a)
    {
      if (a!=null)
      {
        // Copies only the id into this object's own proxy, so the proxy is not shared with the
        // source.
        _marker.Id  = a._marker.Id;
        _posX = a._posX;
        _posY = a._posY;
      }
      else
      {
        _marker.Id  = 0;
        _posX = 0;
        _posY = 0;
      }
    }
    #region Object pverrides
    public override string ToString()
    {
      // The id is written as is; both offsets go through the base Format.
      return "id="+_marker.Id+"; x="+Format(_posX)+"; y="+Format(_posY);
    }
    #endregion
  }
}
