/*
 * Serializes a GroupBox in two steps. The base control formatter writes the common control data
 * first, then FlatStyle is added under the element the base appended last. Parse reads FlatStyle
 * back onto the control the base created.
 */
using System.Xml;
using System.Windows.Forms;
using Drareno.Xml.Formatter;
using Drareno.Xml;

namespace Drareno.Xml.Formatter.Controls
{
	public class GroupBoxFormatter : ControlFormatter
	{
		public GroupBoxFormatter() : base()
		{
			SetType(typeof(GroupBox));
		}

		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			base.Format(doc, node, obj);
			XmlElement root = (XmlElement)node.LastChild;
			GroupBox gb = (GroupBox)obj;

			XmlFormatter.Append(doc, root, "FlatStyle", gb.FlatStyle);
		}
		public override object Parse(XmlElement elt)
		{
			GroupBox ret = (GroupBox)base.Parse(elt);
			
			foreach(XmlElement node in elt.ChildNodes){
				switch(node.Name){
					case "FlatStyle":
						ret.FlatStyle = (FlatStyle)XmlFormatter.Extract(node, typeof(FlatStyle));
						break;
				}
			}
			return ret;
		}
	}
}
