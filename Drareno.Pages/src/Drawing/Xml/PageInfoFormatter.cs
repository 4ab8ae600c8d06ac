/*
 * Writes a PageInfo as an element holding one child per field that is set, and reads it back by
 * child name. Parse ignores unknown names and leaves absent fields as a new PageInfo has them, so
 * leaving a field out on write amounts to relying on that default.
 */
using System;
using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;

namespace Drareno.Drawing.Xml
{
    public class PageInfoFormatter : XmlFormatterAbstr
	{
		public PageInfoFormatter()
		{
			SetType(typeof(PageInfo));
		}

		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			XmlElement xmlElement = doc.CreateElement(FormatName);
			node.AppendChild(xmlElement);
			PageInfo pageInfo = (PageInfo) obj;

			// Each string field is written only when NotEmpty accepts it, so empty values produce
			// no child element at all.
			if (NotEmpty(pageInfo.ArchiveName))
			{
				XmlFormatter.Append(doc, xmlElement, "ArchiveName", pageInfo.ArchiveName);
			}
			if (NotEmpty(pageInfo.FileName))
			{
				XmlFormatter.Append(doc, xmlElement, "FileName", pageInfo.FileName);
			}
			if (NotEmpty(pageInfo.UserName))
			{
				XmlFormatter.Append(doc, xmlElement, "UserName", pageInfo.UserName);
			}
            if (NotEmpty(pageInfo.MachineName))
			{
				XmlFormatter.Append(doc, xmlElement, "MachineName", pageInfo.MachineName);
			}
			if (NotEmpty(pageInfo.Version))
			{
				XmlFormatter.Append(doc, xmlElement, "Version", pageInfo.Version);
			}
			if (NotEmpty(pageInfo.CreationTime))
			{
				XmlFormatter.Append(doc, xmlElement, "CreationTime", pageInfo.CreationTime);
			}
			if (NotEmpty(pageInfo.Description))
			{
				XmlFormatter.Append(doc, xmlElement, "Description", pageInfo.Description);
			}
            // RawPrintName is stored under the element name "PrintName", and Parse maps that name
            // back to RawPrintName.
            if (NotEmpty(pageInfo.RawPrintName))
            {
				XmlFormatter.Append(doc, xmlElement, "PrintName", pageInfo.RawPrintName);
            }
            // The flag is written only when false. When the element is absent Parse keeps the
            // default of a new PageInfo, so a true value survives the round trip only if that
            // default is true.
            if (!pageInfo.AppendTimeStamp)
            {
				XmlFormatter.Append(doc, xmlElement, "AppendTimeStamp", pageInfo.AppendTimeStamp);
            }
		}

		public override object Parse(XmlElement elt)
		{
			PageInfo pi = new PageInfo();
			// The loop casts each child to XmlElement, so any non-element child node would make
			// the cast throw.
			foreach (XmlElement element in elt.ChildNodes)
			{
				switch(element.Name)
				{
				case "ArchiveName":
					pi.ArchiveName = (string) XmlFormatter.Extract(element, typeof(string));
					break;
				case "FileName":
					pi.FileName = (string) XmlFormatter.Extract(element, typeof(string));
					break;
				case "UserName":
					pi.UserName = (string) XmlFormatter.Extract(element, typeof(string));
					break;
				case "MachineName":
                    pi.MachineName = (string)XmlFormatter.Extract(element, typeof(string));
					break;
				case "CreationTime":
					pi.CreationTime = (string) XmlFormatter.Extract(element, typeof(string));
					break;
				case "Version":
					pi.Version = (string) XmlFormatter.Extract(element, typeof(string));
					break;
				case "Description":
					pi.Description = (string) XmlFormatter.Extract(element, typeof(string));
					break;
                case "PrintName":
                    pi.RawPrintName = (string)XmlFormatter.Extract(element, typeof(string));
					break;
                case "AppendTimeStamp":
                    pi.AppendTimeStamp = (bool)XmlFormatter.Extract(element, typeof(bool));
					break;
				}
			}
			return pi;
		}
	}
}
