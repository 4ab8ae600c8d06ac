/*
 * Converts SectionMarkers to and from an XML element whose optional BeginProxy and EndProxy
 * children hold marker proxies, extracted through XmlFormatter.
 */
using System;
using System.Xml;
using Drareno.Xml;
using Drareno.Drawing;
using Drareno.Pages;
using Drareno.Plotting.Xml;

namespace Drareno.Plotting.Xml {
	/// <summary>
	/// Summary description for SectionMarkersFormatter.
	/// </summary>
	public class SectionMarkersFormatter : Drareno.Xml.Formatter.XmlFormatterAbstr {

		public SectionMarkersFormatter() {
			this.SetType(typeof(SectionMarkers));
		}		
		public override void Format(XmlDocument doc, XmlElement node, object obj) {

			SectionMarkers xobj = (SectionMarkers)obj;

			XmlElement tnode = doc.CreateElement(FormatName);
			node.AppendChild(tnode);

			// Each proxy is written only when its matching Begin or End value is nonzero; Format
			// itself writes no Begin or End attribute.
			if (xobj.Begin != 0) {
				XmlFormatter.Append(doc, tnode, "BeginProxy", xobj.BeginProxy);
			}

			if (xobj.End != 0) {
				XmlFormatter.Append(doc, tnode, "EndProxy", xobj.EndProxy);
			}
		}
		
		public override Object Parse(XmlElement elt) {
			
			SectionMarkers xobj = new SectionMarkers();
			// Begin and End integer attributes are still accepted when present, and they are
			// applied before the proxies are extracted; absent ones keep the constructor's values.
			string begin = elt.GetAttribute("Begin");
			if (begin.Length>0) {
				xobj.Begin = XmlUtil.ToInt(begin);
			}	
			begin = elt.GetAttribute("End");
			if (begin.Length>0) {
				xobj.End = XmlUtil.ToInt(begin);
			}

			// A missing proxy child leaves that proxy as the constructor set it.
			XmlElement marker = elt["BeginProxy"];
			if (marker!=null) {
				xobj.BeginProxy = (MarkerProxy)XmlFormatter.Extract(marker, typeof(MarkerProxy));
			}
			
			marker = elt["EndProxy"];
			if (marker!=null) {
				xobj.EndProxy = (MarkerProxy)XmlFormatter.Extract(marker, typeof(MarkerProxy));
			}

			return xobj;
		}
	}
}
