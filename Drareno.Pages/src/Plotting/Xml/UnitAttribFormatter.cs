/*
 * Converts a UnitAttrib to and from one XML element carrying position, label, factor, fraction
 * digits, number style, metric flag, prefix, text-format flag and alias key. Format always writes
 * X and Y and leaves out every other attribute that holds the value tested for it below. Parse
 * sets only the attributes that are present, so an omitted one keeps what new UnitAttrib() holds.
 */
using System;
using System.Xml;
using Drareno.Xml;
using Drareno.Drawing;
using Drareno.Pages;
using Drareno.Plotting.Xml;

namespace Drareno.Plotting.Xml {
	/// <summary>
	/// Summary description for UnitAttribFormatter.
	/// </summary>
	public class UnitAttribFormatter : Drareno.Xml.Formatter.XmlFormatterAbstr {
		public UnitAttribFormatter() {
			this.SetType(typeof(UnitAttrib));
		}		
		public override void Format(XmlDocument doc, XmlElement node, object obj) {

			UnitAttrib xobj = (UnitAttrib)obj;

			XmlElement tnode = doc.CreateElement(FormatName);
			node.AppendChild(tnode);

			tnode.SetAttribute("X", XmlUtil.FromFloat(xobj.X));
			tnode.SetAttribute("Y", XmlUtil.FromFloat(xobj.Y));

            if (xobj.Label != null && xobj.Label.Length > 0) {
                tnode.SetAttribute("Label", xobj.Label);
			}
            // The skipped values are Factor 1, FractDigits 1, NumberStyle.Fixpoint, Metric true,
            // Prefix None and FormatText false. A unit with Factor 1000 and Metric false therefore
            // gets only Factor and Metric=False besides X and Y.
            if (xobj.Factor != 1f) {
				tnode.SetAttribute("Factor", XmlUtil.FromFloat(xobj.Factor));
			}
            if (xobj.FractDigits != 1) {
				tnode.SetAttribute("Fract", XmlUtil.FromInt(xobj.FractDigits));
			}			
            if (xobj.NumberStyle != NumberStyle.Fixpoint) {
				tnode.SetAttribute("Style", xobj.NumberStyle.ToString());
			}			
			if (!xobj.Metric) {
				tnode.SetAttribute("Metric", xobj.Metric.ToString());
			}			
			if (xobj.Prefix!=UnitPrefix.None){
				tnode.SetAttribute("Prefix", xobj.Prefix.ToString());
			}
			if (xobj.FormatText) {
				tnode.SetAttribute("FormatText", xobj.FormatText.ToString());
			}

            if (xobj.AliasKey != null && xobj.AliasKey.Length > 0) {
				tnode.SetAttribute("AliasKey", xobj.AliasKey);
			}
		}
		
		public override Object Parse(XmlElement elt) {
			
			UnitAttrib xobj = new UnitAttrib();
			// Label is assigned unconditionally, so a missing Label attribute becomes the empty
			// string, not null.
			xobj.Label = elt.GetAttribute("Label");
			string xv = elt.GetAttribute("X");
			if (xv.Length>0) {
				xobj.X = XmlUtil.ToFloat(xv);
			}
			string yv = elt.GetAttribute("Y");
			if (yv.Length>0) {
				xobj.Y = XmlUtil.ToFloat(yv);
			}
			string factor = elt.GetAttribute("Factor");
			if (factor.Length>0) {
				xobj.Factor = XmlUtil.ToFloat(factor);
			}
			string style = elt.GetAttribute("Style");
			if (style.Length>0) {
				// Style is matched case-sensitively, while Prefix below ignores case; an unknown
				// name throws ArgumentException in both cases.
				xobj.NumberStyle = (NumberStyle)Enum.Parse(typeof(NumberStyle), style);
			}
			string fract = elt.GetAttribute("Fract");
			if (fract.Length>0) {
				xobj.FractDigits = XmlUtil.ToInt(fract);
			}			
			string metric= elt.GetAttribute("Metric");
			if (metric.Length>0) {
				xobj.Metric = Boolean.Parse(metric);
			}
			string prefix = elt.GetAttribute("Prefix");
			if (prefix.Length>0) {
				xobj.Prefix = (UnitPrefix)Enum.Parse(typeof(UnitPrefix), prefix, true);
			}
			string ftext = elt.GetAttribute("FormatText");
			if (ftext.Length>0) {
				xobj.FormatText = Boolean.Parse(ftext);
			}
			string skey = elt.GetAttribute("AliasKey");
            if (skey != null && skey.Length > 0) {
				xobj.AliasKey = skey;
			}
			return xobj;
		}
	}
}
