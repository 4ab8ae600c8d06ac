/*
 * Extends the text-shape XML format for DColorLegendShape with an integer LegendFlags attribute
 * and an Items list of ColorLegendItem children, each formatted and parsed through XmlFormatter.
 */
using System;
using System.Xml;
using Drareno.Xml;
using Drareno.Shapes;
using Drareno.Drawing;

namespace Drareno.Shapes.Xml {

	/// <summary>
	/// Summary description for ColorLegendShapeFormatter.
	/// </summary>
	public class ColorLegendShapeFormatter : TextShapeBaseFormatter {

		public ColorLegendShapeFormatter() {
			this.SetType(typeof(DColorLegendShape));
		}
		
		#region IXmlFormatter Member

		public override void Format(XmlDocument doc, XmlElement node, Object obj) {
			
			base.Format(doc, node, obj);
			// LastChild is the element base.Format has just appended, so this must directly follow
			// base.Format.
			XmlElement child = (XmlElement)(node.LastChild);

			DColorLegendShape l = (DColorLegendShape)obj;
			child.SetAttribute("LegendFlags", XmlUtil.FromInt(l.LegendFlags));

			// An empty item list writes no Items element, and Parse then adds nothing.
			if (l.Items.Count>0) {
				XmlElement items = doc.CreateElement("Items");
				child.AppendChild(items);
				foreach (ColorLegendItem item in l.Items) {
					XmlFormatter.Format(doc, items, item);
				}
			}
		}

		public override Object Parse(XmlElement elt) {

			DColorLegendShape l = (DColorLegendShape)base.Parse(elt);
			l.LegendFlags = XmlUtil.ToInt(elt.GetAttribute("LegendFlags"));

			XmlElement items = elt["Items"];
			if (items != null) {
				// Items are added in document order, and every child node must be an element,
				// since the foreach cast fails on comments or text.
				foreach (XmlElement item in items.ChildNodes) {
					ColorLegendItem ci = (ColorLegendItem)XmlFormatter.Parse(item);
					l.AddItem(ci);
				}
			}

			return l;
		}

		#endregion
	}
}
