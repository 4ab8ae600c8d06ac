/*
 * Converts an AliasDummy to and from XML by writing one element with three named children and
 * reading those children back. Parse only recognizes the child names that Format writes.
 */
using System;

using System.Xml;

using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Xml.Formatter.Collections;

namespace Drareno.Alias.Xml
{
	/// <summary>Format an alias dummy for serialization</summary>
	public class AliasDummyFormatter : XmlFormatterAbstr
	{
		/// <summary>Declaration</summary>
		public AliasDummyFormatter() { SetType(typeof(AliasDummy)); }

		/// <summary>Write to XML</summary>
		public override void Format(XmlDocument doc, XmlElement node, Object obj) {
			XmlElement elt = doc.CreateElement(FormatName);
			node.AppendChild(elt);
			AliasDummy data = (AliasDummy) obj;
			// Id, key and value are written as three separate child elements.
			XmlFormatter.Append(doc, elt, "AliasId",  data.AliasId);
			XmlFormatter.Append(doc, elt, "AliasKey",  data.AliasKey);
			XmlFormatter.Append(doc, elt, "AliasValue", data.AliasValue); 
		}

		/// <summary>Read from XML</summary>
		public override Object Parse(XmlElement elt) {
			AliasDummy data = new AliasDummy();
			// Children are matched by name, so their order does not matter. Unknown names are
			// ignored, and a missing child leaves that field as a new AliasDummy has it.
			foreach(XmlElement node in elt.ChildNodes) {
				switch (node.Name) {
				case "AliasKey":
					data.AliasKey = (string) XmlFormatter.Extract(node, typeof(string));
					break;
				case "AliasId":
					data.AliasId = (string) XmlFormatter.Extract(node, typeof(string));
					break;
				case "AliasValue":
					// Unlike the id and key, the value is extracted as a plain object and not cast
					// to string.
					data.AliasValue = XmlFormatter.Extract(node, typeof(object));
					break;
				}
			}
			return data;
		}
	}
}
