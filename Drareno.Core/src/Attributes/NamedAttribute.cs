/*
 * Tags classes with name-to-boolean flags and reads them back: the object overload resolves the
 * runtime type and defers to the Type overload, which scans the class's NamedAttribute instances,
 * including inherited ones, and returns the first whose name matches, else the caller's default.
 */
using System;
using System.Windows.Forms;

namespace Drareno.Attributes {
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class NamedAttribute : Attribute {
        private string _name;
        private bool _val;

        /// <summary>
        /// アノテーションを調べます
        /// </summary>
        /// <param name="obj">調べるオブジェクト</param>
        /// <param name="name">調べる属性</param>
        /// <param name="defaultValue">指定したアノテーションがなかったときの返す値</param>
        /// <returns>アノテーションの値</returns>
        public static bool LookupNamedAttribute(object obj, string name, bool defaultValue) {
            // A null object gives a null type, which the Type overload answers with defaultValue.
            Type type = obj != null ? obj.GetType() : null;
            return LookupNamedAttribute(type, name, defaultValue);
        }

        /// <summary>
        /// アノテーションを調べます
        /// </summary>
        /// <param name="type">調べるType</param>
        /// <param name="name">調べる属性</param>
        /// <param name="defaultValue">指定したアノテーションがなかったときに返す値</param>
        /// <returns>アノテーションの値</returns>
        public static bool LookupNamedAttribute(Type type, string name, bool defaultValue) {
            if (type != null) {
                // Passing true also returns attributes declared on base classes.
                object[] attrs = type.GetCustomAttributes(typeof(NamedAttribute), true);
                if (attrs != null) {
                    foreach (var attr in attrs) {
                        NamedAttribute named = attr as NamedAttribute;
                        // Names compare ordinally and case-sensitively; since several flags may
                        // share a name, the first in the returned array wins.
                        if (named is NamedAttribute && named.Name.Equals(name)) {
                            return named.Value;
                        }
                    }
                }
            }
            return defaultValue;
        }

        public NamedAttribute(string name, bool val) {
            _name = name;
            _val = val;
        }

        public string Name { get { return _name; } }
        public bool Value { get { return _val; } }

        public override string ToString() {
            // For example, ("Editable", true) prints [Name=Editable, Value=True].
            return "[Name=" + _name + ", Value=" + _val + "]";
        }
    }
}
