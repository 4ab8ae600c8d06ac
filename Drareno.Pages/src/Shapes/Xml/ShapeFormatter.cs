/*
 * Writes a DShape's alias key, interaction flags, geometry, pen and brush onto the element that
 * PenBrushFormatter appends, and reads them back. Geometry goes into a Geometry child element,
 * which RectBaseFormatter later extends with W and H. Parse handles child elements by name, so
 * later elements overwrite values set by earlier ones, and unknown names are ignored.
 */
using System;
using System.Xml;
using System.Drawing;
using Drareno.Drawing;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Drawing.Xml;

namespace Drareno.Shapes.Xml
{
	public class ShapeFormatter : PenBrushFormatter
	{
		#region Constructors
		public ShapeFormatter() : base()
		{
			SetType(typeof(DShape));
		}
		#endregion Constructors
		#region Methods
		public override void Format( XmlDocument doc, XmlElement node, object obj )
		{
			base.Format( doc, node, obj );
			XmlElement elt = (XmlElement)node.LastChild;
			DShape shape = (DShape)obj;
			if ( shape.AliasKey!=null && shape.AliasKey.Length>0 )
			{
				elt.SetAttribute( "AliasKey", shape.AliasKey );
			}
			// Selectable and Movable are written only when false, and Parse only ever turns them
			// off, so a missing attribute keeps the value base.Parse left.
			if ( !shape.Selectable )
			{
				elt.SetAttribute( "Selectable", shape.Selectable.ToString() );
			}
			if ( !shape.Movable )
			{
				elt.SetAttribute( "Movable", shape.Movable.ToString() );
			}
			XmlElement geos = doc.CreateElement( "Geometry" );
			elt.AppendChild( geos );
			geos.SetAttribute( "X", XmlUtil.FromFloat( shape.X ) );
			geos.SetAttribute( "Y", XmlUtil.FromFloat( shape.Y ) );
			// Phi and Offset are omitted when zero. Parse checks Length because GetAttribute
			// returns an empty string for a missing attribute.
			if ( shape.Phi!=0 )
			{
				geos.SetAttribute( "Phi", XmlUtil.FromFloat( shape.Phi ) );
			}
			if ( shape.ShadowOffset!=0 )
			{
				geos.SetAttribute( "Offset", XmlUtil.FromFloat( shape.ShadowOffset ) );
			}
			PenBrushFormatter.FormatPen( doc, elt, "Pen", shape.Pen );
			PenBrushFormatter.FormatBrush( doc, elt, "Brush", shape.Brush );
		}

		public override object Parse( XmlElement elt )
		{
			DShape shape = (DShape)base.Parse( elt );
			string key = elt.GetAttribute( "AliasKey" );
			if ( key!=null && key.Length>0 )
			{
				shape.AliasKey = key;
			}
			string sel = elt.GetAttribute( "Selectable" );
			if ( sel!=null && sel.ToLower()=="false" )
			{
				shape.Selectable = false;
			}
			string mov = elt.GetAttribute( "Movable" );
			if ( mov!=null && mov.ToLower()=="false" )
			{
				shape.Movable = false;
			}
			foreach ( XmlElement node in elt.ChildNodes )
			{
				switch ( node.Name )
				{
					case "Geometry":
						shape.X = XmlUtil.ToFloat( node.GetAttribute( "X" ) );
						shape.Y = XmlUtil.ToFloat( node.GetAttribute( "Y" ) );
						string str = node.GetAttribute( "Phi" );
						if ( str.Length>0 )
						{
							shape.Phi = XmlUtil.ToFloat( str );
						}
						string offs = node.GetAttribute( "Offset" );
						if ( offs.Length>0 )
						{
							shape.ShadowOffset = XmlUtil.ToFloat( offs );
						}
						break;
					case "Pen":
						Pen pn = (Pen)XmlFormatter.Extract( node, typeof(Pen) );
						// A parsed pen goes through PenContainer.Instance.Get before it is
						// assigned, and brushes go through BrushContainer the same way.
						shape.Pen = PenContainer.Instance.Get( pn );
						break;
					// PenRef and BrushRef are alternative forms, resolved by the inherited
					// ExtractPenRef and ExtractBrushRef.
					case "PenRef":
						shape.Pen = ExtractPenRef( node );
						break;
					case "Brush":
						Brush br = (Brush)XmlFormatter.Extract( node, typeof(Brush) );
						shape.Brush = BrushContainer.Instance.Get( br );
						break;
					case "BrushRef":
						shape.Brush = ExtractBrushRef( node );
						break;
				}
			}
			return shape;
		}
		#endregion Methods
	}
} //end of root namespace
