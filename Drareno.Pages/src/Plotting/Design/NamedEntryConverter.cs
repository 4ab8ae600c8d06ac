using System;

namespace Drareno.Plotting.Design
{

  /// <summary>
  /// A TypeDescriptor to edit named sequence entries
  /// </summary>
  internal class NamedEntryConverter : System.ComponentModel.ExpandableObjectConverter
  {
    // the list to work with
    private NamedListBase _list;

    /// <summary>
    /// Create the converter for the given list
    /// </summary>
    /// <param name="list"></param>
    internal NamedEntryConverter(NamedListBase list)
    {
      _list = list;
    }
    #region Methods
    /// <summary>
    /// Overrides base class, so that true is returned for this value.
    /// </summary>
    /// <param name="context">Context</param>
    /// <param name="sourceType">Source</param>
    /// <returns>Success</returns>
    public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
    {
      // Strings are accepted so the property grid can type or choose an entry name.
      return (sourceType == typeof(string) || base.CanConvertFrom(context, sourceType));
    }
    /// <summary>
    /// Overrides base class to convert value to type string.
    /// </summary>
    /// <param name="context">Context</param>
    /// <param name="info">Culture info</param>
    /// <param name="val">The value to convert</param>
    /// <returns>the converted object</returns>
    public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo info, object val)
    {
      object retObj;

      if (val is string)
      {
        string sval = (string)val;
        // An empty string removes the current entry and clears the value.
        if (sval.Length < 1)
        {
          _list.Remove(_list.Name);
          retObj = null;
        }
        else if (_list.Contains(sval))
        {
          // An existing name selects that entry and returns its stored value.
          _list.Name = (string)val;
          retObj = _list.Value;
        }
        else
        {
          // make sure the next converter gets updated
          retObj = _list.Add(sval);
        }
      }
      else
      {
        retObj = base.ConvertFrom(context, info, val);
      }
      return retObj;
    }
    /// <summary>
    /// Overrides base class. Strings are returned as they are, any other
    /// value is stored in the list and its name is returned.
    /// </summary>
    /// <param name="context">Context</param>
    /// <param name="info">Culture Info</param>
    /// <param name="val">Object to convert.</param>
    /// <param name="destType">Destottation Type</param>
    /// <returns>Value object.</returns>
    public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo info, object val, Type destType)
    {
      object retObj = null;

      if (val is string)
      {
        retObj = val;
      }
      else
      {
        // Any non-string value is stored under the current name, so showing a value also writes it
        // into the list.
        _list.Value = val;
        retObj = _list.Name;
      }
      return retObj;
    }
    /// <summary>
    /// Returns the standard collection of objects in the list.
    /// </summary>
    /// <param name="context">Context</param>
    /// <returns>A list of standard values for the EntryConverter object.</returns>
    public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
    {
      System.Collections.ArrayList values = new System.Collections.ArrayList();
      // The drop-down offers the list keys, i.e. the entry names.
      foreach (string s in _list.Keys)
        values.Add(s);

      return new System.ComponentModel.TypeConverter.StandardValuesCollection(values);
    }
    /// <summary>
    /// Gets a value indicating the standard values are supported.
    /// </summary>
    /// <param name="context">Context</param>
    /// <returns>Always returns true for this object.</returns>
    public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
    {
      // Returning true lets the property grid show the names as a drop-down.
      return true;
    }
    #endregion
  }
}
