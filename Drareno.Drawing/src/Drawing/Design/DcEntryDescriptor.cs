/*
 * Property grid descriptors for a DrawContext. DcEntryDescriptor edits one context entry,
 * DcCollDescriptor groups entries that share a dotted key prefix, and DcCollConverter expands such
 * a group into its children. DrawContextConverter fills the Children lists, and edits are written
 * straight back into the context under the entry's full key.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;

namespace Drareno.Drawing.Design
{
   internal class DcEntryDescriptor : DcDescriptor
   {
      string key;
      DictionaryEntry entry;
      DrawContext context;
      bool readOnly;
      object oldValue;

      /// <summary>
      /// k is the display name (the last key segment), while e.Key stays the full key used to reach
      /// the context; the current value is kept for ResetValue.
      /// </summary>
      public DcEntryDescriptor (string k, DictionaryEntry e, DrawContext dc)
            : base (k)
      {
         key = k;
         entry = e;
         oldValue = entry.Value;
         context = dc;
         // The read-only state is fixed here and not checked again later.
         readOnly = dc.IsReadOnly (entry.Key as string);
      }
      #region Property members
      public override bool IsReadOnly
      {
         get { return readOnly; }
      }

      public override Type ComponentType
      {
         get { return typeof (DrawContext); }
      }

      public override Type PropertyType
      {
         get
         {
            // Comes from the current value's runtime type, so the entry's value must not be null.
            return entry.Value.GetType ();
         }
      }

      public override TypeConverter Converter
      {
         get
         {
            object v = entry.Value;
            // Chooses a converter by the value's runtime type; any other type uses the default
            // converter.
            if (v is Color)
               return new ColorConverter ();
            if (v is Brush)
               return new BrushConverterStd ();
            if (v is Pen)
               return new PenConverterStd ();
            if (v is PointF)
               return new ExpandableObjectConverter ();
            return base.Converter;
         }
      }

      public override bool ShouldSerializeValue (object component)
      {
         // Always false, so the grid never marks a value as changed from its default.
         return false;
      }

      public override bool CanResetValue (object component)
      {
         return true;
      }

      public override void ResetValue (object component)
      {
         // entry is a copied struct, so both the local copy and the context are updated to keep
         // later GetValue calls in step.
         entry.Value = context[entry.Key as string] = oldValue;
      }

      public override object GetValue (object component)
      {
         // An Evaluator value is invoked on each read, so the grid shows its current result rather
         // than the delegate.
         if (entry.Value is DrawContext.Evaluator)
            return ((DrawContext.Evaluator) entry.Value) ();
         return entry.Value;
      }

      public override void SetValue (object component, object val)
      {
         entry.Value = context[entry.Key as string] = val;
      }
      #endregion
   }

   internal class DcCollDescriptor : DcDescriptor
   {
      internal string Key;
      /// <summary>
      /// DrawContextConverter fills this with entry descriptors and nested groups.
      /// </summary>
      internal ArrayList Children = new ArrayList ();

      public DcCollDescriptor (string k)
            : base (k)
      {
         Key = k;
      }
      #region Property members
      public override bool IsReadOnly
      {
         get { return true; }
      }

      public override Type ComponentType
      {
         get { return typeof (DrawContext); }
      }

      public override Type PropertyType
      {
         get
         {
            return typeof (object);
         }
      }

      public override TypeConverter Converter
      {
         get { return DcCollConverter.Instance; }
      }

      public override bool ShouldSerializeValue (object component)
      {
         return false;
      }

      public override bool CanResetValue (object component)
      {
         return true;
      }

      public override void ResetValue (object component)
      {
      }

      public override object GetValue (object component)
      {
         // Shows no value, since the group is only there to be expanded.
         return "";
      }

      public override void SetValue (object component, object v)
      {
      }
      #endregion
   }

   internal class DcCollConverter : ExpandableObjectConverter
   {
      internal static DcCollConverter Instance = new DcCollConverter ();

      private DcCollConverter ()
      {
      }

      #region get Properties
      public override bool GetPropertiesSupported(ITypeDescriptorContext context)
      {
         return true;
      }

      public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object val, Attribute[] attributes)
      {
         // Reads the children from the descriptor the grid passes in context, not from val; any
         // other descriptor falls back to the base properties.
         DcCollDescriptor dcc = context.PropertyDescriptor as DcCollDescriptor;
         if (dcc != null)
         {
            PropertyDescriptor[] tmp = new PropertyDescriptor[dcc.Children.Count];
            dcc.Children.CopyTo (tmp, 0);
            return new PropertyDescriptorCollection (tmp);
         }
         return base.GetProperties(context, val, attributes);
      }
      #endregion
   }
}
