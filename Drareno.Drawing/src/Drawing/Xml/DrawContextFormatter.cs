/*
 * Extends the base DrawContext serialisation with an "Elements" dictionary of the context's
 * explicitly stored values, which is omitted when empty.
 */
using System;
using System.Collections;

using System.Xml;

using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Xml.Formatter.Collections;

namespace Drareno.Drawing.Xml
{
	/// <summary>format DrawContext class</summary>
	public class DrawContextFormatter : XmlFormatterAbstr {
		/// <summary>Declaration</summary>
		public DrawContextFormatter() { SetType(typeof(DrawContext)); }
		/// <summary>format hooking</summary>
		public override void Format(XmlDocument doc, XmlElement node, Object obj) {
			base.Format(doc, node, obj);
			// Relies on base.Format having appended the context's element as the last child of
			// node.
			XmlElement elt = (XmlElement) node.LastChild;
			DrawContext data = (DrawContext)obj;
			if (data.Elements.Count > 0) XmlFormatter.Append(doc, elt, "Elements", data.Elements);
		}
		/// <summary>parse hooking</summary>
		public override Object Parse(XmlElement elt) {
			DrawContext data = (DrawContext) base.Parse(elt);
			XmlElement elements = elt["Elements"];
			// The Elements setter reruns Init before copying the non-null entries, so stored
			// values replace the defaults that Init sets.
			if (elements != null) data.Elements = (IDictionary)XmlFormatter.Extract(elements, typeof(IDictionary));
			return data;
		}
	}
}
