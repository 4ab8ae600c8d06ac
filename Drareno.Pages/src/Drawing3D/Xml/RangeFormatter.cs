/*
 * Serializes a Range as one element named by FormatName with Min and Max float attributes, and
 * builds a new Range from them when parsing.
 */
using System;
using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;

namespace Drareno.Drawing3D.Xml
{    
	public class RangeFormatter : XmlFormatterAbstr
	{
		public RangeFormatter()
		{
			SetType(typeof(Range));
		}      
		
		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			Range range = (Range)obj;        
			XmlElement el = doc.CreateElement(FormatName);
			node.AppendChild(el);
			el.SetAttribute("Min", XmlUtil.FromFloat(range.Min));
			el.SetAttribute("Max", XmlUtil.FromFloat(range.Max));
		}

		public override object Parse(XmlElement elt)
		{           
			float min = XmlUtil.ToFloat(elt.GetAttribute("Min"));
			float max = XmlUtil.ToFloat(elt.GetAttribute("Max"));
			// Min and Max are passed to the constructor exactly as they were read from the
			// attributes.
			return new Range(min, max);
		}
	}
}
