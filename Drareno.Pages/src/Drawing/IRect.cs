/*
 * A shape with width, height and size, plus Set overloads that take coordinates with angle phi, a
 * RectF or a RectangleF.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Drareno.Drawing
{
	public interface IRect : IShape
	{
		float Width { get; set; }

		float Height { get; set; }

		SizeF Size { get; set; }

		void Set(float x, float y, float w, float h, float phi);

		void Set(RectF r);

		void Set(RectangleF r);
	}
}
