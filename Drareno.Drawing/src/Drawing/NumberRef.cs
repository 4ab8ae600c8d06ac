namespace Drareno.Drawing
{
	/// <summary>
	/// A number with its text (the label template of a number attribute) and an optional number
	/// format, shared by reference as an alias value.
	/// </summary>
	public class NumberRef : StringRef
	{
		private double _value;
		private NumberFormat _format;

		public NumberRef() : this("", 0, null)
		{
		}

		public NumberRef(double value) : this("", value, null)
		{
		}

		public NumberRef(double value, string format) : this("", value, format)
		{
		}

		/// <summary>
		/// format is the short form of <see cref="NumberFormat.Format(NumberFormat)"/>, e.g.
		/// "fp2"; null or "" leave the format unset.
		/// </summary>
		public NumberRef(string text, double value, string format) : base(text)
		{
			_value = value;
			_format = (format != null && format.Length > 0) ? NumberFormat.Parse(format) : null;
		}

		public double Value
		{
			get { return _value; }
			set { _value = value; }
		}

		/// <summary>
		/// Null when no format is given.
		/// </summary>
		public NumberFormat Format
		{
			get { return _format; }
			set { _format = value; }
		}

		/// <summary>
		/// Copies text, value and format of r; null resets all three.
		/// </summary>
		public void Set(NumberRef r)
		{
			base.Set(r);
			_value = r != null ? r.Value : 0;
			_format = (r != null && r.Format != null) ? new NumberFormat(r.Format) : null;
		}

		/// <summary>
		/// The value in its format with the unit, e.g. "12.50 mm".
		/// </summary>
		public override string ToString()
		{
			if (_format == null)
				return NumberAttribBase.Format(_value, NumberStyle.None, NumberFormat.UnusedFractDigits);
			string unit = Quantity.GetFullUnit(_format.Prefix, _format.Unit);
			string num = NumberAttribBase.Format(_value, _format.NumberStyle, _format.FractDigits);
			return unit.Length > 0 ? num + " " + unit : num;
		}
	}
}
