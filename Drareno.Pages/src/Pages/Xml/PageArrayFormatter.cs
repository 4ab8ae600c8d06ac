/*
 * Writes an IPage array as a PageArray element with one child per entry, and rebuilds the array
 * from those children.
 */
using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Xml.Formatter.Collections;
using Drareno.Drawing;

namespace Drareno.Pages.Xml
{
	public class PageArrayFormatter : ArrayFormatter
	{
		#region Properties
		public override string FormatName
		{
			get {
				return "PageArray";
			}
		}
		#endregion Properties

		#region Constructors
		public PageArrayFormatter()
		{
			SetType(typeof(IPage[]));
		}
		#endregion Constructors

		#region Methods
		public override void Format( XmlDocument doc, XmlElement node, object obj )
		{
			XmlElement eltColl = doc.CreateElement( FormatName );
			node.AppendChild( eltColl );
			IPage[] pgs = (IPage[])obj;
			for ( int i=0; i<pgs.Length; i++ )
			{
				// Each entry is passed to XmlFormatter.Format in index order, so Parse can rebuild
				// the array by position.
				XmlFormatter.Format( doc, eltColl, pgs[i] );
			}
		}

		public override object Parse( XmlElement elt )
		{
			int n = elt.ChildNodes.Count;
			// The array length equals the child node count, so three children give a three-element
			// array; each child must be an XmlElement.
			IPage[] pgs = new IPage[n];
			for ( int i=0; i<n; i++ )
			{
				XmlElement node = (XmlElement)elt.ChildNodes[i];
				pgs[i] = (IPage)XmlFormatter.Parse( node );
			}
			return pgs;
		}
		#endregion Methods
	}
} //end of root namespace
