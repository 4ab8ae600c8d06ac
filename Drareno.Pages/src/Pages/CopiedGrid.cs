/*
 * Takes snapshots of table cells so they can be written back later into a table, a row or a
 * column. Each entry keeps its copies, made by XmlFacade.Copy, in an ArrayList. A CopiedTable
 * holds one CopiedRow per source row. AssignTo hands the stored copies to each target cell's Set.
 * It stops at the shorter of the target length and the stored length, so surplus copies are
 * dropped and surplus target cells stay unchanged.
 */
using System;
using System.Collections;
using Drareno.Collections;
using Drareno.Xml;

namespace Drareno.Pages {
    internal abstract class CopiedEntry {
        protected ArrayList _list;
        public CopiedEntry () {
            _list = new ArrayList ();
        }

        public IList Items { get { return _list; } }
    }

    internal class CopiedRow : CopiedEntry {
        public CopiedRow (Row row) : base () {
            foreach (TableItem item in row) {
                _list.Add (XmlFacade.Copy (item));
            }
        }

        /// <summary>
        /// Copies cells min through max inclusive, so min=2 and max=4 store three copies.
        /// </summary>
        public CopiedRow (Row row, int min, int max) : base () {
            for (int i=min; i <= max; i++) {
                _list.Add (XmlFacade.Copy (row[i]));
            }
        }

        public void AssignTo (Row row) {
            int n = Math.Min (row.Count, _list.Count);
            for (int i=0; i<n; i++) {
                row[i].Set (_list[i]);
            }
        }

        /// <summary>
        /// Stored item i goes to cell min+i, capped at the width max-min+1. With min=2, max=4 and
        /// five stored items, items 0 to 2 land in cells 2 to 4.
        /// </summary>
        public void AssignTo (Row row, int min, int max) {
            int n = Math.Min (max-min+1, _list.Count);
            for (int i=0; i<n; i++) {
                row [i + min].Set (_list[i]);
            }
        }
    }

    internal class CopiedColumn : CopiedEntry {
        public CopiedColumn (Column col) : base () {
            foreach (TableItem item in col) {
                _list.Add (XmlFacade.Copy (item));
            }
        }

        public void AssignTo (Column col) {
            int n = Math.Min (col.Count, _list.Count);
            for (int i=0; i<n; i++) {
                col [i].Set (_list [i]);
            }
        }
    }

    internal class CopiedTable : CopiedEntry {
        public CopiedTable (Table tbl) : base () {
            foreach (Row row in tbl.Rows) {
                _list.Add (new CopiedRow (row));
            }
        }

        /// <summary>
        /// Rows i0 to i1 and columns j0 to j1 are both inclusive ranges, and each row's slice
        /// becomes one CopiedRow.
        /// </summary>
        public CopiedTable (Table tbl, int i0, int j0, int i1, int j1) : base () {
            for (int i=i0; i<=i1; i++) {
                _list.Add (new CopiedRow (tbl.GetRow (i), j0, j1));
            }
        }

        public void AssignTo (Table tbl) {
            int i = Math.Min (tbl.RowCount, _list.Count);
            for (int j=0; j<i; j++) {
                // The cast relies on the constructors having stored only CopiedRow objects.
                CopiedRow row = _list [j] as CopiedRow;
                row.AssignTo (tbl [j]);                
            }
        }

        /// <summary>
        /// Copy row i goes to table row i0+i, limited to columns j0 to j1, so a block can be pasted
        /// at a different origin from where it was copied.
        /// </summary>
        public void AssignTo (Table tbl, int i0, int j0, int i1, int j1) {
            int n = Math.Min (i1-i0+1, _list.Count);
            for (int i=0; i<n; i++) {
                CopiedRow row = _list[i] as CopiedRow;
                row.AssignTo (tbl[i+i0], j0, j1);
            }
        }
    }
}
