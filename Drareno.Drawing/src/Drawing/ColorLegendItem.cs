using System;
using System.Text;
using System.Drawing;
using System.ComponentModel;

using Drareno.Util;

namespace Drareno.Drawing
{
	/// <summary>A legend item that maps a percentage value to a color range</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ColorLegendItem : System.IComparable
	{
	    private double _value;
		private string _label;
		private Color _lower;
		private Color _upper;
	
		/// <summary>Init object with default values</summary>
		public ColorLegendItem() {
			// A value of -1 is outside 0..100, so a default-built item reports IsValid false.
			_value = -1.0;
			_label = string.Empty;
			_lower = Color.Red;
			_upper = Color.Green;
		}

		/// <summary>Init object in its desired state</summary>
		public ColorLegendItem(double value, string label, Color lower, Color upper) {
			_value = value;
			_label = label;
			_lower = lower;
			_upper = upper;
		}

		/// <summary>Copy constructor</summary>
		public ColorLegendItem(ColorLegendItem item) {
			// The copy constructor reads from item without a check, so a null argument throws.
			_value = item.Value;
			_label = item.Label;
			_lower = item.LowerColor;
			_upper = item.UpperColor;
		}

		/// <summary>Test if this item is part of the range 0..100</summary>
		public bool IsValid { get { return (_value >= 0.0) && (_value <= 100.0); } }

		/// <summary>Set/get value. Values are stored as percentage.</summary>
		public double Value { get { return _value; } set { _value = value; } }
		
		/// <summary>Set/get the legend item label</summary>
		public string Label { get { return _label; } set { _label = value; } }

		/// <summary>Set/get the lower color of the legend item</summary>
		public Color LowerColor { get { return _lower; } set { _lower = value; } }

		/// <summary>Set/get the upper color of the legend item</summary>
		public Color UpperColor { get { return _upper; } set { _upper = value; } }

		/// <summary>Print this legend item</summary>
		public override string ToString() {
			StringBuilder buffer = new StringBuilder();
			buffer.Append(Strings.Format(_value, 3)); buffer.Append(": ");
			buffer.Append(_label); buffer.Append(", ");
			buffer.Append(_lower); buffer.Append("..");
			buffer.Append(_upper);
			return buffer.ToString();
		}

		/// <summary>Order objects by value</summary>
		public int CompareTo(Object obj) {
			// The cast throws InvalidCastException for an object of another type, and a null
			// argument throws.
			ColorLegendItem item = (ColorLegendItem) obj;
			// Equal values compare as 0, so a sort leaves the order of such items open.
			return _value.CompareTo(item._value);
		}
	}
}
