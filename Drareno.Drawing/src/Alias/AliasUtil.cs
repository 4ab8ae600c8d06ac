using System;
using System.Collections;
using Drareno.Services;

namespace Drareno.Alias
{

/// <summary> functionality for operating on or with IAlias objects</summary>


public class AliasUtil
{

#region  Methods

  /// <summary> generate a sorted array of AliasEntry objects.  This method recursively
  /// iterates through the AliasNode root paying attention to IAliasLeaf objects.  For
  /// each such leaf (only one entry per key) an AliasEntry object is generated and appended
  /// to the (sorted) list.</summary>
  ///
  /// <param name="root"> the AliasNode</param>
  ///
  /// <returns> the sorted array of AliasEntry objects</returns>

  public static AliasEntry[] ConvertNodeToEntries(AliasNode root) {
    AliasEntry[] arr = null;
    if (root != null) {
      SortedList sl = new SortedList();
	  // The SortedList is keyed by AliasKey, so the result comes back ordered by key.
	  AppendEntries(root, sl, "");
      if (sl.Count > 0) {
	    // An empty tree gives null, not an empty array, so callers must check for null.
	    arr = new AliasEntry[sl.Count];
	    sl.Values.CopyTo(arr, 0);
	  }
    }
    return arr;
  }

  /// <summary> locate and return the first IAlias element with the specified key</summary>
  ///
  /// <param name="alias"> the top level IAlias</param>
  ///
  /// <param name="key"> the key</param>
  ///
  /// <returns> the first IAlias element, or null</returns>

  public static IAlias LookupFirst(IAlias alias, string key) {
	if (alias != null) {
	  // The node is matched before its children, so the search runs depth-first in pre-order.
	  if (alias.AliasKey == key)
	    return alias;
	  IAliasCollection tmp = alias as IAliasCollection;
	  if (tmp != null) {
	    foreach (IAlias item in tmp.AliasElements) {
		  IAlias res = LookupFirst(item, key);   // recursive
		  if (res != null)
		    return res;
        }
      }
    }
	return null;
  }

  /// <summary> locate and return an ICollection of all IAlias elements with the
  /// specified key</summary>
  ///
  /// <param name="alias"> the top level IAlias</param>
  ///
  /// <param name="key"> the key</param>
  ///
  /// <returns> the ICollection of IAlias elements</returns>

  public static ICollection LookupAll(IAlias alias, string key) {
    ArrayList l = new ArrayList();
    LookupAll(alias, key, l);
	return l;
  }

  /// <summary> locate and assign value to all IAliasLeaf elements with the specified key</summary>
  ///
  /// <param name="alias"> the top level IAlias</param>
  ///
  /// <param name="key"> the key</param>
  ///
  /// <param name="val"> the corresponding value (i.e. IAliasLeaf.AliasValue)</param>

  public static void SetAliasValue(IAlias alias, string key, object val) {
	// Matches that are not leaves, such as collections, are skipped; a collection whose key
	// matches is not written.
	ICollection l = LookupAll(alias, key);
	foreach (IAlias o in l) {
	  IAliasLeaf e = o as IAliasLeaf;
	  if (e != null) {
	    e.AliasValue = val;
	  }
    }
  }

  /// <summary> locate and assign value of entry argument to all IAlias elements with
  /// the same key.</summary>
  ///
  /// <param name="alias"> the top level IAlias</param>
  ///
  /// <param name="entry"> IAlias leaf</param>

  public static void InsertAlias(IAlias alias, IAliasLeaf entry) {
	if (entry != null) {
	  ICollection l = LookupAll(alias, entry.AliasKey);
	  foreach (IAlias o in l) {
	    IAliasLeaf e = o as IAliasLeaf;
	    if (e != null) {
		  try {
	        // A failed assignment is logged and the loop goes on, so one bad target does not stop
	        // the rest.
	        e.AliasValue = entry.AliasValue;
		  } catch (Exception e0) {
		    Logger.LogWarning(_instance, "InsertAlias", "Unable to assign value '" + 
			 entry.AliasValue + "' to item '" + e + "' (caught: " + e0.Message + ")");
		  }
	    }
      }
    }
  }

  /// <summary> locate and assign values of entry argument(s) to all IAlias elements with
  /// the same key.</summary>
  ///
  /// <param name="alias"> the top level IAlias</param>
  ///
  /// <param name="entries"> IAlias leaf</param>

  public static void InsertAliases(IAlias alias, ICollection entries) {
	if (entries != null) {
	  // Every element must be an IAliasLeaf, or the foreach cast throws.
	  foreach (IAliasLeaf entry in entries) {
         InsertAlias(alias, entry);
      }
    }
  }

  /// <summary> recursively iterate through the IAlias collection (if any) and
  /// call Evaluate() on IEvalAliasLeaf entries of the desired type</summary>
  ///
  /// <param name="root"> the root IAlias collection</param>
  ///
  /// <param name="type"> the desired type</param>
  ///
  /// <param name="context"> a passthru</param>

  public static void EvaluateAliases(IAlias root, Type type, object context) {
    // The root is passed down unchanged so that every Evaluate call sees the whole tree.
    EvaluateAliases(root, root, type, context);
  }
  
#endregion   // Methods

#region  Auxillary

  /// <summary> make a singleton constructor private constructor</summary>

  private AliasUtil() {
  }

  /// <summary> the one-and-only instance</summary>

  private static AliasUtil _instance = new AliasUtil();

  /// <summary> recursively generate the IAlias sequence</summary>

  private static void AppendEntries(AliasNode node, SortedList list, string prefix) {
    // prefix is built up along the path but never read in this method.
    prefix += "/" + node.Alias.AliasId;
	IAliasLeaf leaf = node.Alias as IAliasLeaf;
	// The first leaf found for a key wins, and later duplicates are dropped; a leaf whose stored
	// value is null is not detected as present.
	if (leaf != null && list[leaf.AliasKey] == null) {
      AliasEntry entry = new AliasEntry(leaf.AliasKey, leaf.AliasValue);
	  list.Add(leaf.AliasKey, entry);
    }
	foreach (AliasNode child in node.Nodes) {
	  AppendEntries(child, list, prefix);   // recursive
    }
  }

  /// <summary> recursively locate and append an IAlias objects with the specified key
  /// to our result (ICollection).</summary>

  private static void LookupAll(IAlias alias, string key, ArrayList result) {
	if (alias != null) {
	  // Collections as well as leaves are added, and children are searched even after a match.
	  if (alias.AliasKey == key) {
        result.Add(alias);
	  }
	   IAliasCollection tmp = alias as IAliasCollection;
	    if (tmp != null) {
          foreach (IAlias item in tmp.AliasElements) {
		    LookupAll(item, key, result);   // recursive
          }
        }

    }
  }

  /// <summary> recursively iterate through the IAlias collection (if any) and
  /// call Evaluate() on IEvalAliasLeaf objects of the desired type</summary>
  ///
  /// <param name="root"> the root IAlias collection</param>
  ///
  /// <param name="type"> the desired type</param>
  ///
  /// <param name="context"> a passthru</param>

  private static void EvaluateAliases(IAlias root, IAlias current, Type type, object context) {
    IEvalAliasLeaf leaf = current as IEvalAliasLeaf;
	if (leaf != null) {
	 // Subclasses of type match as well, because IsAssignableFrom is used.
	 if(type.IsAssignableFrom(leaf.GetType()))
	  leaf.Evaluate(root, context);
    }
	// Recursion runs into a node even if the node itself was evaluated, since a node can be both a
	// leaf and a collection.
	IAliasCollection tmp = current as IAliasCollection;
	if (tmp != null) {
	  foreach (IAlias item in tmp.AliasElements) {
		EvaluateAliases(root, item, type, context);   // recursive
      }
	}
  }

#endregion   // Auxillary

}   // AliasUtil

}  // Drareno.Alias
