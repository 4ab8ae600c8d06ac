/*
 * Writes a ContainerPage to XML and reads it back, adding the page count, the rotation and the
 * contained pages to what PageBaseFormatter handles. Format embeds the full pages when the root
 * options include IncludePages or when any non-null page's File is missing on disk. Otherwise it
 * stores only page names. Parse accepts either form and fills the page slots before applying
 * PageCount and RotateLeft and calling UpdateLayout.
 */
using System;
using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Xml.Formatter.Collections;
using Drareno.Drawing;
using Drareno.Util;
using System.IO;

namespace Drareno.Pages.Xml
{
	public class ContainerPageFormatter : PageBaseFormatter
	{
		#region Constructors
		public ContainerPageFormatter() : base()
		{
			SetType(typeof(ContainerPage));
		}
		#endregion Constructors
		#region Methods
		public override void Format( XmlDocument doc, XmlElement node, object obj )
		{
			base.Format( doc, node, obj );
			// Relies on base.Format having appended this page's element as the node's last child,
			// so it must follow that call.
			XmlElement elt = (XmlElement)node.LastChild;
			ContainerPage page = (ContainerPage)obj;
			XmlFormatter.Append( doc, elt, "PageCount", page.PageCount );
			XmlFormatter.Append( doc, elt, "RotateLeft", page.RotateLeft );
			string optstr = XmlFormatterAbstr.GetRootAttribute( doc, XmlFormatUtil.OPTIONS );
			bool pgs = XmlFormatUtil.Contains( optstr, XmlFormatOptions.IncludePages );
			IPage[] pages = page.PageArray;
			if ( !pgs )
			{
				foreach ( IPage pg in pages )
				{
					if ( pg!=null )
					{
						// One missing file is enough, because pgs stays true once set and then
						// every page is embedded instead of named.
						pgs |= !File.Exists( pg.File );
					}
				}
			}
			if ( pgs )
			{
				XmlFormatter.Append( doc, elt, "Pages", pages );
			}
			else
			{
				XmlFormatter.Append( doc, elt, "PageNames", page.PageNames );
			}
		}
		public override object Parse( XmlElement elt )
		{
			ContainerPage page = (ContainerPage)base.Parse(elt);
			XmlElement pgs = elt["Pages"];
			if ( pgs!=null )
			{
				IPage[] pg = (IPage[])XmlFormatter.Extract( pgs, typeof(IPage[]) );
				// Entries beyond MaxPageCount are dropped, here and in the PageNames loop below.
				for ( int ind=0; ind<System.Math.Min( ContainerPage.MaxPageCount, pg.Length ); ind++ )
				{
					page[ind] = pg[ind];
				}
			}
			else
			{
				XmlElement pgsn = elt["PageNames"];
				if ( pgsn!=null )
				{
					string[] pgn = (string[])XmlFormatter.Extract( pgsn, typeof(string[]) );
					for ( int ind=0; ind<System.Math.Min( ContainerPage.MaxPageCount, pgn.Length ); ind++ )
					{
						if ( pgn[ind]!=null && pgn[ind].Length>0 )
						{
							// Empty names leave their slot untouched, and `as IPage` yields null
							// when the loaded object is not an IPage.
							page[ind] = PageUtil.Load( pgn[ind] ) as IPage;
						}
					}
				}
			}
			XmlElement cnt = elt["PageCount"];
			if ( cnt!=null )
			{
				page.PageCount = (int)XmlFormatter.Extract( cnt, typeof(int) );
			}
			XmlElement rol = elt["RotateLeft"];
			if ( rol!=null )
			{
				page.RotateLeft = (bool)XmlFormatter.Extract( rol, typeof(bool) );
			}
			page.UpdateLayout();
			return page;
		}
		#endregion Methods
	}
} //end of root namespace
