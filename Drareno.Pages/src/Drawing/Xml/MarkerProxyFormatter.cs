/*
 * Writes and reads a MarkerProxy as XML. Format appends an element named by FormatName with an Id
 * attribute and nests the marker under a Marker child; Parse rebuilds the proxy from those parts.
 */
using System.Xml;

using Drareno.Xml;
using Drareno.Xml.Formatter;

namespace Drareno.Drawing.Xml
{
	public class MarkerProxyFormatter : XmlFormatterAbstr
	{
		public MarkerProxyFormatter()
		{
			SetType(typeof(MarkerProxy));
		}

		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			MarkerProxy proxy = (MarkerProxy) obj;
			XmlElement proxyElt = doc.CreateElement(FormatName);
			proxyElt.SetAttribute ("Id", XmlUtil.FromInt(proxy.Id));
			node.AppendChild(proxyElt);
			XmlFormatter.Append(doc, proxyElt, "Marker", proxy.Marker);
		}

		public override object Parse(XmlElement elt)
		{
			int id = XmlUtil.ToInt(elt.GetAttribute("Id"));
			MarkerProxy proxy = new MarkerProxy(id);
			// Without a Marker child, the proxy keeps only its id.
			XmlElement eltMarker = elt["Marker"];
			if(eltMarker != null)
				proxy.SetMarker((IMarker)XmlFormatter.Extract(eltMarker, typeof(IMarker)));
			
			return proxy;
		}
	}
}
