/*
 * Extends the button XML formatting with the State flag of a TitleButton. Format lets the base
 * write the button, then appends State inside the element the base just added, and Parse reads
 * State back only when that child is present, otherwise keeping what the base produced.
 */
using System.Xml;

using Drareno.Xml;
using Drareno.Xml.Formatter.Controls;

namespace Drareno.Forms.Xml
{
	public class TitleButtonFormatter : ButtonFormatter
	{
		public TitleButtonFormatter () : base ()
		{
			SetType ( typeof ( TitleButton));		
		}

		public override void Format ( XmlDocument doc, XmlElement node, object obj)
		{
			base.Format ( doc, node, obj);
			// Takes the element that base.Format just appended as the last child of node, so State
			// lands beside the base button data.
			XmlElement element = (XmlElement) node.LastChild;

			TitleButton button = (TitleButton) obj;
			XmlFormatter.Append ( doc, element, "State", button.State);		
		}

		public override object Parse ( XmlElement elt)
		{
			TitleButton button = base.Parse ( elt) as TitleButton;
			XmlElement state = elt["State"];
			if ( state != null)
			{
				button.State = (bool) XmlFormatter.Extract ( state, typeof ( bool));
			}
			return button;
		}
	}
}
