/*
 * A page that holds other pages by index, with a settable page count and a left-rotation flag. It
 * answers per-page scale, rotation angle and layout area queries, and its Add, Remove and
 * AppendTransform hide the inherited members.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Drareno.Drawing
{

	public interface IContainerPage : IPage
	{
		IPage this[int index] { get; set; }

		IPage[] PageArray { get; }

		int PageCount { get; set; }

		bool RotateLeft { get; set; }

		new bool Add(IPage page);

		new bool Remove(IPage page);

		new void AppendTransform(IShape shape, Matrix m);

		float GetScale(IPage page);

		float GetRotationAngle(IPage page);

		RectangleF GetLayoutArea(int pageNr);
	}
}
