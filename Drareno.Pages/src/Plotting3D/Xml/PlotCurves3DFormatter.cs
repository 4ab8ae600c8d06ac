/*
 * Serializes PlotCurves3D on top of the named list format by adding up to three settings to the
 * element that base.Format appends. PointsOnGrid is written only when it is positive, and the
 * interpolation mode and sort order only when they are not Linear and MainAxis respectively. Parse
 * sets only the settings it finds, so any omitted one keeps the value on the object base.Parse
 * returns.
 */
using System.Xml;
using Drareno.Xml;
using Drareno.Plotting.Xml;
using PlotCurves3D = Drareno.Plotting3D.PlotCurves3D;
using Drareno.Collections;
using Drareno.Plotting3D;

namespace Drareno.Plotting3D.Xml
{
	/// Class formats instances of type \see{PlotCurves3D}.
	public class PlotCurves3DFormatter : NamedListBaseFormatter
	{
		/// Constructor for \see{PlotCurves3DFormatter} instances.
		public PlotCurves3DFormatter()
		{
			// This runs after the base constructor's own SetType call and names the derived type.
			SetType(typeof(PlotCurves3D));
		}

		/// Method overrides.
		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			base.Format(doc, node, obj);
			// The last child is the element that base.Format just appended for this list.
			XmlElement root = (XmlElement)node.LastChild;
			PlotCurves3D plots = (PlotCurves3D)obj;
			#region optionals
			if (plots.PointsOnGrid > 0)
			{
				XmlFormatter.Append(doc, root, "PointsOnGrid", plots.PointsOnGrid);
			}
			if (plots.InterpolationMode != InterpolationMode.Linear)
			{
				XmlFormatter.Append(doc, root, "InterpolationMode", plots.InterpolationMode);
			}
			if (plots.Order != PlotCurves3D.SortOrder.MainAxis)
			{
				// The element is named SortOrder although the property is Order, and Parse matches
				// on that same name.
				XmlFormatter.Append(doc, root, "SortOrder", plots.Order);
			}
			#endregion
		}
		
		/// Method overrides.
		public override object Parse(XmlElement elt)
		{
			// base.Parse builds the list and its named entries, and the loop below then reads only
			// the three optional settings.
			PlotCurves3D plots = (PlotCurves3D)base.Parse(elt);
			foreach (XmlElement n in elt.ChildNodes)
			{
				switch (n.Name)
				{
					case "PointsOnGrid":
						plots.PointsOnGrid = (int)XmlFormatter.Extract(n, typeof(int));
						break;
					case "InterpolationMode":
						plots.InterpolationMode = (InterpolationMode)XmlFormatter.Extract(n, typeof(InterpolationMode));
						break;
					case "SortOrder":
						plots.Order = (PlotCurves3D.SortOrder)XmlFormatter.Extract(n, typeof(PlotCurves3D.SortOrder));
						break;
				}
			}
			return plots;
		}
	}
}
