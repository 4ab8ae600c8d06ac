/*
 * Holds one data field as a descriptor, a string value, a comment and a type tag. The numeric
 * properties parse the stored string on every read, and ParseTag derives a type tag from a
 * descriptor's first letter.
 */
using System;
using Drareno.Util;
using Drareno.Drawing;

namespace Drareno.Printing.Data {
	public class RField : IAssignable {
		private String _desc;
		private String _value;
		private String _comment;
		private RTypeTag _type;

		/// <summary>
		/// Only the first character counts, case-insensitively: "Dist" gives Double, "idx" gives
		/// Int32, "x" gives String, and a null or empty descriptor gives Unknown.
		/// </summary>
		public static RTypeTag ParseTag(String desc) {
			RTypeTag rt = RTypeTag.Unknown;
			if(desc != null && desc.Length > 0) {
				switch(Char.ToLower(desc[0])) {
					case 'd':
						rt = RTypeTag.Double;
						break;
					case 'i':
						rt = RTypeTag.Int32;
						break;
					default:
						rt = RTypeTag.String;
						break;
				}
			}
			return rt;
		}

		public RField() {
			_desc = "";
			_value = "";
			_comment = "";
			_type = RTypeTag.Unknown;
		}

		public RField(RField orig) {
			Set(orig);
		}

		public String Descriptor {
			get { return _desc; }
			set { _desc = value; }
		}

		public String Value {
			get { return _value; }
			set { _value = value; }
		}

		public int Int32Value {
			get { return Strings.ParseIntDec(_value, false); }
		}

		public double DoubleValue {
			get { return Strings.ParseDouble(_value, false); }
		}

		public String Comment {
			get { return _comment; }
			set { _comment = value; }
		}

		public RTypeTag Type {
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// Arguments that are not an RField leave every field unchanged.
		/// </summary>
		public void Set(object orig) {
			RField o = orig as RField;
			if(o != null) {
				Descriptor = o.Descriptor;
				Value = o.Value;
				Comment = o.Comment;
				Type = o.Type;
			}
		}

		/// <summary>
		/// For example, descriptor "w", comment "note", type Double and value "1.5" give "w (note):
		/// [Double] 1.5".
		/// </summary>
		public override String ToString() {
			return _desc + " (" + _comment + "): [" + _type + "] " + _value;
		}
	}
}
