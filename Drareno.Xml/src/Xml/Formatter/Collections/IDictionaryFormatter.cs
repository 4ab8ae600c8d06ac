namespace Drareno.Xml.Formatter.Collections {
	using System.Collections;
	using System.Xml;

	/// <summary>
	/// Writes a dictionary as one element holding an "Entry" element per pair, with the key and
	/// the value as its two children; Parse creates the dictionary and adds the pairs.
	/// </summary>
	public class IDictionaryFormatter : XmlFormatterAbstr {
		public IDictionaryFormatter() {
			SetType(typeof(IDictionary));
		}

		public override void Format(XmlDocument doc, XmlElement node, object obj) {
			base.Format(doc, node, obj);
			XmlElement self = (XmlElement)node.LastChild;
			foreach (DictionaryEntry entry in (IDictionary)obj) {
				XmlElement e = doc.CreateElement("Entry");
				self.AppendChild(e);
				XmlFormatter.Format(doc, e, entry.Key);
				XmlFormatter.Format(doc, e, entry.Value);
			}
		}

		public override object Parse(XmlElement elt) {
			IDictionary ret = (IDictionary)base.Parse(elt);
			if (ret != null) {
				foreach (XmlNode child in elt.ChildNodes) {
					if (child.Name == "Entry" && child.ChildNodes.Count == 2) {
						object key = XmlFormatter.Parse((XmlElement)child.ChildNodes[0]);
						ret[key] = XmlFormatter.Parse((XmlElement)child.ChildNodes[1]);
					}
				}
			}
			return ret;
		}
	}
}
