/*
 * Adds paper settings, page metadata and, optionally, the draw context to the Frame data handled
 * by FrameFormatter. Page metadata is kept as short attributes on the page element by the static
 * FormatPageInfo and ParsePageInfo, which other code can call on its own elements. The PaperInfo
 * and DrawContext child elements are parsed into the page's existing objects through Set.
 */
using System;
using System.Xml;
using Drareno.Drawing;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Util;

namespace Drareno.Pages.Xml
{
	public class PageBaseFormatter : FrameFormatter
	{
		#region Constructors
		public PageBaseFormatter() : base()
		{
			SetType( typeof(PageBase) );
		}
		#endregion Constructors
		#region Methods
		public static void FormatPageInfo( XmlElement root, PageInfo info )
		{
			// Null or empty strings produce no attribute. ParsePageInfo reads a missing attribute
			// back as an empty string, since XmlElement.GetAttribute returns empty for it.
			if ( info.UserName!=null && info.UserName.Length>0 )
				root.SetAttribute( "User", info.UserName );
			if ( info.MachineName!=null && info.MachineName.Length>0 )
				root.SetAttribute( "Mach", info.MachineName );
			if ( info.CreationTime!=null && info.CreationTime.Length>0 )
				root.SetAttribute( "Date", info.CreationTime );
			if ( info.Version!=null && info.Version.Length>0 )
				root.SetAttribute( "Ver", info.Version );
			if ( info.Description!=null && info.Description.Length>0 )
				root.SetAttribute( "Desc", info.Description );
			if ( info.RawPrintName!=null && info.RawPrintName.Length>0 )
			{
				root.SetAttribute( "PrintName", info.RawPrintName );
			}
			// TimeStamp is written only when AppendTimeStamp is false.
			if ( !info.AppendTimeStamp )
				root.SetAttribute( "TimeStamp", "false" );
		}

		public static void ParsePageInfo( XmlElement elt, PageInfo info )
		{
			string user = elt.GetAttribute( "User" );
			string mach = elt.GetAttribute( "Mach" );
			string dat = elt.GetAttribute( "Date" );
			string ver = elt.GetAttribute( "Ver" );
			string desc = elt.GetAttribute( "Desc" );
			string prn = elt.GetAttribute( "PrintName" );
			info.Set( new PageInfo( user, mach, dat, ver, desc, prn ) );
			// Any non-empty TimeStamp value clears AppendTimeStamp, not only "false"; when the
			// attribute is missing, this line leaves the flag unchanged.
			if ( elt.GetAttribute( "TimeStamp" ).Length>0 )
			{
				info.AppendTimeStamp = false;
			}
		}

		public override void Format( XmlDocument doc, XmlElement node, object obj )
		{
			base.Format(doc, node, obj);
			XmlElement elt = (XmlElement)node.LastChild;
			PageBase page = (PageBase)obj;
			if ( page.GridInfo!=null )
			{
				// When a grid is set, formatting aligns the page itself to that grid.
				page.AlignToGrid( true );
			}
			XmlFormatter.Append( doc, elt, "PaperInfo", page.PaperInfo );
			FormatPageInfo( elt, page.PageInfo );
			if ( page.DrawContext!=null )
			{
				string optstr = XmlFormatterAbstr.GetRootAttribute( doc, XmlFormatUtil.OPTIONS );
				// The draw context is written only if the root options include IncludeDrawContext.
				bool allDc = XmlFormatUtil.Contains( optstr, XmlFormatOptions.IncludeDrawContext );
				if ( allDc )
				{
					XmlFormatter.Append( doc, elt, "DrawContext", page.DrawContext );
				}
			}
		}
		public override object Parse( XmlElement elt )
		{
			PageBase page = (PageBase)base.Parse( elt );
			ParsePageInfo( elt, page.PageInfo );
			foreach ( XmlElement node in elt.ChildNodes )
			{
				switch ( node.Name )
				{
					case "PaperInfo":
						PaperInfo info = (PaperInfo)XmlFormatter.Extract( node, typeof(PaperInfo) );
						page.PaperInfo.Set( info );
						break;
					case "DrawContext":
						DrawContext dc = (DrawContext)XmlFormatter.Extract( node, typeof(DrawContext) );
						page.DrawContext.Set( dc );
						break;
				}
			}
			return page;
		}
		#endregion Methods
	}
} //end of root namespace
