/*
 * Supplies grid settings through a single read-only GridInfo property.
 */
namespace Drareno.Drawing
{

	public interface IGridInfoProvider
    {
        GridInfo GridInfo { get; }
	}
}
