/*
 * Writes an AliasEntry as an element with an "AliasKey" child followed by an "AliasValue" child.
 * The AliasKey child's attributes carry the comment, source, descriptor, width and precision.
 * Parse reads those children back by name.
 */
using System;

using System.Xml;

using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Xml.Formatter.Collections;

namespace Drareno.Alias.Xml
{
	/// <summary>Format an alias entry for serialization</summary>
	public class AliasEntryFormatter : XmlFormatterAbstr
	{
		/// <summary>Declaration</summary>
		public AliasEntryFormatter() { SetType(typeof(AliasEntry)); }


		/// <summary>Write to XML</summary>
		public override void Format(XmlDocument doc, XmlElement node, Object obj) {
			AliasEntry data = (AliasEntry) obj;
			XmlElement elt = doc.CreateElement(FormatName);
			node.AppendChild(elt);
			XmlFormatter.Append(doc, elt, "AliasKey",  data.AliasKey);
			// LastChild is the AliasKey element that Append just added; the attributes must be set
			// before AliasValue is appended, or they would land on the wrong element.
			XmlElement aliastag = elt.LastChild as XmlElement;
			aliastag.SetAttribute("Comment", data.Comment);
			aliastag.SetAttribute("Src", data.Source);
			aliastag.SetAttribute("Dsc", data.Descriptor);
			aliastag.SetAttribute("W",   XmlUtil.FromInt(data.Width));
			aliastag.SetAttribute("P",   XmlUtil.FromInt(data.Precision));
			XmlFormatter.Append(doc, elt, "AliasValue", data.AliasValue); 
		}

		/// <summary>Read from XML</summary>
		public override Object Parse(XmlElement elt) {
			AliasEntry data = new AliasEntry();
			// Children are matched by name, so their order does not matter; unknown names are
			// skipped, and a missing child leaves the field as the new AliasEntry set it.
			foreach(XmlElement node in elt.ChildNodes) {
				switch (node.Name) {
				case "AliasKey":
					data.AliasKey= (string) XmlFormatter.Extract(node, typeof(string));
					data.Comment = node.GetAttribute("Comment");
					data.Source  = node.GetAttribute("Src");
					data.Descriptor = node.GetAttribute("Dsc");
					data.Width  = XmlUtil.ToInt(node.GetAttribute("W"));
					data.Precision = XmlUtil.ToInt(node.GetAttribute("P"));
					break;
				case "AliasValue":
					data.AliasValue = XmlFormatter.Extract(node, typeof(object));
					break;
				}
			}
			return data;
		}
	}
}
