using System;
using System.Collections;
using System.Reflection;
using System.Xml;

using Drareno.Services.Xml;
using Drareno.Logging;

namespace Drareno.Xml
{
	/// <summary>
	/// This class provides static access to a few functions designed to automate
	/// the XML Conversion process for some simple objects.
	/// </summary>
	public class XmlGenericFormatter
	{
		private static XmlGenericFormatter	inst	= new XmlGenericFormatter();

		/// <summary>
		/// Utility function that will return an array of all public
		/// members, both Fields and Properties, of the given class that have
		/// correct semantic for serialization.<br></br>
		/// Specifically, a field or property may be Serialized if it is  a Field,
		/// is readable and writable Property, or it is a Readable Property that
		/// implements IList or IDictionary.
		/// </summary>
		/// <param name="t">The type to search for properties.</param>
		/// <returns>The list of serializeable member names.</returns>
		public static string[] GetDefaultMembers(Type t)
		{
			MemberInfo[] mis;
			ArrayList arr;
			MemberInfo mi;
			PropertyInfo pi;
			FieldInfo fi;

			// Only public instance members are listed, so static and non-public state is never
			// written out.
			mis = t.GetMembers(BindingFlags.Public|BindingFlags.Instance);
			arr = new ArrayList();

			foreach(MemberInfo m in mis) {
				mi = m;
				pi = mi as PropertyInfo;
				fi = mi as FieldInfo;
				// Fields are always kept; a property needs a getter plus either a setter or an
				// IList/IDictionary type, because ParseGeneric can refill such containers in place
				// when no setter exists.
				if (fi != null || 
					(pi != null && pi.CanRead && 
					(pi.CanWrite || 
					typeof(IList).IsAssignableFrom(pi.PropertyType) || 
					typeof(IDictionary).IsAssignableFrom(pi.PropertyType))))
				arr.Add(m.Name);
			}
			return (string[])arr.ToArray(typeof(string));
		}

		/// <summary>
		/// Serialize the members of the given object into the XmlElement root in
		/// the given XmlDocument doc.  The list of members to serialize is set
		/// in the names array.
		/// </summary>
		/// <param name="doc">The XmlDocument owner of the root element.</param>
		/// <param name="root">The XmlElement into which the member XML will be serialized.</param>
		/// <param name="obj">The object to be serialized.</param>
		/// <param name="names">The list of member names that will be serialized to XML.</param>
		public static void FormatGeneric(
			XmlDocument doc,
			XmlElement root,
			object obj,
			string[] names)
		{
			// obj must not be null; its runtime type, not the declared one, decides which members
			// are looked up.
			Type t = obj.GetType();
			object o;

			foreach(string n in names) {
				// A failure on one member is logged and skipped so the remaining members are still
				// written.
				try {
					o = t.InvokeMember(n, BindingFlags.Instance | BindingFlags.Public | 
						BindingFlags.GetProperty | BindingFlags.GetField, null, obj, null);
					XmlFormatter.Append(doc, root, n, o);
				} catch (Exception e) {
					LogService.LogError(inst, "FormatGeneric", "", e);
				}
			}
		}

		/// <summary>
		/// Restores the state of result using the serialized XML in node.<br></br>
		/// Using the Type value of result, this function loops through the
		/// XmlElement node looking for matching serialized members.  If a matching
		/// entry is found, the serialized member XmlElement is sent to the registry
		/// for restoration.  Results are then bound to the type of the member.  If 
		/// the member is a an array or container, and their is no setter for the
		/// member, a for loop is employed to transfer values from one container to
		/// another.  Containers declare a few basic rules to ensure data integrity:<br></br>
		/// 1) If a container is a Readonly Array with another size, the
		/// restoration is ignored.<br></br>
		/// 2) If a container has a Fixed Size and is a different size, the transfer loop
		/// will continue until one of the two containers is finished.  This ensures that
		/// no run-time exceptions are thrown.</br>
		/// 3) If a container is of flexible size, it is cleared of all values before
		/// transferring of members begins.  Arrays are considered readonly because no 
		/// Clear operation is supported.<br></br>
		/// </summary>
		/// <param name="node">The XmlElement with serialized data.</param>
		/// <param name="result">Any instantiated class with public members ready
		/// to receive serialized data.</param>
		/// <returns>The passed-in object, with all public elements restored with
		/// serialized data.</returns>
		public static object ParseGeneric(XmlElement node, object result)
		{
			// A null target returns null at once, so no member restoration or Init call happens.
			if (result == null)	// Sometimes, the obj declared does not NEED a constructor,
				return null;	// which is catastrophic to this system.

			Type t = result.GetType();
			IXmlFormattable ixf = result as IXmlFormattable;
			// A type implementing IXmlFormattable chooses its own member list; any other type
			// falls back to the public fields and properties.
			string[] names = ixf != null ?	ixf.GetAttributeNames() :
											XmlGenericFormatter.GetDefaultMembers(t);
			
			MemberInfo[] members;
			Type memberType;
			bool setterExists;
			PropertyInfo mpi;
			FieldInfo mfi;

			object val;
			Array ary, resultAry;
			IList coll, resultColl;
			IDictionary dict, resultDict;

			foreach(string n in names) {
				// Only the first child element with a matching name is used; the break at the end
				// of this block skips any later duplicates.
				foreach(XmlElement e in node.ChildNodes) {
					if (e.Name.Equals(n)) {
						// Zero matches or an overload-like ambiguity both fail the single-member
						// rule below and leave the member untouched.
						members = t.GetMember(n,
							MemberTypes.Field | MemberTypes.Property,
							BindingFlags.Instance | BindingFlags.Public);
						
						if (members.Length != 1) {
							LogService.LogError(inst, "ParseGeneric", "Found " + members.Length + " members for " + n, null);
							break;
						}

						memberType = null;
						// Fields count as settable; for properties only a public setter counts.
						setterExists = true;

						mpi = members[0] as PropertyInfo;
						if (mpi != null) {
							memberType = mpi.PropertyType;
							setterExists = (mpi.GetSetMethod(false) != null);
						} else {
							mfi = members[0] as FieldInfo;
							if (mfi != null) {
								memberType = mfi.FieldType;
							} else {
								LogService.LogError(inst, "ParseGeneric", "Found no matching member for " + n, null);
								break;
							}
						}

						// The registry chooses the formatter from the declared member type, not
						// from the type of the current value.
						val = XmlFormatter.Extract(e, memberType);

						if (setterExists) {
							// When a setter exists the member is replaced outright, even for
							// arrays and collections.
							t.InvokeMember(n,
								BindingFlags.SetProperty | BindingFlags.SetField | BindingFlags.Instance | BindingFlags.Public,
								null, result, new object[]{ val });
						} else if (typeof(Array).IsAssignableFrom(memberType)) {
							ary = val as Array;
							resultAry = t.InvokeMember(n,
								BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public,
								null, result, Type.EmptyTypes) as Array;

							if (ary != null && resultAry != null) {
								// fixed size, loop until one reaches its end.
								for (int i=0; i<Math.Min(ary.Length, resultAry.Length) ; i++) {
									resultAry.SetValue(ary.GetValue(i), i);
								}
							}
						} else if (typeof(IList).IsAssignableFrom(memberType)) {
							coll = val as IList;
							resultColl = t.InvokeMember(n,
								BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public,
								null, result, Type.EmptyTypes) as IList;

							if (coll != null && resultColl != null) {
								// A growable list is cleared and refilled, so it ends up with
								// exactly the restored items.
								if (!resultColl.IsFixedSize) {	// flexible, clear and fill
									resultColl.Clear();		
									foreach(object o in coll) {
										resultColl.Add(o);
									}
								} else {	// fixed size, loop until one reaches its end.
									for (int i=0; i<Math.Min(coll.Count, resultColl.Count) ; i++) {
										resultColl[i] = coll[i];
									}
								}
							}
						} else if (typeof(IDictionary).IsAssignableFrom(memberType)) {
							dict = val as IDictionary;
							resultDict = t.InvokeMember(n,
								BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public,
								null, result, Type.EmptyTypes) as IDictionary;

							if (dict != null && resultDict != null) {
								// Keys are merged into the existing dictionary; existing keys not
								// present in the XML are kept.
								foreach(DictionaryEntry x in dict) {
									resultDict[x.Key] = x.Value;
								}
							}
						} else {
							LogService.LogError(inst, "ParseGeneric", "Unable to restore Property '" + n + "' - missing 'Set' method.", null);
						}
						break;
					}
				}
			}

			// Init runs after all members are restored, so it sees the final state.
			if (ixf != null) {
				ixf.Init();
			}		
			return result;
		}

		private XmlGenericFormatter()
		{
		}
	}
}
