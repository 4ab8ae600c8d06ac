/*
 * Turns a RulerInfo into an element with one named child per setting, including three colors and
 * an optional font, and reads it back by child name. Parse skips unknown names, and a setting that
 * is absent keeps the value a new RulerInfo starts with.
 */
using System.Xml;
using System.Drawing;
using Drareno.Util;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Controls;

namespace Drareno.Drawing.Xml
{
    public class RulerInfoFormatter : XmlFormatterAbstr
	{
		public RulerInfoFormatter()
		{
			SetType(typeof(RulerInfo));
		}

		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			XmlElement xmlElement = doc.CreateElement(FormatName);
			node.AppendChild(xmlElement);
			RulerInfo info = (RulerInfo) obj;
			
			XmlFormatter.Append(doc, xmlElement, "Enabled", info.Enabled);
			XmlFormatter.Append(doc, xmlElement, "Metric", info.Metric);
			// Colors, and the font below, go through the same XmlFormatter.Append and Extract
			// calls as the flags; only the type passed to Extract differs.
			XmlFormatter.Append(doc, xmlElement, "Foreground", info.Foreground);
			XmlFormatter.Append(doc, xmlElement, "Background", info.Background);
			XmlFormatter.Append(doc, xmlElement, "LabelColor", info.LabelColor);
			// A null font writes no Font element, so Parse then leaves the font as a new RulerInfo
			// has it.
			if (info.Font != null)
			{
				XmlFormatter.Append(doc, xmlElement, "Font", info.Font);
			}
		}

		public override object Parse(XmlElement elt)
		{
			RulerInfo info = new RulerInfo();
			// Each child is cast to XmlElement, so the element must contain only element nodes or
			// the loop throws.
			foreach (XmlElement element in elt.ChildNodes)
			{
				switch(element.Name)
				{
				case "Enabled":
					info.Enabled = (bool) XmlFormatter.Extract(element, typeof(bool));
					break;
				case "Metric":
					info.Metric = (bool) XmlFormatter.Extract(element, typeof(bool));
					break;
                case "Foreground":
                    info.Foreground = (Color)XmlFormatter.Extract(element, typeof(Color));
					break;
                case "Background":
                    info.Background = (Color)XmlFormatter.Extract(element, typeof(Color));
					break;
                case "LabelColor":
                    info.LabelColor = (Color)XmlFormatter.Extract(element, typeof(Color));
					break;
				case "Font":
                    info.Font = (Font)XmlFormatter.Extract(element, typeof(Font));
					break;
				}
			}
			return info;
		}
	}
}
