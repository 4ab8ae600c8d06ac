/*
 * Presents an XmlNodeWrapper as a property grid entry whose value is the wrapper itself, with
 * XmlNodeWrapperConverter turning it into display text. Edits and resets write strings into the
 * wrapper's Value, and they do nothing while the wrapper reports ReadOnly. Element nodes get
 * NodeEditor as their editor; every other node kind falls back to the default editor lookup.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

// Drareno.Xml.Design.XmlNodeDescriptor/////////////////////////////////////
namespace Drareno.Xml.Design
{
  //--------------------------------------------------------------------
  /// <summary>
  /// Drareno.Xml.Design.XmlNodeDescriptor
  /// XmlNodeDescriptor is a PropertyDescriptor that wraps an XmlNodeWrapper
  /// node for use in PropertyGrid.
  /// </summary>
  //--------------------------------------------------------------------
  internal class XmlNodeDescriptor : DescriptorBase
  {
    private XmlNodeWrapper _node;
    /// <summary>
    /// This is the value at construction and the target of ResetValue. It stays null if the node
    /// was read-only then, and SetValue never changes it, so reset always returns to the
    /// construction-time value.
    /// </summary>
    private string _old;

    //----------------------------------------------------------------
    public XmlNodeDescriptor(XmlNodeWrapper node)
      :
      base(node.Name)
    {
      _node = node;

      // ReadOnly is checked again in each member below, not only here.
      if (!node.ReadOnly)
        _old = node.Value;
    }
    //----------------------------------------------------------------
    public XmlNodeWrapper Element
    {
      get { return _node; }
    }
    //----------------------------------------------------------------
    public override bool IsReadOnly
    {
      get { return _node.ReadOnly; }
    }
    //----------------------------------------------------------------
    public override Type PropertyType
    {
      get { return typeof(XmlNodeWrapper); }
    }
    //----------------------------------------------------------------
    public override TypeConverter Converter
    {
      get { return new XmlNodeWrapperConverter(); }
    }
    //----------------------------------------------------------------
    public override bool CanResetValue(object comp)
    {
      return !_node.ReadOnly;
    }
    //----------------------------------------------------------------
    public override object GetValue(object comp)
    {
      // Returns the wrapper rather than its Value, so the converter decides what text the grid
      // shows.
      return _node;
    }
    //----------------------------------------------------------------
    public override void SetValue(object comp, object v)
    {
      if (!_node.ReadOnly)
      {
        // Because of the as cast, a value that is not a string is stored as null.
        _node.Value = v as string;
      }
    }
    //----------------------------------------------------------------
    public override void ResetValue(object comp)
    {
      if (!_node.ReadOnly)
      {
        _node.Value = _old;
      }
    }
    //----------------------------------------------------------------
    public override object GetEditor(Type editorBaseType)
    {
      // For elements, NodeEditor is returned whatever editorBaseType the caller asks for.
      if (_node.XmlType == XmlType.Element)
      {
        return new NodeEditor();
      }
      else
        return base.GetEditor(editorBaseType);
    }
    //----------------------------------------------------------------
  }
}
