/*
 * Exposes a page through one read-only property.
 */
namespace Drareno.Drawing
{
	public interface IPageRef
	{
		IPage Page { get; }
	}
}
