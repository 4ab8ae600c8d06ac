/*
 * Converts a PaperScaleAttrib to and from an XML element with three float attributes: Position,
 * Scale and Ref.
 */
using System;
using System.Xml;
using Drareno.Xml;
using Drareno.Drawing;
using Drareno.Pages;
using Drareno.Plotting.Xml;

namespace Drareno.Plotting.Xml {
	/// <summary>
	/// Summary description for PaperScaleAttribFormatter.
	/// </summary>
	public class PaperScaleAttribFormatter : Drareno.Xml.Formatter.XmlFormatterAbstr {
		public PaperScaleAttribFormatter() {
			this.SetType(typeof(PaperScaleAttrib));
		}		
		public override void Format(XmlDocument doc, XmlElement node, object obj) {

			PaperScaleAttrib xobj = (PaperScaleAttrib)obj;

			XmlElement tnode = doc.CreateElement(FormatName);
			node.AppendChild(tnode);

			// All three are always written, even when they hold default values.
			tnode.SetAttribute("Position", XmlUtil.FromFloat(xobj.Position));
			tnode.SetAttribute("Scale",    XmlUtil.FromFloat(xobj.Scale));
			tnode.SetAttribute("Ref",      XmlUtil.FromFloat(xobj.Ref));
		}
		
		public override Object Parse(XmlElement elt) {
			
			PaperScaleAttrib xobj = new PaperScaleAttrib();

			string pos = elt.GetAttribute("Position");
			string scale = elt.GetAttribute("Scale");
			string refer = elt.GetAttribute("Ref");
			// Each attribute is applied only when non-empty, because GetAttribute returns an empty
			// string for a missing one; an element lacking Scale, for example, keeps the Scale
			// that new PaperScaleAttrib() set.
			if (pos.Length>0) {
				xobj.Position = XmlUtil.ToFloat(pos);
			}
			if (scale.Length>0) {
				xobj.Scale = XmlUtil.ToFloat(scale);
			}
			if (refer.Length>0) {
				xobj.Ref = XmlUtil.ToFloat(refer);
			}
			return xobj;
		}
	}
}
