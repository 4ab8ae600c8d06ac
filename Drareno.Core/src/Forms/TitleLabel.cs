using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Drareno.Services;

namespace Drareno.Forms {
	/// <summary>
	/// A Control that can be used to nicely display a title for
	/// another Control implementing the IDockableWindow interface.
	/// </summary>
	public class TitleLabel : Label {
		private int _hOffset;
		private bool _active;
		
		private Color _activeTitle;
		private Color _inactiveTitle;
		
		private TitleButton _closeButton;
		private TitleButton _dockButton;
		private TitleButton _maxButton;
		private TitleButton _minButton;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="TitleLabel"/> class.
		/// </summary>
		public TitleLabel() {
			_activeTitle		= SystemColors.ActiveCaption;
			_inactiveTitle		= SystemColors.InactiveCaption;
			// The offset must be set before OnFontChanged(null) below, because the height is
			// computed as Font.Height + _hOffset.
			_hOffset			= DockableForm.DefaultProperties.TitleLabelOffsets.Height;
			
			_dockButton		= new DockButton();
			_dockButton.Click  += new EventHandler(OnClickDock);
			Controls.Add(_dockButton);
			
			_minButton		= new MinButton();
			_minButton.Click  += new EventHandler(OnClickMin);
			Controls.Add(_minButton);
			
			_maxButton		= new MaxButton();
			_maxButton.Click  += new EventHandler(OnClickMax);
			Controls.Add(_maxButton);
			
			_closeButton		= new CloseButton();
			_closeButton.Click  += new EventHandler(OnClickHide);
			Controls.Add(_closeButton);
			
			// All four buttons exist by this point. Docked, MaximizeBox and MinimizeBox call
			// UpdateSize, which reads and moves every button.
			TextAlign			= ContentAlignment.MiddleLeft;
			BackColor			= SystemColors.Control;
			ForeColor			= SystemColors.ActiveCaptionText;
			Dock				= DockStyle.Top;
			Docked				= true;
			Hidden				= false;
			MaximizeBox			= true;
			MinimizeBox			= true;
			
			// Sets the initial height. Changing Height raises OnSizeChanged, which sizes and
			// places the buttons.
			OnFontChanged(null);
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="TitleLabel"/> class.
		/// </summary>
		public TitleLabel(string text) : this() {
			this.Text = text;
		}
		
		/// <summary>
		/// This event is raised when the hide-button is clicked.
		/// </summary>
		public event EventHandler ClickHide;
		
		/// <summary>
		/// This event is raised when the dock-button is clicked.
		/// </summary>
		public event EventHandler ClickDock;
		
		/// <summary>
		/// This event is raised when the minimize-button is clicked.
		/// </summary>
		public event EventHandler ClickMinimize;
		
		/// <summary>
		/// This event is raised when the maximize-button is clicked.
		/// </summary>
		public event EventHandler ClickMaximize;
		
		/// <summary>
		/// Gets and sets the amount of whitespace vertically. 
		/// The total height of the TitleLabel is Font.Height + heightOffset.
		/// </summary>
		public int HeightOffset {
			get {
				return _hOffset;
			}
			set {
				// This only repaints. Height picks up the new offset on the next font change or
				// when the label becomes visible.
				_hOffset = value;
				Invalidate(false);
			}
		}
		
		/// <summary>
		/// Gets and sets the color used to display the title when active.
		/// </summary>
		public Color ActiveTitleColor {
			get {
				return _activeTitle;
			}
			set {
				_activeTitle = value;
				Invalidate(false);
			}
		}
		
		/// <summary>
		/// Gets and sets the color used to display the title when inactive.
		/// </summary>
		public Color InactiveTitleColor {
			get {
				return _inactiveTitle;
			}
			set {
				_inactiveTitle = value;
				Invalidate(false);
			}
		}
		
		/// <summary>
		/// Gets the bar color currently displayed
		/// </summary>
		public Color TitleColor {
			get {
				// This is the left end of the title gradient drawn in OnPaint.
				return _active ? _activeTitle : _inactiveTitle;
			}
		}
		
		/// <summary>
		/// Gets and sets the state of the hide-button.
		/// </summary>
		public bool Hidden {
			get {
				return _closeButton.State;
			}
			set {
				_closeButton.State = value;
			}
		}
		
		/// <summary>
		/// Controls the visibility and hence availability of the hide-button.
		/// </summary>
		public bool Hideable {
			get {
				return _closeButton.Visible;
			}
			set {
				if (_closeButton.Visible != value) {
					_closeButton.Visible = value;
					UpdateSize();
				}
			}
		}
		
		/// <summary>
		/// Causes the label to reposition itself and update the 
		/// state of its buttons if Dockable is true.
		/// </summary>
		public bool Docked {
			get {
				return _dockButton.State;
			}
			set {
				if (_dockButton.State != value) {
					_dockButton.State = value;
					_closeButton.Flat = value;
					_dockButton.Flat = value;
					_maxButton.Flat = value;
					_minButton.Flat = value;
					UpdateSize();
				}
			}
		}
		
		/// <summary>
		/// Controls the visibility and hence availability of the dock-button.
		/// </summary>
		public bool Dockable {
			get {
				return _dockButton.Visible;
			}
			set {
				if (_dockButton.Visible != value) {
					_dockButton.Visible = value;
					UpdateSize();
				}
			}
		}
		
		/// <summary>
		/// Controls the visibility and hence availability of the maximize-button.
		/// </summary>
		public bool MaximizeBox {
			get {
				return _maxButton.Enabled;
			}
			set {
				if (_maxButton.Enabled != value) {
					_maxButton.Enabled = value;
					UpdateSize();
				}
			}
		}
		
		/// <summary>
		/// Controls the visibility and hence availability of the minimize-button.
		/// </summary>
		public bool MinimizeBox {
			get {
				return _minButton.Enabled;
			}
			set {
				if (_minButton.Enabled != value) {
					_minButton.Enabled = value;
					UpdateSize();
				}
			}
		}
		
		/// <summary>
		/// Indicates if the control has been selected.
		/// </summary>
		public bool Active {
			get {
				return _active;
			}
			set {
				if (_active != value) {
					_active = value;
					Invalidate(false);
				}
			}
		}
		
		/// <summary>
		/// Indicates if the dock-button is enabled.
		/// </summary>
		public bool EnableDocking {
			get {
				return _dockButton.Enabled;
			}
			set {
				// While undocked the dock button is always enabled, so the value only takes effect
				// while docked.
				_dockButton.Enabled = Docked ? value : true;
			}
		}
		
		/// <summary>
		/// Gets the width of the buttons.
		/// </summary>
		public int ButtonWidth {
			// Buttons are square and start at Top = 2, which leaves 3 pixels below them. For
			// example, a client height of 20 gives 15-pixel buttons covering y 2 to 17.
			get { return ClientSize.Height - 5; }
		}
		
		/// <summary>
		/// Gets the amount of whitespace required to display the titlebar.
		/// </summary>
		public Size MinSize {
			get {
				Size bounds   = DockableForm.DefaultProperties.BorderSize;
				int  buffer   = DockableForm.DefaultProperties.TitleLabelOffsets.Width;
				// This reserves room for four buttons, each with its buffer, plus the border. For
				// example, a border of 8, buttons of 15 and a buffer of 2 give a width of 8 + 4 *
				// 17 + 1 = 77.
				return new Size(bounds.Width + 4 * (ButtonWidth + buffer) + 1, bounds.Height + Height - 2);
			}
		}
		
		/// <summary>
		/// Invokes the ClickHide event
		/// </summary>
		private void OnClickHide(object source, EventArgs args) {
			if (ClickHide != null) {
				ClickHide(source, args);
			}
		}
		
		/// <summary>
		/// Invokes the ClickDock event.
		/// </summary>
		private void OnClickDock(object source, EventArgs args) {
			if (ClickDock != null) {
				ClickDock(source, args);
			}
		}
		
		/// <summary>
		/// Invokes the ClickMinimize event
		/// </summary>
		private void OnClickMin(object source, EventArgs args) {
			if (ClickMinimize != null) {
				ClickMinimize(source, args);
			}
		}
		
		/// <summary>
		/// Invokes the ClickMaximize event
		/// </summary>
		private void OnClickMax(object source, EventArgs args) {
			if (ClickMaximize != null) {
				ClickMaximize(source, args);
			}
		}
		
		/// <summary>
		/// Updates the contents based on the current control size
		/// </summary>
		private void UpdateSize() {
			SuspendLayout();
			
			int  contained	= ButtonWidth;
			int  buffer		= DockableForm.DefaultProperties.TitleLabelOffsets.Width;
			Size containing	= new Size(contained, contained);
			
			_closeButton.Top   =
			_maxButton.Top     =
			_minButton.Top     =
			_dockButton.Top    = 2;
			
			_closeButton.Size  =
			_maxButton.Size    =
			_minButton.Size    =
			_dockButton.Size   = containing;
			
			// Buttons are laid out right to left. Each button sits one buffer left of the previous
			// one only if that one is visible; otherwise it takes the previous one's slot.
			_closeButton.Left = ClientSize.Width - _closeButton.Width - buffer;
			
			// Minimize and maximize appear only while floating. MaximizeBox and MinimizeBox set
			// Enabled, and visibility is derived from Enabled here.
			_maxButton.Visible = !Docked && MaximizeBox;
			// Hideable is the close button's visibility. When the close button is hidden, maximize
			// takes its place at the right edge.
			_maxButton.Left	   = Hideable ? _closeButton.Left - _maxButton.Width - buffer : _closeButton.Left;
			_minButton.Visible = !Docked && MinimizeBox;
			_minButton.Left	   = _maxButton.Visible ? _maxButton.Left - _minButton.Width - buffer : _maxButton.Left;
			_dockButton.Left   = _minButton.Visible ? _minButton.Left - _dockButton.Width - buffer: _minButton.Left;
			
			ResumeLayout(false);
			Invalidate(false);
		}
		
		/// <summary>
		/// Overridden to adjust the height to the font.
		/// </summary>
		protected override void OnFontChanged(EventArgs args) {
			// Height is set before the base call so the buttons are resized to the new font before
			// the font change is announced.
			Height = Font.Height + _hOffset;
			base.OnFontChanged(args);
		}
		
		/// <summary>
		/// Overridden to update the size of the buttons.
		/// </summary>
		protected override void OnSizeChanged(EventArgs args)	{
			UpdateSize();
			base.OnSizeChanged(args);
		}
		
		/// <summary>
		/// Overridden to update size when the control is shown.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e) {
			if (Visible) {
				// Height and button layout are recomputed each time the label is shown, which also
				// applies any HeightOffset changed in the meantime.
				Height	= Font.Height + _hOffset;
				UpdateSize();
			}
			base.OnVisibleChanged(e);
		}
		
		/// <summary>
		/// Overridden to draw the custom gradient.
		/// </summary>
		protected override void OnPaint(PaintEventArgs args) {
			Rectangle  client = ClientRectangle;
			// The bottom 2 pixels are left unfilled, so BackColor shows as a strip under the
			// gradient.
			client.Height	 -= 2;
			
			// The gradient runs from TitleColor on the left to a fixed end color when active, or
			// light gray when inactive.
			Color color			= _active ? Color.FromArgb(166, 202, 240) : Color.LightGray;
			Brush brush			= new LinearGradientBrush(client, TitleColor, color, LinearGradientMode.Horizontal);
			args.Graphics.FillRectangle(brush, client);
			brush.Dispose();
			
			// The base call draws the text over the gradient, so the fill must come first.
			base.OnPaint(args);
		}
		
		/// <summary>
		/// Overridden to focus the control first in case it isn't focused.
		/// </summary>
		protected override void OnClick(EventArgs e) {
			// The label takes focus before Click handlers run, so they see it already selected.
			Select();
			base.OnClick(e);
		}
	}
}
