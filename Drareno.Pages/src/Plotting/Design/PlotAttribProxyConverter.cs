using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Drareno.Drawing;
using Drareno.Pages;
using Drareno.Services;
using Drareno.Util;

namespace Drareno.Plotting.Design
{
	/// <summary>
	/// Converter class to expand the plot attributes (PlotAttribProxy) similar
	/// to style properties of a plot frame.
	/// </summary>
	public class PlotAttribProxyConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Constructs PlotAttribProxyConverter.
		/// </summary>
		public PlotAttribProxyConverter() {}

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			//Supports properties for PlotFrame only
			return context.Instance is PlotFrame2D;
		}

		/// <summary>
		/// Returns plot attributes defined for this frame.
		/// </summary>
		public override PropertyDescriptorCollection GetProperties(
			ITypeDescriptorContext context, object val, Attribute[] attributes)
		{
			PropertyDescriptor[] list = null;
			PlotFrame2D frame = context.Instance as PlotFrame2D;
			if (frame != null)
			{
				PlotAttribProxy plotAttribs = frame.PlotAttribs;
				if (plotAttribs != null)
				{
					//Count properties
					list = new PropertyDescriptor[plotAttribs.Elements.Count];

					//Create filtered properties for each plot attrib
					int n = 0;
					foreach (DictionaryEntry de in plotAttribs.Elements)
					{
						// Element keys must be boxed ints; any other key type makes the cast
						// throw.
						int key = (int) de.Key;
						list[n++] = new PlotAttribDescriptor(
							plotAttribs, key, (PlotAttrib) de.Value);
					}
				}
			}

			// An empty collection is returned rather than null when there is no frame or no
			// attributes.
			if (list == null) list = new PropertyDescriptor[0];
			return new PropertyDescriptorCollection(list);
		}
	}
}
