using System;
using System.Collections;
using System.ComponentModel;

namespace Drareno.Collections
{

/// <summary> ListBase - collection of objects modelled as an ArrayList</summary>

public abstract class ListBase : CollectionBase
{

#region  Constructors

  /// <summary> basic constructor</summary>

  public ListBase()
  {
    // _list is the only backing store; every override here reads and writes it, so subclasses must
    // go through it too.
    _list = new ArrayList();
  }

  /// <summary> specify initial capacity</summary>

  public ListBase(int capacity)
  {
    _list = new ArrayList(capacity);
  }

  /// <summary> construct from ICollection</summary>

  public ListBase(ICollection val)
  {
    _list = new ArrayList(val.Count);
    // Capacity is pre-sized to the source count, so AddRange copies the elements without growing
    // the list.
    _list.AddRange(val);
  }

#endregion   // Constructors

#region  Properties

  /// <summary> implement IList interface method</summary>

  [Category("Collection")]
  public virtual bool IsFixedSize
  {
    get
    {
      return false;
    }
  }

  /// <summary> implement IList interface method</summary>

  [Category("Collection")]
  public virtual bool IsReadOnly
  {
    get
    {
      return false;
    }
  }

  /// <summary> CollectionBase abstract property</summary>

  protected override ICollection List
  {
    get
    {
      return _list;
    }
  }

#endregion   // Properties

#region  Methods

  /// <summary> implement IEnumerable interface method</summary>

  public override IEnumerator GetEnumerator() {
    return _list.GetEnumerator();
  }

  /// <summary> clear the collection</summary>

  protected override void ClearList()	{
    _list.Clear();
  }

  /// <summary> remove an element at the specified index</summary>

  public virtual void RemoveAt(int index) {
	// An index out of range is ignored silently rather than throwing, and no ItemRemoved event
	// fires for it.
	if (index >= 0 && index < _list.Count)
	  lock (this) {
	   // The element is read before removal so the event can carry the removed value.
	   object val = _list[index];
	   _list.RemoveAt(index);
	   // The event fires inside the lock, after the element is gone, so handlers see the shortened
	   // list.
	   FireChangedEvent(CollectionOpCode.ItemRemoved, val);
	  }
  }

#endregion   //  Methods

#region  Data members

  // the underlying list
  protected ArrayList _list;

#endregion   // Data members

} //  ListBase

}   // Drareno.Collections
