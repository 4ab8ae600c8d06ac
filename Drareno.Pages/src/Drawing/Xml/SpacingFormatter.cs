/*
 * Stores a Spacing as one FormatName element with Left, Right, Top and Bottom attributes converted
 * by XmlUtil.FromFloat. Parse reads the same four attributes with XmlUtil.ToFloat, and a missing
 * one arrives there as an empty string.
 */
using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;

namespace Drareno.Drawing.Xml
{
	public class SpacingFormatter : XmlFormatterAbstr
	{
		public SpacingFormatter()
		{
			SetType(typeof(Spacing));
		}

		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			Spacing obj2 = (Spacing)obj;
			XmlElement xmlElement = doc.CreateElement(FormatName);
			node.AppendChild(xmlElement);
			xmlElement.SetAttribute("Left", XmlUtil.FromFloat(obj2.Left));
			xmlElement.SetAttribute("Right", XmlUtil.FromFloat(obj2.Right));
			xmlElement.SetAttribute("Top", XmlUtil.FromFloat(obj2.Top));
			xmlElement.SetAttribute("Bottom", XmlUtil.FromFloat(obj2.Bottom));
		}
		
		public override object Parse(XmlElement elt)
		{
			return new Spacing
			{
				Left = XmlUtil.ToFloat(elt.GetAttribute("Left")),
				Right = XmlUtil.ToFloat(elt.GetAttribute("Right")),
				Top = XmlUtil.ToFloat(elt.GetAttribute("Top")),
				Bottom = XmlUtil.ToFloat(elt.GetAttribute("Bottom"))
			};
		}
	}
}
