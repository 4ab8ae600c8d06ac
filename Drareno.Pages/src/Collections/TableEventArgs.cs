/*
 * Event data for table notifications: an OpCode tag saying what changed, plus one integer argument
 * exposed as Index, both printed by ToString.
 */
using System;

namespace Drareno.Collections {
	public class TableEventArgs : System.EventArgs { 
		public enum OpCode { 
			ItemChanged, 
			DimensionChanged, 
			LayoutChanged,
			TableDisposed
		};
	
		private OpCode _tag;
		private int _arg;
		
		public TableEventArgs(OpCode t, int arg) {
			_tag = t; _arg = arg;
		}
		
		public OpCode Tag {
			get { return _tag; }
		}
		
		public int Index {
			get { return _arg; }
		}

		public override String ToString() {
			return "[TableEventArgs] tag: " + _tag + ", index: " + _arg;
		}
	}

}
