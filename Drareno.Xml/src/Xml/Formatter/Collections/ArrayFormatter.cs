namespace Drareno.Xml.Formatter.Collections {
	using System;
	using System.Xml;
	using Drareno.Logging;

	/// <summary>
	/// Writes an array as one element holding one child element per item; the Type attribute
	/// names the array type, so Parse can create an array of the same element type.
	/// </summary>
	public class ArrayFormatter : XmlFormatterAbstr {
		public ArrayFormatter() {
			SetType(typeof(Array));
		}

		public override void Format(XmlDocument doc, XmlElement node, object obj) {
			base.Format(doc, node, obj);
			XmlElement self = (XmlElement)node.LastChild;
			foreach (object item in (Array)obj) {
				XmlFormatter.Format(doc, self, item);
			}
		}

		public override object Parse(XmlElement elt) {
			Type t = GetElementType(elt);
			if (t == null || !t.IsArray) {
				LogService.LogError(this, "Parse", "Missing array type in Node '" + elt.Name + "'", null);
				return null;
			}
			int n = 0;
			foreach (XmlNode child in elt.ChildNodes) {
				if (child is XmlElement) n++;
			}
			Array ret = Array.CreateInstance(t.GetElementType(), n);
			int i = 0;
			foreach (XmlNode child in elt.ChildNodes) {
				if (child is XmlElement) {
					ret.SetValue(XmlFormatter.Parse((XmlElement)child), i++);
				}
			}
			return ret;
		}
	}
}
