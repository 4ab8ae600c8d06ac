/*
 * Read-only "SearchPath" property that shows an ISearchPathService's SearchPath and can be
 * expanded through ExpandableObjectConverter. It always reads the service given at construction
 * and ignores the component argument. Its ComponentType is that service's runtime type.
 */
using System;
using System.ComponentModel;

using Drareno.Services.Drawing;
using Drareno.Util;

namespace Drareno.Drawing.Design
{
   internal class SearchPathDescriptor : PropertyDescriptor
   {
      ISearchPathService _container;

      public SearchPathDescriptor (ISearchPathService container)
            : base ("SearchPath", null)
      {
         _container = container;
      }
      #region Property members
      public override bool IsReadOnly
      {
         get { return true; }
      }

      public override Type ComponentType
      {
         get { return _container.GetType (); }
      }

      public override Type PropertyType
      {
         get
         {
            return typeof (SearchPath);
         }
      }

      public override TypeConverter Converter
      {
         get { return new ExpandableObjectConverter (); }
      }

      public override bool ShouldSerializeValue (object component)
      {
         return false;
      }

      public override bool CanResetValue (object component)
      {
         return false;
      }

      public override void ResetValue (object component)
      {
      }

      public override object GetValue (object component)
      {
         return _container.SearchPath;
      }

      /// <summary>
      /// Edits are ignored.
      /// </summary>
      public override void SetValue (object c, object v)
      {
      }
      #endregion
   }
}
