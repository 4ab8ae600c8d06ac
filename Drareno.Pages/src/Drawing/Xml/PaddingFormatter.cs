/*
 * Stores a Padding as one FormatName element with X and Y attributes, written with
 * XmlUtil.FromFloat and read with XmlUtil.ToFloat. A missing attribute reaches ToFloat as an empty
 * string, because GetAttribute returns one.
 */
using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;

namespace Drareno.Drawing.Xml
{
	public class PaddingFormatter : XmlFormatterAbstr
	{
		public PaddingFormatter()
		{
			SetType(typeof(Padding));
		}

		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			Padding obj2 = (Padding) obj;
			XmlElement xmlElement = doc.CreateElement(FormatName);
			node.AppendChild(xmlElement);   
			xmlElement.SetAttribute("X", XmlUtil.FromFloat(obj2.X));
			xmlElement.SetAttribute("Y", XmlUtil.FromFloat(obj2.Y));
		}

		public override object Parse(XmlElement elt)
		{
			return new Padding
				{
					X = XmlUtil.ToFloat(elt.GetAttribute("X")),
					Y = XmlUtil.ToFloat(elt.GetAttribute("Y"))
				};
			
		}
	}
}
