/*
 * Extends IXmlSerializable with a settable Language and file or stream imports that name a
 * language explicitly.
 */
using System;
using System.IO;

namespace Drareno.Services.Serial
{
	public interface ILocalizedXmlSerializable : IXmlSerializable
	{
		String Language { get; set; }
		void ImportFromXml( String file, String lang );
		void ImportFromXml( Stream stream, String lang );
	}
}
