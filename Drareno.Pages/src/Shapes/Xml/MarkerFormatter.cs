/*
 * Extends the rectangle-base shape XML format for DMarkerShape with a MarkerId child and a Filled
 * child, both written and extracted through XmlFormatter.
 */
using System;
using System.Xml;
using Drareno.Xml;
using Drareno.Shapes;
using Drareno.Drawing;

namespace Drareno.Shapes.Xml {

	/// <summary>
	/// Summary description for DMarkerFormatter.
	/// </summary>
	public class MarkerFormatter : RectBaseFormatter {
		public MarkerFormatter() {
			this.SetType(typeof(DMarkerShape));
		}
		#region IXmlFormatter Member
		public override void Format(XmlDocument doc, XmlElement node, Object obj) {
			
			base.Format(doc, node, obj);
			XmlElement child = (XmlElement)node.LastChild;

			DMarkerShape mark = (DMarkerShape)obj;

			XmlFormatter.Append(doc, child, "MarkerId", mark.MarkerId);
			// Filled is written only when true, so on parse a missing Filled element leaves
			// whatever base.Parse produced.
			if (mark.Filled) {
				XmlFormatter.Append(doc, child, "Filled", mark.Filled);
			}
		}

		public override object Parse(XmlElement elt) {
			DMarkerShape mark = (DMarkerShape)base.Parse(elt);
			XmlElement markid = elt["MarkerId"];
			// Without a MarkerId child the marker id also stays as base.Parse produced it.
			if (markid!=null) {
				mark.MarkerId = (MarkerId)XmlFormatter.Extract(markid, typeof(MarkerId));
			}
			XmlElement filled = elt["Filled"];
			if (filled!=null) {
				mark.Filled = (bool)XmlFormatter.Extract(filled, typeof(bool));
			}
			return mark;
		}
		#endregion
	}
}
