/*
 * Type converters that show integer keys of a container as "index: description" strings and read
 * such strings back to the index. The abstract base parses the digits before the first ':' and
 * formats ints through the subclass's FormatEntry. It also offers a drop-down of standard values
 * built from the container's keys, filtered by sign. Each subclass picks the container, the filter
 * and the description format.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Text;
using System.ComponentModel;

using Drareno.Services.Drawing;
using Drareno.Drawing;
using Drareno.Shapes;

namespace Drareno.Drawing.Design
{
	#region IntContainerConverter

	public abstract class IntContainerConverter : Int32Converter
	{
		/// <summary>
		/// The `as` cast leaves this null when the supplied service is not a ContainerBase.
		/// </summary>
		ContainerBase _container;
		/// <summary>
		/// None keeps every nonzero key, Negative only keys below zero, and Positive only keys
		/// above zero.
		/// </summary>
		FilterMode _filter;
		
		/// <summary>
		/// Builds the text for one entry. elt is whatever the container returns for the index and
		/// may be null or of another type.
		/// </summary>
		protected abstract string FormatEntry(int index, object elt);

		public IntContainerConverter(IEnvService c) : this(c, FilterMode.None)
		{
		}
		
		public IntContainerConverter(IEnvService c, FilterMode f)
		{
			_container = c as ContainerBase;
			_filter = f;
		}
        
		/// <summary>
		/// Strings go through ParseShape, so both "3" and "3: anything" give 3; any other input is
		/// handled by Int32Converter.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object val)
		{
			object result;

			string s = val as string;
			if (s != null)
			{
				result = ParseShape(s);
			}
			else
			{
				result = base.ConvertFrom(context, info, val);
			}
			return result;
		}
        
		/// <summary>
		/// A null value becomes "" whatever destType is. An int bound for string is looked up in
		/// the container and formatted; everything else falls back to Int32Converter.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo info, object val, Type destType)
		{
			object result = null;

			if (val == null)
			{
				result = "";
			}
			else if (val is int && destType == typeof(string))
			{
				int index = (int)val;
				object elt = _container.GetValue(index);
				result = FormatEntry(index, elt);
			}
			else
			{
				result = base.ConvertTo(context, info, val, destType);
			}
			return result;
		}

		/// <summary>
		/// Takes the text before the first ':' and parses it with int.Parse. For example, "-2:
		/// id=…" becomes -2, "7" becomes 7, and text without a leading number throws
		/// FormatException.
		/// </summary>
		private int ParseShape(string s)
		{
			int i = s.IndexOf(':');			// the index precedes ':'
			return int.Parse(i >= 0 ? s.Substring(0, i) : s);
		}

		#region implement IStandardValuesSupply
        
		/// <summary>
		/// Returning true makes the designer offer the drop-down. Exclusivity is not overridden, so
		/// typed values are still accepted.
		/// </summary>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// creates a rendering between "index: formatted description", and "index"
			ArrayList list = new ArrayList();
			// undefined entry
			list.Add("0: undefined");
			// iterates over all entries in the container
			foreach (int index in _container.GetKeyList())
			{
				// Key 0 is skipped because "0: undefined" is always listed first. For example,
				// keys {-1, 0, 2} under Positive give "0: undefined" then the entry for 2.
				if (index != 0
					&& (_filter != FilterMode.Negative || index < 0)
					&& (_filter != FilterMode.Positive || index > 0))
				{
					list.Add(FormatEntry(index, _container.GetValue(index)));
				}
			}
			return new StandardValuesCollection(list);
		}
		#endregion
	}

	#endregion

	#region MarkerConverter
	public class MarkerConverter : IntContainerConverter
	{
		// ctor
		public MarkerConverter() :
			base(MarkerContainer.Instance)
		{
		}

		/// <summary>
		/// Produces text such as "5: &lt;MarkerId&gt;; w=…; h=…; pen=&lt;name&gt;; filled", with
		/// "filled" only for filled shapes. A non-marker element gives "5: undefined".
		/// </summary>
		protected override string FormatEntry(int index, object elt)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(index);
			sb.Append(": ");

			DMarkerShape shape = elt as DMarkerShape;
			if (shape != null)
			{
				sb.Append(shape.MarkerId);
				sb.Append("; w=");
				sb.Append(Drareno.Util.Strings.Format(shape.Width));
				sb.Append("; h=");
				sb.Append(Drareno.Util.Strings.Format(shape.Height));
				sb.Append("; pen=");
				if (shape.Pen != null)
				{
					sb.Append(PenContainer.Instance.ToName(shape.Pen));
				}
				else
				{
					sb.Append("null");
				}
				if (shape.Filled)
				{
					sb.Append("; filled");
				}
			}
			else
			{
				sb.Append("undefined");
			}
			return sb.ToString();
		}
	}
	#endregion

	#region PlotAttribConverter base class
	/// <summary>
	/// Shares the "index: id=…; peak=…; pen=…" format for plot attributes; subclasses differ only
	/// in which sign of key they list.
	/// </summary>
	public abstract class PlotAttribConverterBase : IntContainerConverter
	{
		public PlotAttribConverterBase(FilterMode f) :
			base(PlotAttribContainer.Instance, f)
		{
		}

		protected override string FormatEntry(int index, object elt)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(index);
			sb.Append(": ");

			PlotAttrib attrib = elt as PlotAttrib;
			if (attrib != null)
			{
				sb.Append("id=");
				sb.Append(attrib.Id);
				sb.Append("; peak=");
				sb.Append(attrib.Peak);
				sb.Append("; pen=");
				if (attrib.Pen != null)
				{
					sb.Append(PenContainer.Instance.ToName(attrib.Pen));
				}
				else
				{
					sb.Append("null");
				}
			}
			else
			{
				sb.Append("undefined");
			}
			return sb.ToString();
		}
	}
	#endregion

	#region PlotAttribConverter
	/// <summary>
	/// Lists only positive keys of the plot attribute container.
	/// </summary>
	public class PlotAttribConverter : PlotAttribConverterBase
	{
		// ctor
		public PlotAttribConverter() :
			base(FilterMode.Positive)
		{
		}
	}
	#endregion

	#region BadPlotAttribConverter
	/// <summary>
	/// Lists only negative keys of the same container.
	/// </summary>
	public class BadPlotAttribConverter : PlotAttribConverterBase
	{
		// ctor
		public BadPlotAttribConverter() :
			base(FilterMode.Negative)
		{
		}
	}
	#endregion
}
