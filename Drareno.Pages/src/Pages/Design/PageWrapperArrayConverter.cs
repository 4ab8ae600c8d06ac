/*
 * Shows an array property in a PropertyGrid as its ContainerPage's layout size.
 */
using System;
using System.ComponentModel;
using Drareno.Pages;

namespace Drareno.Pages.Design {
   public class PageWrapperArrayConverter : ArrayConverter {
      public PageWrapperArrayConverter() {}

      public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)    {
         return sourceType==typeof(string) || base.CanConvertFrom(context, sourceType);
      }

      public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo info, 
                                         object val) {
         string s = val as string;
         // Any string, including grid edit text, converts to null, as does null. Other values go
         // to ArrayConverter.
         if (s!=null || val==null) {
            return null;
         }
         return base.ConvertFrom(context, info, val);
      }

      public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo info, 
                                       object val, Type destType) {
         // The layout is updated first, so LayoutSize reflects current contents. Without a
         // ContainerPage instance, the text is empty.
         ContainerPage page = context.Instance as ContainerPage;
         if (page!=null) {
            page.UpdateLayout();
            return page.LayoutSize.ToString();
         }
         return "";
      }

      public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
         return false;
      }

   }

}
