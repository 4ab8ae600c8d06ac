/*
 * Lets a property grid show a ColorTable as text and accept text for it. Any non-empty string
 * converts to the table already held by the property, or to a new empty table when there is none.
 * The text itself is never parsed, and null or empty input gives null. Output is the value's
 * ToString, which for a ColorTable reports its entry count; null gives an empty string.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Drareno.Drawing.Design {
    /// <summary>
    /// Basic implementation of a TypeConverter for a ColorTable.
    /// </summary>
    public class ColorTableConverter : ExpandableObjectConverter {
        
        /// <summary>
        /// constructor.
        /// </summary>
        public ColorTableConverter() {
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info,
                object val) {
            // The context and its PropertyDescriptor are used without checks, so both must be
            // present.
            ColorTable ctbl = context.PropertyDescriptor.GetValue(context.Instance) as ColorTable;
            object res = null;
            string s = val as String;
            if (s != null && s.Length > 0) {
                if (ctbl == null) {
                    res = new ColorTable();
                } else {
                    res = ctbl;
                }
            }
            return res;
        }

        /// <summary>
        /// The destination type is ignored; the result is always a string.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo info,
                object val, Type destType) {
            object res = null;
            if (val == null) {
                res = "";
            } else {
                res = val.ToString();
            }
            return res;
        }
    }
}
