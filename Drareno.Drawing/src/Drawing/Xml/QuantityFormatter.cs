/*
 * Stores a Quantity as a single element whose Value, Prefix and Unit attributes are written on
 * format and read back into a new Quantity on parse.
 */
using System;

using System.Xml;

using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Xml.Formatter.Collections;

namespace Drareno.Drawing.Xml
{
	/// <summary>format units and quantities</summary>
	public class QuantityFormatter : XmlFormatterAbstr {
		/// <summary>Declaration</summary>
		public QuantityFormatter() { SetType(typeof(Quantity)); }
		/// <summary>format hooking</summary>
		public override void Format(XmlDocument doc, XmlElement node, Object obj) {
			Quantity data = (Quantity)obj;
			XmlElement elt = doc.CreateElement(FormatName);
			elt.SetAttribute("Value",  XmlUtil.FromDouble(data.Value));
			elt.SetAttribute("Prefix", data.Prefix.ToString());
			elt.SetAttribute("Unit",   data.Unit.ToString());
			node.AppendChild(elt);
		}
		
		/// <summary>parse hooking</summary>
		public override Object Parse(XmlElement elt) {
			Quantity newObj = new Quantity();
			newObj.Value  = XmlUtil.ToDouble(elt.GetAttribute("Value"));
			// Prefix and Unit are kept as enum member names, so renaming a member makes older
			// documents fail to parse, because Enum.Parse throws on an unknown name.
			newObj.Prefix = (UnitPrefix)Enum.Parse(typeof(UnitPrefix), elt.GetAttribute("Prefix"));
			newObj.Unit   = (Unit)Enum.Parse(typeof(Unit), elt.GetAttribute("Unit"));
			return newObj;
		}
	}
}
