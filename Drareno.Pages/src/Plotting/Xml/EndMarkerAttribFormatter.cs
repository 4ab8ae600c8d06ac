/*
 * Converts an EndMarkerAttrib to and from an XML element holding its alignment, its integer mode
 * and an optional marker proxy child.
 */
using System;
using System.Xml;
using Drareno.Xml;
using Drareno.Drawing;
using Drareno.Pages;
using Drareno.Plotting.Xml;

namespace Drareno.Plotting.Xml {
	/// <summary>
	/// Summary description for EndMarkerAttribFormatter.
	/// </summary>
	public class EndMarkerAttribFormatter : Drareno.Xml.Formatter.XmlFormatterAbstr {
		public EndMarkerAttribFormatter() {
			this.SetType(typeof(EndMarkerAttrib));
		}		
		public override void Format(XmlDocument doc, XmlElement node, object obj) {

			EndMarkerAttrib xobj = (EndMarkerAttrib)obj;

			XmlElement tnode = doc.CreateElement(FormatName);
			node.AppendChild(tnode);

			tnode.SetAttribute("Align", xobj.Align.ToString());
			tnode.SetAttribute("Mode",  XmlUtil.FromInt(xobj.Mode));
			// The proxy child is written only when Id is nonzero; otherwise Parse finds no proxy
			// element and keeps the default Proxy.
			if (xobj.Id != 0) {
				XmlFormatter.Append(doc, tnode, "Proxy", xobj.Proxy);
			}
		}
		
		public override Object Parse(XmlElement elt) {
			
			EndMarkerAttrib xobj = new EndMarkerAttrib();
			// Align is required: Enum.Parse throws on the empty string that GetAttribute returns
			// for a missing attribute, and the name must match case exactly.
			xobj.Align = (Align)Enum.Parse(typeof(Align), elt.GetAttribute("Align"));
			xobj.Mode = XmlUtil.ToInt(elt.GetAttribute("Mode"));
			// A Proxy child takes precedence, and Marker is read only when no Proxy exists.
			XmlElement marker = elt["Proxy"];
			if (marker==null) marker = elt["Marker"];	// old version
			if (marker!=null) {
				xobj.Proxy = (MarkerProxy)XmlFormatter.Extract(marker, typeof(MarkerProxy));
			}
			return xobj;
		}
	}
}
