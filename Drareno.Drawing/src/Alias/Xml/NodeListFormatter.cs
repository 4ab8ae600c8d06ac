using System.Xml;

using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Xml.Formatter.Collections;

namespace Drareno.Alias.Xml
{
	/// <summary>Format an node list for serialization</summary>
	public class NodeListFormatter : IListFormatter
	{
		/// <summary>Declaration</summary>
		public NodeListFormatter() { SetType(typeof(NodeList)); }

	}
}
