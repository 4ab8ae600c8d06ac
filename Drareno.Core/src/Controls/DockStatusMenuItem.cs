/*
 * A menu item that steps through dock statuses on each click and draws a small glyph for the
 * current status inside the check box that IconMenuItem paints. The constructor turns CheckBox on,
 * so OnDrawItem sends an item without an image to DrawCheckmark, which calls the DrawGlyph
 * override here.
 */
namespace Drareno.Controls
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;

	public class DockStatusMenuItem : IconMenuItem
	{
        private DockStatus _status;

        public DockStatusMenuItem() : this("")
        {
        }

        public DockStatusMenuItem(string text) : base(text)
        {
            this.DockStatus = Drareno.Controls.DockStatus.Docked;
            // With CheckBox on, the base draws the check box, and so this glyph, even when the
            // item is not checked.
            this.CheckBox = true;
        }

        public DockStatus DockStatus
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            // Adds one to the underlying status value and wraps after 2, so 2 becomes 0. This runs
            // before the base click, so Click handlers already see the new status.
            _status = (DockStatus)(((int)_status + 1) % 3);
            base.OnClick(e);
        }

        protected override void DrawGlyph(Graphics g, int left, int top)
        {
            Pen blackPen = Pens.Black;
            g.FillRectangle(Brushes.White, left, top, BITMAP_SIZE - 5, BITMAP_SIZE - 5);       
            // The transform is saved and restored at the end. The translation lets each case draw
            // in box-relative coordinates from 0 to 6 without shifting later drawing.
            Matrix matrix = g.Transform;
            g.TranslateTransform(left + 1, top + 1);
            switch (_status)
            {
                case Drareno.Controls.DockStatus.Hidden:
                    g.DrawLine(blackPen, 0, 0, 6, 6);
                    g.DrawLine(blackPen, 1, 0, 6, 5);
                    g.DrawLine(blackPen, 0, 1, 5, 6);
                    g.DrawLine(blackPen, 0, 6, 6, 0);
                    g.DrawLine(blackPen, 1, 6, 6, 1);
                    g.DrawLine(blackPen, 0, 5, 5, 0);            
                    break;
                case Drareno.Controls.DockStatus.Undocked:
                    g.DrawLine(blackPen, 0, 3, 1, 3);
                    g.DrawLine(blackPen, 2, 0, 2, 6); 
                    g.DrawLine(blackPen, 6, 1, 6, 5);
                    g.DrawLine(blackPen, 2, 5, 6, 5);
                    g.DrawLine(blackPen, 2, 4, 6, 4);                    
                    g.DrawLine(blackPen, 2, 1, 6, 1);
                    break;
                case Drareno.Controls.DockStatus.Docked:
                    g.DrawLine(blackPen, 3, 6, 3, 5);
                    g.DrawLine(blackPen, 0, 4, 6, 4);
                    g.DrawLine(blackPen, 1, 0, 5, 0);
                    g.DrawLine(blackPen, 5, 4, 5, 0);
                    g.DrawLine(blackPen, 4, 4, 4, 0);
                    g.DrawLine(blackPen, 1, 4, 1, 0);
                    break;
            }
            g.Transform = matrix;
        }
	}
}
