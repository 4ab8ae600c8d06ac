/*
 * Extends IXmlSerializer with a settable Language and queries for the languages a file, stream or
 * loaded XmlDocument offers. Its imports fill an existing object and name the language explicitly.
 */
using System;
using System.Xml;
using System.IO;

namespace Drareno.Services.Serial
{
	public interface ILocalizedXmlSerializer : IXmlSerializer
	{
		String Language { get; set; }
		String[] GetSupportedLanguages( String file );
		String[] GetSupportedLanguages( Stream stream );
		String[] GetSupportedLanguages( XmlDocument doc );
		void ImportFromXml( Object obj, XmlDocument doc, String lang );
		void ImportFromXml( Object obj, String file, String lang );
		void ImportFromXml( Object obj, Stream stream, String lang );
	}
}
