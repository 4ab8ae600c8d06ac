using System.Collections;
using System.Text;
using Drareno.Util;

namespace Drareno.Collections {
	///	<summary>
	///	A typed SortedList wrapper, mostly a delegator to it's underlying SortedList.
	/// <para/>
	/// It is a CollectionBase with key/value pairs in a <see cref="System.Collections.SortedList"/>.
	///	</summary>
	///
	public abstract class SortedListBase : CollectionBase {
		
		/// <summary>
		/// All entries live here, and List hands it to CollectionBase. SortedList keeps keys in
		/// order and throws on a duplicate key in Add.
		/// </summary>
		protected SortedList _list;
		
		public SortedListBase() : base() {
			_list = new SortedList();
		}
		
		public SortedListBase(int capacity) : base() {
			_list = new SortedList(capacity);
		}
		
		public SortedListBase(IDictionary d) : base() {
			_list = new SortedList(d);
		}
		
		public SortedListBase(IComparer c) : base() {
			_list = new SortedList(c);
		}
		
		/// <seealso cref="CollectionBase" />
		protected override ICollection List {
			get { return _list; }
		}
		
		/// <summary>
		/// The keys.
		/// </summary>
		public ICollection Keys {
			get { return _list.Keys; }
		}  
		
		/// <summary>
		/// The values.
		/// </summary>
		public ICollection Values {
			get { return _list.Values; }
		}  
		
		/// <summary>
		/// Whether size cann't be changed.
		/// <seealso cref="CollectionBase" />
		/// </summary>
		///                         
		public virtual bool IsFixedSize {
			get { return false; }
		}
		
		/// <summary>
		/// Whether I am read only.
		/// <seealso cref="CollectionBase" />
		/// </summary>
		///                         
		public virtual bool IsReadOnly {
			get { return false; }
		}
		
		/// <seealso cref="CollectionBase" />
		///
		override protected void ClearList() {
			_list.Clear() ;
		}

		/// <seealso cref="CollectionBase" />
		///
		public override IEnumerator GetEnumerator() {
			return new SortedListEnumerator(_list.GetEnumerator()) ;
		}

		/// <seealso cref="CollectionBase" />
		///
		public void RemoveAt(int index) {
			// The index is the position in sorted key order, not insertion order.
			_list.RemoveAt(index);
		}
		
		/// <seealso cref="CollectionBase" />
		///
		public override string ToString(char sep) {
			// Format is "key: value" joined by "," plus sep, so sep ' ' gives "a: 1, b: 2". An
			// empty list gives "".
			StringBuilder buf = new StringBuilder() ;
			bool first = true ;
			foreach(DictionaryEntry entry in _list) {
				if(!first) {
					buf.Append(",") ;
					buf.Append(sep) ;
				}
				first  = false ;
				buf.Append(entry.Key) ;
				buf.Append(": ") ;
				buf.Append(entry.Value) ;
			}
			return buf.ToString() ;
		}
	}
}
