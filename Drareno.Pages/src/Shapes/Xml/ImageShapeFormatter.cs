/*
 * Extends the rectangle shape XML format for DImageShape with an ImageAttrib child element,
 * written and extracted through XmlFormatter.
 */
using System;
using System.Xml;
using Drareno.Xml;
using Drareno.Shapes;
using Drareno.Drawing;

namespace Drareno.Shapes.Xml {
	/// <summary>
	/// Summary description for ImageShapeFormatter.
	/// </summary>
	public class ImageShapeFormatter : RectFormatter {

		public ImageShapeFormatter() {
			this.SetType(typeof(DImageShape));
		}
		
		#region IXmlFormatter Member

		public override void Format(XmlDocument doc, XmlElement node, Object obj) {
			
			base.Format(doc, node, obj);
			// The child is the element base.Format appended last, so the attribute lands inside
			// the shape's own element.
			XmlElement child = (XmlElement)(node.LastChild);
			DImageShape im = (DImageShape)obj;
			XmlFormatter.Append(doc, child, "ImageAttrib", im.ImageAttrib);
		}

		public override Object Parse(XmlElement elt) {

			DImageShape im    = (DImageShape)base.Parse(elt);
			XmlElement  attrib = elt["ImageAttrib"];
			// Without an ImageAttrib child the shape keeps whatever base.Parse produced.
			if (attrib != null) {
				im.ImageAttrib = (ImageAttrib)XmlFormatter.Extract(attrib, typeof(ImageAttrib));
			}
			return im;
		}

		#endregion
	}
}
