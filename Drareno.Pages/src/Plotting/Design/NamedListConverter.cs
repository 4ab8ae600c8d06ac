/*
 * Type converter that lets a property grid expand a NamedListBase value. Properties are always
 * reported as supported, and GetProperties returns a single NamedEntryDescriptor wrapping the
 * list, or an empty collection when the value is not a NamedListBase.
 */
namespace Drareno.Plotting.Design
{
  using System;
  using System.ComponentModel;

  public class NamedListConverter : CollectionConverter
  {
    public NamedListConverter()
    {
    }

    public override bool GetPropertiesSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    public override PropertyDescriptorCollection GetProperties(
                ITypeDescriptorContext context, 
                object val, 
                Attribute[] attributes)
    {
      PropertyDescriptor[] props = null;
      // The list is read through the context's own property descriptor and instance rather than
      // from the val argument, so context and context.PropertyDescriptor must be non-null or this
      // line throws.
      NamedListBase nl = context.PropertyDescriptor.GetValue(context.Instance)
                                                   as NamedListBase;
      if (nl!=null)
      {
        props = new PropertyDescriptor[] { new NamedEntryDescriptor(nl) };
      }
      else
        props = new PropertyDescriptor[0];
      
      return new PropertyDescriptorCollection(props);
    }
  }
}
