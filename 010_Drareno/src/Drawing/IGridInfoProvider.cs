namespace Drareno.Drawing
{
	using Drareno.Serialization;

	/// <summary>
	/// Supplies grid settings, for example to a page through GridInfoProvider.
	/// </summary>
	public interface IGridInfoProvider
    {
        GridInfo GridInfo { get; }
	}
}
