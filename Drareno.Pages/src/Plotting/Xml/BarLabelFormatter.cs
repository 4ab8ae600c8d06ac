/*
 * Writes a BarLabel to XML and reads it back. Position and angle go into attributes, and the brush
 * and number attributes go into child elements.
 */
using System.Xml;
using System.Drawing;

using Drareno.Drawing.Xml;
using Drareno.Xml;
using Drareno.Pages.Xml;

namespace Drareno.Plotting.Xml
{
	public class BarLabelFormatter: PenBrushFormatter
	{
		public BarLabelFormatter()
		{
			SetType(typeof(BarLabel));
		}
		
		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			BarLabel label = (BarLabel)obj;
			
			XmlElement elt = doc.CreateElement(FormatName);
			
			node.AppendChild(elt);
			elt.SetAttribute("X", XmlUtil.FromFloat(label.X));
			elt.SetAttribute("Y", XmlUtil.FromFloat(label.Y));
			elt.SetAttribute("Phi", XmlUtil.FromFloat(label.Phi));
			
			// Brush and Attrib are written only when set. When those elements are absent, Parse
			// keeps the new BarLabel's defaults.
			if(label.Brush != null)
			{
				FormatBrush(doc, elt, "Brush", label.Brush);
			}
			
			if(!label.Attrib.IsEmpty)
			{
				XmlFormatter.Append(doc, elt, "Attrib", label.Attrib);
			}
		}
		
		public override object Parse(XmlElement elt)
		{
			BarLabel b = new BarLabel();
			
			b.X = XmlUtil.ToFloat(elt.GetAttribute("X"));
			b.Y = XmlUtil.ToFloat(elt.GetAttribute("Y"));
			b.Phi = XmlUtil.ToFloat(elt.GetAttribute("Phi"));
			
			XmlElement node = elt["Brush"];
			
			if(node != null)
			{
				Brush brush = (Brush)XmlFormatter.Extract(node, typeof(Brush));
				// The parsed brush goes through the shared brush container, and the object it
				// returns is what the label keeps.
				b.Brush = Drawing.BrushContainer.Instance.Get(brush);
			}
			
			// This is read after Brush, so a BrushRef element replaces a brush taken from an
			// inline Brush element.
			node = elt["BrushRef"];
			
			if(node != null)
			{
				b.Brush = ExtractBrushRef(node);
			}
			
			node = elt["Attrib"];
			
			if(node != null)
			{
				b.Attrib = (Drawing.NumberAttrib)XmlFormatter.Extract(node, typeof(Drawing.NumberAttrib));
			}

			return b;
		}
	}
}
