/*
 * Registers formatters for lookup by Type or by name, either singly or in bulk from an Assembly.
 */
using System;
using System.Reflection;

namespace Drareno.Services.Xml
{
	public interface IXmlFormatterRegistry
	{
		IXmlFormatter Lookup( Type t );
		IXmlFormatter Lookup( String n );
		void Add( IXmlFormatter f );
		void Remove( IXmlFormatter f );
		void AddFromAssembly( Assembly ass );
		void RemoveFromAssembly( Assembly ass );
	}
}
