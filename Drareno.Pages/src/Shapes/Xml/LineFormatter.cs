/*
 * Extends the shape XML format for DLine with its extent and its end markers. Format always stores
 * Cartesian W and H on the Geometry element, while Parse also accepts a polar length and angle. A
 * Marker element is written only when some marker setting differs from its default.
 */
using System;
using System.Xml;
using Drareno.Xml;
using Drareno.Shapes;
using Drareno.Drawing;

namespace Drareno.Shapes.Xml {
	/// <summary>
	/// Summary description for LineFormatter.
	/// </summary>
	public class LineFormatter : ShapeFormatter {

		public LineFormatter() {
			this.SetType(typeof(DLine));
		}
		
		#region IXmlFormatter Member

		public override void Format(XmlDocument doc, XmlElement node, Object obj) {
			
			base.Format(doc, node, obj);
			XmlElement child = (XmlElement)(node.LastChild);

			DLine l = (DLine)obj;
			XmlElement geo = child["Geometry"];

			geo.SetAttribute("W", XmlUtil.FromFloat(l.Width));
			geo.SetAttribute("H", XmlUtil.FromFloat(l.Height));

            // The defaults are size 3 and no marker at either end; a line with only an end marker
            // and size 3 gets a Marker element holding just End.
            if (l.MarkerSize != 3f
                || l.EndMarker != MarkerId.None || l.BeginMarker != MarkerId.None) {
				XmlElement mark = doc.CreateElement("Marker");
                if (l.BeginMarker != MarkerId.None) {
					mark.SetAttribute("Begin", l.BeginMarker.ToString());
                }
                if (l.EndMarker != MarkerId.None) {
					mark.SetAttribute("End", l.EndMarker.ToString());
				}
                if (l.MarkerSize != 3f) {
					mark.SetAttribute("Size", XmlUtil.FromFloat(l.MarkerSize));
				}
				child.AppendChild(mark);
			}
		}

		public override Object Parse(XmlElement elt) {

			DLine line = (DLine)base.Parse(elt);

			XmlElement geo = elt["Geometry"];
			if (geo!=null) {
				string w   = geo.GetAttribute("W");
				string h   = geo.GetAttribute("H");
				// Both W and H are needed for the Cartesian form; with only W present, the polar
				// branch runs instead.
				if (w.Length>0 && h.Length>0) {
					line.Width  = XmlUtil.ToFloat(w);
					line.Height = XmlUtil.ToFloat(h);
				}
				else {
					// Polar: Length-Angle
					string len = geo.GetAttribute("Len");
					string phi = geo.GetAttribute("Phi");
					// Len is required there and Phi defaults to 0. SetPolar takes the angle first,
					// then the length. Without Len the geometry stays as base.Parse left it.
					if (len.Length>0) {
						float phid = 0;
						if (phi.Length>0) {
							phid = XmlUtil.ToFloat(phi);
						}
						line.SetPolar(phid, XmlUtil.ToFloat(len));
					}
				}
			}
			XmlElement markel = elt["Marker"];
			if (markel!=null) {
				string begin = markel.GetAttribute("Begin");
				if (begin.Length>0) {
					// Marker names are matched ignoring case, and a missing Begin, End or Size
					// keeps the parsed line's value.
					line.BeginMarker = (MarkerId)Enum.Parse(typeof(MarkerId), begin, true);
				}
				string end = markel.GetAttribute("End");
				if (end.Length>0) {
					line.EndMarker = (MarkerId)Enum.Parse(typeof(MarkerId), end, true);
				}
				string size = markel.GetAttribute("Size");
				if (size.Length>0) {
					line.MarkerSize  = XmlUtil.ToFloat(size);
				}
			}
			return line;
		}
		#endregion
	}
}
