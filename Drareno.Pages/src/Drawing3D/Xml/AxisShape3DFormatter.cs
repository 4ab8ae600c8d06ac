/*
 * Adds an optional Axis child to the XML that is written and read for an AxisGridShape3D, on top
 * of the grid shape's fields. Parse keeps the Axis of the object built by the base when the
 * element is absent.
 */
using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;

namespace Drareno.Drawing3D.Xml
{    
	public class AxisShape3DFormatter : GridShape3DFormatter
	{
		public AxisShape3DFormatter()
		{
			SetType(typeof(AxisGridShape3D));
		}      
  
		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			base.Format(doc, node, obj);
			// Relies on base.Format having appended the shape's element last, so Axis is placed
			// inside that element.
			XmlElement sub = (XmlElement)(node.LastChild);        
			AxisGridShape3D unit = (AxisGridShape3D)obj;
			XmlFormatter.Append(doc, sub, "Axis", unit.Axis);
		}

		public override object Parse(XmlElement elt)
		{       
			AxisGridShape3D unit = base.Parse(elt) as AxisGridShape3D;
			XmlElement el = elt["Axis"];
			if (el != null) 
			{
				unit.Axis = (Axis3D)XmlFormatter.Extract(el, typeof(Axis3D));
			}
			return unit;
		}
	}
}
