/*
 * Stores a RectF as one element with X, Y, Width, Height and Phi as float attributes converted
 * through XmlUtil, and rebuilds it with an object initializer.
 */
using System;

using System.Xml;

using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Xml.Formatter.Collections;

namespace Drareno.Drawing.Xml
{
	/// <summary>format RectF class</summary>
	public class RectfFormatter : XmlFormatterAbstr {
		/// <summary>Declaration</summary>
		public RectfFormatter() { SetType(typeof(RectF)); }
		/// <summary>format hooking</summary>
		public override void Format(XmlDocument doc, XmlElement node, Object obj) {
			RectF data = (RectF)obj;
			XmlElement elt = doc.CreateElement(FormatName);
			elt.SetAttribute("X", XmlUtil.FromFloat(data.X));
			elt.SetAttribute("Y", XmlUtil.FromFloat(data.Y));
			elt.SetAttribute("Width", XmlUtil.FromFloat(data.Width));
			elt.SetAttribute("Height", XmlUtil.FromFloat(data.Height));
			elt.SetAttribute("Phi", XmlUtil.FromFloat(data.Phi));
			// The element is attached only after all five attributes are set, so if a conversion
			// throws, nothing has been appended to node.
			node.AppendChild(elt);
		}
		/// <summary>parse hooking</summary>
		public override Object Parse(XmlElement elt) {
			// Each field is read by attribute name, so the attributes may appear in any order.
			return new RectF() {
				X      = XmlUtil.ToFloat(elt.GetAttribute("X")),
				Y      = XmlUtil.ToFloat(elt.GetAttribute("Y")),
				Width  = XmlUtil.ToFloat(elt.GetAttribute("Width")),
				Height = XmlUtil.ToFloat(elt.GetAttribute("Height")),
				Phi    = XmlUtil.ToFloat(elt.GetAttribute("Phi"))
			};
		}
	}
}
