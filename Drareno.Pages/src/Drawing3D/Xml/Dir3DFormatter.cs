/*
 * Writes a Direction3D as one element named by FormatName, with its Lat and Lon values as double
 * attributes, and builds a new Direction3D from those attributes when parsing.
 */
using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;

namespace Drareno.Drawing3D.Xml
{    
	public class Dir3DFormatter : XmlFormatterAbstr
	{
		public Dir3DFormatter()
		{
			SetType(typeof(Direction3D));
		}
   
		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			Direction3D d = (Direction3D)obj;        
			// Unlike the shape formatters, this creates its own element instead of adding to one
			// made by a base class.
			XmlElement el = doc.CreateElement(FormatName);
			node.AppendChild(el);
			el.SetAttribute("Lat", XmlUtil.FromDouble(d.Lat));
			el.SetAttribute("Lon", XmlUtil.FromDouble(d.Lon));
		}

		public override object Parse(XmlElement elt)
		{           
			double lat = XmlUtil.ToDouble(elt.GetAttribute("Lat"));
			double lon = XmlUtil.ToDouble(elt.GetAttribute("Lon"));
			return new Direction3D(lat, lon);
		}
	}
}
