/*
 * Stores an HpglPage's Commands string as a Commands element next to the PageBaseFormatter data,
 * and restores it on parse.
 */
using System.Xml;
using Drareno.Xml;
using Drareno.Drawing;

namespace Drareno.Pages.Xml
{
	public class HpglPageFormatter : Drareno.Pages.Xml.PageBaseFormatter
	{
		#region Constructors
		public HpglPageFormatter() : base()
		{
			SetType( typeof(HpglPage) );
		}

		#endregion Constructors
		#region Methods
		public override void Format( XmlDocument doc, XmlElement node, object obj )
		{
			base.Format( doc, node, obj );
			XmlElement elt = (XmlElement)node.LastChild;
			HpglPage page = (HpglPage)obj;
			// A null Commands writes no element, and Parse then leaves Commands as base.Parse
			// produced it.
			if ( page.Commands!=null )
			{
				XmlFormatter.Append( doc, elt, "Commands", page.Commands );
			}
		}
		public override object Parse( XmlElement elt )
		{
			HpglPage page = (HpglPage)base.Parse(elt);
			XmlElement cmd = elt["Commands"];
			if ( cmd!=null )
			{
				page.Commands = (string)XmlFormatter.Extract( cmd, typeof(string) );
			}
			return page;
		}
		#endregion Methods
	}
} //end of root namespace
