using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;


namespace Drareno.Drawing.Xml
{
	/// <summary>
	/// Formats data by writing it using its public internal representation
	/// and constructor (if any).
	/// </summary>
	public class FillAttribFormatter : XmlGenericFormatterAbstr
	{
		/// <summary>
		/// All formatting comes from the generic base; this class only binds it to FillAttrib.
		/// </summary>
		public FillAttribFormatter() : base()
		{
			SetType( typeof (FillAttrib) );
		}
	}
}
