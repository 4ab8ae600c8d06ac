/*
 * Serializes CylPlotViews as one element with a child element for each setting, and reads it back
 * by matching child names. Names it does not know are ignored, and any setting that is missing
 * keeps the value from a new instance. AutoLayout is written with the others but is read on its
 * own, after the loop.
 */
using System.Xml;

using Drareno.Drawing3D;
using Drareno.Plotting3D;
using Drareno.Plotting3D.Cyl;
using Drareno.Util;
using Drareno.Xml.Formatter;
using Drareno.Xml;
using Drw = Drareno.Drawing;

namespace Drareno.Plotting3D.Cyl.Xml
{
	/// <summary>Class formats instances of type \see{CylPlotViews}.</summary>
	public class CylPlotViewsFormatter : XmlFormatterAbstr
	{
		/// <summary>Constructor for \see{CylPlotViewsFormatter} instances.</summary>
		public CylPlotViewsFormatter()
		{
			SetType(typeof(CylPlotViews));
		}

		/// <summary>Method overrides.</summary>
		public override void Format(XmlDocument doc, XmlElement node, object obj)
        {
			// The new element is appended under the caller's node, which then holds the whole
			// object.
			XmlElement root = doc.CreateElement(FormatName);
			node.AppendChild(root);
			CylPlotViews views = (CylPlotViews)obj;
			#region attributes
			XmlFormatter.Append(doc, root, "AutoLayout", views.AutoLayout);
			XmlFormatter.Append(doc, root, "Attributes", views.Attributes);
			XmlFormatter.Append(doc, root, "Projection", views.Projection);
			XmlFormatter.Append(doc, root, "BasisView", views.BasisView);
			XmlFormatter.Append(doc, root, "ExcenterView", views.ExcenterView);
			XmlFormatter.Append(doc, root, "MainAxisView", views.MainAxisView);
			XmlFormatter.Append(doc, root, "ProjectView", views.ProjectView);
			XmlFormatter.Append(doc, root, "Centered", views.Centered);
			#endregion
		}
		
		/// <summary>Method overrides.</summary>
		public override object Parse(XmlElement elt)
		{
			CylPlotViews plot = new CylPlotViews();			
            // Each child node is cast to XmlElement, so the element must contain only element
            // children.
            foreach(XmlElement n in elt.ChildNodes)
			{
				switch (n.Name)
				{
					case "Attributes":
						// Attributes and AutoLayout are copied into the objects the new instance
						// already owns, while the other views and the projection are replaced
						// outright.
						plot.Attributes.Set((CylPlotDrawAttributes)XmlFormatter.Extract(n, typeof(CylPlotDrawAttributes)));
						break;
					case "Projection":
						plot.Projection = (IParallelProjection)XmlFormatter.Extract(n, typeof(IParallelProjection));
						break;
					case "BasisView":
						plot.BasisView = (BasisView)XmlFormatter.Extract(n, typeof(BasisView));
						break;
					case "ExcenterView":
						plot.ExcenterView = (ExcenterView)XmlFormatter.Extract(n, typeof(ExcenterView));
						break;
					case "MainAxisView":
						plot.MainAxisView = (MainAxisView)XmlFormatter.Extract(n, typeof(MainAxisView));
						break;
					case "ProjectView":
						plot.ProjectView = (ProjectView)XmlFormatter.Extract(n, typeof(ProjectView));
						break;
					case "Centered":
						plot.Centered = (bool)XmlFormatter.Extract(n, typeof(bool));
						break;
				}
			}
			#region optionals
			// The indexer returns the first child named AutoLayout. If there is none, the default
			// layout of the new instance stays.
			XmlElement e = elt["AutoLayout"];
			if (e != null)
			{
				plot.AutoLayout.Set((CylAutoLayout)XmlFormatter.Extract(e, typeof(CylAutoLayout)));
			}
			#endregion
			return plot;
		}
	}
}
