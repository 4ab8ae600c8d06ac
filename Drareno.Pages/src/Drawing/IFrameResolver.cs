/*
 * Supplies a frame through a single read-only property.
 */
namespace Drareno.Drawing
{
	public interface IFrameResolver
    {
        IFrame Frame { get; }
	}
}
