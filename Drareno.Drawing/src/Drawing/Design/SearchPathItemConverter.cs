/*
 * Lets a PropertyGrid edit a value as a name string taken from an ISearchPathService that each
 * subclass supplies through Container. The grid gets one expandable child property for that
 * container, strings pass through unchanged in both directions, and the drop-down lists the
 * container's keys followed by search path entries the container does not yet resolve.
 */
using System;
using System.ComponentModel;
using Drareno.Services;
using Drareno.Services.Drawing;

namespace Drareno.Drawing.Design
{

/// <summary> a converter for supporting EnvironmentService type
/// items in a PropertyGrid control</summary> 

public abstract class SearchPathItemConverter : ExpandableObjectConverter
{

#region  Constructors

  /// <summary> built in constructor</summary>

  public SearchPathItemConverter()
  { }

#endregion   // Constructors

#region  Properties

  /// <summary> the container to which we refer.</summary>

  protected abstract ISearchPathService Container {
	// Read again on every GetProperties and GetStandardValues call, so it must not be null by
	// then.
	get;
  }

#endregion   // Properties

#region  Methods

  /// <summary> whether property supported in property descriptor</summary>

  public override bool GetPropertiesSupported(ITypeDescriptorContext context) {
    return true;
  }

  /// <summary> returns properties for data grid item</summary>

  public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,
	  object val, Attribute[] attributes)	{
	// There is always exactly one child property, built on the container, whatever val holds.
	return new PropertyDescriptorCollection(new PropertyDescriptor[] {
       new SearchPathDescriptor(Container)
	});
  }

  /// <summary>override from TypeConverter</summary>

  public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
    return (sourceType == typeof(string)) || base.CanConvertFrom(context, sourceType);
  }

  /// <summary>override from TypeConverter</summary>

  public override object ConvertFrom(ITypeDescriptorContext context,
	  System.Globalization.CultureInfo info, object val) {
    object obj;
	// A string is returned as is, with no lookup, so an unknown name still converts.
	if (val is string)
	  obj = val;
	else
      obj = base.ConvertFrom(context, info, val);
    return obj;
  }

  /// <summary>override from TypeConverter</summary>

  public override object ConvertTo(ITypeDescriptorContext context,
	  System.Globalization.CultureInfo info, object val, Type destType) {
	object obj;
	// A null value displays as an empty string instead of reaching the base converter.
	if (val == null) {
	  obj = "";
	} else if (destType == typeof(string) && val is string) {
	  obj = val;
	} else {
      obj = base.ConvertTo(context, info, val, destType);
	}
    return obj;
  }

  /// <summary>override from TypeConverter</summary>

  public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
    return true;
  }

  /// <summary>override from TypeConverter</summary>

  public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
	System.Collections.ArrayList l = new System.Collections.ArrayList();
	// Each pass has its own try block, so if the first throws, names added so far are kept and the
	// second pass still runs.
	try {
	  foreach (object o in Container.GetKeyList()) {
	    string nam = (string) o;
        l.Add(nam);
      }
	} catch (Exception e) {
	  Logger.LogError(this, "GetStandardValues", "(1)", e);
	}
	try {
	  foreach (object o in Container.SearchPath.GetFullList()) {
	    string nam = (string) o;
		// Skips names the container already resolves. With keys {"a"} and path list {"a","b"},
		// where GetValue("a") is not null, the list becomes "a","b".
		if (Container.GetValue(nam) == null) {
	      l.Add(nam);
        }
      }
	} catch (Exception e) {
	  Logger.LogError(this, "GetStandardValues", "(2)", e);
	}
	return new TypeConverter.StandardValuesCollection(l);
  }

#endregion   // Methods

}   // SearchPathItemConverter

}  // Drareno.Drawing.Design
