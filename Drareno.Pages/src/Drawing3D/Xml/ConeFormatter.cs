/*
 * Extends the axis-shape XML for a Cone with an optional Upward flag, written inside the element
 * the base formatters create.
 */
using System;
using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;

namespace Drareno.Drawing3D.Xml
{    
	public class ConeFormatter : AxisShape3DFormatter
	{
		public ConeFormatter()
		{
			SetType(typeof(Cone));
		}                         
		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			base.Format(doc, node, obj);
			XmlElement sub = (XmlElement)(node.LastChild);        
			Cone unit = (Cone)obj;
			XmlFormatter.Append(doc, sub, "Upward", unit.Upward);
		}

		public override object Parse(XmlElement elt)
		{       
			// If the Upward element is missing, Upward keeps whatever value the base-built object
			// already holds, so documents without it still load.
			Cone unit = base.Parse(elt) as Cone;
			XmlElement el = elt["Upward"];
			if (el != null) 
			{
				unit.Upward = (Boolean)XmlFormatter.Extract(el, typeof(Boolean));
			}
			return unit;
		}
	}
}
