using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace Drareno.Controls
{
	/// <summary>
	/// Tab control that paints a close button at its top right corner and raises CloseButtonClicked
	/// when it is clicked.
	/// </summary>
	public class CloseButtonTabControl : System.Windows.Forms.TabControl
	{
		public CloseButtonTabControl()
		{
			SelectedIndex = -1;
			// Mono gives every click on the strip to the tab control itself, not to its parent.
			MouseMove += new MouseEventHandler(OnMouseMove);
			MouseDown += new MouseEventHandler(OnMouseDown);
			MouseUp += new MouseEventHandler(OnMouseUp);
		}
		protected override void Dispose( bool disposing )
		{
			if (_parent!=null)
			{
				_parent.MouseMove -= new MouseEventHandler(OnMouseMove);
				_parent.MouseDown -= new MouseEventHandler(OnMouseDown);
				_parent.MouseUp -= new MouseEventHandler(OnMouseUp);
				_parent.Paint -= new PaintEventHandler(OnPaint);
				_parent = null;
			}
			base.Dispose ( disposing );
		}
		//
		// Events
		//
		public event EventHandler CloseButtonClicked;

		private Control _parent = null;
		private bool _mouseEntered = false;
		private bool _mouseDown = false;
		/// <summary>
		/// Holds the hash codes of tabs in the order they were selected, so that after a tab is
		/// removed the one selected before it comes back.
		/// </summary>
		private Stack _pageStack=new Stack();
		private bool _removeTab=false;
		private bool _setIndex=false;


		protected override Control.ControlCollection CreateControlsInstance()
		{
			return new TabControls(this);
		}

		/// <summary>
		/// Mono moves the selection off a removed tab only after the tab is gone, and meanwhile
		/// reads the old index past the last tab (focus moving to the tab control, ControlRemoved
		/// handlers, paint). The selection leaves the tab first and comes back as on Windows:
		/// index 0, then the page stack.
		/// </summary>
		private class TabControls : TabControl.ControlCollection
		{
			public TabControls(CloseButtonTabControl owner) : base(owner) {}

			public override void Remove(Control value)
			{
				CloseButtonTabControl tab = (CloseButtonTabControl)Owner;
				bool move = Contains(value) && (value==tab.SelectedTab || tab.SelectedIndex==tab.TabCount-1);
				if (move)
				{
					tab._setIndex = true;
					tab.SelectedIndex = -1;
					tab._setIndex = false;
				}
				base.Remove(value);
				if (move && tab.TabCount>0) tab.SelectedIndex = 0;
			}
		}

		// Remember that a tab was removed
		protected override void OnControlRemoved(ControlEventArgs e)
		{
			_removeTab=true;
			base.OnControlRemoved (e);
		}

		// Keep track of selected items
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			if (_removeTab)
			{
				// This is an remove event
				_removeTab=false;

				// Select item from stack only
				if (!_setIndex)
				{
					if (_pageStack.Count>0)
					{
						// Error has already occured and some page has been cleared. Do not know
						// why this clear sometimes happens, but in this case set default to the
						// stack values
						TabPage removePage=null;
						while (removePage==null&&_pageStack.Count>0)
						{
							// Entries for tabs that are already gone are popped and skipped until
							// one still present is found.
							int index=(int)_pageStack.Pop();
							foreach (TabPage p in TabPages)
							{
								if (p.GetHashCode()==index)
								{
									removePage=p;
									break;
								}
							}
						}
						if (removePage!=null)
						{
							// In this case, first, perform a index-set af the selected tab
							_setIndex=true;
							SelectedTab=removePage;
							_setIndex=false;
						}
					}
				}
			}
			else
			{
				// Perform a normal selection of a tab
				TabPage p=this.SelectedTab;
				if (p!=null)
				{
					_pageStack.Push(p.GetHashCode());
				}
			}
			base.OnSelectedIndexChanged (e);
		}

		// event handler
		protected virtual void OnCloseButtonClicked(EventArgs e)
		{
			if (CloseButtonClicked != null)
			{
				CloseButtonClicked(this, e);
			}
		}

		// paints the button when a new tab is selected
		protected override void WndProc(ref Message m)
		{
			base.WndProc (ref m);
			// 15 is WM_PAINT; the button is drawn again after each paint of the control.
			if (m.Msg==15) // WM_PAINT
			{
				OnPaint(null, null);
			}
		}

		/// <summary>
		/// Mouse and paint events are taken from the parent, so the handlers move along when the
		/// parent changes.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			if (_parent != null)
			{
				// deregister old parent handler
				_parent.MouseMove -= new MouseEventHandler(OnMouseMove);
				_parent.MouseDown -= new MouseEventHandler(OnMouseDown);
				_parent.MouseUp -= new MouseEventHandler(OnMouseUp);
				_parent.Paint -= new PaintEventHandler(OnPaint);
			}

			_parent = Parent;
			if (_parent != null) 
			{
				// register new parent handler
				_parent.MouseMove += new MouseEventHandler(OnMouseMove);
				_parent.MouseDown += new MouseEventHandler(OnMouseDown);
				_parent.MouseUp += new MouseEventHandler(OnMouseUp);
				_parent.Paint += new PaintEventHandler(OnPaint);
			}

			base.OnParentChanged(e);
		}

		/// <summary>
		/// Whether the mouse is on the close button area, 24 pixels from the right edge and 3 from
		/// the top; the same area is used for hover, press and release. The point is converted from
		/// the control that sent the event.
		/// </summary>
		private bool OnCloseButton(object sender, MouseEventArgs e)
		{
			Point p = this.PointToClient(((Control)sender).PointToScreen(new Point(e.X, e.Y)));
			Rectangle r = new Rectangle(Width-24,  3, 17, 17);
			return (r.X <= p.X && p.X <= r.X+r.Width) && (r.Y <= p.Y && p.Y <= r.Y+r.Height);
		}

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			bool mouseEntered = OnCloseButton(sender, e);
			if (mouseEntered!=_mouseEntered)
			{
				_mouseEntered = mouseEntered;
				_parent.Invalidate();
			}
		}

		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			_mouseDown = OnCloseButton(sender, e);
			Invalidate();
		}

		private void OnMouseUp(object sender, MouseEventArgs e)
		{
			if (OnCloseButton(sender, e))
			{
				OnCloseButtonClicked(EventArgs.Empty);
				_mouseEntered = false;
			}
			_mouseDown = false;
			Invalidate();
		}

		private void OnPaint(object sender, PaintEventArgs e)
		{
			if (TabCount>0)
			{
				using (Graphics g = this.CreateGraphics()) 
				{
					int x = Width-24;
					int y = 3;
					g.TranslateTransform(x, y);

					// backgorund
					Color c = this.BackColor;
					if (_mouseEntered)
					{
						// On hover the background is darkened by 48 in each channel, never going
						// below 0.
						int r = Math.Max(c.R - 48, 0);
						int gr = Math.Max(c.G - 48, 0);
						int b = Math.Max(c.B - 48, 0);
						c = Color.FromArgb(r, gr, b);
					}
					using (Brush backgroundBrush = new SolidBrush(c))
						g.FillRectangle(backgroundBrush, 0, 0, 15, 15);

					// border
					Border3DStyle bstyle = _mouseDown ? Border3DStyle.Sunken : Border3DStyle.Flat;
					ControlPaint.DrawBorder3D(g, -2, -2, 17, 17, bstyle);

					// draw X
					using (Pen p = new Pen(this.ForeColor))
					{
						g.DrawLine(p, 2, 2, 10, 10);
						g.DrawLine(p, 3, 2, 10,  9);
						g.DrawLine(p, 2, 3, 9, 10);

						g.DrawLine(p, 2, 10, 10, 2);
						g.DrawLine(p, 3, 10, 10, 3);
						g.DrawLine(p, 2,  9,  9, 2);
					}
				}
			}
		}

	}
}
