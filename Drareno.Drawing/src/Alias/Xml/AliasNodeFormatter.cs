/*
 * Writes an AliasNode tree recursively: each node becomes an element holding its "Alias" child
 * followed by one nested element per child node, and Parse rebuilds the tree the same way.
 */
using System;

using System.Xml;

using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Xml.Formatter.Collections;

namespace Drareno.Alias.Xml
{
	/// <summary>Format an alias hierarchy for serialization</summary>
	public class AliasNodeFormatter : XmlFormatterAbstr
	{
		/// <summary>Declaration</summary>
		public AliasNodeFormatter() { SetType(typeof(AliasNode)); }

		/// <summary>Write in XML</summary>
		public override void Format(XmlDocument doc, XmlElement node, Object obj) {
			AliasNode data = (AliasNode) obj;
			XmlElement elt = doc.CreateElement(FormatName);
			node.AppendChild(elt);
			XmlFormatter.Append(doc, elt, "Alias", data.Alias);
			foreach(AliasNode child in data.Nodes) {
				Format(doc, elt, child);
			}
		}

		/// <summary>Read from XML</summary>
		public override Object Parse(XmlElement elt) {
			AliasNode data = new AliasNode();
			foreach(XmlElement item in elt.ChildNodes) {
				if (item.Name == "Alias") {
					data.Alias = (IAlias) XmlFormatter.Extract(item, typeof(IAlias));
				} else {
					// Any child not named "Alias" is taken as a nested node and parsed
					// recursively, which keeps the children in document order.
					data.Nodes.Add((AliasNode)Parse(item));
				}
			}
			return data;
		}
	}
}
