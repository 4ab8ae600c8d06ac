/*
 * Writes a CombiBar to XML and reads it back. Scalar settings go into attributes, while pen,
 * factor, text and label go into child elements. Optional values that are empty or equal to their
 * defaults are left out, and Parse keeps the new CombiBar's value for anything missing.
 */
using System;
using System.Xml;

using Drareno.Drawing.Xml;
using Drareno.Xml;

namespace Drareno.Plotting.Xml
{
	public class CombiBarFormatter: PenBrushFormatter
	{
		public CombiBarFormatter()
		{
			SetType(typeof(CombiBar));
		}
		
		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			CombiBar b = (CombiBar)obj;
			
			XmlElement elt = doc.CreateElement(FormatName);
			
			node.AppendChild(elt);
			elt.SetAttribute("X", XmlUtil.FromFloat(b.X));
			elt.SetAttribute("Y", XmlUtil.FromFloat(b.Y));
			
			if(b.TickLength != CombiBar.DefaultTickLength)
			{
				elt.SetAttribute("TickLength", XmlUtil.FromFloat(b.TickLength));
			}
			
			if(b.ArrowMode != ArrowMode.None)
			{
				elt.SetAttribute("ArrowMode", b.ArrowMode.ToString());
			}

			// PaperScale is always written, as the text of bool.ToString, which Boolean.Parse
			// reads back.
			elt.SetAttribute("PaperScale", b.PaperScale.ToString());
			
			FormatPen(doc, elt, "Pen", b.Pen);
			
			if(!b.Factor.IsEmpty)
			{
				XmlFormatter.Append(doc, elt, "Factor", b.Factor);
			}
			
			if(b.Text != null && b.Text.Length > 0)
			{
				XmlFormatter.Append(doc, elt, "Text", b.Text);
			}
			
			if(!b.Label.IsEmpty)
			{
				XmlFormatter.Append(doc, elt, "Label", b.Label);
			}
			
			if(b.AliasKey != null && b.AliasKey.Length > 0)
			{
				elt.SetAttribute("AliasKey", b.AliasKey);
			}
		}
		
		public override object Parse(XmlElement elt)
		{
			CombiBar b = new CombiBar();
			
			b.X = XmlUtil.ToFloat(elt.GetAttribute("X"));
			b.Y = XmlUtil.ToFloat(elt.GetAttribute("Y"));
			
			// GetAttribute gives an empty string for a missing attribute, so the length test keeps
			// the default TickLength. The same holds for ArrowMode and PaperScale.
			string s = elt.GetAttribute("TickLength");
			
			if(s.Length > 0)
			{
				b.TickLength = XmlUtil.ToFloat(s);
			}
			
			s = elt.GetAttribute("ArrowMode");
			
			if(s.Length > 0)
			{
				// Enum.Parse throws on a name that is not an ArrowMode member.
				b.ArrowMode = (ArrowMode)Enum.Parse(typeof(ArrowMode), s);
			}
			
			s = elt.GetAttribute("PaperScale");
			
			if(s.Length > 0)
			{
				b.PaperScale = Boolean.Parse(s);
			}
			
			XmlElement node = elt["Pen"];
			
			if(node != null)
			{
				System.Drawing.Pen pen = (System.Drawing.Pen)XmlFormatter.Extract(node, typeof(System.Drawing.Pen));
				b.Pen = Drawing.PenContainer.Instance.Get(pen);
			}
			
			// This is read after Pen, so a PenRef element replaces a pen built from an inline Pen
			// element.
			node = elt["PenRef"];
			
			if(node != null)
			{
				b.Pen = ExtractPenRef(node);
			}
			
			node = elt["Factor"];
			
			if(node != null)
			{
				b.Factor = (Drawing.Quantity)XmlFormatter.Extract(node, typeof(Drawing.Quantity));
			}
			
			node = elt["Text"];
			
			if(node != null)
			{
				b.Text = (string)XmlFormatter.Extract(node, typeof(string));
			}
			
			node = elt["Label"];
			
			if(node != null)
			{
				b.Label = (BarLabel)XmlFormatter.Extract(node, typeof(BarLabel));
			}
						
			// A missing or empty AliasKey leaves the property as the constructor set it.
			s = elt.GetAttribute("AliasKey");
			
			if(s != null && s.Length > 0)
			{
				b.AliasKey = s;
			}
			
			return b;
		}
	}
}
