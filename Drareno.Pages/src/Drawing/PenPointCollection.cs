/*
 * Point list for plots that can be marked closed. PlotPointCollection stores each point once and
 * raises change events on edits. When it is closed with two or more points, Count, the indexer and
 * enumeration wrap around so the first point repeats at the end. PlotPointsRef carries the list
 * and flag out through AliasValue and back in through its setter.
 */
namespace Drareno.Drawing
{
 using System;
 using System.Collections;
 using System.ComponentModel;
 using System.Drawing.Design;

 using Drareno.Alias;
 using Drareno.Collections;

 public class PlotPointsRef : IDataRef
 {
  private IList					_list;
  private bool					_closed;

  public PlotPointsRef()
  {
	_list = new ArrayList();
	_closed = false;
  }

  internal PlotPointsRef(PlotPointCollection ppc)
  {
	// Keeps the collection's own list object, so later edits to the collection show through this
	// reference.
	_list = ppc.List;
	_closed = ppc.Closed;
  }

  public bool Closed
  {
	get{return _closed;}
	set{_closed = value;}
  }

  public IList List
  {
	get{return _list;}
  }
 }

 [TypeConverter(typeof(ExpandableObjectConverter))]
 public class PlotPointCollection : ListBase, IList, IAliasLeaf
 {
  private bool				_closed;
  private string				_aliasKey;

  public PlotPointCollection() : this(false){}

  public PlotPointCollection(bool closed)
  {
	_closed = closed;
  }

  internal IList List
  {
	get{return _list;}
  }

  public PlotPoint this[int index]
  {
	// Indexes wrap modulo the stored count. For example, with three points and Closed set, Count
	// is 4 and index 3 maps to 0. An empty list makes the modulo divide by zero.
	get{return _list[index % _list.Count] as PlotPoint;}
	set
	{
	  _list[index % _list.Count] = value;
	  FireChangedEvent(CollectionOpCode.ItemChanged, value);
	}
  }

  public bool Closed
  {
	get{return _closed;}
	set{_closed = value;}
  }

  public override int Count
  {
	get
	{
	  if(_closed && _list.Count > 1) return _list.Count + 1;
	  else return _list.Count;
	}
  }

  public void Set(PlotPointCollection ppc)
  {
	_aliasKey = ppc._aliasKey;
	_closed = ppc._closed;
	_list.Clear();
	_list.AddRange(ppc._list);
  }

  public int Add(PlotPoint pt)
  {
	int i = -1;

	// Null points and points already present are skipped; these return -1 and raise no event.
	if(pt != null && !_list.Contains(pt))
	{
	  i = _list.Add(pt);
	  FireChangedEvent(CollectionOpCode.ItemAdded, pt);
	}

	return i;
  }

  public override string ToString()
  {
	return "[PlotPoints] count=" + Count;
  }

  public bool Contains(PlotPoint pt)
  {
	return _list.Contains(pt);
  }

  public void Insert(int index, PlotPoint pt)
  {
	if(pt != null)
	{
	  _list.Insert(index, pt);
	  FireChangedEvent(CollectionOpCode.ItemAdded, pt);
	}
  }

  public void Remove(PlotPoint pt)
  {
	if(pt != null && _list.Contains(pt))
	{
	  _list.Remove(pt);
	  FireChangedEvent(CollectionOpCode.ItemRemoved, pt);
	}
  }

  public override IEnumerator GetEnumerator()
  {
	return new PtCollEnumerator(this);
  }

  class PtCollEnumerator : IEnumerator
  {
   private PlotPointCollection _coll;
   private int _index;

   internal PtCollEnumerator(PlotPointCollection c)
   {
	_coll = c;
	_index = -1;
   }

   public object Current
   {
	get{return (_index < 0 || _index >= _coll.Count) ? null : _coll[_index];}
   }

   public bool MoveNext()
   {
	_index++;
	return _index < _coll.Count;
   }

   public void Reset()
   {
	_index = -1;
   }
  }

  object IList.this[int index]
  {
	get{return this[index];}
	set{this[index] = value as PlotPoint;}
  }

  int IList.Add(object obj)
  {
	return Add(obj as PlotPoint);
  }

  bool IList.Contains(object obj)
  {
	return _list.Contains(obj);
  }

  int IList.IndexOf(object obj)
  {
	return _list.IndexOf(obj);
  }

  void IList.Insert(int index, object obj)
  {
	// Wraps the index by the stored count, so with three points an index of 3 becomes 0 and the
	// point goes to the front.
	Insert((_list.Count > 0) ? index % _list.Count : index, obj as PlotPoint);
  }

  void IList.Remove(object obj)
  {
	Remove(obj as PlotPoint);
  }

  public string AliasId
  {
	get{return "[" + GetType().Name + "]";}
  }

  public string AliasKey
  {
	get{return _aliasKey;}
	set{_aliasKey = value;}
  }

  public object AliasValue
  {
	get{return new PlotPointsRef(this);}
	set
	{
	  PlotPointsRef pr = value as PlotPointsRef;
	  if(pr != null)
	  {
	   _closed = pr.Closed;
	   // The items are copied first because pr may come from this collection's own getter and
	   // share its list; clearing that list before copying would lose every point. No change
	   // events are raised here.
	   ArrayList items = new ArrayList(pr.List);
	   _list.Clear();
	   _list.AddRange(items);
	  }
	}
  }
 }
}
