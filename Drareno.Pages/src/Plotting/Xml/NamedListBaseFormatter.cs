using System.Xml;
using Drareno.Xml.Formatter.Collections;
using DrarenoDict = Drareno.Plotting.NamedListBase;

namespace Drareno.Plotting.Xml
{
	/// <summary>Class formats instances of type \see{NamedListBase}.</summary>
	public class NamedListBaseFormatter : IDictionaryFormatter
	{
		/// <summary>Constructor declares the predefined type to be serialized.</summary>
		public NamedListBaseFormatter()
		{
			// The dictionary formatting and parsing all come from IDictionaryFormatter; this class
			// only names the type.
			SetType(typeof(DrarenoDict));
		}
	}
}
