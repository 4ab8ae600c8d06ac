using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Text;
using Drareno.Drawing;
using Drareno.Drawing.Design;

namespace Drareno.Collections {

    /// <summary>
    /// Implements a table column as a table view, such that the underlying
    /// table appears transposed
    /// </summary>
    public class Column : TableEntry, IAssignable {
        #region Fields
        /// <summary>
        /// Zero until set; every later assignment goes through the table's NormSize, so a stored
        /// width is always normalised.
        /// </summary>
        private float _width;
        #endregion

        #region Constructor
        internal Column(TableBase table) : base(table) {
            _width = 0;
        }
        #endregion

        #region Properties
        /// <summary>
        /// item string interface
        /// </summary>
        [Category("Elements")]
        [Editor(typeof(Drareno.Drawing.Design.CollectionEditor), typeof(UITypeEditor))]
        public override ITableItemCollection Items {
            // The column is its own item collection, so editors and callers iterate the transposed
            // view without a copy.
            get { return this; }
        }

        /// <summary>
        /// the item count
        /// </summary>
        public override int Count {
            // A column holds one item per table row, so its count follows the row count and
            // changes when rows are added or removed.
            get { return _table.RowCount; }
        }

        /// <summary>
        /// the item index
        /// </summary>
        public override int Index {
            // Looked up on every access instead of cached, so the index stays right after columns
            // are inserted or removed.
            get { return _table.ColumnIndex(this); }
        }

        /// <summary>
        /// return the transposed value
        /// </summary>
        public override TableItem this[int index] {
            // Row first, then this column's position in it: item i of the column is the cell at
            // row i.
            get { return _table[index][Index]; }
            set {
                // The table is locked while the cell is replaced and the event fired, so listeners
                // never see a half-applied change.
                lock (_table) {
                    // Event level is set to RowOrColumn before the write, matching the level
                    // passed to FireTableEvent below.
                    _table.LockEventLevel(EventLevel.RowOrColumn);
                    _table[index][Index] = value;
                    _table.FireTableEvent(this,
                                          EventLevel.RowOrColumn,
                                          TableEventArgs.OpCode.ItemChanged,
                                          index);
                }
            }
        }

        /// <summary>
        /// the column width
        /// </summary>
        [Category("Size")]
        [Editor(typeof(Design.SliderEditor), typeof(UITypeEditor))]
        public float Width {
            get { return _width; }
            // The table normalises the value, so reading Width back can differ from what was
            // assigned.
            set { _width = _table.NormSize(value); }
        }
        #endregion

        #region Construct from original
        /// <summary>
        /// replicates the orig's entry
        /// </summary>
        /// <param name="orig">the clone's source</param>
        public override void Set(object orig) {
            Column col = orig as Column;
            if (col != null) {
                // Only a Column source is copied; any other object leaves this column unchanged.
                base.Set(orig);
                _width = col._width;
                // Only the overlapping rows are copied; with 5 rows here and 3 in the source, rows
                // 3 and 4 keep their items.
                for(int i = 0; i < Math.Min(Count, col.Count); ++i) {
                    // to avoid accediental entry replacement, the source
                    // columns' entries will be assigned
                    this[i].Set(col[i]);                    
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Return minimum width of column
        /// </summary>
        public float GetMinimumWidth(IGraphics g, object dc) {
            // An empty column, or one holding only spanning cells, reports zero.
            float maxw = 0;       
            foreach(TableItem item in Items) {                
                // Cells spanning several columns are skipped, since their width is shared with
                // neighbouring columns.
                if (item.CellWidth == 1) {
                    foreach(IScaledDrawable scaled in item.Items) {
                        System.Drawing.SizeF size = scaled.GetMinimumSize(g, dc);
                        if (size.Width > maxw)
                            maxw = size.Width;
                    }
                }
            }
            return maxw;
        }

        /// <summary>
        /// Returns an enumerator that walks the column's field in each of
        /// the table's rows.
        /// </summary>
        /// <returns>the iterator</returns>
        public override System.Collections.IEnumerator GetEnumerator() {
            return new ColEnumerator(this);
        }

        /// <summary>
        /// writes the column string as a line of format
        /// [row-ix]: [descriptor-part]<br/>
        /// [descriptor-part]
        /// is the local types descriptor without the tag 
        /// that identifies the tables entry type.
        /// </summary>
        public override string ToString() {
            StringBuilder buf = new StringBuilder();
            int ix = 0;
            bool first = true;
            // Walks every row through ColEnumerator, so null cells are reported rather than
            // skipped.
            foreach(TableItem item in this) {
                if (!first) buf.Append(", ");
                first = false;
                buf.Append(ix++);
                buf.Append(": ");
                if (item != null) {
                    String qual = item.ToString();
                    // Drops everything up to the first space; with no space, IndexOf gives -1 and
                    // the whole string is kept.
                    qual = qual.Substring(qual.IndexOf(' ') + 1);
                    buf.Append(qual);
                }
                else buf.Append("<null>");
            }
            return buf.ToString();
        }
        #endregion

        #region Colum row enumerator
        /// <summary>
        /// column row walker - will enumerate all rows of a column
        /// </summary>
        class ColEnumerator : IEnumerator {
            #region Fields
            Column _column;
            int _index;
            #endregion

            #region Constructor
            /// <summary>
            /// create a field enumerator for a column of table rows. It 
            /// will provide access to the underling rows column field.
            /// </summary>
            /// <param name="column">the columns row walker</param>
            internal ColEnumerator(Column column) {
                _column = column;
                // Starts before the first row, so the first MoveNext lands on row 0.
                _index = -1;
            }
            #endregion

            #region IEnumerator Members
            /// <summary>
            /// the row's field at the enumerator's position
            /// </summary>
            public object Current {
                get { return _column[_index]; }
            }

            /// <summary>
            /// advances the iterator to the next row's field and returns 
            /// <code>false</code> if it has passed the table's end.
            /// </summary>
            /// <returns></returns>
            public bool MoveNext() {
                // Reads the row count on each step, so rows added during the walk are visited too.
                return ++_index < _column._table.RowCount;
            }

            /// <summary>
            /// resets the enumerator to its starting position
            /// </summary>
            public void Reset() {
                _index = -1;
            }
            #endregion
        }
        #endregion
    }
}
