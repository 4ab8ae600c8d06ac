/*
 * Turns a DrawContext into property grid rows: a Parent row when the context has a parent, then
 * one row per leaf entry. Dotted keys become nested groups, e.g. "Pen.Color" and "Pen.Width" share
 * a "Pen" group that holds Color and Width rows.
 */
using System;
using System.ComponentModel;
using System.Collections;

namespace Drareno.Drawing.Design
{
   public class DrawContextConverter : ExpandableObjectConverter
	{
		public DrawContextConverter()
		{
		}

      #region get Properties
      public override bool GetPropertiesSupported(ITypeDescriptorContext context)
      {
         return true;
      }

      public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object val, Attribute[] attributes)
      {
         // val must be a DrawContext; anything else gives null here, and dctx.Parent then throws
         // NullReferenceException.
         DrawContext dctx = val as DrawContext;
         ArrayList list = new ArrayList ();
        
         if (dctx.Parent != null)
            list.Add (new DcParentDescriptor (dctx.Parent));
         foreach (DictionaryEntry entry in dctx.Leaves)
         {
            string key = entry.Key as string;
            LookupRec (list, key, entry, dctx);
         }
        
         PropertyDescriptor[] tmp = new PropertyDescriptor[list.Count];
         list.CopyTo (tmp, 0);
         return new PropertyDescriptorCollection (tmp);
      }

      void LookupRec (ArrayList list, string key, DictionaryEntry entry, DrawContext dc)
      {
         // Splits at the first dot only and recurses, so "a.b.c" nests c in b in a, while the
         // entry descriptor keeps the full key.
         int ix = key.IndexOf ('.');
         if (ix < 0)
            list.Add (new DcEntryDescriptor (key, entry, dc));
         else
         {
            string ck = key.Substring (0, ix);
            string ek = key.Substring (ix+1);
            DcCollDescriptor coll = Lookup (list, ck);
            LookupRec (coll.Children, ek, entry, dc);
         }
      }

      /// <summary>
      /// Finds the group for a prefix at this level or appends a new one, so keys with the same
      /// prefix share one group.
      /// </summary>
      DcCollDescriptor Lookup (ArrayList list, string key)
      {
         foreach (PropertyDescriptor pd in list)
         {
            DcCollDescriptor dcc = pd as DcCollDescriptor;
            if (dcc != null && dcc.Key == key)
               return dcc;
         }
         DcCollDescriptor desc = new DcCollDescriptor (key);
         list.Add (desc);
         return desc;
      }
      #endregion
	}
}
