/*
 * Holds a workpiece's list of REntry items on top of RData and raises Changed when the entries or
 * data change. Operations touching several entries first set the inherited Changing flag, which
 * suppresses the per-entry OnChanged calls. Afterwards they restore the flag and raise one event,
 * but only if no outer operation was already batching. Entries are matched by Equals: adding an
 * equal entry replaces the stored one and takes its Order. Parent points to this workpiece while
 * an entry is in the list. GetAliases exposes the name and fields as alias values.
 */
using System;
using System.Collections;
using Drareno.Alias;
using Drareno.Drawing;

namespace Drareno.Printing.Data
{
    /// <summary>
    /// 材料に対応するデータ\nRepresents a Workpiece.
    /// </summary>
    public class RWorkpiece : RData
    {
        private EntryList _entries;

        /// <summary>
        /// デフォルトコンストラクタ\nDefault constructor.
        /// </summary>
        public RWorkpiece() : base()
        {
            _entries = new EntryList();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="orig"></param>
        public RWorkpiece(RWorkpiece orig) : base(orig)
        {
            // The list is created before SetIntern so that orig's entries are copied into it as
            // new objects, not shared.
            _entries = new EntryList();
            SetIntern(orig);
        }

        /// <summary>
        /// Occurs when the stored value is changed or a member object is changed.\n
        /// ハンドルの値または含んでいるオブジェクトが変更されたときに発生します。
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// 設定項目\nThe setting items.
        /// </summary>
        public IEntryCollection Entries
        {
            get { return _entries; }
        }

        public bool EntriesEmpty
        {
            // True when the list holds no entries.
            get { return _entries.Count<1; }
        }

        public int MaxOrder
        {
            get
            {
                // Starting at 0 means an empty list, or one with only negative orders, yields 0.
                // For orders 3, 7 and 5 the result is 7.
                int m = 0;
                foreach (REntry e in _entries)
                {
                    if (m<e.Order)
                        m = e.Order;
                }
                return m;
            }
        }

        public void Sort()
        {
            // The list is sorted first, then each entry sorts its own contents.
            _entries.Sort();
            foreach (REntry e in _entries)
            {
                e.Sort();
            }
        }

        internal override void OnChanged(object source)
        {
            // Nothing is raised while a batch operation has Changing set, or when no handler is
            // attached.
            if (Changed!=null && !Changing)
            {
                Changed(source, EventArgs.Empty);
            }
        }

        internal void SetEntries(ICollection elts)
        {
            // The previous flag is kept so that a call nested inside Set or the copy constructor
            // leaves the event to the outer caller.
            bool changing = Changing;
            Changing = true;
            if (elts!=null)
            {
                foreach (REntry elt in elts)
                {
                    // Existing entries are not cleared first. A copy equal to a present entry
                    // replaces it through AddEntry; other copies are appended.
                    AddEntry(elt.Copy() as REntry);
                }
            }
            // When this is the outermost call, Changed is raised even if elts was null or empty.
            if (!changing)
            {
                Changing = false;
                OnChanged(this);
            }
        }

        #region RData メンバ

        public override RData Copy()
        {
            return new RWorkpiece(this);
        }

        private void SetIntern(RWorkpiece orig)
        {
            SetEntries(orig.Entries);
        }

        public override void Set(object orig)
        {
            // An argument that is not an RWorkpiece is ignored without any change or event.
            RWorkpiece ent = orig as RWorkpiece;
            if (ent!=null)
            {
                bool changing = Changing;
                Changing = true;
                base.Set(orig);
                SetIntern(ent);
                if (!changing)
                {
                    Changing = false;
                    OnChanged(this);
                }
            }
        }
        public override void Clear()
        {
            bool changed = Changing;
            Changing = true;
            base.Clear();
            // The loop runs backwards because RemoveEntry shrinks the list while it is walked.
            // Each entry is cleared before it is detached.
            for (int i = _entries.Count-1; i>=0; --i)
            {
                REntry e = _entries[i];
                e.Clear();
                RemoveEntry(e);
            }
            if (!changed)
            {
                Changing = false;
                OnChanged(this);
            }
        }
        public void ClearAllPageBreaks()
        {
            bool done = false;
            bool changing = Changing;
            Changing = true;
            // Page breaks are removed directly, not through RemoveEntry. The single event below
            // fires only if at least one was removed.
            for (int i = _entries.Count-1; i>=0; --i)
            {
                RPageBreak p = _entries[i] as RPageBreak;
                if (p!=null)
                {
                    _entries.RemoveAt(i);
                    done = true;
                }
            }
            Changing = changing;
            if (done && !changing)
            {
                OnChanged(this);
            }
        }
        #endregion

        #region エントリの属性
        /// <summary>
        /// インデックスの取得\nConform to IEntryStorage.IndexOfEntry
        /// </summary>
        /// <param name="elt">要素</param>
        /// <returns>要素のインデックス\nIndex of the entry.</returns>
        public int GetEntryIndex(REntry elt)
        {
            return _entries.IndexOf(elt);
        }

        /// <summary>
        /// 要素の検索\nConform to IEntryStorage.LookupEntry
        /// </summary>
        /// <param name="entry">要素</param>
        /// <returns>一致した要素</returns>
        public REntry LookupEntry(REntry entry)
        {
            // A null argument, or no equal entry, returns null. Otherwise it returns the first
            // stored entry that Equals the argument.
            if (entry!=null)
            {
                foreach (REntry e in _entries)
                {
                    if (e.Equals(entry))
                        return e;
                }
            }
            return null;
        }
        /// <summary>
        /// 要素の追加\nConform to IEntryStorage.AddEntry
        /// </summary>
        /// <param name="elt">要素</param>
        public void AddEntry(REntry elt)
        {
            if (elt!=null)
            {
                REntry entry = LookupEntry(elt);
                if (entry!=null)
                {
                    // The replacing entry keeps the old entry's Order but is appended at the end
                    // of the list.
                    elt.Order = entry.Order;
                    _entries.Remove(entry);
                    entry.Parent = null;
                }
                _entries.Add(elt);
                elt.Parent = this;
                OnChanged(elt);
            }
        }
        /// <summary>
        /// 要素の削除\nConform to IEntryStorage.RemoveEntry
        /// </summary>
        /// <param name="elt">要素</param>
        public void RemoveEntry(REntry elt)
        {
            // The stored entry that is removed may be a different instance from elt, as long as it
            // is equal to it.
            REntry entry = LookupEntry(elt);
            if (entry!=null)
            {
                _entries.Remove(entry);
                entry.Parent = null;
                OnChanged(entry);
            }
        }
        #endregion
		
        #region IAliasCollection メンバ

        public ICollection GetAliases()
        {
            ArrayList alias = new ArrayList();
            // The first alias carries the inherited Name. One alias follows per field, keyed by
            // WkP plus its descriptor, with its comment and value.
            alias.Add(
            new AliasDummy("Name", "Wkp$_", new StringRef(Name))
            );
            foreach (RField fld in Fields)
            {
                StringRef value = new StringRef(fld.Value);
                alias.Add(new AliasDummy(
                    fld.Comment, "WkP"+fld.Descriptor, value));
            }
            return alias;
        }

        #endregion

        public override string ToString()
        {
            return "[Workpiece] "+Name;
        }
    }
}
