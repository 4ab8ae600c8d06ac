/*
 * Converts arbitrary objects into XML elements and back, choosing one of several shapes by type.
 * Format writes a Null element, a generic element whose members XmlGenericFormatter lists, the
 * output of a formatter found in XmlFormatterRegistry, a Value element for primitives, enums and
 * strings, or an Object placeholder. Parse reverses this by tag name, and Extract reads an element
 * when the caller already knows the expected type. Append and Extract are the pair the drawing
 * formatters use for named members. The single private instance serves only as the sender passed
 * to LogService.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Reflection;
using Drareno.Logging;
using Drareno.Services.Xml;

namespace Drareno.Xml {
    /// <summary>
    ///     Methods for formatting objects into Xml
    /// </summary>
	public class XmlFormatter {
		private static readonly string NULL = "Null";
		private static readonly string DEFAULT = "DefaultFormat";
		private static readonly string GENERIC = "IXmlFormattable";


		/// <summary>
		/// Every method is static; this instance only identifies the sender in log calls.
		/// </summary>
		private static XmlFormatter inst = new XmlFormatter();


		private XmlFormatter() {
		}


		/// <summary>
		///     Checks for a Public Default Constructor
		/// </summary>
		private static bool HasDefaultConstructor(Type t) {
			// Value types without a declared parameterless constructor return null here, so
			// structs are not given the generic form.
			ConstructorInfo ci = t.GetConstructor(Type.EmptyTypes);
			return ci != null && ci.IsPublic;
		}


		/// <summary>
		///     Checks whether a type is ``built-in''
		/// </summary>
		private static bool IsBuiltIn(Type type) {
			return type.IsPrimitive || type == typeof(decimal) || type.IsEnum || type == typeof(string);
		}


		/// <summary>
		///     Sets the type & assembly attributes for node
		/// </summary>
		private static void SetTypeAttribute(XmlElement node, Type type) {
			string typename = type.FullName;
			node.SetAttribute("Type", typename);
			// Type.GetType with a bare full name only finds types in the core library or the
			// calling assembly, so Assembly is written just for types it cannot find.
			// System.Int32, for example, gets only a Type attribute.
			if (Type.GetType(typename) == null) {
				node.SetAttribute("Assembly", type.Assembly.FullName);
			}
		}


		/// <summary>
		///     Reads a type from an Xml node & returns it as a <c>Type</c> object
		///     (Type, Assembly attributes optional)
		/// </summary>
		private static Type GetTypeAttribute(XmlElement node) {
			// Retrieve attributes
			string typename = node.GetAttribute("Type");
			string assembly = node.GetAttribute("Assembly");

			Type type = null;
			if (typename != null && typename.Length > 0) {
				if (assembly != null && assembly.Length > 0) {
					try {
						// Only FileNotFoundException is caught; other Assembly.Load failures
						// propagate to the caller.
						type = Assembly.Load(assembly).GetType(typename);
					} catch(FileNotFoundException e) {
						LogService.LogError(inst, "GetTypeAttribute",
							"Unable to load assembly '" + assembly + "'",
							e);
						return null;
					}
				} else {
					type = Type.GetType(typename);
				}
			} else {
				LogService.LogError(inst, "GetTypeAttribute",
					"Missing Type Information in Node '" + node.Name + "'",
					null);
				return null;
			}

			if (type == null) {
				LogService.LogError(inst, "GetTypeAttribute",
					("Unable to find type '" + typename) +
						"' in Assembly '" + assembly + "'",
					null);
				return null;
			}
			return type;
		}


		/// <summary>
		///     Formats an object into an Xml element belonging to the given
		///     document, and appends it to a given node. If the XmlFormattable
		///     interface is implemented, a generic format with the supplied
		///     attribute names will be used.
		/// </summary>
		public static void Format(XmlDocument doc, XmlElement node, object obj) {
			/* Handle Null Elements */
			if (obj == null) {
				XmlElement n = doc.CreateElement(NULL);
				node.AppendChild(n);
				return;
			}

			/* Determine object type */
			Type t = obj.GetType();
			bool has_defc = HasDefaultConstructor(t);
			IXmlFormattable xf = obj as IXmlFormattable;


			// Choice order: IXmlFormattable with a public parameterless constructor, then a
			// registered formatter, then any type with such a constructor, then built-in values,
			// then the Object placeholder. A registered formatter therefore wins over the default
			// generic form but not over IXmlFormattable.
			if (xf != null && has_defc) {
				/* Class is IXmlFormattable? */
				AppendGeneric(doc, node, obj);    

			} else if (XmlFormatterRegistry.Lookup(t) != null) {
				/* Formattable Class? */
				IXmlFormatter xfmt = XmlFormatterRegistry.Lookup(t);
				xfmt.Format(doc, node, obj);
			
			} else {
				/* Default Format? (IXmlFormattable, Default Constructor) */
				if (has_defc) {
					AppendGeneric(doc, node, obj);
					return;
				}

				/* Handle Built-In Types & Unformattable Objects */
				if (IsBuiltIn(t)) {
					// Example: the int 5 becomes <Int32 Value="5"/>, and Parse maps the tag back
					// through Type.GetType("System.Int32"). Enums also get a Type attribute here,
					// because their tag alone may not resolve.
					XmlElement n = doc.CreateElement(t.Name);
					node.AppendChild(n);
					AppendBuiltIn(doc, n, obj, true);
				} else {
					// The placeholder keeps only the type, so Parse on it reaches Extract, which
					// returns null because the element has no child.
					XmlElement n = doc.CreateElement("Object");
					node.AppendChild(n);
					SetTypeAttribute(n, t);
					LogService.LogWarning(inst, "Format",
						"Unformattable type: '" + t + "'");
				}
			}
		}


		/// <summary>
		///     Appends an object to an xml node with the given name
		/// </summary>
		public static void Append(XmlDocument doc, XmlElement node, string name,
															object mem) {
			// A null member writes no child at all, unlike Format, which writes a Null element, so
			// readers see the member as absent and keep their defaults.
			if(mem == null) return;
			XmlElement n = doc.CreateElement(name);
			node.AppendChild(n);

			// includeType is false, so a named enum member carries only a Value and must be read
			// with Extract and the expected type.
			AppendBuiltIn(doc, n, mem, false);
		}


		/// <summary>
		///     Formats an object into an element with a generic format with the
		///     DefaultFormat tag
		/// </summary>
		private static void AppendGeneric(XmlDocument doc, XmlElement node,
																			object obj) {
			IXmlFormattable xf = obj as IXmlFormattable;
			// The tag records which source of member names was used; Parse treats both tags the
			// same way.
			XmlElement n = doc.CreateElement(xf != null ? GENERIC : DEFAULT);
			node.AppendChild(n);

			Type type = obj.GetType();
			SetTypeAttribute(n, type);

			string[] propnames = xf != null ? xf.GetAttributeNames()
																	: XmlGenericFormatter.GetDefaultMembers(type);

			XmlGenericFormatter.FormatGeneric(doc, n, obj, propnames);
		}


		/// <summary>
		///     Formats an object into an element with its primitive value
		///		or constructor parameters as attributes.
		///		
		///		<c>Extract</c> can be used to retrieve the object (without 
		///		calling <c>Parse</c>).
		/// </summary>
		private static void AppendBuiltIn(XmlDocument doc, XmlElement elt,
												object mem, bool includeType) {
			Type type = mem.GetType();
			// Float, double and decimal use XmlUtil so that Extract reads them back with the
			// matching XmlUtil parser. Other primitives use ToString and the matching framework
			// Parse.
			if(type.IsPrimitive || type == typeof(decimal)) {
				string val;
				if(mem is float)
					val = XmlUtil.FromFloat((float)mem);
				else if(mem is double)
					val = XmlUtil.FromDouble((double)mem);
				else if(mem is decimal)
					val = XmlUtil.FromDecimal((decimal)mem);
				else
					val = mem.ToString();

				elt.SetAttribute("Value", val);
			} else if(type.IsEnum) {
				if(includeType)
					SetTypeAttribute(elt, type);
				elt.SetAttribute("Value", mem.ToString());
			} else if(type == typeof(string)) {
				elt.SetAttribute("Value", (string)mem);
			} else {
				// Any other type is formatted as a nested child of elt, which Extract later finds
				// as elt.FirstChild.
				Format(doc, elt, mem);
			}
		}


		/// <summary>
		///     Parses an object in an Xml node. Primitive values and
		///		constructor parameters are retrieved from the node's attributes
		///		(use <c>Extract</c> directly).
		/// </summary>
		public static object Parse(XmlElement node) {
			string tagname = node.Name;

			Type t = null;

			// Handle Null Object
			if(tagname.Equals(NULL)) {
				return null;
			}
			
			// Generic Format
			else if(tagname.Equals(GENERIC) || tagname.Equals(DEFAULT)) {
				t = GetTypeAttribute(node);
				// The recorded type must have a public parameterless constructor, the same
				// condition Format checked before choosing this form.
				ConstructorInfo con = t.GetConstructor(Type.EmptyTypes);
				object obj = con.Invoke(Type.EmptyTypes);
				
				return XmlGenericFormatter.ParseGeneric(node, obj);
			}

			else {
				/* Use a registered formatter if present */
				IXmlFormatter fmt = XmlFormatterRegistry.Lookup(tagname);
				if(fmt != null) {
					return fmt.Parse(node);
				} else {
					/* Try primitive first */
					if(tagname != "Object") {
						// Only types in the System namespace resolve this way, such as Int32,
						// String or Decimal; other tags fall through to the Type attribute.
						t = Type.GetType("System." + tagname);
						if(t != null) {
							return Extract(node, t);
						}
					}
				}
			}
			/* Let Extract do the rest */
			return Extract(node, GetTypeAttribute(node));
		}


		/// <summary>
		///     Extracts an object from an xml element. This method is for
		///		extracting simple values from the attributes and child nodes of
		///		the element. Thus it doesn't recognize custom format tags
		///		(which will be passed to Parse on any types not primitive,
		///		enum or string). 
		///		
		///		Generic (DefaultFormat) tags which assign properties directly
		///		after object construction can, however, be extracted by this method
		///		if the parameter type is <c>Object</c>, providing compatibility
		///		for non-trivial constructors with Xml serialization.
		/// </summary>
		public static object Extract(XmlElement elt, Type type) {
			object val = null;

			if(type == null) {
				LogService.LogError(inst, "Extract",
					"Missing Type Information in Node " + elt, null);
				return null;
			}

			if(type.IsPrimitive || type == typeof(decimal)) {
				string value = elt.GetAttribute("Value");
				// Each if is tested in turn, and only the one matching the type assigns val. A
				// primitive missing from this list, such as IntPtr, leaves val null. Parse
				// exceptions from these calls are not caught.
				if(type == typeof(bool))	 val = Boolean.Parse(value);
				if(type == typeof(short))  val = Int16.Parse(value);
				if(type == typeof(int))    val = Int32.Parse(value);
				if(type == typeof(long))   val = Int64.Parse(value);
				if(type == typeof(float))  val = XmlUtil.ToFloat(value);
				if(type == typeof(double)) val = XmlUtil.ToDouble(value);
				if(type == typeof(decimal))val = XmlUtil.ToDecimal(value);
				if(type == typeof(char))   val = Char.Parse(value);
				if(type == typeof(byte))   val = Byte.Parse(value);
				if(type == typeof(sbyte))  val = SByte.Parse(value);
				if(type == typeof(ushort)) val = UInt16.Parse(value);
				if(type == typeof(uint))   val = UInt32.Parse(value);
				if(type == typeof(ulong))  val = UInt64.Parse(value);
			} else if(type.IsEnum) {
				string value = elt.GetAttribute("Value");
				try {
					// Case is ignored, and flag names separated by commas parse as a combined
					// value.
					val = Enum.Parse(type, value, true);
				} catch(Exception e) {
					LogService.LogError(inst, "Extract",
						"Invalid Enumeration Value: Enum=" + type.Name + ", Value=\"" + value + "\"",
						e);

					// Default to zeroth value
					val = Enum.GetValues(type).GetValue(0);
				}
			} else if(type == typeof(string)) {
				val = elt.GetAttribute("Value");
			} else if(elt.FirstChild != null) {
				// Only the first child is read. This is how members that Append wrote as nested
				// elements, such as a Pen's Color, are recovered.
				val = Parse((XmlElement) elt.FirstChild);
			}

			return val;
		}
	}
}
