/*
 * Exposes an array of MessageBoxInfo entries held by an implementer.
 */
namespace Drareno.Serial
{
	public interface IMessageBoxContainer
	{
		MessageBoxInfo[] MessageBoxes { get; }
	}
}
