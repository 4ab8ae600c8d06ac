namespace Drareno.Drawing
{
	/// <summary>
	/// A text shared by reference as an alias value.
	/// </summary>
	public class StringRef : IDataRef
	{
		private string _text;

		public StringRef() : this("")
		{
		}

		public StringRef(string text)
		{
			_text = text;
		}

		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		/// <summary>
		/// Copies the text of r; null resets it to "".
		/// </summary>
		public void Set(StringRef r)
		{
			_text = r != null ? r.Text : "";
		}

		public override string ToString()
		{
			return _text != null ? _text : "";
		}
	}
}
