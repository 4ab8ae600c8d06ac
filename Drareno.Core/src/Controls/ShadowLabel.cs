/*
 * Paints the label text twice with TextRenderer: first in the shadow colour, shifted right and
 * down, then in ForeColor within the client rectangle. The label's TextAlign is mapped to text
 * format flags for both passes, and changing either shadow property repaints the control.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Drareno.Controls
{
	/// <summary>
	/// Label whose text is drawn over a copy in ShadowColor, moved by ShadowOffset pixels right
	/// and down.
	/// </summary>
	public class ShadowLabel : Label
	{
		private Color _shadowColor = SystemColors.ControlDark;
		private int _shadowOffset = 2;

		public Color ShadowColor
		{
			get { return _shadowColor; }
			set { _shadowColor = value; Invalidate(); }
		}

		public int ShadowOffset
		{
			get { return _shadowOffset; }
			set { _shadowOffset = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle r = ClientRectangle;
			TextFormatFlags flags = TextFlags();
			// The shadow keeps the client size and is shifted by the offset; for example, offset 2
			// turns (0,0,100,20) into (2,2,100,20), and a negative offset moves the shadow up and
			// left.
			Rectangle shadow = new Rectangle(r.X + _shadowOffset, r.Y + _shadowOffset, r.Width, r.Height);
			TextRenderer.DrawText(e.Graphics, Text, Font, shadow, _shadowColor, flags);
			TextRenderer.DrawText(e.Graphics, Text, Font, r, ForeColor, flags);
		}

		private TextFormatFlags TextFlags()
		{
			// WordBreak is always set, so long text wraps in both passes. TopLeft and any unlisted
			// alignment add no flag, because left and top are what the flags give by default.
			TextFormatFlags flags = TextFormatFlags.WordBreak;
			switch (TextAlign)
			{
				case ContentAlignment.TopCenter: flags |= TextFormatFlags.HorizontalCenter; break;
				case ContentAlignment.TopRight: flags |= TextFormatFlags.Right; break;
				case ContentAlignment.MiddleLeft: flags |= TextFormatFlags.VerticalCenter; break;
				case ContentAlignment.MiddleCenter: flags |= TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter; break;
				case ContentAlignment.MiddleRight: flags |= TextFormatFlags.VerticalCenter | TextFormatFlags.Right; break;
				case ContentAlignment.BottomLeft: flags |= TextFormatFlags.Bottom; break;
				case ContentAlignment.BottomCenter: flags |= TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter; break;
				case ContentAlignment.BottomRight: flags |= TextFormatFlags.Bottom | TextFormatFlags.Right; break;
			}
			return flags;
		}
	}
}
