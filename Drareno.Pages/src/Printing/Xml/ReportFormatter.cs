/*
 * Writes a Report to XML and reads it back. The element the base formatter writes gets an alias
 * attribute, page info and child elements for the name, an optional draw context, the template or
 * its file name, layout attributes and the workpiece. Parse turns AutoLayout off while it fills
 * the report and back on at the end.
 */
using System;
using System.Xml;
using Drareno.Printing;
using Drareno.Drawing;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Pages.Xml;
using Drareno.Drawing.Xml;
using Drareno.Shapes;

using Drareno.Printing.Data;

namespace Drareno.Printing.Xml
{
	public class ReportFormatter : XmlFormatterAbstr
	{
		public ReportFormatter()
		{
			SetType( typeof( Report ) );
		}

		public override void Format( XmlDocument doc, XmlElement node, object obj )
		{
			base.Format( doc, node, obj );

			// Relies on base.Format having appended the report's element as the node's last child.
			XmlElement elt = (XmlElement) node.LastChild;

			Report report = (Report) obj;

			if( report.AliasKey != null && report.AliasKey.Length > 0 )
				elt.SetAttribute( "AliasKey", report.AliasKey );

			Drareno.Pages.Xml.PageBaseFormatter.FormatPageInfo( elt, report.PageInfo );

			XmlFormatter.Append( doc, elt, "Name", report.Name );

			string opts = GetRootAttribute( doc, Drareno.Drawing.XmlFormatUtil.OPTIONS );

			bool strm = XmlFormatUtil.Contains( opts, XmlFormatOptions.IncludeDrawContext );
			if( strm )
			{
				XmlFormatter.Append( doc, elt, "DrawContext", report.DrawContext );
			}

			if( report.Template != null )
			{
				try
				{
					// The template goes inline when TemplateContainer has nothing for its file,
					// when the options ask for it, or when the lookup throws; otherwise only the
					// file name is written.
					strm = TemplateContainer.Instance.Get( report.TemplateFile ) == null
						|| XmlFormatUtil.Contains( opts, XmlFormatOptions.IncludeTemplate );
				} catch( Exception )
				{
					strm = true;
				}
				if( strm ) XmlFormatter.Append( doc, elt, "Template", report.Template );
				else XmlFormatter.Append( doc, elt, "TemplateFile", report.TemplateFile );
			}

			if( !report.LayoutAttributes.IsEmpty ) XmlFormatter.Append( doc, elt, "LayoutAttributes", report.LayoutAttributes );
			XmlFormatter.Append( doc, elt, "Workpiece", report.Workpiece );
		}

		public override object Parse( XmlElement elt )
		{
			Report report = (Report) base.Parse( elt );
			// AutoLayout is off while the parsed values are applied one by one, and is switched
			// back on only after all of them.
			report.AutoLayout = false;

			string aliaskey = elt.GetAttribute( "AliasKey" );
			if( aliaskey != null && aliaskey.Length > 0 ) report.AliasKey = aliaskey;

			PageBaseFormatter.ParsePageInfo( elt, report.PageInfo );

			// Unknown child names are ignored; LayoutAttributes is read separately below.
			foreach( XmlElement child in elt.ChildNodes )
				switch( child.Name )
				{
					case "Name":
						report.Name = (string) XmlFormatter.Extract( child, typeof( string ) ); break;
					case "DrawContext":
						report.DrawContext.Set( (DrawContext) XmlFormatter.Extract( child, typeof( DrawContext ) ) ); break;
					case "Template":
						report.Template = (IReportTemplate) XmlFormatter.Extract( child, typeof( IReportTemplate ) ); break;
					case "TemplateFile":
						report.TemplateFile = (string) XmlFormatter.Extract( child, typeof( string ) ); break;
					case "Workpiece":
						report.Workpiece.Set( XmlFormatter.Extract( child, typeof( RWorkpiece ) ) ); break;
				}

			XmlElement layoutAttributes = elt[ "LayoutAttributes" ];
			if( layoutAttributes != null )
				report.LayoutAttributes = (LayoutAttributes) XmlFormatter.Extract( layoutAttributes, typeof( LayoutAttributes ) );
			report.AutoLayout = true;
			return report;
		}
	}
}
