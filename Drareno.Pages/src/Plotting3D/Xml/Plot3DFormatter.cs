/*
 * Extends the Plot XML mapping to 3D plots. Format lets the parent formatter write the Plot
 * fields, then always adds a Transform child and adds a Curves child only when there are curves.
 * Parse lets the parent rebuild the Plot part, replaces the transform, and merges the extracted
 * curves and their collection settings into the plot's own curve collection.
 */
using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Plotting;
using Drareno.Plotting.Xml;
using Drareno.Drawing3D;

namespace Drareno.Plotting3D.Xml
{
	public class  Plot3DFormatter : PlotFormatter
	{
	    public Plot3DFormatter()
	    {
	        SetType(typeof(Plot3D));
	    }

	    #region IXmlFormatter Members

	    public override void Format(XmlDocument doc, XmlElement node, object obj)
	    {
	        base.Format (doc, node, obj);
		    // This works only because the parent left the plot's element as node's last child, so
		    // the 3D children land in the same element.
		    System.Xml.XmlElement elt = (System.Xml.XmlElement) node.LastChild;
		    Plot3D p = (Plot3D) obj;
        	XmlFormatter.Append(doc, elt, "Transform", p.Transform);
        	if (p.Curves.Count>0)
        	    XmlFormatter.Append(doc, elt, "Curves", p.Curves);
	    }

	    public override object Parse(XmlElement elt)
	    {
	        Plot3D p = (Plot3D) base.Parse (elt);
		    foreach (XmlElement ptel in elt.ChildNodes)
		    {
				switch(ptel.Name)
				{
					case "Transform": p.Transform = (Transform3D) XmlFormatter.Extract(ptel, typeof (Transform3D)); break;
					case "Curves": 
                        PlotCurves3D curves = (PlotCurves3D) XmlFormatter.Extract(ptel, typeof(PlotCurves3D));
                        // Each key and curve pair is added to p.Curves instead of assigning the
                        // extracted collection, so the plot keeps its own collection object.
                        foreach (string key in curves.Keys)
                        {
                            PlotCurve3D c = curves[key];
                            p.Curves.Add(key, c);
                        }
                        // The collection-level settings are copied separately because the loop
                        // above moves only the curves.
                        p.Curves.InterpolationMode = curves.InterpolationMode;
                        p.Curves.PointsOnGrid = curves.PointsOnGrid;
                        p.Curves.Order = curves.Order;
                        break;
		        }
            }
	        return p;
	    }

	    #endregion
		
	}
}
