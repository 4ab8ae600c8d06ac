/*
 * Read-only "Parent" property, in the category of the same name, that shows a fixed DrawContext
 * whatever component is asked. Its converter is DrawContextConverter, so the grid can expand the
 * parent and follow its own Parent row further up the chain.
 */
using System;
using System.ComponentModel;

namespace Drareno.Drawing.Design
{
   internal class DcParentDescriptor : PropertyDescriptor
   {
      static Attribute[] _attr = { new CategoryAttribute ("Parent") };
      DrawContext _dc;

      internal DcParentDescriptor (DrawContext dc)
            : base ("Parent", _attr)
      {
         _dc = dc;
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
            return typeof (DrawContext);
         }
      }

      public override TypeConverter Converter
      {
         get { return new DrawContextConverter (); }
      }

      public override bool ShouldSerializeValue (object component)
      {
         return false;
      }

      public override bool CanResetValue (object component)
      {
         // Cannot be reset, and ResetValue and SetValue do nothing.
         return false;
      }

      public override void ResetValue (object component)
      {
      }

      public override object GetValue (object component)
      {
         return _dc;
      }

      public override void SetValue (object component, object val)
      {
      }
      #endregion
   }
}
