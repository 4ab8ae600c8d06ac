/*
 * Serialises an AliasEntry array as one "AliasEntryArray" element with one child per entry. Each
 * entry is written and read through the XmlFormatter dispatcher, so element order is array order.
 */
using System;

using System.Xml;

using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Xml.Formatter.Collections;

namespace Drareno.Alias.Xml
{
	/// <summary>Format an alias entry array for serialization</summary>
	public class AliasEntryArrayFormatter : ArrayFormatter
	{
		/// <summary>Declaration</summary>
		public AliasEntryArrayFormatter() { SetType(typeof(AliasEntry[])); }

		/// <summary>Name of this formatter/mime type</summary>
		public override string FormatName { get { return "AliasEntryArray"; } }


		/// <summary>Write to XML</summary>
		public override void Format(XmlDocument doc, XmlElement node, Object obj) {
			XmlElement elt = doc.CreateElement(FormatName);
			node.AppendChild(elt);
			AliasEntry[] data = (AliasEntry[]) obj;
			for(int i = 0; i < data.Length; ++i) {
				XmlFormatter.Format(doc, elt, data[i]); 
			}
		}

		/// <summary>Read from XML</summary>
		public override Object Parse(XmlElement elt) {
			// The array length equals the child node count, and each child is cast to XmlElement,
			// so this element must contain nothing but entry elements.
			int length = elt.ChildNodes.Count;
			AliasEntry[] data = new AliasEntry[length];
			for(int i = 0; i < length; ++i) {
				XmlElement node = (XmlElement) elt.ChildNodes[i];
				data[i] = (AliasEntry) XmlFormatter.Parse(node);
			}
			return data;
		}
	}
}
