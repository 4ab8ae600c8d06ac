/*
 * Builds a tree of AliasNode objects that mirrors an IAlias hierarchy. Each node wraps one alias,
 * and when that alias is an IAliasCollection its elements are wrapped recursively as child nodes.
 * Children that are not Valid are dropped while the tree is built, so empty branches and key-less
 * leaves are pruned from the bottom up unless design mode keeps them. NodeList holds the children
 * and adds lookup by alias id.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Drareno.Util;

namespace Drareno.Alias {
   [ TypeConverter( typeof(ExpandableObjectConverter) ) ]
   public class AliasNode {
   
      /// <summary>
      /// Returns null instead of an unusable root; for example, a collection whose elements all
      /// prune away has zero children and is rejected outside design mode.
      /// </summary>
      public static AliasNode CreateAliasTree( IAlias alias, bool design ) {
         AliasNode   node = new AliasNode( alias, design );
         return node.Valid ? node : null;
      }
   
      public AliasNode() : this( false ) {
      }
      private AliasNode( bool design ) {
         _nodes = new NodeList();
         _alias = null;
         _design = design;
      }
      private AliasNode( IAlias alias, bool design ) {
         _nodes = new NodeList();
         _alias = alias;
         _design = design;
         Init();
      }
      
      public NodeList Nodes {
         get {
            return _nodes;
         }
      }
      
      public IAlias Alias {
         get {
            return _alias;
         }
         set {
            _alias = value;
            Init();
         }
      }
      
      /// <summary>
      /// Example: a leaf with key "" and no children fails outside design mode, so its parent skips
      /// it.
      /// </summary>
      public bool Valid {
         get {
            IAliasLeaf  leaf = _alias as IAliasLeaf;
            
            return ( _design || _nodes.Count > 0 ) || ( leaf != null && leaf.AliasKey != null && leaf.AliasKey.Length > 0 );
         }
      }
      
      protected virtual void Init() {
         IAliasCollection  coll = _alias as IAliasCollection;
         
         if ( coll != null ) {
            _nodes.Clear();
            
            AliasNode   node;
            
            // Each child is built through the Alias setter, which calls Init again, so the
            // recursion descends the whole sub-collection before the child's Valid is checked.
            foreach ( IAlias alias in coll.AliasElements ) {
               node = new AliasNode( _design );
               node.Alias = alias;
               if ( node.Valid ) {
                  _nodes.Add( node );
               }
            }
         }
      }
      
      public override string ToString() {
         return _alias != null ? _alias.ToString() : "<null>";
      }
      
      
      // Member:

      private IAlias _alias;
      private NodeList _nodes;
      private bool _design;
   }
   
   public class NodeList : ArrayList {
      internal NodeList() {
      }
      
      public new AliasNode this[int index] {
         get {
            return base[index] as AliasNode;
         }
         set {
            base[index] = value;
         }
      }
      public AliasNode this[string name] {
         get {
            foreach ( AliasNode node in this ) {
               if ( node.Alias!=null && node.Alias.AliasId == name ) {
                  return node;
               }
            }
            return null;
         }
      }
   }
}
