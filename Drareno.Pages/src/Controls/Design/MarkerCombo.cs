/*
 * Combo box listing the markers of the shared marker container, one line per key in the form "key:
 * family; w=width; h=height; pen=pen[; filled]". Init rebuilds the item list and the parallel
 * _keys list together, so item i shows the marker under _keys[i]. Valid parses typed text back
 * into a marker, registers it if its key is free, and selects the item by key.
 */
using System;
using System.Collections;
using System.Text;
using Drareno.Drawing;
using Drareno.Shapes;
using Drareno.Plotting;
using Drareno.Services;
using Drareno.Services.Drawing;
using Drareno.Util;

namespace Drareno.Controls.Design {

public class MarkerCombo : ContainerCombo {

  public MarkerCombo() {}

  // "key: MarkerFamily; w=width; h=height; pen=pen; filled"

  public int MarkerId {
    get {return (int) _keys[SelectedIndex];}
    // An unknown key selects the first item, because LookupIndex falls back to 0.
    set {SelectedIndex = LookupIndex(value);}
  }

  protected override bool Valid {
    get {
      int key = ExtractKey(Text);
      bool valid = false;
      if (key != int.MinValue) {
        IMarker shape = Get(Text);
        valid = shape != null;
        if (valid) {
	  // A marker already under this key is kept as is; only a new key adds the parsed marker and
	  // rebuilds the items.
	  if (_markers[key] == null) {
	    _markers[key] = shape;
	    Init();
	  }
	  MarkerId = key;
	} else {
	  // An unparsable description selects the item for key 0, or the first item if key 0 is
	  // absent.
	  MarkerId = 0;
	}
      }
      return valid;
    }
  }

  protected override void Init() {
    _keys.Clear();
    Items.Clear();
    foreach (int key in _markers.GetKeyList()) {
      _keys.Add(key);
      Items.Add(ToName(key, _markers[key]));
    }
  }

  // private stuff

  private int LookupIndex(int key) {
    int i = 0;
    foreach (int val in _keys) {
      if (val == key) return i;
      ++i;
    }
    return 0;
  }

  private string ToName(int key, IMarker shape) {
    StringBuilder b = new StringBuilder();
    b.Append(key);
    b.Append(": ");
    b.Append(shape.MarkerId);
    b.Append("; w=");
    b.Append(Strings.Format(shape.Width));
    b.Append("; h=");
    b.Append(Strings.Format(shape.Height));
    b.Append("; pen=");
    if (shape.Pen != null) {
      b.Append(PenContainer.Instance.ToName(shape.Pen));
    } else b.Append("null");
    if (shape.Filled) b.Append("; filled");
    return b.ToString();
  }

  private int ExtractKey(string name) {
    int key = int.MinValue;
    try {
      int k = name.IndexOf(':');
      // Text without ':' returns int.MinValue silently; a non-numeric prefix is logged and also
      // yields int.MinValue.
      if (k >= 0) key = int.Parse(name.Substring(0, k));
    } catch (Exception e) {
      Logger.LogError(this, "ExtractKey", "Unable to extract marker key", e);
    }
    return key;
  }

  private IMarker Get(string name) {
    IMarker m = null;
    if (name != null) {
      try {
        int k = name.IndexOf(':');
        if (k >= 0) name = name.Substring(k + 1);
        name = name.Trim();
        // Fields are read by position, not by name, after RemovePrefix drops any "name=": for "5:
        // <family>; w=8; h=6" width is 8 and height 6, with no pen and unfilled, while a fifth
        // field of any text sets filled.
        string[] arg = name.Split(';');
        MarkerId family = 0;
        // Width and height default to 10 when their fields are missing.
        float width = 10, height = 10;
        System.Drawing.Pen pen = null;
        bool filled = false;
	if (arg.Length >= 1) family = (MarkerId) Enum.Parse(typeof(MarkerId), RemovePrefix(arg[0]));
	if (arg.Length >= 2) width  = Strings.ParseFloat(RemovePrefix(arg[1]));
	if (arg.Length >= 3) height = Strings.ParseFloat(RemovePrefix(arg[2]));
	if (arg.Length >= 4) pen    = _pens.Get(RemovePrefix(arg[3]));
	if (arg.Length >= 5) filled = true;
	m = new DMarkerShape(0,0, width, height, family);
        m.Pen = pen;
	m.Filled = filled;
      } catch (Exception e) {
        Logger.LogError(this, "Get", "Unable to parse marker description", e);
      }
    }
    return m;
  }

  private string RemovePrefix(string arg) {
    int k = arg.IndexOf('=');
    if (k >= 0 && k < arg.Length) arg = arg.Substring(k + 1);
    return arg.Trim();
  }

  private IMarkerService _markers = MarkerContainer.Instance;
  private IPenService    _pens = PenContainer.Instance;
  private ArrayList      _keys = new ArrayList();
}

}
