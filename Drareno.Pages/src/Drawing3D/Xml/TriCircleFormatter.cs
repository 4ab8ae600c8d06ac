/*
 * Adds an optional Axes child holding an AxisSet3D to the grid-shape XML of a TriCircle. It is
 * written inside the element the base formatters created and read back only when present.
 */
using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;

namespace Drareno.Drawing3D.Xml
{   
	public class TriCircleFormatter : GridShape3DFormatter
	{
		public TriCircleFormatter()
		{
			SetType(typeof(TriCircle));
		}      
		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			base.Format(doc, node, obj);
			XmlElement sub = (XmlElement)(node.LastChild);        
			TriCircle unit = (TriCircle)obj;
			XmlFormatter.Append(doc, sub, "Axes", unit.Axes);
		}
		public override object Parse(XmlElement elt)
		{       
			TriCircle unit = base.Parse(elt) as TriCircle;
			XmlElement el = elt["Axes"];
			if (el != null) 
			{
				unit.Axes = (AxisSet3D)XmlFormatter.Extract(el, typeof(AxisSet3D));
			}
			return unit;
		}        
	}
}
