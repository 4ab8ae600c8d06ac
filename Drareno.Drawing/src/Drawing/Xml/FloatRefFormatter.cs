using System.Xml;

using Drareno.Xml;

namespace Drareno.Drawing.Xml
{
	/// <summary>
	/// Formats data by writing it using its public internal representation
	/// and constructor (if any).
	/// </summary>
	public class FloatRefFormatter : DataRefFormatter
	{
		public FloatRefFormatter() : base()
		{
			SetType( typeof (FloatRef) );
		}

		/// <summary>
		/// The base call appends the element for this object, so LastChild is that element and
		/// receives the Number attribute.
		/// </summary>
		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			base.Format(doc, node, obj);
			FloatRef tryingout = (FloatRef)obj;
			XmlElement conref = node.LastChild as XmlElement;
			conref.SetAttribute( "Number", XmlUtil.FromFloat( tryingout.Value ) );
		}

		/// <summary>
		/// Only the Number attribute is read back; a missing attribute goes to XmlUtil.ToFloat as
		/// an empty string.
		/// </summary>
		public override object Parse(XmlElement elt)
		{
			string str = elt.GetAttribute("Number");
			float number = XmlUtil.ToFloat(str);
			return new FloatRef(number);
		}
	}
}
