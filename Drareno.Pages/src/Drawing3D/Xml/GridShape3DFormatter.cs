/*
 * Adds an optional integer GridSize child to the XML of a GridShape3D. It goes after the Bounds
 * written by Shape3DFormatter and before the children that derived formatters append.
 */
using System;
using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;
  
namespace Drareno.Drawing3D.Xml
{    
	public class GridShape3DFormatter : Shape3DFormatter
	{
		public GridShape3DFormatter()
		{
			SetType(typeof(GridShape3D));
		}      
  
		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			base.Format(doc, node, obj);
			XmlElement sub = (XmlElement)(node.LastChild);        
			GridShape3D unit = (GridShape3D)obj;
			XmlFormatter.Append(doc, sub, "GridSize", unit.GridSize);
		}

		public override object Parse(XmlElement elt)
		{       
			// Derived parsers call this first and cast the result. A missing GridSize element
			// leaves the value the object had when the base built it.
			GridShape3D unit = base.Parse(elt) as GridShape3D;
			XmlElement el = elt["GridSize"];
			if (el != null) 
			{ 
				unit.GridSize = (int)XmlFormatter.Extract(el, typeof(Int32));
			}
			return unit;
		}
	}
}
