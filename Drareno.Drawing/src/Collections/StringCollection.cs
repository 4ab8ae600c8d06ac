using System;
using System.Collections;

namespace Drareno.Collections
{

/// <summary> StringCollection - a list of strings (folders, file extensions, ...); with
/// IgnoreCase the list looks strings up regardless of case.</summary>

public class StringCollection : ListBase, IList
{

#region  Constructors

  /// <summary> basic constructor</summary>

  public StringCollection()
  {
  }

  /// <summary> specify whether lookups ignore case</summary>

  public StringCollection(bool ignoreCase)
  {
    _ignoreCase = ignoreCase;
  }

#endregion   // Constructors

#region  Properties

  /// <summary> whether lookups ignore case</summary>

  public bool IgnoreCase
  {
    get { return _ignoreCase; }
    set { _ignoreCase = value; }
  }

  /// <summary> the string at index</summary>

  public string this[int index]
  {
    get { return (string) _list[index]; }
    set {
      lock (this) {
        _list[index] = value;
        FireChangedEvent(CollectionOpCode.ItemChanged, value);
      }
    }
  }

#endregion   // Properties

#region  Methods

  /// <summary> append a string</summary>

  public int Add(string s) {
    lock (this) {
      int i = _list.Add(s);
      FireChangedEvent(CollectionOpCode.ItemAdded, s);
      return i;
    }
  }

  /// <summary> insert a string at index</summary>

  public void Insert(int index, string s) {
    lock (this) {
      _list.Insert(index, s);
      FireChangedEvent(CollectionOpCode.ItemAdded, s);
    }
  }

  /// <summary> put a string in front of the others</summary>

  public void Prepend(string s) {
    Insert(0, s);
  }

  /// <summary> put a string behind the others</summary>

  public void Append(string s) {
    Add(s);
  }

  /// <summary> index of the string, compared with IgnoreCase; -1 if missing</summary>

  public int IndexOf(string s) {
    return IndexOf(s, _ignoreCase);
  }

  /// <summary> whether the list holds the string in any case</summary>

  public bool ContainsIgnoreCase(string s) {
    return IndexOf(s, true) >= 0;
  }

  /// <summary> remove the string, compared with IgnoreCase</summary>

  public void Remove(string s) {
    RemoveAt(IndexOf(s));
  }

  private int IndexOf(string s, bool ignoreCase) {
    for (int i = 0; i < _list.Count; ++i) {
      if (String.Compare((string) _list[i], s, ignoreCase) == 0)
        return i;
    }
    return -1;
  }

#endregion   //  Methods

#region  IList

  object IList.this[int index]
  {
    get { return this[index]; }
    set { this[index] = (string) value; }
  }

  int IList.Add(object val) {
    return Add((string) val);
  }

  bool IList.Contains(object val) {
    return IndexOf(val as string) >= 0;
  }

  int IList.IndexOf(object val) {
    return IndexOf(val as string);
  }

  void IList.Insert(int index, object val) {
    Insert(index, (string) val);
  }

  void IList.Remove(object val) {
    Remove(val as string);
  }

#endregion   // IList

#region  Data members

  private bool _ignoreCase;

#endregion   // Data members

} //  StringCollection

}   // Drareno.Collections
