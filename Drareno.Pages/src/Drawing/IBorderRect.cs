/*
 * Extends IRect with a settable border style and border radius.
 */
using System.Drawing.Drawing2D;

namespace Drareno.Drawing
{
	public interface IBorderRect : IRect
	{
		BorderStyle BorderStyle { get; set; } 

		float BorderRadius { get; set; }

	}
}
