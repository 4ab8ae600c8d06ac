/*
 * An assignable contract with one method that takes a float and returns a float.
 */
namespace Drareno.Drawing
{
	using Drareno.Util;

	public interface IPlotAxis : IAssignable
    {
		float P(float arg);
	}
}
