/*
 * Exposes one XML attribute in a property grid as an editable string, reading and writing the
 * attribute's Value directly. The descriptor keeps one earlier value so that the grid's reset
 * command can undo the most recent edit.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Drareno.Xml.Design
{
  //---------------------------------------------------------
  // AttributeDescriptor
  //---------------------------------------------------------
  internal class AttributeDescriptor : DescriptorBase
  {
      private System.Xml.XmlAttribute _att;
      /// <summary>
      /// This is the value ResetValue restores. It starts as the value at construction, and each
      /// SetValue replaces it with the value in place just before that edit.
      /// </summary>
      private string _old;

      public AttributeDescriptor(System.Xml.XmlAttribute att)
          : base("A \"" + att.Name + "\"")
      {
          _att = att;
          _old = att.Value;
      }

      public override bool IsReadOnly
      {
          get { return false; }
      }

      public override System.Type PropertyType
      {
          get { return typeof(System.Xml.XmlAttribute); }
      }

      public override TypeConverter Converter
      {
          get { return new StringConverter(); }
      }

      public override bool CanResetValue(object comp)
      {
          return true;
      }

      public override void ResetValue(object comp)
      {
          _att.Value = _old;
      }

      public override object GetValue(object comp)
      {
          return _att.Value;
      }

      public override void SetValue(object comp, object val)
      {
          // Example: the value is "a". SetValue("b") stores "a", and SetValue("c") then stores
          // "b". ResetValue now gives "b", not "a".
          _old = _att.Value;
          // Because of the as cast, a value that is not a string is stored as null.
          _att.Value = val as string;
      }
  }
}
