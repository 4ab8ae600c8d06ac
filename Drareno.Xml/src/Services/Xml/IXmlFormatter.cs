/*
 * Converts one FormatType to and from XML: Format writes an object into a given element, and Parse
 * rebuilds an object from an element.
 */
using System;
using Drareno.Xml;
using System.Xml;

namespace Drareno.Services.Xml
{
	public interface IXmlFormatter
	{
		Type   FormatType { get; }
		String FormatName { get; }
		void   Format( XmlDocument doc, XmlElement node, Object obj );
		Object Parse( XmlElement node );
	}
}
