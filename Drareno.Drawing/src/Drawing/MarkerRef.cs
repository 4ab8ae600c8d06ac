namespace Drareno.Drawing
{
	/// <summary>
	/// A marker id shared by reference as an alias value.
	/// </summary>
	public class MarkerRef : IDataRef
	{
		private MarkerId _id = MarkerId.NoMrk;

		public MarkerRef()
		{
		}

		public MarkerRef(MarkerId id)
		{
			_id = id;
		}

		/// <summary>
		/// The marker name is parsed by <see cref="MarkerAttrib.ParseMarkerId"/>.
		/// </summary>
		public MarkerRef(string name)
		{
			_id = MarkerAttrib.ParseMarkerId(name);
		}

		public MarkerId MarkerId
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Copies the id of r; null resets it to NoMrk.
		/// </summary>
		public void Set(MarkerRef r)
		{
			_id = r != null ? r.MarkerId : MarkerId.NoMrk;
		}

		public override string ToString()
		{
			return _id.ToString();
		}
	}
}
