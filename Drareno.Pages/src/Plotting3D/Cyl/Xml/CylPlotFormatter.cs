using System;
using System.Xml;
using Drareno.Drawing3D;
using Drareno.Plotting3D;
using Drareno.Plotting3D.Cyl;
using Drareno.Plotting3D.Xml;
using Drareno.Xml;

namespace Drareno.Plotting3D.Cyl.Xml
{
	/// <summary>
	/// XML formatter class for cylinder plot instances.
	/// </summary>
	public class CylPlotFormatter : Plot3DFormatter
	{
		/// <summary>
		/// Constructs XML formatter for cylinder plots.
		/// </summary>
		public CylPlotFormatter()
		{
			//Set generic type
			SetType(typeof(CylPlot));
		}

		/// <summary>
		/// Formats obj as element nested under given node.
		/// </summary>
		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			//Let base allocate option node
			base.Format(doc, node, obj);

			//Retrieve allocated node for insertions
			XmlElement n = (XmlElement) node.LastChild;

			//Downcast
			CylPlot plot = (CylPlot) obj;

			// Append attributes
			if (plot.AliasKey != null && plot.AliasKey.Length > 0)
				n.SetAttribute("AliasKey", plot.AliasKey);

			//Append geometric data
			XmlFormatter.Append(doc, n, "Diameter", plot.Diameter);
			XmlFormatter.Append(doc, n, "Tolerance", plot.Tolerance);
		}

		/// <summary>
		/// Parses and returns an XML content model instance from given element.
		/// </summary>
		public override object Parse(XmlElement elt)
		{
			//Let base construct instance
			CylPlot plot = (CylPlot) base.Parse(elt);

			// Retrieve attributes
			string aliasKey = elt.GetAttribute("AliasKey");
			// GetAttribute returns an empty string for a missing attribute, so an absent key
			// leaves the plot default.
			if (aliasKey != null && aliasKey.Length > 0)
				plot.AliasKey = aliasKey;

			//Iterate child nodes
			foreach (XmlElement child in elt.ChildNodes)
				switch (child.Name)
				{
				// Unknown child elements are skipped; missing ones keep the values base.Parse set.
				case "Diameter":
					plot.Diameter = (float) XmlFormatter.Extract(child, typeof(float)); break;
				case "Tolerance":
					plot.Tolerance = (Range) XmlFormatter.Extract(child, typeof(Range)); break;
				}

			return plot;
		}
	}
}
