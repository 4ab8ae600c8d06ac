using System;
using Drareno.Util;
using Math = System.Math;

namespace Drareno.Drawing3D
{
	/// <summary>
	/// A range of float values
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class Range
	{
		//
		//	attributes
		//
		private float _min;
		/// <summary>
		/// Only Reset can leave _max below _min; Set, the constructors and Min/Max setters always
		/// re-sort.
		/// </summary>
		private float _max;

		//
		//	construction
		//
		//	MaxMin Range
		/// <summary>
		/// Собственно, оболочка, сжатая со всех сторон
		/// </summary>
		static public Range CreateMaxMinRange()
		{
			// After Reset the range is inverted (Min > Max), so IsValid is false until Adjust
			// pulls in a value.
			Range r = new Range(); r.Reset();
			return r;
		}

		/// <summary>
		/// Creates a range with [0, 0] limits.
		/// </summary>
		public Range() : this(0,0) {}
		/// <summary>
		/// Creates a new range from the given limits.
		/// </summary>
		/// <remarks>The limits may be in any order, e.g.
		/// <c>new Range(1, -1)</c> is equals to <c>new Range(-1, 1)</c>.
		/// </remarks>
		public Range(float min, float max)
		{
			// Swapping here keeps Min <= Max for every range built from limits, so Diff is never
			// negative.
			_min = Math.Min(min, max);
			_max = Math.Max(min, max);
		}

		//
		//	properties
		//
		/// <summary>
		/// Gets the Middle of the range.
		/// </summary>
		public float Mid { get { return (_max+_min)/2; } }
		/// <summary>
		/// Gets the lower limit of the range.
		/// </summary>
		public float Min { get { return _min; } set { this.Set(value, _max); } }
		/// <summary>
		/// Gets the upper limit of the range.
		/// </summary>
		public float Max { get { return _max; } set { this.Set(_min, value); } }
		/// <summary>
		/// Gets the difference between the limits of the range.
		/// </summary>
		public float Diff { get { return _max - _min; } }
		/// <summary>
		/// Gets the geometric Middle of the range.
		/// </summary>
		public float GeoMid { get { return (float)Math.Sqrt(_max*_min); } }
		/// <summary>
		/// Gets a value indicating whether the range is valid for calculation.
		/// </summary>
		public bool IsValid { get { return _min <= _max; } }

		//
		//	methods
		//
		/// <summary>
		/// Resets the range from 0..0 to reverse infinity..infinity.
		/// </summary>
		/// <remarks>
		/// This is, so that it is excluded, that "infinity" gets part of the range.
		/// </remarks>
		public void Reset() { _min = float.MaxValue; _max = float.MinValue; }
		/// <summary>
		/// Sets the range to the new given limits.
		/// </summary>
		/// <remarks>The limits may be in any order, e.g.
		/// <c>range.Set(1, -1)</c> is equals to <c>range.Set(-1, 1)</c>
		/// </remarks>
		/// <param name="min">mew minimum limit</param>
		/// <param name="max">mew maximum limit</param>
		public void Set(float min, float max) {
			_min = Math.Min(min, max);
			_max = Math.Max(min, max);
		}

		/// <summary>
		/// Adjusts the range, so that the specified value is part of it.
		/// </summary>
		/// <param name="val">value to be included within the range</param>
		public void Adjust(float val)
		{
			// Starting from a reset range, the first value becomes both limits, e.g. Adjust(3)
			// gives [3..3].
			_min = Math.Min(_min, val);
			_max = Math.Max(_max, val);
		}
		/// <summary>
		/// Creates a readable string representing the values.
		/// </summary>
		/// <returns>returns a readable string</returns>
		public override string ToString()
		{
			// Sorting again here lets a reset range still print its limits in ascending order.
			return "["+Strings.Format(Math.Min(this.Min, this.Max))+".."+Strings.Format(Math.Max(this.Min, this.Max))+"]";
		}
	}
}
