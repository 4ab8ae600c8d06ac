/*
 * Serializes a Point3D as a single element named by FormatName, with X, Y and Z as float
 * attributes, and parses such an element into a new Point3D.
 */
using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;

namespace Drareno.Drawing3D.Xml
{    
	public class Point3DFormatter : XmlFormatterAbstr
	{
		public Point3DFormatter()
		{
			SetType(typeof(Point3D));
		}
   
		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			Point3D p = (Point3D)obj;        
			XmlElement el = doc.CreateElement(FormatName);
			node.AppendChild(el);
			el.SetAttribute("X", XmlUtil.FromFloat(p.X));
			el.SetAttribute("Y", XmlUtil.FromFloat(p.Y));
			el.SetAttribute("Z", XmlUtil.FromFloat(p.Z));
		}

		/// <summary>
		/// Attributes are read by name, so their order in the element does not matter. A missing
		/// attribute gives an empty string from GetAttribute, and that string is passed to ToFloat
		/// unchanged.
		/// </summary>
		public override object Parse(XmlElement elt)
		{           
			float x = XmlUtil.ToFloat(elt.GetAttribute("X"));
			float y = XmlUtil.ToFloat(elt.GetAttribute("Y"));
			float z = XmlUtil.ToFloat(elt.GetAttribute("Z"));
			return new Point3D(x, y, z);
		}
	}
}
