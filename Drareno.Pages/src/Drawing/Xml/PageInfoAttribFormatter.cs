/*
 * Extends the text-attribute XML format for PageInfoAttrib with one Field element holding the enum
 * value.
 */
using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Drawing;

namespace Drareno.Drawing.Xml {
	public class PageInfoAttribFormatter : TextAttribFormatter {

		public PageInfoAttribFormatter() {
			SetType(typeof(PageInfoAttrib));
		}

		public override void Format(XmlDocument doc, XmlElement node, object obj) {
			base.Format(doc, node, obj);
			PageInfoAttrib pit = (PageInfoAttrib) obj;
			// Relies on base.Format having appended the attribute's element as the node's last
			// child.
			XmlElement elt = (XmlElement) node.LastChild;
			XmlFormatter.Append(doc, elt, "Field", pit.Field.ToString());
		}

		public override object Parse(XmlElement elt) {
			PageInfoAttrib pit = new PageInfoAttrib();
			// The base yields a plain TextAttrib, so its values are copied into a new
			// PageInfoAttrib.
			pit.Set((TextAttrib)
				base.Parse(elt));

			XmlElement scaleElt = elt["Field"];
			// Field is optional; when it is absent, the new object keeps its own default.
			if (scaleElt != null) {
				pit.Field = (PageInfoField)
					XmlFormatter.Extract(scaleElt, typeof(PageInfoField));
			}

			return pit;
		}
	}
}
