/*
 * Lets an object list its attribute names and be set up through Init.
 */
using System;
using System.Xml;
using Drareno.Xml;

namespace Drareno.Services.Xml
{
	public interface IXmlFormattable
	{
		String[] GetAttributeNames();
		void Init();
	}
}
