/*
 * Writes a Plot to XML and reads it back, on top of the base formatter. Format lets the base write
 * the element, then adds an AliasKey attribute, a Bounds child with X and Y, and Align and Clip
 * children, each written only when it differs from None or true. Parse gets the Plot from the base
 * and then fills these values from the attribute and child elements. Anything absent keeps
 * whatever value the base-built Plot already holds.
 */
using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Drawing;

namespace Drareno.Plotting.Xml
{
	public class  PlotFormatter : XmlFormatterAbstr
	{
	    public PlotFormatter()
	    {
	        SetType(typeof(Plot));
	    }

	    #region IXmlFormatter Members

	    public override void Format(XmlDocument doc, XmlElement node, object obj)
	    {
	        base.Format (doc, node, obj);
	        // This relies on the element for obj being node's last child after base.Format.
	        // Appending anything to node before this line would send the extra data to the wrong
	        // element.
	        System.Xml.XmlElement elt = (System.Xml.XmlElement) node.LastChild;
	        Plot p = (Plot) obj;
            if (p.AliasKey!=null && p.AliasKey.Length>0)
                            elt.SetAttribute ("AliasKey", p.AliasKey);
	        XmlElement boundsel = doc.CreateElement("Bounds");
	        boundsel.SetAttribute("X", XmlUtil.FromFloat(p.X));
	        boundsel.SetAttribute("Y", XmlUtil.FromFloat(p.Y));
	        elt.AppendChild(boundsel);
            if (p.Align != Align.None)
                        XmlFormatter.Append (doc, elt, "Align", p.Align);
            // Clip is written only when false. When the element is absent, Parse leaves Clip as
            // the base-built Plot has it.
            if (!p.Clip)
    	        XmlFormatter.Append(doc, elt, "Clip", p.Clip);
	    }

	    public override object Parse(XmlElement elt)
	    {
	        Plot p = (Plot) base.Parse (elt);
            string attrAlias = elt.GetAttribute ("AliasKey");
            if (attrAlias!=null && attrAlias.Length>0)
                        p.AliasKey = attrAlias;
        	// Children with names other than these three are skipped. Bounds sets X and Y from its
        	// attributes, not from the element text.
        	foreach (XmlElement ptel in elt.ChildNodes)
	        {
				switch(ptel.Name)
				{
					case "Clip": 
				        p.Clip = (bool) XmlFormatter.Extract(ptel, typeof(bool));break;
					case "Bounds":p.X = XmlUtil.ToFloat(ptel.GetAttribute("X"));
                                  p.Y = XmlUtil.ToFloat(ptel.GetAttribute("Y"));break;
                    case "Align":p.Align = (Align) XmlFormatter.Extract(ptel, typeof(Align)); break;
		        }
            }
	        return p;
	    }

	    #endregion
		
	}
}
