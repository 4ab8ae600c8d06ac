/*
 * Tags a class with a fixed Dir value, and Lookup reads that tag back from an object's runtime
 * type, falling back to a caller-supplied default.
 */
using System;

namespace Drareno.Attributes {
	/// <summary>
	/// Summary description for DirectionAttribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public class DirectionAttribute : Attribute {
		private Dir _dir;

		/// <summary>
		/// Inherited attributes are searched too, so a subclass gets its base class's direction; a
		/// null object or an untagged type yields defaultValue.
		/// </summary>
		public static Dir Lookup(object obj, Dir defaultValue) {
			if(obj != null) {
				object[] attributes = obj.GetType().GetCustomAttributes(typeof(DirectionAttribute), true);
				if(attributes != null) {
					foreach(Attribute attr in attributes) {
						DirectionAttribute da = attr as DirectionAttribute;
						if(da != null) {
							return da.Direction;
						}
					}
				}
			}
			return defaultValue;
		}

		public DirectionAttribute(Dir dir) {
			_dir = dir;
		}

		public Dir Direction {
			get { return _dir; }
		}

		public override string ToString() {
			return "[Direction=" + _dir + "]";
		}
	}
}
