/*
 * Shared base for the design-time descriptors. It fixes the component type to XmlNodeWrapper and
 * puts every property under the "Xml" category. Passing null attributes to PropertyDescriptor
 * gives these descriptors no attribute metadata of their own.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Drareno.Xml.Design
{
  /// <summary>
  /// Summary description for DescriptorBase.
  /// </summary>
  internal abstract class DescriptorBase : PropertyDescriptor
  {
    //---------------------------------------------------------
    public DescriptorBase(string name)
      : base(name, null)
    {
    }
    //---------------------------------------------------------
    public override System.Type ComponentType
    {
      get { return typeof(XmlNodeWrapper); }
    }
    //---------------------------------------------------------
    public override string Category
    {
      get { return "Xml"; }
    }
    //---------------------------------------------------------
    public override bool ShouldSerializeValue(object component)
    {
      // Returning false makes the property grid show values in normal type rather than bold,
      // whatever they have been set to.
      return false;
    }
    //---------------------------------------------------------
  }
}
