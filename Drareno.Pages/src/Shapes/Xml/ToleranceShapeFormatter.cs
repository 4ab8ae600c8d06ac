/*
 * Extends the rectangle shape XML format for DToleranceShape with a TolAttrib child holding its
 * ToleranceAttrib, written and extracted through XmlFormatter.
 */
using System;
using System.Xml;
using Drareno.Xml;
using Drareno.Shapes;
using Drareno.Drawing;

namespace Drareno.Shapes.Xml {
	/// <summary>
	/// Summary description for ToleranceShapeFormatter.
	/// </summary>
	public class ToleranceShapeFormatter : RectFormatter {

		public ToleranceShapeFormatter() {
			this.SetType(typeof(DToleranceShape));
		}
		
		#region IXmlFormatter Member

		public override void Format(XmlDocument doc, XmlElement node, Object obj) {
			
			base.Format(doc, node, obj);
			// LastChild is the shape element that base.Format has just appended.
			XmlElement  child  = (XmlElement)(node.LastChild);
			DToleranceShape t = (DToleranceShape)obj;
			XmlFormatter.Append(doc, child, "TolAttrib", t.TolAttrib);
		}

		public override Object Parse(XmlElement elt) {

			DToleranceShape t = (DToleranceShape)base.Parse(elt);
			XmlElement attrib = elt["TolAttrib"];
			// A missing TolAttrib child leaves whatever tolerance attributes base.Parse produced.
			if (attrib != null) {
				t.TolAttrib = (ToleranceAttrib)XmlFormatter.Extract(attrib, typeof(ToleranceAttrib));
			}
			return t;
		}

		#endregion
	}
}
