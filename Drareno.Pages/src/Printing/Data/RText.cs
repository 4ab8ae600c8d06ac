/*
 * Text frame data on top of RFrameBase, plus typed ArrayList wrappers for fields, entries,
 * evaluations and lines. Clear and Set raise a single OnChanged for a whole batch of changes by
 * means of the Changing flag.
 */
using System;
using System.Collections;

namespace Drareno.Printing.Data
{
  public class RText : RFrameBase {
    private string _content;

    public RText()
    {
      Reset();
    }
    public RText(RText orig) : base(orig)
    {
      SetIntern(orig);
    }

    public string Content {
      get { return _content; }
      set { _content = value; }
    }
    public override RData Copy()
    {
      return new RText(this);
    }
    public override void Clear()
    {
      // Remembers whether a batch was already open; only the outermost call closes it and raises
      // the event, so a nested call raises nothing.
      bool old = Changing;
      Changing = true;
      base.Clear();
      Reset();
      if (!old) {
        Changing = false;
        OnChanged(this);
      }
    }

    private void Reset()
    {
      Content = null;
    }

    private void SetIntern(RText orig)
    {
      Content = orig.Content;
    }
    public override void Set(object orig)
    {
      RText orig2 = orig as RText;
      // Arguments that are not RText are ignored entirely, and base.Set is skipped as well.
      if (orig2 != null) {
        bool old = Changing;
        Changing = true;
        base.Set(orig);
        SetIntern(orig2);
        if (!old) {
          Changing = false;
          OnChanged(this);
        }
      }
    }
    public override string ToString()
    {
      return "[Text] " + Name + "\"" + Label + '"';
    }
  }

  public class FieldList : ArrayList, IFieldCollection {
    new public RField this[int index] {
      // The "as" cast returns null for an element of another type instead of throwing.
      get { return base[index] as RField; }
      set { base[index] = value; }
    }
    public FieldList() 
    { 
    }
  }
  public class EntryList : ArrayList, IEntryCollection
  {
    new public REntry this[int index] {
      get { return base[index] as REntry; }
      set { base[index] = value; }
    }
    public int MaxOrder {
      get {
        // Starting at 0 means an empty list, or one where every order is negative, gives 0.
        int res = 0;
        foreach (REntry it in this) {
          res = Math.Max(res, it.Order);
        }
        return res;
      }
    }
    public REntry LookupById(string id)
    {
      // Returns the first entry whose Id matches, or null when none does.
      foreach (REntry it in this) {
        if (it.Id == id)
          return it;
      }
      return null;
	}
  }
  public class EvaluationList : ArrayList, IEvaluationCollection
  {
    new public REvaluation this[int index] {
      get { return base[index] as REvaluation; }
      set { base[index] = value; }
    }
  }
  public class LineList : ArrayList, ILineCollection
  {
    new public string this[int index] {
      get { return base[index] as string; }
      set { base[index] = value; }
    }
  }
}
