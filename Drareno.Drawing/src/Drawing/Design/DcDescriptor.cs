/*
 * Base descriptor that places every entry and group descriptor in the property grid category
 * "Entries".
 */
using System;
using System.ComponentModel;

namespace Drareno.Drawing.Design
{
   internal abstract class DcDescriptor : PropertyDescriptor
   {
      static Attribute[] _attr = { new CategoryAttribute ("Entries") };

      protected DcDescriptor (string k)
            : base (k, _attr)
      {
      }
   }
}
