/*
 * Writes and reads BorderAttrib objects as XML, building on the pen and brush formatter. Format
 * lets the base write the element, then adds style, radius and padding attributes to it, and nests
 * the pen. Parse builds a new BorderAttrib and overrides only attributes present on the element,
 * then reads a Pen or PenRef child.
 */
using System;
using System.Xml;
using System.Drawing;
using Drareno.Xml;
using Drareno.Xml.Formatter;


namespace Drareno.Drawing.Xml
{
	/// <summary>
	/// Formats data by writing it using its public internal representation
	/// and constructor (if any).
	/// </summary>
	public class BorderAttribFormatter : PenBrushFormatter
	{
		public BorderAttribFormatter() : base()
		{
			SetType( typeof (BorderAttrib) );
		}

		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			base.Format(doc, node, obj);
			BorderAttrib ba = (BorderAttrib)obj;

			// Relies on base.Format having appended the element for obj as the last child of node.
			XmlElement bael = (XmlElement)node.LastChild;
			bael.SetAttribute( "Style", ba.BorderStyle.ToString() );
			bael.SetAttribute( "Radius", XmlUtil.FromFloat( ba.BorderRadius ) );
			bael.SetAttribute( "PadX", XmlUtil.FromFloat( ba.PadX ) );
			bael.SetAttribute( "PadY", XmlUtil.FromFloat( ba.PadY ) );
			// Visible is written only when false; on parse a missing attribute leaves the value
			// the new BorderAttrib already holds.
			if ( !ba.Visible )
			{
				bael.SetAttribute( "Visible", ba.Visible.ToString() );
			}
			if ( ba.Pen != null )
			{
				FormatPen( doc, bael, "Pen", ba.Pen );
			}
		}

		public override object Parse(XmlElement elt)
		{
			BorderAttrib ba = new BorderAttrib();

			string style = elt.GetAttribute("Style");
			if ( style.Length > 0 )
			{
				ba.BorderStyle = (BorderStyle) Enum.Parse( typeof( BorderStyle ), style );
			}

			string radius = elt.GetAttribute("Radius");
			if ( radius != null && radius.Length > 0 )
			{
				ba.BorderRadius = XmlUtil.ToFloat( radius );
			}
			string padx = elt.GetAttribute("PadX");
			if ( padx != null && padx.Length > 0 )
			{
				ba.PadX = XmlUtil.ToFloat( padx );
			}
			string pady = elt.GetAttribute("PadY");
			if ( pady != null && pady.Length > 0 )
			{
				ba.PadY = XmlUtil.ToFloat( pady );
			}
			string visi = elt.GetAttribute("Visible");
			if ( visi != null && visi.Length > 0 )
			{
				ba.Visible = bool.Parse( visi );
			}

			foreach ( XmlElement sub in elt.ChildNodes )
			{
				switch( sub.Name )
				{
					case "Pen":
					{
						Pen p = (Pen)XmlFormatter.Extract( sub, typeof (Pen) );
						// The parsed pen goes through the shared pen lookup rather than being
						// stored directly.
						ba.Pen = _pens.Get( p );
						break;
					}
					case "PenRef":
					{
						ba.Pen = ExtractPenRef( sub );
						break;
					}
				}
			}

			return ba;
		}
	}
}
