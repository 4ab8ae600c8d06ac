/*
 * Writes an object as XML, either returned as an XmlDocument or sent to a file or stream. Reads
 * XML from those same sources into an object the caller supplies.
 */
using System;
using System.IO;
using System.Xml;

namespace Drareno.Services.Serial
{
	public interface IXmlSerializer
	{
		int Indent { get; set; }
		int MaxStringWidth { get; set; }
		XmlDocument ExportToXml( Object obj );
		void ExportToXml( Object obj, String file );
		void ExportToXml( Object obj, Stream stream );
		void ImportFromXml( Object obj, XmlDocument doc );
		void ImportFromXml( Object obj, String file );
		void ImportFromXml( Object obj, Stream stream );
	}
}
