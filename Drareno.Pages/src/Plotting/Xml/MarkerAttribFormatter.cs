/*
 * Converts a MarkerAttrib to and from an XML element with X and Y attributes and an optional
 * marker proxy child, which is extracted through XmlFormatter like any other registered type.
 */
using System;
using System.Xml;
using Drareno.Xml;
using Drareno.Drawing;
using Drareno.Pages;
using Drareno.Plotting.Xml;

namespace Drareno.Plotting.Xml {
	/// <summary>
	/// Summary description for MarkerAttribFormatter.
	/// </summary>
	public class MarkerAttribFormatter : Drareno.Xml.Formatter.XmlFormatterAbstr {
		public MarkerAttribFormatter() {
			this.SetType(typeof(MarkerAttrib));
		}		
		public override void Format(XmlDocument doc, XmlElement node, object obj) {

			MarkerAttrib xobj = (MarkerAttrib)obj;

			XmlElement tnode = doc.CreateElement(FormatName);
			node.AppendChild(tnode);

			tnode.SetAttribute("X", XmlUtil.FromFloat(xobj.X));
			tnode.SetAttribute("Y", XmlUtil.FromFloat(xobj.Y));

			// The proxy is written only when Id is nonzero, so an attribute with Id 0 round-trips
			// without a proxy.
			if (xobj.Id != 0) {
				XmlFormatter.Append(doc, tnode, "Proxy", xobj.Proxy);
			}
		}
		
		public override Object Parse(XmlElement elt) {
			
			MarkerAttrib xobj = new MarkerAttrib();
			xobj.X = XmlUtil.ToFloat(elt.GetAttribute("X"));
			xobj.Y = XmlUtil.ToFloat(elt.GetAttribute("Y"));
			// A Proxy child wins over a Marker child when both exist.
			XmlElement marker = elt["Proxy"];
			if (marker==null) marker = elt["Marker"];	// old version
			if (marker!=null) {
				xobj.Proxy = (MarkerProxy)XmlFormatter.Extract(marker, typeof(MarkerProxy));
			}
			return xobj;
		}
	}
}
