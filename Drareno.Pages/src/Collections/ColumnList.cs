/*
 * An ArrayList of columns whose typed indexer returns Column, or null for any non-Column item.
 */
using System.Collections;

namespace Drareno.Collections {
	public class ColumnList : ArrayList, IColumnCollection {
		public ColumnList() : base() {} public ColumnList(int capacity) : base(capacity) {}  

		public new Column this[int index] {
			get { return base[index] as Column; }
		}
	}
}
