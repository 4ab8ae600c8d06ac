/*
 * Turns objects into XML as an XmlDocument, a string, a stream or a named file, optionally with an
 * attribute dictionary. Parses objects back from a stream, file or TextReader, with overloads that
 * hand the dictionary back through an out parameter.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.XPath;
using Drareno.Serial;
using Drareno.Xml;
using System.IO;

namespace Drareno.Services.Xml
{
	public interface IXmlService
	{
		void Format		( Object obj, out XmlDocument  result );
		void Format		( Object obj, IDictionary attribs, out XmlDocument result );
		void Format		( Object obj, out String       result );
		void Format		( Object obj, IDictionary attribs, out String result );
		void Format		( Object obj, Stream str );
		void Format		( Object obj, IDictionary attribs, Stream str );
		void Format		( Object obj, String fileName );
		void Format		( Object obj, IDictionary attribs, String fileName );
		void Format		( Object obj, IDictionary attribs, String fileName, bool overwrite );
		Object Parse	( Stream str );
		Object Parse	( Stream str, out IDictionary attribs );
		Object Parse	( String fileName );
		Object Parse	( String fileName, out IDictionary attribs );
		Object Parse	( TextReader reader );
		Object Parse	( TextReader reader, out IDictionary attribs );
		/// <summary>
		/// Copy returns an object directly, optionally taking an attribute dictionary like the
		/// Format overloads.
		/// </summary>
		Object Copy		( Object obj );
		Object Copy		( Object obj, IDictionary attribs );

	}
}
