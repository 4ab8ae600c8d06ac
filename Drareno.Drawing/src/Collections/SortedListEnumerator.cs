using System.Collections;
namespace Drareno.Collections {
    /// <summary>
    /// IEnumerator that yields the values of a sorted list's entries
    /// </summary>
    public class SortedListEnumerator : IEnumerator {
        /// <summary>
        /// This wraps an enumerator over DictionaryEntry items; Current throws if the wrapped
        /// enumerator yields anything else.
        /// </summary>
        private  IEnumerator _en;
                     
        /// <summary>
        /// constructor.
        /// </summary>
        public SortedListEnumerator( IEnumerator en ) {
            _en = en;
        }

        public object Current {
            // Only the value of each entry is returned; the keys are not exposed.
            get { return ((DictionaryEntry)_en.Current).Value; }
        }
                
        public bool MoveNext() {
            return _en.MoveNext();
        }
        
        public void Reset() {
            _en.Reset();
        }
    }
}
