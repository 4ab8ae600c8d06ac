/*
 * Serializes a PlotFrame to XML and back, adding its plot collection to the attributes
 * FrameFormatter already handles. Format lets the base write the frame element and then appends a
 * "Plots" child inside it. Parse lets the base rebuild the frame and then adds each plot read from
 * a "Plots" child.
 */
using System.Xml;

using Drareno.Xml;
using Drareno.Plotting;

namespace Drareno.Pages.Xml
{
	public class PlotFrameFormatter : FrameFormatter
	{
		//
		// Constructor
		//
		public PlotFrameFormatter() : base() { SetType (typeof (PlotFrame)); }

		public override void Format (XmlDocument doc, XmlElement node, object obj)
		{
			// call base (plotattib)
			base.Format (doc, node, obj);
			// Relies on base.Format having just appended the frame's element as the last child of
			// node, so the plots are nested inside that element.
			XmlElement child = (XmlElement) node.LastChild;

			// add curves if any
			PlotFrame plotframe = (PlotFrame) obj;
			// An empty plot collection writes no "Plots" element at all.
			if (plotframe.Plots.Count > 0)
			{
				XmlFormatter.Append (doc, child, "Plots", plotframe.Plots);
			}
		}

		public override object Parse (XmlElement elt)
		{
			// base attrib
			PlotFrame plotframe  = (PlotFrame) base.Parse (elt);
			PlotFrame2D plotframe2D  = plotframe as PlotFrame2D;
			LinearPlotFrame linearframe = plotframe as LinearPlotFrame;

			foreach (XmlElement child in elt.ChildNodes)
			{
				switch (child.Name)
				{
					case "Plots":
						{
							PlotCollection plots = (PlotCollection) XmlFormatter.Extract (child, typeof (PlotCollection));
							// Parsed plots are appended to the frame's existing collection rather
							// than replacing it.
							foreach (Plot plot in plots) plotframe.Plots.Add (plot);
						}
						break;
				}
			}
			return plotframe;
		}
	}
}
