/*
 * Exposes a readable and settable TolScaleMode value.
 */
namespace Drareno.Drawing
{
	public interface IScaleModeProvider
	{
		TolScaleMode TolScaleMode { get; set; }
	}
}
