/*
 * Writes a BarAttrib as one XML element and reads it back, using the pen helpers inherited from
 * PenBrushFormatter. X and Y are always written. Value is left out when Factor is 0, Length when
 * TickLength is 1, and AliasKey when it is null or empty. Parse sets only the attributes it finds,
 * so a missing one keeps what new BarAttrib() holds. The pen goes out through FormatPen and comes
 * back from a Pen or PenRef child element.
 */
using System;
using System.Drawing;
using System.Xml;

using Drareno.Xml;
using Drareno.Drawing;
using Drareno.Drawing.Xml;
using Drareno.Pages;

using Drareno.Plotting.Xml;

namespace Drareno.Plotting.Xml {
	/// <summary>
	/// Summary description for BarAttribFormatter.
	/// </summary>
	public class BarAttribFormatter : PenBrushFormatter {
		public BarAttribFormatter() {
			this.SetType(typeof(BarAttrib));
		}		

		public override void Format(XmlDocument doc, XmlElement node, object obj) {

			BarAttrib xobj = (BarAttrib)obj;

			XmlElement tnode = doc.CreateElement(FormatName);
			node.AppendChild(tnode);

			tnode.SetAttribute("X", XmlUtil.FromFloat(xobj.X));
			tnode.SetAttribute("Y", XmlUtil.FromFloat(xobj.Y));
            if (xobj.Factor != 0f) {
				tnode.SetAttribute("Value", XmlUtil.FromFloat(xobj.Factor));
			}
            if (xobj.TickLength != 1f) {
				tnode.SetAttribute("Length", XmlUtil.FromFloat(xobj.TickLength));
			}
			if (xobj.AliasKey!=null && xobj.AliasKey.Length>0) {
				tnode.SetAttribute("AliasKey", xobj.AliasKey);
			}
			FormatPen(doc, tnode, "Pen", xobj.Pen);
		}
		
		public override Object Parse(XmlElement elt) {
			
			BarAttrib xobj = new BarAttrib();
			xobj.X = XmlUtil.ToFloat(elt.GetAttribute("X"));
			xobj.Y = XmlUtil.ToFloat(elt.GetAttribute("Y"));
			string val = elt.GetAttribute("Value");
            if (val.Length > 0) {
                xobj.Factor = XmlUtil.ToFloat(val);
            }
			// TickLen is read first and Length second, so when both are present Length decides the
			// tick length; Format only ever writes Length.
			string ticklen = elt.GetAttribute("TickLen");
            if (ticklen.Length > 0) {
                xobj.TickLength = XmlUtil.ToFloat(ticklen);
            }
			ticklen = elt.GetAttribute("Length");
            if (ticklen.Length > 0) {
                xobj.TickLength = XmlUtil.ToFloat(ticklen);
            }
			XmlElement peltRef = elt["Pen"];
			if (peltRef!=null) {
				Pen p = (Pen)XmlFormatter.Extract(peltRef, typeof(Pen));
				xobj.Pen = PenContainer.Instance.Get(p);
			}
			// PenRef is checked after Pen, so when both elements exist the referenced pen replaces
			// the inline one.
			peltRef = elt["PenRef"];
			if (peltRef!=null) {
				xobj.Pen = ExtractPenRef(peltRef);
			}
			string skey = elt.GetAttribute("AliasKey");
            if (skey != null && skey.Length > 0) {
				xobj.AliasKey = skey;
			}
			return xobj;
		}
	}
}
