/*
 * Lets an object write itself as XML to, or read itself from, a file path or a stream.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace Drareno.Services.Serial
{
	public interface IXmlSerializable
	{
		void ExportToXml( String file );
		void ExportToXml( Stream stream );
		void ImportFromXml( String file );
		void ImportFromXml( Stream stream );
	}
}
