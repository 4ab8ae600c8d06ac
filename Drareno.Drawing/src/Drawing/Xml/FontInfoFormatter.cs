/*
 * Stores a FontInfo as an element with its name and style as attributes, and rebuilds it from
 * them.
 */
using System;

using System.Drawing;
using System.Xml;

using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Xml.Formatter.Collections;

namespace Drareno.Drawing.Xml
{
	/// <summary>format FontInfo class</summary>
	public class FontInfoFormatter : XmlFormatterAbstr {
		/// <summary>Declaration</summary>
		public FontInfoFormatter() { SetType(typeof(FontInfo)); }
		/// <summary>format hooking</summary>
		public override void Format(XmlDocument doc, XmlElement node, Object obj) {
			XmlElement elt = doc.CreateElement(FormatName);
			node.AppendChild(elt);
			FontInfo data = (FontInfo)obj;
			elt.SetAttribute("Name", data.Name);
			elt.SetAttribute("Style", data.Style.ToString());
		}
		/// <summary>parse hooking</summary>
		public override Object Parse(XmlElement elt) {
			string postScriptName = elt.GetAttribute("Name");
			// Style round-trips through the enum name; for example, Bold|Italic is written as
			// "Bold, Italic", which Enum.Parse accepts. An absent Style attribute yields an empty
			// string, on which Enum.Parse throws.
			FontStyle style = (FontStyle)Enum.Parse(typeof(FontStyle), elt.GetAttribute("Style"));
			return new FontInfo(postScriptName, style);
		}
	}
}
