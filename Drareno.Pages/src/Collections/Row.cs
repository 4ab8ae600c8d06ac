/*
 * Holds one table row as a list of TableItem cells, one per column of the owning table, and passes
 * each cell's Changed event on to the table as a table event that carries the cell's column. The
 * table drives the row through Resize, Insert and Remove when columns change. These create or
 * remove cells and keep each cell's subscription to OnItemChanged in step; Dispose also drops
 * every subscription. Each cell holds its own table, row and column context, and Update rewrites
 * it after the list shifts. Cell replacement and event forwarding lock on the table object, so all
 * rows of one table share that lock.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using Drareno.Drawing;
using Drareno.Drawing.Design;
using Drareno.Collections;

namespace Drareno.Collections
{
    /// <summary>
    /// A row in a table
    /// </summary>
    public class Row : TableEntry, IAssignable
    {
        /// <summary>
        /// Creates one cell for each current column of the table. Each cell gets the table, the row
        /// index passed in and its column number, and is subscribed so its changes reach
        /// OnItemChanged.
        /// </summary>
        internal Row(TableBase t, int index) : base(t)
        {
            _height = 0;
            int c = _table.ColumnCount;
            _items = new TableItemList(c, index);
            for(int i=0; i<c; i++)
            {
                TableItem it = new TableItem();
                it.SetContext(t, index, i);
                it.Changed += new CollectionEvent(OnItemChanged);
                _items.Add(it);
            }
        }

        /// <summary>
        /// Freigeben und zum Löschen vorbereiten
        /// </summary>
        public override void Dispose()
        {
            // Cells are detached from the table and unsubscribed before they are disposed, so a
            // disposed cell no longer raises events into this row. _items is left null, so the row
            // is not usable after this.
            if(_items != null)
            {
                foreach(TableItem o in _items)
                {
                    o.SetContext(null, 0, 0);
                    // Removing a newly built delegate works because delegates compare equal by
                    // target and method.
                    o.Changed -= new CollectionEvent(OnItemChanged);
                    o.Dispose();
                }
                _items.Clear();
                _items = null;
            }
            base.Dispose();
        }

        /// <summary>
        /// Alle Zellen
        /// </summary>
        [Category("Elements")]
        [Editor(typeof(CollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public override ITableItemCollection Items
        {
            get
            {
                return _items;
            }
        }

        /// <summary>
        /// Anzahl der Items
        /// </summary>
        public override int Count
        {
            get 
            { 
                // The count is the table's column count, not the length of _items, so it relies on
                // Resize keeping the list length in step with the table.
                return _table.ColumnCount; 
            }
        }

        /// <summary>
        /// Index im Table
        /// </summary>
        public override int Index
        {
            get
            {
                // The position is not cached. It is looked up in the table on each read, so it
                // follows the current row order.
                return _table.RowIndex(this);
            }
        }

        /// <summary>
        /// Item an position i
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public override TableItem this[int i]
        {
            get { return _items[i]; }
            set 
            { 
                // Under the table lock, the Changed subscription moves from the old cell to the
                // new one. A row-level ItemChanged event carrying the column index is then raised.
                // A null value is accepted and leaves the slot without a subscription.
                lock(_table)
                {
                    LockEventLevel();
                    if(this[i] != null)
                        this[i].Changed -= new CollectionEvent(OnItemChanged);
                    _items[i] = value;
                    if(this[i] != null)
                        this[i].Changed += new CollectionEvent(OnItemChanged);
                    _table.FireTableEvent(this, EventLevel.RowOrColumn, TableEventArgs.OpCode.ItemChanged, i);
                }
            }
        }

        /// <summary>
        /// Die Höhe der Reihe
        /// </summary>
        [Editor(typeof(Drareno.Collections.Design.SliderEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Size")]
        public float Height
        {
            get { return _height; }
            // The table normalises the value before it is stored, so reading Height back may not
            // return the assigned number.
            set { _height = _table.NormSize(value); }
        }

        /// <summary>
        /// IAlias mit Elementen
        /// </summary>
        public override System.Collections.ICollection AliasElements
        {
            get 
            { 
                return this.Items; 
            }
        }

        /// <summary>
        /// Alle Zellen der Reihe an die richtige Position bringen
        /// nach einer Änderung
        /// </summary>
        public void Update()
        {
            // Rewrites each cell's context with the current row index and its list position, so
            // column numbers stay correct after Insert or Remove shift the list.
            for(int i=0; i<Count; i++)
                this[i].SetContext(_table, Index, i);
        }

        /// <summary>
        /// Neue Werte uebernehmen
        /// </summary>
        /// <param name="orig"></param>
        public override void Set(object orig)
        {
            // Only another Row is copied; any other object is ignored. Cells are copied pairwise
            // up to the shorter row. For example, a 5-column source copied into a 3-column row
            // sets cells 0 to 2 and leaves the rest of the source unused.
            Row r = orig as Row;
            if(r != null)
            {
                base.Set(orig);
                _height = r._height;
                for(int i=0; i<Math.Min(Count, r.Count); i++)
                    this[i].Set(r[i]);
            }
        }
        
        private void OnItemChanged(object source, CollectionEventArgs args)
        {
            lock(_table)
            {
                _table.LockEventLevel(EventLevel.Item);
                // The column is found by looking up the sender in this row's cell list. An
                // item-level ItemChanged event then carries that column to the table.
                int i = _items.IndexOf(source);
                _table.FireTableEvent(this, EventLevel.Item, TableEventArgs.OpCode.ItemChanged, i);
            }
        }

        /// <summary>
        /// Ändern der Größe der Tabelle (Aufruf durch Table)
        /// </summary>
        /// <param name="size">Neue Größe (Spaltenanzahl); 1=minimum</param>
        internal void Resize(int size)
        {
            // At least one column is always kept: a size of 0 or less gives 1. Growing appends new
            // cells with their context set and their subscription added. Shrinking removes cells
            // from the end and unsubscribes them.
            int newsize = Math.Max(size, 1);
            int oldsize = _items.Count;

            if(newsize > oldsize)
            {
                for(int i=oldsize; i<newsize; i++)
                {
                    TableItem it = new TableItem();
                    it.SetContext(_table, Index, i);
                    it.Changed += new CollectionEvent(OnItemChanged);
                    _items.Add(it);
                }
            }
            else if(newsize < oldsize)
            {
                // Going from the back keeps lower indexes valid while removing. For example,
                // shrinking from 5 to 3 removes index 4, then index 3.
                for(int i=oldsize-1; i>=newsize; i--)
                {
                    this[i].Changed -= new CollectionEvent(OnItemChanged);
                    _items.RemoveAt(i);
                }
            }
        }

        internal void Insert(int pos)
        {
            // Only positions inside the current range are accepted, so this cannot append at the
            // end. The new cell gets its context from the following Update, which renumbers every
            // cell.
            if(pos >= 0 && pos < Count)
            {
                TableItem it = new TableItem();
                it.Changed += new CollectionEvent(OnItemChanged);
                _items.Insert(pos, it);
                Update();
            }
        }

        internal void Remove(int pos)
        {
            if(pos >= 0 && pos < Count)
            {
                // The cell is unsubscribed before removal, then Update renumbers the cells that
                // follow it.
                this[pos].Changed -= new CollectionEvent(OnItemChanged);
                _items.RemoveAt(pos);
                Update();
            }
        }

        /// <summary>
        /// Ermitteln der Minimalen Höhe einer Reihe aus den Innenzellen
        /// </summary>
        /// <param name="g"></param>
        /// <param name="dc"></param>
        /// <returns></returns>
        public float GetMinimumHeight(IGraphics g, object dc)
        {
            // Returns the tallest minimum height among the drawables in cells whose CellHeight is
            // 1; cells with any other CellHeight are skipped. A row with no such cells gives 0.
            float h=0;
            foreach(TableItem ti in Items)
                if(ti.CellHeight == 1)
                    foreach(IScaledDrawable sd in ti.Items)
                    {
                        SizeF d = sd.GetMinimumSize(g, dc);
                        if(d.Height > h)
                            h = d.Height;
                    }
            return h;
        }

        #region IEnumerable Members

        /// <summary>
        /// Durchlauf durch die Items (weiterleitung an _items)
        /// </summary>
        /// <returns></returns>
        public override System.Collections.IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
        #endregion

        /// <summary>
        /// Textuelle darstellung
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            int i=0;
            bool first = true;
            foreach(TableItem item in this)
            {
                if(!first)
                    sb.Append(", ");
                first = false;
                sb.Append(i++);
                sb.Append(": ");
                if(item != null)
                {
                    string s = item.ToString();
                    // Each cell's text is cut after its first space, so "Item abc" shows as "abc".
                    // Text without a space is kept whole, because IndexOf returns -1 and
                    // Substring(0) is used. The result reads like "0: abc, 1: <null>".
                    sb.Append(s.Substring(s.IndexOf(' ')+1));
                }
                else
                    sb.Append("<null>");
            }
            return sb.ToString();
        }
        // member variables
        private TableItemList _items;
        private float _height;
    }

}
