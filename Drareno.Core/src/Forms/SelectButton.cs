/*
 * Paints a small filled triangle over TitleButton's own painting; it points right while State is
 * false and left while it is true.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Drareno.Forms {
	/// <summary>
	/// Summary description for SelectButton.
	/// </summary>
	public class SelectButton : TitleButton {
		private static Point[] _toRight = { new Point(0, 5), new Point(9, 1), new Point(9, 9) };
		private static Point[] _toLeft = { new Point(9, 5), new Point(0, 1), new Point(0, 9) };

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);

			Graphics g = e.Graphics;
			// Offset that roughly centres the 10-pixel triangle: a width of 21 gives (20)/2 - 5 =
			// 5, so it spans 5 to 14.
			int dim = (this.Width - 1)/2 - 5;

			Brush brush = new SolidBrush(ForeColor);
			g.TranslateTransform(dim, dim);

			Point[] p = (!State)?_toRight : _toLeft;
			g.FillPolygon(brush, p);

			g.TranslateTransform(-dim, -dim);
			brush.Dispose();
		}
	}
}
