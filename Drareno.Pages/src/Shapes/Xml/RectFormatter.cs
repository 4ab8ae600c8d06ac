/*
 * Reads and writes a rectangle shape with an optional corner radius and border style. Format adds
 * these to what RectBaseFormatter wrote, and Parse reads them back after the base has restored the
 * size.
 */
using System;
using System.Xml;
using Drareno.Xml;
using Drareno.Drawing;

namespace Drareno.Shapes.Xml
{
	public class RectFormatter : RectBaseFormatter
	{
		#region Constructors
		public RectFormatter() : base()
		{
			SetType(typeof(DRect));
		}
		#endregion Constructors
		#region Methods
		public override void Format( XmlDocument doc, XmlElement node, object obj )
		{
			base.Format(doc, node, obj);
			XmlElement elt = (XmlElement)node.LastChild;
			DRect shape = (DRect)obj;
			// This is the Geometry element the base formatters already filled, so Rad ends up next
			// to W and H.
			XmlElement geos = elt["Geometry"];
			// The radius is written only when it is non-zero, and the border style only when it is
			// not the default.
			if ( shape.BorderRadius!=0 )
			{
				geos.SetAttribute( "Rad", XmlUtil.FromFloat( shape.BorderRadius ) );
			}
			if ( shape.BorderStyle!=BorderStyle.None )
			{
				XmlFormatter.Append( doc, elt, "BorderStyle", shape.BorderStyle );
			}
		}

		public override object Parse( XmlElement elt )
		{
			DRect shape = (DRect)base.Parse(elt);
			XmlElement geos = elt["Geometry"];
			if ( geos!=null )
			{
				// GetAttribute returns an empty string when Rad is absent, so the shape keeps its
				// current radius.
				string str = geos.GetAttribute( "Rad" );
				if ( str!=null && str.Length>0 )
				{
					shape.BorderRadius = XmlUtil.ToFloat( str );
				}
			}
			XmlElement bst = elt["BorderStyle"];
			if ( bst!=null )
			{
				try
				{
					shape.BorderStyle = (BorderStyle)XmlFormatter.Extract( bst, typeof(BorderStyle) );
				}
				catch ( Exception )
				{
					// A present but unreadable border style falls back to Rectangle, not the
					// default None.
					shape.BorderStyle = BorderStyle.Rectangle;
				}
			}
			return shape;
		}
		#endregion Methods
	}
} //end of root namespace
