/*
 * Extends the label XML formatting with the title-specific settings of a TitleLabel. Format lets
 * the base write the label, then appends the height offset, the active and inactive title colours,
 * and the Dockable and Hideable flags inside the element the base just added. Parse starts from
 * the label the base builds and overwrites only those settings whose child elements it finds.
 */
using System.Drawing;
using System.Xml;

using Drareno.Xml;
using Drareno.Xml.Formatter.Controls;

namespace Drareno.Forms.Xml
{
	public class TitleLabelFormatter : LabelFormatter
	{
		public TitleLabelFormatter () : base ()
		{
			SetType ( typeof ( TitleLabel));		
		}

		public override void Format ( XmlDocument doc, XmlElement node, object obj)
		{
			base.Format ( doc, node, obj);
			// Relies on base.Format having appended the label's element as the last child of node.
			XmlElement element = (XmlElement) node.LastChild;

			TitleLabel label = (TitleLabel) obj;
			XmlFormatter.Append ( doc, element, "HeightOffset",			label.HeightOffset);		
			XmlFormatter.Append ( doc, element, "ActiveTitleColor", label.ActiveTitleColor);		
			XmlFormatter.Append ( doc, element, "InactiveTitleColor", label.InactiveTitleColor);		
			XmlFormatter.Append ( doc, element, "Dockable", label.Dockable);		
			XmlFormatter.Append ( doc, element, "Hideable", label.Hideable);		
		}

		public override object Parse ( XmlElement elt)
		{
			TitleLabel label = base.Parse ( elt) as TitleLabel;
			// Children are matched by name in any order; names not listed below are skipped, and
			// settings with no child keep the values base.Parse produced.
			foreach ( XmlElement child in elt.ChildNodes)
			{
				switch ( child.Name)
				{
					case "ActiveTitleColor":
						label.ActiveTitleColor	= (Color) XmlFormatter.Extract ( child, typeof ( Color));		
						break;
					case "InactiveTitleColor":
						label.InactiveTitleColor	= (Color) XmlFormatter.Extract ( child, typeof ( Color));		
						break;
					case "HeightOffset":
						label.HeightOffset	= (int) XmlFormatter.Extract ( child, typeof ( int));		
						break;
					case "Dockable":
						label.Dockable	= (bool) XmlFormatter.Extract ( child, typeof ( bool));		
						break;
					case "Hideable":
						label.Hideable	= (bool) XmlFormatter.Extract ( child, typeof ( bool));		
						break;
				}
			}
			return label;
		}
	}
}
