/*
 * Base for one row or column of a table that is also a collection of its table items. Setting a
 * border pen locks the owning table, changes the default item, then fires an ItemChanged event
 * carrying this entry's Index. Subclasses supply Count, the indexer, Items, Index and enumeration,
 * which CopyTo and Description build on.
 */
using Drareno.Drawing.Design;
using Drareno.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System;

namespace Drareno.Collections {

[
 TypeConverter(typeof(CollectionConverter)),
 DefaultProperty("Items")
]
public abstract class TableEntry 
  : TableEntryBase, 
    ITableItemCollection,
    IFullAlignable {

  /// <summary>
  /// Keeps the owning table for locking and event firing; Color.Empty leaves the text color unset.
  /// </summary>
  public TableEntry(TableBase t) {
    _table = t;
    TextColor = Color.Empty;
  }

  public override void Dispose() {
    _table = null;
    _brush = null;
    base.Dispose();
  }

  // accessor methods

  [Category("Drawing")]
  [TypeConverter(typeof(BrushConverter))]
  [Editor(typeof(BrushEditor), typeof(UITypeEditor))]
  public Brush Brush {
    get {return _brush;}
    set {_brush = value;}
  }

  [
   Category("Collection"),
   Browsable(false)
  ]
  public bool IsSynchronized {
    get {return false;}
  }

  [
   Category("Collection"),
   Browsable(false)
  ]
  public object SyncRoot {
    // The entry itself is the sync object, and IsSynchronized is false, so callers must lock it
    // themselves.
    get {return this;}
  }

  //-------- ITableItem implementation --------

  [Category("Drawing")]
  [TypeConverter(typeof(PenConverter))]
  [Editor(typeof(PenEditor), typeof(UITypeEditor))]
  public Pen HorBorderPen {
    get {return _defTableItem.HorBorderPen;}
    set {
      // The table lock serializes this change with other writers; LockEventLevel comes before the
      // change and FireTableEvent after it, reporting ItemChanged for this entry's Index.
      lock (_table) {
        LockEventLevel();
        _defTableItem.HorBorderPen = value;
        FireTableEvent();
      }
    }
  }

  [Category("Drawing")]
  [TypeConverter(typeof(PenConverter))]
  [Editor(typeof(PenEditor), typeof(UITypeEditor))]
  public Pen VertBorderPen {
    get {return _defTableItem.VertBorderPen;}
    set {
      lock (_table) {
        LockEventLevel();
        _defTableItem.VertBorderPen = value;
        FireTableEvent();
      }
    }
  }

  [Category("Alias")]
  public override string AliasId {
    // Appends the position, so an entry at Index 2 gives the base id followed by " 2".
    get {return base.AliasId + " " + Index;}
  }

  // clone object
  public override void Set(object orig) {
    // Unless orig is a TableEntry nothing is copied, not even base state; the brush reference is
    // shared, not duplicated.
    TableEntry e = orig as TableEntry;
    if (e != null) {
      base.Set(orig);
      _brush = e._brush;
    }
  }

  // locks

  internal override void LockEventLevel() {
    _table.LockEventLevel(EventLevel.RowOrColumn);
  }

  // event firing

  public override void FireTableEvent() {
    _table.FireTableEvent(this, EventLevel.RowOrColumn,
       TableEventArgs.OpCode.ItemChanged, Index);
  }

  //-------- ITableItemCollection implementation --------

  public void CopyTo(Array array, int index) {
    // Copies this[0] to this[Count-1] into array starting at index, e.g. index 3 and Count 2 fill
    // slots 3 and 4.
    for (int i = 0; i < Count; ++i) {
      array.SetValue(this[i], index + i);
    }
  }

  [Category("Collection")]
  public abstract int Count { 
    get;
  }

  [Category("Elements")]
  public abstract ITableItemCollection Items {
    get;
  }

  public abstract TableItem this[int i] {
    get;
    set;
  }

  [
   Category("Position")
  ]
  public abstract int Index {
    get;
  }

  public abstract IEnumerator GetEnumerator();

  // accessor methods

  public string Description {
    get {
      // Index is zero-based, so the entry at Index 0 reads as its type name followed by "[1]".
      return GetType().Name + "[" + (Index + 1) + "]";
    }
  }

  // member fields

  protected TableBase _table;  // refers to owning table
  protected Brush     _brush;

}

}
