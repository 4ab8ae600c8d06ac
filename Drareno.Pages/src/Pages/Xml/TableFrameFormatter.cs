/*
 * Adds a TableFrame's table to the Frame data as a Table element, and on parse installs it through
 * SetTable.
 */
using System.Xml;
using Drareno.Xml;
using Drareno.Drawing;

namespace Drareno.Pages.Xml
{
	public class TableFrameFormatter : FrameFormatter
	{
		#region Constructors
		public TableFrameFormatter()
		{
			SetType(typeof(TableFrame));
		}
		#endregion Constructors
		#region Methods
		public override void Format( XmlDocument doc, XmlElement node, object obj )
		{
			base.Format(doc, node, obj);
			XmlElement elt = (XmlElement)node.LastChild;
			TableFrame frame = (TableFrame)obj;
			XmlFormatter.Append( doc, elt, "Table", frame.Table );
		}
		public override object Parse( XmlElement elt )
		{
			TableFrame frame = (TableFrame)base.Parse( elt );
			XmlElement tab = elt["Table"];
			if ( tab!=null )
			{
				frame.SetTable( (Drareno.Collections.Table)XmlFormatter.Extract( tab, typeof(Drareno.Collections.Table) ) );
			}
			// Format never writes AutoLayout, but Parse still applies it if present. It comes
			// after SetTable so that it lands on the table just installed.
			XmlElement al = elt["AutoLayout"];
			if ( al!=null )
			{
				frame.Table.AutoLayout = (TableAutoLayout)XmlFormatter.Extract( al, typeof(TableAutoLayout) );
			}
			return frame;
		}
		#endregion Methods
	}
} //end of root namespace
