namespace Drareno.Drawing
{
	/// <summary>
	/// A quantity (value, prefix and unit) with its label text, shared by reference as an alias
	/// value.
	/// </summary>
	public class QuantityRef : StringRef
	{
		private Quantity _value = new Quantity();

		public QuantityRef()
		{
		}

		public QuantityRef(string text, Quantity q) : base(text)
		{
			_value.Set(q);
		}

		/// <summary>
		/// Never null; setting copies into the held quantity.
		/// </summary>
		public Quantity Value
		{
			get { return _value; }
			set { _value.Set(value); }
		}

		/// <summary>
		/// No text and the default quantity of 1 mm.
		/// </summary>
		public bool IsEmpty
		{
			get { return (Text == null || Text.Length < 1) && _value.IsEmpty; }
		}

		/// <summary>
		/// Copies text and quantity of r; null resets both.
		/// </summary>
		public void Set(QuantityRef r)
		{
			base.Set(r);
			_value.Set(r != null ? r.Value : null);
		}

		public override string ToString()
		{
			return Quantity.Format(Text, _value, NumberStyle.General, NumberFormat.UnusedFractDigits);
		}
	}
}
