/*
 * Extends the shape XML format for DPolygon with Closed and Spline flags and an ordered Points
 * list, each point handled by XmlFormatter.
 */
using System;
using System.Xml;
using Drareno.Xml;
using Drareno.Shapes;
using Drareno.Drawing;

namespace Drareno.Shapes.Xml {
	/// <summary>
	/// Summary description for PolygonFormatter.
	/// </summary>
	public class PolygonFormatter : ShapeFormatter {

		public PolygonFormatter() {
			this.SetType(typeof(DPolygon));
		}
		
		#region IXmlFormatter Member

		public override void Format(XmlDocument doc, XmlElement node, Object obj) {
			
			base.Format(doc, node, obj);
			XmlElement child = (XmlElement)(node.LastChild);
			DPolygon pol = (DPolygon)obj;
			// Both flags are always written, even when false.
			XmlFormatter.Append(doc, child, "Closed", pol.IsClosed);
			XmlFormatter.Append(doc, child, "Spline", pol.IsSpline);

			// An empty polygon writes no Points element.
			if (pol.Count>0) {
				XmlElement points = doc.CreateElement("Points");
				child.AppendChild(points);
				foreach (DPoint p in pol) {
					XmlFormatter.Format(doc, points, p);
				}
			}
		}

		public override Object Parse(XmlElement elt) {

			DPolygon pol = (DPolygon)base.Parse(elt);
			
		    // Closed is preferred; IsClosed is read only when no Closed element exists.
		    XmlElement closed = elt["Closed"] ?? elt["IsClosed"];
		    if (closed!=null) {
				pol.IsClosed = (bool)XmlFormatter.Extract(closed, typeof(bool));
			}
			XmlElement spline = elt["Spline"];
			if (spline!=null) {
				pol.IsSpline = (bool)XmlFormatter.Extract(spline, typeof(bool));
			}
			XmlElement points = elt["Points"];
			if (points!=null) {
				// Points are added in document order, which keeps the vertex order Format wrote;
				// every child must be an element for the foreach cast.
				foreach (XmlElement pelt in points.ChildNodes) {
					DPoint p = (DPoint)XmlFormatter.Parse(pelt);
					pol.Add(p);
				}
			}
			return pol;
		}

		#endregion
	}
}
