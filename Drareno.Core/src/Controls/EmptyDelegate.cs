namespace Drareno.Controls
{
	/// <summary>
	/// A call without arguments or result, for Invoke/BeginInvoke.
	/// </summary>
	public delegate void EmptyDelegate();
}
