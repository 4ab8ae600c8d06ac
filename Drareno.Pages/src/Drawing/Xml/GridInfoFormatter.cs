/*
 * Turns a GridInfo into an XML element with one child per setting, and reads it back. Format adds
 * an element named FormatName under the given node and appends five named children through
 * XmlFormatter.Append. Parse matches children by name, so their order doesn't matter and unknown
 * names are skipped. Any setting missing from the XML keeps the value of a freshly built GridInfo.
 */
using System.Xml;
using Drareno.Util;
using Drareno.Xml;
using Drareno.Xml.Formatter;

namespace Drareno.Drawing.Xml
{
	public class GridInfoFormatter : XmlFormatterAbstr
	{
		public GridInfoFormatter()
		{
			SetType(typeof(GridInfo));
		}

		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			XmlElement xmlElement = doc.CreateElement(FormatName);
			node.AppendChild(xmlElement);
			GridInfo gi = (GridInfo) obj;
			XmlFormatter.Append(doc, xmlElement, "Enabled", gi.Enabled);
			XmlFormatter.Append(doc, xmlElement, "Metric", gi.Metric);
			XmlFormatter.Append(doc, xmlElement, "GridSize", gi.GridSize);
			XmlFormatter.Append(doc, xmlElement, "AlignSizes", gi.AlignSizes);
			XmlFormatter.Append(doc, xmlElement, "AlignPositions", gi.AlignPositions);
		}

		public override object Parse(XmlElement elt)
		{
            GridInfo info = new GridInfo();
			// The loop casts every child to XmlElement, so the element must hold only element
			// children; a comment or text node would make the cast throw.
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
				case "GridSize":
					info.GridSize = (float) XmlFormatter.Extract(element, typeof(float));
					break;
                case "AlignSizes":
                    info.AlignSizes = (bool)XmlFormatter.Extract(element, typeof(bool));
					break;
				case "AlignPositions":
                    info.AlignPositions = (bool)XmlFormatter.Extract(element, typeof(bool));
					break;
				}
			}
			return info;
		}
	}
}
