/*
 * Adds width and height to the Geometry element written by ShapeFormatter, and reads them back for
 * DRectBase shapes.
 */
using System.Xml;
using Drareno.Xml;
using Drareno.Drawing;

namespace Drareno.Shapes.Xml
{
	public class RectBaseFormatter : ShapeFormatter
	{
		#region Constructors
		public RectBaseFormatter() : base()
		{
			SetType(typeof(DRectBase));
		}

		#endregion Constructors
		#region Methods
		public override void Format( XmlDocument doc, XmlElement node, object obj )
		{
			base.Format( doc, node, obj );
			XmlElement elt = (XmlElement)node.LastChild;
			DRectBase shape = (DRectBase)obj;
			// Geometry must already exist at this point, because ShapeFormatter.Format creates it
			// in base.Format.
			XmlElement geos = elt["Geometry"];
			geos.SetAttribute( "W", XmlUtil.FromFloat( shape.Width ) );
			geos.SetAttribute( "H", XmlUtil.FromFloat( shape.Height ) );
		}

		public override object Parse( XmlElement elt )
		{
			DRectBase shape = (DRectBase)base.Parse( elt );
			XmlElement geos = elt["Geometry"];
			// Without a Geometry element, Width and Height stay as base.Parse left them.
			if ( geos!=null )
			{
				shape.Width = XmlUtil.ToFloat( geos.GetAttribute( "W" ) );
				shape.Height = XmlUtil.ToFloat( geos.GetAttribute( "H" ) );
			}
			return shape;
		}

		#endregion Methods
	}
} //end of root namespace
