/*
 * Adds circle geometry to the shape XML format in two layers. CircleFormatter writes the radius as
 * Rad on the Geometry element. CircleSegFormatter, built on it, adds the sweep angle and arc flag
 * to the same element. Each Format calls its base first and then edits the element that call
 * appended.
 */
using System;
using System.Xml;
using Drareno.Xml;
using Drareno.Shapes;

namespace Drareno.Shapes.Xml {
	/// <summary>
	/// Summary description for DCircleFormatter.
	/// </summary>
	public class CircleFormatter : ShapeFormatter {

		public CircleFormatter() {
			this.SetType(typeof(DCircle));
		}

		#region IXmlFormatter Member
		public override void Format(XmlDocument doc, XmlElement node, Object obj) {

			base.Format(doc, node, obj);
			XmlElement child = (XmlElement)node.LastChild;

			DCircle circle = (DCircle)obj;
			// geo is used without a null check, so the element base.Format appends must already
			// hold a Geometry child.
			XmlElement geo = child["Geometry"];

			geo.SetAttribute("Rad",   XmlUtil.FromFloat(circle.Radius));
		}
		public override object Parse(XmlElement elt) {

			DCircle circle = (DCircle)base.Parse(elt);
			XmlElement geo = elt["Geometry"];
            if (geo!=null) {
                circle.Radius   = XmlUtil.ToFloat(geo.GetAttribute("Rad"));

			}
			return circle;
		}
		#endregion
	}

	/// <summary>
	/// Summary description for DCircleSegmentFormatter.
	/// </summary>
	public class CircleSegFormatter : CircleFormatter {

		/// <summary>
		/// The base constructor's SetType(typeof(DCircle)) runs first, so this call comes after it.
		/// </summary>
		public CircleSegFormatter() {
			this.SetType(typeof(DCircleSegment));
		}

		#region IXmlFormatter Member
		public override void Format(XmlDocument doc, XmlElement node, Object obj) {

			base.Format(doc, node, obj);
			XmlElement child = (XmlElement)node.LastChild;

			DCircleSegment circle = (DCircleSegment)obj;
			XmlElement geo = child["Geometry"];

			geo.SetAttribute("Sweep", XmlUtil.FromFloat(circle.SweepAngle));
			geo.SetAttribute("Arc", circle.IsArc.ToString());
		}
		public override object Parse(XmlElement elt) {

			// The cast requires base.Parse to have built a DCircleSegment, and Rad is already set
			// by CircleFormatter.Parse.
			DCircleSegment circle = (DCircleSegment)base.Parse(elt);
            XmlElement geo = elt["Geometry"];
            if (geo != null) {
                circle.SweepAngle = XmlUtil.ToFloat(geo.GetAttribute("Sweep"));
                // Arc is required whenever Geometry exists: bool.Parse throws FormatException on
                // the empty string of a missing attribute.
                circle.IsArc = bool.Parse(geo.GetAttribute("Arc"));
            } 
            return circle;
		}
		#endregion

	}
}
