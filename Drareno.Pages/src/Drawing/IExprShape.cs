/*
 * A text shape that also carries a settable expression string.
 */
using Drareno.Util;

namespace Drareno.Drawing
{
	public interface IExprShape : ITextShape
	{
		string Expression { get; set; }
	}
}
