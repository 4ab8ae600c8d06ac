namespace Drareno.Drawing
{
	/// <summary>
	/// Marker of the small value holders (StringRef, NumberRef, ImageRef ...) that alias leaves
	/// share as their AliasValue; Set copies into the held instance.
	/// </summary>
	public interface IDataRef
	{
	}
}
