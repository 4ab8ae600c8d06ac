/*
 * Writes and reads the extent of a Shape3D. After the base formatter creates the shape's element,
 * a Bounds child stores the lower and upper X, Y and Z limits as float attributes. The grid, axis,
 * cone and tri-circle formatters build on this and append their own children after Bounds.
 */
using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;

namespace Drareno.Drawing3D.Xml
{    
	public class Shape3DFormatter : XmlFormatterAbstr
	{
		public Shape3DFormatter()
		{
			SetType(typeof(Shape3D));
		}      
		
		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			base.Format(doc, node, obj);
			XmlElement sub = (XmlElement)(node.LastChild);        
			Shape3D unit = (Shape3D)obj;
			XmlElement el2 = doc.CreateElement("Bounds");
			sub.AppendChild(el2);
			el2.SetAttribute("X0", XmlUtil.FromFloat(unit.X0));
			el2.SetAttribute("X1", XmlUtil.FromFloat(unit.X1));
			el2.SetAttribute("Y0", XmlUtil.FromFloat(unit.Y0));
			el2.SetAttribute("Y1", XmlUtil.FromFloat(unit.Y1));
			el2.SetAttribute("Z0", XmlUtil.FromFloat(unit.Z0));
			el2.SetAttribute("Z1", XmlUtil.FromFloat(unit.Z1));
		}

		public override object Parse(XmlElement elt)
		{       
			Shape3D unit = base.Parse(elt) as Shape3D;
			// Bounds is required. Unlike the optional children in the derived formatters, a
			// missing Bounds element leaves el2 null, and the first GetAttribute call then throws.
			XmlElement el2 = elt["Bounds"];
			float x0 = XmlUtil.ToFloat(el2.GetAttribute("X0"));
			float x1 = XmlUtil.ToFloat(el2.GetAttribute("X1"));
			float y0 = XmlUtil.ToFloat(el2.GetAttribute("Y0"));
			float y1 = XmlUtil.ToFloat(el2.GetAttribute("Y1"));
			float z0 = XmlUtil.ToFloat(el2.GetAttribute("Z0"));
			float z1 = XmlUtil.ToFloat(el2.GetAttribute("Z1"));		               
			// Set takes the limits in pairs for each axis, in the same order they were written.
			unit.Set(x0, x1, y0, y1, z0, z1);
			return unit;
		}
	}
}
