/*
 * Writes PaperInfo as attributes on one element: orientation and format by enum name, width and
 * height only for user-defined paper, and the four margins on a nested Margins element. Parse
 * builds the PaperInfo from format and orientation first, then overrides size and margins only
 * where the XML provides them.
 */
using System;
using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;

namespace Drareno.Drawing.Xml
{
    public class PaperInfoFormatter : XmlFormatterAbstr
	{
		public PaperInfoFormatter()
		{
			SetType(typeof(PaperInfo));
		}

		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			XmlElement xmlElement = doc.CreateElement(FormatName);
			node.AppendChild(xmlElement);
			PaperInfo paperInfo = (PaperInfo) obj;
			// Enum names are stored as text; Enum.Parse in Parse throws if the attribute is
			// missing, empty or names no member.
			xmlElement.SetAttribute("Orientation", paperInfo.Orientation.ToString());
			xmlElement.SetAttribute("PaperFormat", paperInfo.PaperFormat.ToString());
			// Width and Height are written only for Userdef, and Parse reads them only for
			// Userdef, so other formats keep whatever size the constructor gives them.
			if (paperInfo.PaperFormat == PaperFormat.Userdef)
			{
				xmlElement.SetAttribute("Width", XmlUtil.FromFloat(paperInfo.Width));
				xmlElement.SetAttribute("Height", XmlUtil.FromFloat(paperInfo.Height));
			}
			XmlElement xmlElement2 = doc.CreateElement("Margins");
			xmlElement.AppendChild(xmlElement2);
			xmlElement2.SetAttribute("Left", XmlUtil.FromFloat(paperInfo.LeftMargin));
			xmlElement2.SetAttribute("Right", XmlUtil.FromFloat(paperInfo.RightMargin));
			xmlElement2.SetAttribute("Top", XmlUtil.FromFloat(paperInfo.TopMargin));
			xmlElement2.SetAttribute("Bottom", XmlUtil.FromFloat(paperInfo.BottomMargin));
		}

		public override object Parse(XmlElement elt)
		{
            PageOrientation orientation = (PageOrientation)Enum.Parse(typeof(PageOrientation), elt.GetAttribute("Orientation"));
			PaperFormat paperFormat = (PaperFormat) Enum.Parse(typeof(PaperFormat), elt.GetAttribute("PaperFormat"));
			PaperInfo paperInfo = new PaperInfo(paperFormat, orientation);
			if (paperInfo.PaperFormat == PaperFormat.Userdef)
			{
				string attribute = elt.GetAttribute("Width");
				// GetAttribute returns an empty string for a missing attribute, so the length test
				// skips it and the constructor's size stays.
				if (attribute != null && attribute.Length > 0)
				{
					paperInfo.Width = XmlUtil.ToFloat(attribute);
				}
				string attribute2 = elt.GetAttribute("Height");
				if (attribute2 != null && attribute2.Length > 0)
				{
					paperInfo.Height = XmlUtil.ToFloat(attribute2);
				}
			}
			// The indexer returns the first Margins child, or null when there is none, in which
			// case the margins keep their constructed values.
			XmlElement xmlElement = elt["Margins"];
			if (xmlElement != null)
			{
				// Inside Margins every attribute is converted without a length check, so a missing
				// one reaches ToFloat as an empty string.
				paperInfo.LeftMargin = XmlUtil.ToFloat(xmlElement.GetAttribute("Left"));
				paperInfo.RightMargin = XmlUtil.ToFloat(xmlElement.GetAttribute("Right"));
				paperInfo.TopMargin = XmlUtil.ToFloat(xmlElement.GetAttribute("Top"));
				paperInfo.BottomMargin = XmlUtil.ToFloat(xmlElement.GetAttribute("Bottom"));
			}
			return paperInfo;
		}
	}
}
