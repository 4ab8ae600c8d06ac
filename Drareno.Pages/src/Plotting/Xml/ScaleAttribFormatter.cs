/*
 * Converts a ScaleAttrib to and from an XML element holding a float Position and a boolean Unify.
 */
using System;
using System.Xml;
using Drareno.Xml;
using Drareno.Drawing;
using Drareno.Pages;
using Drareno.Plotting.Xml;

namespace Drareno.Plotting.Xml {
	/// <summary>
	/// Summary description for ScaleAttribFormatter.
	/// </summary>
	public class ScaleAttribFormatter : Drareno.Xml.Formatter.XmlFormatterAbstr {
		public ScaleAttribFormatter() {
			this.SetType(typeof(ScaleAttrib));
		}		
		public override void Format(XmlDocument doc, XmlElement node, object obj) {

			ScaleAttrib xobj = (ScaleAttrib)obj;

			XmlElement tnode = doc.CreateElement(FormatName);
			node.AppendChild(tnode);

			tnode.SetAttribute("Position", XmlUtil.FromFloat(xobj.Position));
			// bool.ToString writes True or False, which Boolean.Parse reads back; Boolean.Parse
			// ignores case and surrounding white space but throws FormatException on other text
			// such as 1 or yes.
			tnode.SetAttribute("Unify",    xobj.Unify.ToString());
		}
		
		public override Object Parse(XmlElement elt) {
			
			ScaleAttrib xobj = new ScaleAttrib();

			string pos = elt.GetAttribute("Position");
			string uni = elt.GetAttribute("Unify");

			// Missing attributes come back as empty strings and are skipped, leaving the
			// constructor's values.
			if (pos.Length>0) {
				xobj.Position = XmlUtil.ToFloat(pos);
			}
			if (uni.Length>0) {
				xobj.Unify = Boolean.Parse(uni);
			}
			
			return xobj;
		}
	}
}
