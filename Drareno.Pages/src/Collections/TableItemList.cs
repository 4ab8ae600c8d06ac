/*
 * A row's list of table items with a bounds-checked typed indexer and a one-based row caption.
 */
using System;
using System.Collections;

namespace Drareno.Collections {
	public class TableItemList : ArrayList, ITableItemCollection {
		private int _index;
		
		public TableItemList() : base() { _index = -1; }
		public TableItemList(int capacity, int index) : base(capacity) { _index = index; }
		
		/// <summary>
		/// Out-of-range reads return null and out-of-range writes are silently ignored instead of
		/// throwing; non-TableItem entries also read as null.
		/// </summary>
		public new TableItem this[int index] {
			get { 
				return index >= 0 && index < Count ? base[index] as TableItem : null; 
			}
			set { 
				if (index >= 0 && index < Count) { 
					base[index] = value; 
				} 
			}
		}
		
		public String Description {
			get {
				// _index is zero-based but shown one-based: index 2 gives "Row[3]", and the
				// default -1 gives "Row[0]".
				return "Row[" + (_index + 1) + "]";
			}
		}
	}
}
