/*
 * Extends the base formatter for PlotCurve3D. The base creates the element and handles the common
 * part, and this class adds an optional AliasKey attribute plus Points and Transform child
 * elements. Parse reads them back in the same way, on the object that base.Parse created.
 */
using System.Xml;
using Drareno.Drawing3D;
using Drareno.Xml.Formatter;
using Drareno.Drawing;
using Drareno.Xml;
using PlotCurve3D = Drareno.Plotting3D.PlotCurve3D;
using Drareno.Plotting3D;

namespace Drareno.Plotting3D.Xml
{
	/// Class formats instances of type \see{PlotCurve3D}.
	public class PlotCurve3DFormatter : XmlFormatterAbstr
	{
		/// Constructor for \see{PlotCurve3DFormatter} instances.
		public PlotCurve3DFormatter()
		{
			SetType(typeof(PlotCurve3D));
		}

		/// Method overrides.
		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			base.Format(doc, node, obj);
			// This relies on base.Format having just appended the object's element as the node's
			// last child.
			XmlElement root = (XmlElement)node.LastChild;
			PlotCurve3D plot = (PlotCurve3D)obj;
			if (plot.AliasKey != null && plot.AliasKey.Length > 0)
			{
				root.SetAttribute("AliasKey", plot.AliasKey);
			}
			
			XmlFormatter.Append(doc, root, "Points", plot.Points);
			XmlFormatter.Append(doc, root, "Transform", plot.Transform);
		}
		
		/// Method overrides.
		public override object Parse(XmlElement elt)
		{
			PlotCurve3D plot = (PlotCurve3D)base.Parse(elt);
			string ak = elt.GetAttribute("AliasKey");
			// GetAttribute returns an empty string when the attribute is absent, so in that case
			// the alias key is left as base.Parse set it.
			if (ak != null && ak.Length > 0)
			{
				plot.AliasKey = ak;
			}
			
			foreach (XmlElement n in elt.ChildNodes)
			{
				switch (n.Name)
				{
					case "Points":
						// Points are copied into the curve's existing collection, while Transform
						// is replaced.
						plot.Points.Set((PlotPointCollection)XmlFormatter.Extract(n, typeof(PlotPointCollection)));
						break;
					case "Transform":
						plot.Transform = (Transform3D)XmlFormatter.Extract(n, typeof(Transform3D));
						break;
				}
			}
			return plot;
		}
	}
}
