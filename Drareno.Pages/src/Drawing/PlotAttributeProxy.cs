/*
 * Lazy per-id cache over the shared PlotAttribContainer, plus the attribute record it hands out: a
 * pen, a peak flag and a marker held through a MarkerProxy. Lookups fill the sorted buffer on
 * first use, and ToString lists the cached ids in ascending order.
 */
namespace Drareno.Drawing
{
 using System.Text;
 using System.Collections;
 using System.ComponentModel;
 using System.Drawing;

 public class PlotAttribProxy
 {
  private IDictionary			_buffer = new SortedList();

  public PlotAttribProxy()
  {
  }

  public IDictionary Elements
  {
	get{return _buffer;}
  }

  public PlotAttrib GetPointAttrib(int id)
  {
	// Point and bad-point lookups share one buffer keyed by id. As in the container, point ids
	// are positive and bad-point ids negative, so an id of the other kind gives null.
	if(id <= 0) return null;
	PlotAttrib attr = _buffer[id] as PlotAttrib;
	
	// A null result from the container is stored but still fails this test, so the container is
	// asked again on the next call.
	if(attr == null)
	{
	  attr = PlotAttribContainer.Instance.GetPointAttrib(id);
	  _buffer[id] = attr;
	}

	return attr;
  }

  public PlotAttrib GetBadPointAttrib(int id)
  {
	if(id >= 0) return null;
	PlotAttrib attr = _buffer[id] as PlotAttrib;
	
	if(attr == null)
	{
	  attr = PlotAttribContainer.Instance.GetBadPointAttrib(id);
	  _buffer[id] = attr;
	}

	return attr;
  }

  public override string ToString()
  {
	StringBuilder sb = new StringBuilder();
	sb.Append("{ ");
	bool first = true;

	// Each key is unboxed as int, matching the int ids that the lookup methods store.
	foreach(int key in _buffer.Keys)
	{
	  if(!first) sb.Append(", ");
	  sb.Append(key);
	  first = false;
	}
	sb.Append(" }");

	return sb.ToString();
  }
 }

 [TypeConverter(typeof(ExpandableObjectConverter))]
 public class PlotAttrib : AttribBase
 {
  private MarkerProxy			_marker;
  private Pen					_pen;
  private bool					_peak;

  /// <summary>
  /// The default constructor leaves the marker proxy null. Id, Marker and ToString therefore need a
  /// proxy assigned through Proxy, Set or the other constructor first.
  /// </summary>
  public PlotAttrib()
  {
  }

  public PlotAttrib(Pen pen, int mrk, bool peak)
  {
	_pen = pen;
	_marker = new MarkerProxy(mrk);
	_peak = peak;
  }

  [
  TypeConverter(typeof(Drareno.Drawing.Design.PenConverter)),
  System.ComponentModel.Category("Drawing"),
  System.ComponentModel.Editor(typeof(Drareno.Drawing.Design.PenEditor), typeof(System.Drawing.Design.UITypeEditor))
  ]
  public Pen Pen
  { 
	get{return _pen;}

	set{_pen = value;}
  }

  [Category("Content")]
  public bool Peak
  { 
	get{return _peak;}

	set{_peak = value;}
  }

  [
  TypeConverter(typeof(Drareno.Drawing.Design.MarkerConverter)),
  System.ComponentModel.Category("Content")
  ]
  public int Id
  { 
	get{return _marker.Id;}

	set{_marker.Id = value;}
  }

  [System.ComponentModel.Category("Content")]
  public Drareno.Drawing.IMarker Marker
  { 
	get{return _marker.Marker;}
  }

  internal MarkerProxy Proxy
  {
	get{return _marker;}
	set{_marker = value;}
  }

  public void Set(PlotAttrib att)
  {
	if(att != null)
	{
	  // The marker proxy is shared, not copied, so a later Id change through either attribute
	  // shows in both. A null argument is ignored.
	  _marker = att._marker;
	  _peak = att._peak;
	  _pen = att._pen;
	}
  }

  public override string ToString()
  {
	return "pen=" + Format(_pen) + "; mark=" + _marker.Id + "; peak=" + _peak; 
  }
 }
}
