/*
 * An abstract panel that renders an IPage from a subclass with rotation, zoom and scrolling, and
 * reports mouse position and zoom to an IPlotPanelClient. The constructor wraps the panel in a
 * host _panel added to the parent, and scrolling is done through the host's AutoScroll. In
 * auto-scale mode the page is fitted and centred in the window. Otherwise its size is _imageSize
 * times _scale, published as the host's AutoScrollMinSize. Painting runs through
 * OnPaintBackground: rulers first, then GetBounds places the page and paints the margins, and Draw
 * sets up the transforms and calls page.Draw. A left drag zooms into a rubberband rectangle, a
 * middle drag pans, and the wheel scrolls or zooms; _blocking, _dragging and _moving keep these
 * actions and the repaints from overlapping.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Drareno.Drawing;
using Drareno.Services.Common;

namespace Drareno.Controls
{

	public abstract class PlotPanelBase : Panel, IPlotStatusBarSubject
	{
		/// <summary>
		/// On mouse-up, a rubberband whose overlap with the page is under this many pixels in
		/// either direction is ignored.
		/// </summary>
		const int MIN_SIZE = 8; // minimum rubberband size.


		// Fields
		private ScaleMode _mode;

		// Visibility related
		private bool _autoScale = true;
		/// <summary>
		/// Degrees, normalised by Rotation to 0 through 359; Draw and UpdateMousePos act only on 0,
		/// 90, 180 and 270.
		/// </summary>
		private int _rotated = 0;
		private bool _dblBuffer = false;

		// Plotting page size & scaling
		private double _scale = 1f;
		/// <summary>
		/// Fitted page size in pixels at zoom 1, used only in manual mode; the displayed size is
		/// this times _scale.
		/// </summary>
		private SizeF _imageSize;

		// Scaling
		private bool _blocking = false; // Ignore subsequent mouse events if true.
		private bool _dragging = false; // Middle down event is handled.
		/// <summary>
		/// True while ScaleFactor adjusts scrolling; it makes OnMove and OnPaintBackground skip
		/// intermediate repaints.
		/// </summary>
		private bool _moving = false; // The panel is moving.
		private Panel _panel;
		private Point _start;
		private Rectangle _rect;

		// Rulers
		private Rulers _rulers;
		private IPlotPanelClient _client; // Client panel of this PLot panel.



		// Constructor
		public PlotPanelBase(IPlotPanelClient client, Control parent, Rulers rulers)
		{
			// Background and foreground are painted in one user-drawn pass, and any resize
			// repaints.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			Dock = DockStyle.Fill;
			DoubleBuffer = client.DoubleBuffer;
			Visible = true;
			_client = client;
			_rulers = rulers;

			// Set up parent
			_panel = new Panel();
			_panel.Location = new Point(0, 0);
			_panel.Size = parent.Size;
			_panel.Dock = DockStyle.Fill;
			_panel.AutoScrollPosition = new Point(0, 0);
			_panel.AutoScrollMinSize = new Size(0, 0);
			_panel.AutoScroll = false;

			_panel.Controls.Add(this);
			parent.Controls.Add(_panel);
			// Index 0 puts the host at the front of the parent's z-order, so it is docked last and
			// fills the space left by the parent's other docked controls.
			parent.Controls.SetChildIndex(_panel, 0);

		}

		// Abstract Properties
		public abstract string SubjectName {get;}
		abstract protected IPage Page { get; }
		abstract protected DrawContext DrawContext { get; }
		private bool Landscape
		{
			get {
				return _rotated == 90 || _rotated == 270;
			}
		}


		/// <summary>
		/// Width over height of the page as displayed, inverted for a quarter turn.
		/// </summary>
		private float AspectRatio
		{
			get {
                IPage page = this.Page;
                return Landscape ?	
					             (page.Height / page.Width) :
					             (page.Width / page.Height);
			}
		}

		private int ImageWidth
		{
            get {
				float w = Landscape ? _imageSize.Height : _imageSize.Width;
				return (int) (_scale * w);
			}
		}
		private int ImageHeight
		{
            get {
				float h = Landscape ? _imageSize.Width : _imageSize.Height;
				return (int) (_scale * h);
			}
		}

		public bool AutoScale
		{
			get {
				return _autoScale;
			}
            set {
                // Turning auto-scale on drops the scroll extent. Turning it off computes a fitted
                // _imageSize first, and the ScaleFactor reset then publishes that size as the
                // scroll extent.
                if (_autoScale != value) {
					_autoScale = value;
					if (value) {
						_panel.AutoScrollMinSize = new Size(0, 0);
					}
					else {
						UpdateImageSize();
					}
					_panel.AutoScroll = !value;
					ScaleFactor = 1;
				}
			}
		}

		public int Rotation
		{
			get {
				return _rotated;
			}
			set {
				// Examples: -90 becomes 270 and 450 becomes 90.
				int val = (value + 360) % 360;
				if (_rotated != val) {
					_rotated = val;
					
					if (!_autoScale) {
						// In manual mode the stored size is swapped so the scroll extent follows
						// the turned page.
						_imageSize = new SizeF(_imageSize.Height, _imageSize.Width);
						UpdateScrollSize();
					}

                    this.CheckInvalidate();
				}
			}
		}

		public double ScaleFactor
		{
			get {
				return _scale;
			}
			set {
				_scale = Scaling.MapToScaleRange(value);
				if (!_autoScale) {
					_moving = true;
					Point pt = _panel.AutoScrollPosition;
					Size min = _panel.AutoScrollMinSize;
					// Keeps the view centre fixed while zooming. AutoScrollPosition reads back
					// negative, so -pt.X + cw is the content x at mid-view. For example, if cw is
					// 200, the view is scrolled by 300 and the extent goes from 1000 to 2000, the
					// centre is at 500 and maps to 1000, so the new offset is 800.
					if (min.Width > 0 && min.Height > 0) {
						int cw = _panel.Width;
						if (cw < min.Width) {
							// When the content overflows, a scrollbar takes part of the viewport,
							// so its size is subtracted before halving.
							cw -= SystemInformation.VerticalScrollBarWidth;
						}
						cw /= 2;
						int ch = _panel.Height;
						if (ch < min.Height) {
							ch -= SystemInformation.HorizontalScrollBarHeight;
						}
						ch /= 2;
                        UpdateScrollSize();
						Size sz = _panel.AutoScrollMinSize;
						pt.X = (-pt.X + cw) * sz.Width / min.Width - cw;
						pt.Y = (-pt.Y + ch) * sz.Height / min.Height - ch;
						_panel.AutoScrollPosition = pt;
					}
					else {
                        UpdateScrollSize();
                    }
					_client.UpdateZoomStatus(ScaleFactor);
					_moving = false;
				}
                CheckInvalidate();
			}
		}

		private void CheckInvalidate()
		{
			// Invalidates only when the host is scrolled to its origin.
			if (_panel.AutoScrollPosition.IsEmpty) {
				Invalidate();
			}
		}

		public bool DoubleBuffer
		{
			get {
				return _dblBuffer;
			}
			set {
				if (_dblBuffer != value) {
					_dblBuffer = value;
					SetStyle(ControlStyles.DoubleBuffer, value);
				}
			}
		}

		public Size ImageSize
		{
			get {
				// The host's visible client area, not _imageSize.
				return _panel.ClientSize;
			}
		}

        public GridInfo GridInfo
        {
            get { return null; }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Reapplies the last fit mode; ScaleToFit does nothing while hidden or in auto-scale
            // mode.
            ScaleToFit(_mode);
		}

		public void ScaleToFit(ScaleMode mode)
		{
			// The mode is stored even when nothing else happens, so OnVisibleChanged can reapply
			// it later.
			_mode = mode;
			if (Visible && !_autoScale) {
				Size paneSize = _panel.Size;
				float wd = paneSize.Width;
				float ht = paneSize.Height; 
				float ar = AspectRatio;      // a / b
				float w, h;
                switch (mode) {
				default:
					// Whole-page fit: whichever dimension overflows is clamped. For example, a
					// 400x300 pane with aspect 2 gives w = 600 > 400, so the size is 400x200.
					w = (ht * ar); // a * ht / b
					h = (wd / ar);
					if (w > wd) {
						w = wd;
					}
					else {
						h = ht;
					}
					break;
				case ScaleMode.MaxWidth:
					w = wd;
					h = (wd / ar);

					// If filling the width makes the page taller than the pane, a vertical
					// scrollbar will appear, so the width is reduced by its size and the height is
					// recomputed.
					if (h - 1 > ht) { // due to floating point error, use 1.
						w -= SystemInformation.VerticalScrollBarWidth;
						h = w / ar;
					}
					break;
				case ScaleMode.MaxHeight:
					h = ht;
					w = ht * ar;

					if (w - 1 > wd) { // due to floating point error, use 1.
						h -= SystemInformation.HorizontalScrollBarHeight;
						w = h * ar;
					}
					break;
				}

				_imageSize = new SizeF(w, h);
				// Resets the zoom, which also publishes the new scroll extent.
				ScaleFactor = 1;

			}

		}

		private void UpdateImageSize()
		{
			lock (this) {
				SizeF paneSize = _panel.Size;

				float wd = paneSize.Width;
				float ht = paneSize.Height; 

				float ar = AspectRatio;

				// Here h holds the fitted width and w the fitted height; for example, 400x300 with
				// aspect 2 gives h = 400 and w = 200, stored as 400x200.
				float h = ht * ar;
				float w = wd / ar;

				if (h > wd) {
					h = wd;
				}
				else {
					w = ht;
				}

				_imageSize = new SizeF(h, w);

				if (!_autoScale) {
					UpdateScrollSize();
				}		
			}
		}

		/// <summary>
		/// Returns the page rectangle in this control's client coordinates. When g is given, it
		/// also fills the margins around the page with the back colour; with null it only measures.
		/// </summary>
		private RectangleF GetBounds(Graphics g)
		{
			Brush bkBrush = (g != null) ? new SolidBrush(this.BackColor) : null;

			// Window size
			float cw = Width;
			float ch = Height;

			float vLeft = 0;
			float vTop = 0;
			
			// Draw background
			float w, h;
			if (_autoScale) {
				float ar = AspectRatio;
				// For example, a 400x300 window with aspect 2 gives w = 600 > 400, so the result
				// is (0, 50, 400, 200), centred vertically.
				w = ch * ar;
				h = cw / ar;

				if (w > cw) {
					vTop = (ch - h) / 2;
					w = cw;
				}
				else {
					vLeft = (cw - w) / 2;
					h = ch;
				}
			} else {
				w = (float)(_imageSize.Width * _scale);
				h = (float)(_imageSize.Height * _scale);

				// In manual mode the page is centred only along an axis where the window is larger
				// than it.
				if (cw > w) {
					vLeft = (cw - w) / 2;
				}
				if (ch > h) {
					vTop = (ch - h) / 2;
				}

			}
			if (g != null) {
				if (vTop >= 0) {
					float vBottom = vTop + h - 1;
					g.FillRectangle(bkBrush, 0, 0, cw, vTop + 2);
					g.FillRectangle( bkBrush, 0, vBottom, cw, vTop + 2);
				}
				if (vLeft >= 0) {
					float vRight = vLeft + w - 2;
					g.FillRectangle(bkBrush, 0, 0, vLeft, ch);
					g.FillRectangle(bkBrush, vRight, 0, cw - vRight, ch);
				}
			}


			return new RectangleF(vLeft, vTop, w, h);
		}

		private Size ScrollSize
		{
			get {
				// Published as AutoScrollMinSize, so scrollbars appear once the zoomed image
				// exceeds the viewport.
				int f = (int)(_imageSize.Width * _scale);
				int c = (int)(_imageSize.Height * _scale);
				return new Size(f, c);
			}
		}

		private void UpdateScrollSize()
		{
			_panel.AutoScrollMinSize = ScrollSize;
		}
		
		public void SendMouseWheelEvent(MouseEventArgs e)
		{
			// Acts only in manual mode and outside a rubberband or pan.
			if (!_blocking && !_dragging && !_autoScale) {
				// One notch is a delta of 120, and each notch scrolls an eighth of the viewport
				// height. Deltas under one notch scroll nothing but still zoom with Shift.
				int clicks = e.Delta / 120;
				int wdelta = (clicks * _panel.Height / 8);
				if ((ModifierKeys & Keys.Shift) != 0) {
                    if (e.Delta > 0) {
						ScaleFactor *= 1.2;
					}
					else {
						ScaleFactor *= 0.8;
					}
				}
                else {
					int x, y;
					if ((ModifierKeys & Keys.Control) != 0) {
						x = _panel.AutoScrollPosition.X + wdelta;
						y = _panel.AutoScrollPosition.Y;
					}
					else {
                        x = _panel.AutoScrollPosition.X;
						y = _panel.AutoScrollPosition.Y + wdelta;
					}
					// Negated because the getter returns negative offsets while the setter takes
					// positive ones. For example, scrolled to Y -100 with one notch up on a
					// 400-pixel panel gives y = -50, so the view scrolls to 50.
					_panel.AutoScrollPosition = new Point(-x, -y);
				}
			}

		}

		/// <summary>
		/// Normalises two corners into a rectangle clipped to the client area, in screen
		/// coordinates as DrawReversibleFrame requires.
		/// </summary>
		private Rectangle ToRect(Point p, Point q)
		{
			int that = Math.Min(p.X, q.X);
			int left = Math.Min(p.Y, q.Y);
			int wd = Math.Abs(p.X - q.X);
			int ht = Math.Abs(p.Y - q.Y);
			
			Rectangle rect = new Rectangle(that, left, wd, ht);
			rect.Intersect(ClientRectangle);
			return RectangleToScreen(rect);
		}

		protected override void Dispose(bool d)
		{
			_panel = null;
			_client = null;
			base.Dispose( d );
		}

		protected override void OnMove(EventArgs e)
		{
			base.OnMove (e);
			// Repaints immediately on move except during a zoom's scroll adjustment.
			if (!_moving) Update();
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// Everything, page included, is painted here. With AllPaintingInWmPaint and no OnPaint
			// override, this is the only drawing pass. A report has no selected page until its
			// first layout is done, so nothing is drawn before then.
			if (!_moving && Page != null) {
				// The rulers are repainted before the page.
				DrawRulers();
				Graphics g = e.Graphics;
				g.PageScale = 1;
				Draw(g, GetBounds(g));
			}
        }

		private void DrawRulers()
		{
			RectangleF bounds = GetBounds(null);
			// When the page is not centred along an axis, its offset is 0, and the rulers follow
			// the scroll offset instead.
			if (bounds.X == 0) {
				bounds.X = _panel.AutoScrollPosition.X;
			}
			if (bounds.Y == 0) {
				bounds.Y = _panel.AutoScrollPosition.Y;
			}
			_rulers.Repaint(bounds, Page, _rotated);
		}
		
		/// <summary>
		/// Scales the visible viewport onto a bitmap of the requested size and applies the current
		/// scroll offset, so the image matches what is on screen. The caller owns the returned
		/// bitmap.
		/// </summary>
		public Bitmap Export(Size size)
		{
			Bitmap bmp = new Bitmap(size.Width, size.Height);
			Graphics g = Graphics.FromImage(bmp);
			Size sz0 = _panel.ClientSize;
			float sx = (float)size.Width / sz0.Width;
			float sy = (float)size.Height / sz0.Height;
			g.ScaleTransform(sx, sy);
			Point pt = _panel.AutoScrollPosition;
			g.TranslateTransform(pt.X, pt.Y);
			Draw(g, GetBounds(g));
			return bmp;
		}
			


		private void Draw(Graphics g, RectangleF r)
		{
			// Drawing is serialised on the shared GdiSyncRoot. Rectangles of 16 pixels or less
			// only get a white fill.
			lock(ContainerBase.GdiSyncRoot) {
                if (r.Height > 16 && r.Width > 16) {
					IPage page = Page;

					float pw = Landscape ? r.Height : r.Width;
                    float ph = Landscape ? r.Width : r.Height;
					float sx = (pw - 1) / page.Width;
					float sy = (ph - 1) / page.Height;
					// A uniform scale that fits the page inside the rectangle, leaving one pixel
					// of margin.
					float f = Math.Min(sx, sy);

					g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					g.TranslateTransform(r.X, r.Y);
                    // The rotation is counter-clockwise about the rectangle's corner; the
                    // translation that follows moves the turned page back into the rectangle.
                    g.RotateTransform(-_rotated);
					#region translate
					float tx = 0, ty = 0;
					switch (_rotated) {
					case 90:
						tx = -r.Height + 1;
						break;
					case 180:
						tx = -r.Width + 1;
						ty = -r.Height + 1;
						break;
					case 270:
						ty = -r.Width + 1;
						break;
					}
					g.TranslateTransform(tx, ty);
					#endregion

					g.ScaleTransform(f, f);
					
					g.FillRectangle(Brushes.White, 0, 0, page.Width, page.Height);
                    DrawContext dc = DrawContext;
					GraphicsContext gc = new GraphicsContext(g, dc);

                    page.Draw(gc, dc);

				}
				else {
					g.FillRectangle(Brushes.White, r.X, r.Y, r.Width, r.Height);
				}
			}
		}
		
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// A left press in manual mode starts a rubberband: the cursor becomes a cross and a
			// zero-size XOR frame is drawn so the first move can erase it.
			if (e.Button == MouseButtons.Left && !_dragging) {
				if (!_autoScale) {
					Cursor = System.Windows.Forms.Cursors.Cross;
					_blocking = true;
					_start = new Point(e.X, e.Y);
					_rect = ToRect(_start, _start);

					ControlPaint.DrawReversibleFrame(_rect, SystemColors.Control, FrameStyle.Dashed);
				}
				UpdateMousePos(e.X, e.Y, false);
			}
			else if (e.Button == MouseButtons.Middle && !_blocking) {
				if (!_autoScale) {
					Cursor = System.Windows.Forms.Cursors.Hand;
					_start = new Point(e.X, e.Y);
					_dragging = true;
				}
				UpdateMousePos(e.X, e.Y, false);
			}
			else {
			UpdateMousePos(e.X, e.Y, false);

			}
			base.OnMouseDown(e);
			// Every click takes keyboard focus.
			Focus();

		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (_blocking) { 
				// The old XOR frame is erased by drawing it again before the new one is drawn.
				ControlPaint.DrawReversibleFrame(_rect, SystemColors.Control, FrameStyle.Dashed);
				_rect = ToRect(_start, new Point(e.X, e.Y));
				ControlPaint.DrawReversibleFrame(_rect, SystemColors.Control, FrameStyle.Dashed);
				int wd = Math.Abs(e.X - _start.X);
                int ht = Math.Abs(e.Y - _start.Y);
                    // While the rubberband is wide enough, the status shows its size in page
                    // units; otherwise it shows the position.
                    if (wd < Drareno.Util.Math.EPSILON ||
                        ht < Drareno.Util.Math.EPSILON) {
					UpdateMousePos(e.X, e.Y, false);
				}
				else {
					UpdateMousePos(wd, ht, true);
				}
			}
			else if (_dragging) {
				Point pt = _panel.AutoScrollPosition;
				// Converts the negative offset plus the mouse delta back to a positive scroll
				// position, so the content follows the mouse.
				pt.X += e.X - _start.X;
				pt.Y += e.Y - _start.Y;
				_panel.AutoScrollPosition = new Point(-pt.X, -pt.Y);
				UpdateMousePos(e.X, e.Y, false);
			}
			else {
				UpdateMousePos(e.X, e.Y, false);
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (_blocking) {
				ControlPaint.DrawReversibleFrame(_rect, SystemColors.Control, FrameStyle.Dashed);
				_blocking = false;
				RectangleF target = (RectangleF)RectangleToClient(_rect);
				RectangleF bounds = GetBounds(null);
				RectangleF inter = RectangleF.Intersect(target, bounds);
				if (inter.Width >= MIN_SIZE && inter.Height >= MIN_SIZE) {
                    // Zoom in
					double x = (double)(target.X - bounds.X) / bounds.Width;
					double y = (double)(target.Y - bounds.Y) / bounds.Height;

					double wd = _panel.Width - SystemInformation.VerticalScrollBarWidth;
					double ht = _panel.Height - SystemInformation.HorizontalScrollBarHeight;
					double scaleX = wd / inter.Width;
					double scaleY = ht / inter.Height;
					// The overlap is scaled to fill the viewport less the scrollbars, and never
					// below 1, so a rubberband never zooms out. For example, a 100-pixel overlap
					// in a 383-pixel viewport zooms by about 3.83.
					double scale = Math.Min(scaleX, scaleY);
					scale = Math.Max(scale, 1);
					ScaleFactor *= scale;
					RectangleF zoomedBounds = GetBounds(null);
					double xx = zoomedBounds.X + x * zoomedBounds.Width;
					double yy = zoomedBounds.Y + y * zoomedBounds.Height;
					_panel.AutoScrollPosition = new Point((int)xx, (int)yy);
				}

			}
			else if (_dragging) {
				_dragging = false;
			}
			Cursor = Cursors.Default;
			UpdateMousePos(e.X, e.Y, false);
			base.OnMouseUp(e);
		}

		private void UpdateMousePos(int x, int y, bool blocking)
		{
			// Position updates are suppressed while panning.
			if (!_dragging) {
				RectangleF bounds = GetBounds(null);

				Size sz = ClientSize;
				double w = bounds.Width;
				double h = bounds.Height;
				IPage page = Page;
				double pw = page.Width;
				double ph = page.Height;
				double l = page.Left;
				double t = page.Top;

				if (_rotated == 90 || _rotated == 270) {
					pw = ph;
					ph = page.Width;
				}


				if (!blocking) {
					// Pixels are converted to page units, clamped to the page, and then mapped
					// back through the rotation relative to page Left and Top. For example, with a
					// 400x300 client, bounds 400x200 and a page 100 units tall, y = 150 gives dy =
					// 50 and yy = 50.
					double dx = (sz.Width - w) / 2;
					double dy = (sz.Height - h) / 2;
					double xx = (x - dx) * pw / w;
					double yy = (y - dy) * ph / h;

					xx = Math.Min(pw, Math.Max(0, xx));
					yy = Math.Min(ph, Math.Max(0, yy));

					switch (_rotated) {
					case 0:
						_client.UpdateMouseStatus(xx - l, yy - t, false);
						break;
					case 90:
						_client.UpdateMouseStatus(ph - yy - l, xx - t, false);
						break;
					case 180:
						_client.UpdateMouseStatus(pw - xx - l, ph - yy - t, false);
						break;
					case 270:
						_client.UpdateMouseStatus(yy - l, pw - xx - t, false);
						break;
					}
					
				}
				else {
					// In rubberband mode x and y are a width and height, converted to page units
					// and swapped for a quarter turn.
					double xx = x * pw / w;
					double yy = y * ph / h;
					xx = Math.Min(pw, Math.Max(0, xx));
					yy = Math.Min(ph, Math.Max(0, yy));

					if (_rotated == 90 || _rotated == 270) {
						_client.UpdateMouseStatus(yy, xx, true);
					}
					else {
						_client.UpdateMouseStatus(xx, yy, true);
					}
				}
			}
		}

	}

}
