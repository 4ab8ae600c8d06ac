namespace Drareno.Drawing
{
	/// <summary>
	/// A float shared by reference as an alias value.
	/// </summary>
	public class FloatRef : IDataRef
	{
		private float _value;

		public FloatRef()
		{
		}

		public FloatRef(float value)
		{
			_value = value;
		}

		public float Value
		{
			get { return _value; }
			set { _value = value; }
		}

		/// <summary>
		/// Copies the value of r; null resets it to 0.
		/// </summary>
		public void Set(FloatRef r)
		{
			_value = r != null ? r.Value : 0;
		}

		public override string ToString()
		{
			return NumberAttribBase.Format(_value, NumberStyle.None, NumberFormat.UnusedFractDigits);
		}
	}
}
