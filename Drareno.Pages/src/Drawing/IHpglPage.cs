
/*
 * A page carrying a settable command string, with its length exposed separately.
 */
namespace Drareno.Drawing
{
	public interface IHpglPage : IPage
	{
		string Commands { get; set; }

		int CommandsLength { get; }
	}
}
