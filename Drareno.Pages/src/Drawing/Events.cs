namespace Drareno.Drawing
{
	public delegate void FrameEventHandler(object source, FrameEventArgs args);

	/// <summary>
	/// Operation reported by a frame event.
	/// </summary>
	public enum FrameEventOpCode
	{
		/// <summary>
		/// Frame Changed
		/// </summary>
		FrameChanged,

		/// <summary>
		/// Frame Disposed
		/// </summary>
		FrameDisposed,

		/// <summary>
		/// Frame sync
		/// </summary>
		FrameSync,

		/// <summary>
		/// Frame name changed
		/// </summary>
		NameChanged
	}
}
