/*
 * An ArrayList of rows whose typed indexer returns Row, or null for any non-Row item.
 */
using System.Collections;

namespace Drareno.Collections {
	// List of Row
	public class RowList : ArrayList, IRowCollection   {
		// 
		//  Ctors
		//
		public RowList() : base() {} public RowList(int capacity) : base(capacity) {} 

		public new Row this[int i] {
			get { return base[i] as Row; }
		}
	}
}
