/*
 * Immutable event payload that pairs a CollectionOpCode tag with the affected item; both are set
 * once in the constructor and only exposed through read-only properties.
 */
using System;

namespace Drareno.Collections {
   public class CollectionEventArgs
      : EventArgs {
   
      public CollectionEventArgs(
         CollectionOpCode tag,
         object item
      ) {
         _tag   = tag;
         _item  = item;
      }
      
      public CollectionOpCode Tag   { get { return _tag;   } }
      public object Item            { get { return _item;  } }
      
      public override string ToString() {
         return "[tag="+_tag+", item="+_item+"]";
      }
      
      private CollectionOpCode _tag;
      private object _item;
   }
}
