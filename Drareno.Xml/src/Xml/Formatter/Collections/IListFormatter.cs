namespace Drareno.Xml.Formatter.Collections {
	using System.Collections;
	using System.Xml;

	/// <summary>
	/// Writes a list as one element holding one child element per item, in order; Parse creates
	/// the list and adds the parsed items. Subclasses only bind their list type.
	/// </summary>
	public class IListFormatter : XmlFormatterAbstr {
		public IListFormatter() {
			SetType(typeof(IList));
		}

		public override void Format(XmlDocument doc, XmlElement node, object obj) {
			base.Format(doc, node, obj);
			XmlElement self = (XmlElement)node.LastChild;
			foreach (object item in (IList)obj) {
				XmlFormatter.Format(doc, self, item);
			}
		}

		public override object Parse(XmlElement elt) {
			IList ret = (IList)base.Parse(elt);
			if (ret != null) {
				foreach (XmlNode child in elt.ChildNodes) {
					if (child is XmlElement) {
						ret.Add(XmlFormatter.Parse((XmlElement)child));
					}
				}
			}
			return ret;
		}
	}
}
