/*
 * Serializes a PictureBox on top of the base control formatter. Format adds BorderStyle and
 * SizeMode to the element the base just appended. Parse restores both values onto the control the
 * base creates and ignores other child names.
 */
using System.Xml;
using System.Windows.Forms;
using Drareno.Logging;
using Drareno.Xml.Formatter;
using Drareno.Xml;

namespace Drareno.Xml.Formatter.Controls
{
	public class PictureBoxFormatter : ControlFormatter
	{
		public PictureBoxFormatter() : base()
		{
			SetType(typeof(PictureBox));
		}

		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			base.Format(doc, node, obj);
			// Relies on base.Format having appended the control's element as the last child of
			// node.
			XmlElement root = (XmlElement)node.LastChild;
			PictureBox pb = (PictureBox)obj;

			XmlFormatter.Append(doc, root, "BorderStyle", pb.BorderStyle);
			XmlFormatter.Append(doc, root, "SizeMode", pb.SizeMode);
		}
		public override object Parse(XmlElement elt)
		{
			PictureBox ret = (PictureBox)base.Parse(elt);
			
			foreach(XmlElement node in elt.ChildNodes){
				switch(node.Name){
					case "BorderStyle":
						ret.BorderStyle = (BorderStyle)XmlFormatter.Extract(node, typeof(BorderStyle)); 
						break;
					case "SizeMode":
						ret.SizeMode = (PictureBoxSizeMode)XmlFormatter.Extract(node, typeof(PictureBoxSizeMode)); 
						break;
				}
			}
			return ret;
		}
	}
}
