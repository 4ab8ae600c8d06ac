using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drareno.Forms
{
	// --------------------------------------------------------------------
	// TitleButton Base Class 
	// --------------------------------------------------------------------

	/// <summary>
	/// Title Button Class.
	/// </summary>
	public abstract class TitleButton : System.Windows.Forms.Button
	{
		private bool _state;
		private bool _inside;

		/// <summary>
		/// Constructor.
		/// </summary>
		public TitleButton()
		{
			_state     = false;
			BackColor  = System.Drawing.SystemColors.Control;
			ForeColor  = System.Drawing.SystemColors.ControlText;
			// All title buttons take their size from the shared dockable form defaults.
			Size       = DockableForm.DefaultProperties.TitleButtonSize;
			FlatStyle  = FlatStyle.Flat;
		}

		/// <summary>Current State of the Title Button.</summary>
		public bool State
		{
			get { return _state; }
			set 
			{ 
				// Repaint happens only on a real change; the click toggle below flips the field
				// directly, without invalidating.
				if (_state != value)
				{
					_state = value; 
					Invalidate(false);
				}
			}
		}

		/// <summary>Defines the kind of style for the button.</summary>
		public bool Flat
		{
			set { FlatStyle = (value ? FlatStyle.Flat : FlatStyle.Standard); }
		}

		/// <summary>
		/// OnClick Event Handler.
		/// </summary>
		/// <param name="e">Event data.</param>
		protected override void OnClick (EventArgs e)
		{
			_state = ! _state;
			base.OnClick (e);
		}

		/// <summary>
		/// OnPaint Event Handler.
		/// </summary>
		/// <param name="e">Paint Reference.</param>
		protected override void OnPaint (PaintEventArgs e)
		{
			if (FlatStyle == FlatStyle.Flat)
			{
				Graphics g = e.Graphics;
				Color    c = BackColor;
				
				if (_inside)
				{
					// On hover the back colour is darkened by 48 per channel and clamped at 0,
					// e.g. (240,240,240) becomes (192,192,192).
					c = Color.FromArgb (Math.Max(c.R - 48, 0), Math.Max(c.G - 48, 0), Math.Max(c.B - 48, 0));
				}
			
				// Clean Button Surface
				g.Clear (c);

				// Paint Border
				Border3DStyle s = Enabled ? Border3DStyle.Flat : Border3DStyle.Etched;
				ControlPaint.DrawBorder3D (g, 0, 0, Width, Height, s);
			}
			else
			{
				// Relay
				base.OnPaint (e);
			}
		}

		protected override void OnMouseEnter (EventArgs e)
		{
			SetInside (true);
			base.OnMouseEnter (e);
		}

		protected override void OnMouseLeave (EventArgs e)
		{
			SetInside (false);
			base.OnMouseLeave (e);
		}

		protected override void OnMouseMove (MouseEventArgs e)
		{
			SetInside (true);
			base.OnMouseMove (e);
		}

		private void SetInside (bool flag)
		{
			if (flag != _inside)
			{
				_inside = flag;
				// Only the flat style depends on hover state, so other styles skip the repaint.
				if (FlatStyle == FlatStyle.Flat)
				{
					Invalidate();
				}
			}
		}
	}

	/// <summary>Close Button used for managed closing of docked forms.</summary>
	public class CloseButton : TitleButton
	{
		protected override void OnPaint (PaintEventArgs e)
		{
			// Distinguis Activation State
			base.OnPaint (e);

			// Request Painting
			Graphics g = e.Graphics;
			// The offset centres the 10-pixel glyph, e.g. width 16 gives 7-5=2; the transform is
			// undone afterwards so the Graphics is left as it was.
			int      x = (Width-1)/2-5;
			System.Drawing.Pen pen = new System.Drawing.Pen(ForeColor);

			g.TranslateTransform (x, x);
			g.DrawLine (pen, 1, 1, 9, 9);
			g.DrawLine (pen, 2, 1, 9, 8);
			g.DrawLine (pen, 1, 2, 8, 9);
			g.DrawLine (pen, 1, 9, 9, 1);
			g.DrawLine (pen, 2, 9, 9, 2);
			g.DrawLine (pen, 1, 8, 8, 1);
			g.TranslateTransform (-x, -x);

			pen.Dispose();
		}
	}

	/// <summary>Max Button used to switch between Normal and Max Size of docked forms.</summary>
	public class MaxButton : TitleButton
	{
		protected override void OnPaint (PaintEventArgs e)
		{
			// Distinguis Activation State
			base.OnPaint (e);

			// Request Paitning
			Graphics  g = e.Graphics;
			int       x = (Width-1)/2-5;
			System.Drawing.Pen     pen = new System.Drawing.Pen (ForeColor);
			System.Drawing.Brush brush = new System.Drawing.SolidBrush (BackColor);
			g.TranslateTransform (x, x);
			// State false draws a single window (maximise); true draws two overlapping windows
			// (restore), the front one filled to hide the back one.
			if (!State)
			{
				g.DrawRectangle (pen, 0, 0, 9, 9);
				g.DrawLine (pen,0, 1, 8, 1);
			}
			else
			{
				g.DrawRectangle (pen, 3, 0, 7, 6);
				g.FillRectangle (brush, 0, 4, 7, 6);
				g.DrawRectangle (pen, 0, 4, 7, 6);
				g.DrawLine (pen,3, 1, 9, 1);
				g.DrawLine (pen,0, 5, 7, 5);
			}
			g.TranslateTransform (-x, -x);
			brush.Dispose();
			pen.Dispose();
		}
	}

	/// <summary>Min Button used to switch between Min and Normal Size of docked forms.</summary>
	public class MinButton  : TitleButton
	{
		protected override void OnPaint (PaintEventArgs e)
		{
			// Distinguis Activation State
			base.OnPaint (e);

			// Request Painting
			Graphics g = e.Graphics;
			int      x = (Width-1)/2-5;
			System.Drawing.Pen pen = new System.Drawing.Pen (ForeColor);

			g.TranslateTransform (x, x);
			g.DrawLine (pen,0, 8, 8, 8);
			g.DrawLine (pen,0, 9, 8, 9);
			g.TranslateTransform (-x, -x);
			pen.Dispose();
		}
	}

	/// <summary>Dock Button used to dock a docked form in the merged Form.</summary>
	public class DockButton  : TitleButton
	{
		protected override void OnPaint (PaintEventArgs e)
		{
			// Distinguis Activation State
			base.OnPaint (e);

			// Request Painting
			Graphics g = e.Graphics;
			// The offset is 4 rather than 5, so this glyph sits one pixel further right and down
			// than the other buttons' glyphs.
			int      x = (Width-1)/2 - 4;
			System.Drawing.Pen pen = new System.Drawing.Pen (ForeColor);

			g.TranslateTransform (x, x);
			if (!State)
			{
				g.DrawLine (pen, 0, 4, 2, 4);
				g.DrawLine (pen, 3, 0, 3, 8);
				g.DrawLine (pen, 3, 2, 9, 2);
				g.DrawLine (pen, 3, 5, 9, 5);
				g.DrawLine (pen, 3, 6, 9, 6);
				g.DrawLine (pen, 9, 2, 9, 6);
			}
			else
			{
				g.DrawLine (pen, 4, 7, 4, 9);
				g.DrawLine (pen, 0, 6, 8, 6);
				g.DrawLine (pen, 2, 0, 2, 6);
				g.DrawLine (pen, 5, 0, 5, 6);
				g.DrawLine (pen, 6, 0, 6, 6);
				g.DrawLine (pen, 2, 0, 6, 0);
			}
			g.TranslateTransform (-x, -x);
			pen.Dispose();
		}
	}
}
