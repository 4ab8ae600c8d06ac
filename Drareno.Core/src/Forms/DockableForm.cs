/*
 * Borderless form that the user moves by dragging an attached title panel and resizes by dragging
 * its edges or corners. Sizes come from shared defaults that are loaded once from a user settings
 * file. While no button is held, each mouse move maps the pointer position to a resize direction
 * and sets the cursor. A left press fixes that direction and records the grab point, and later
 * moves apply deltas until release. ViewSize and ViewLocation keep the intended geometry and
 * reapply it whenever the form becomes visible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Drareno.Applic;
using Drareno.Services;
using Drareno.Services.Persistence;
using Drareno.Xml;

namespace Drareno.Forms
{
	public abstract class DockableForm : Form
	{
		/// <summary>
		/// Indexed by the numeric value of Dir in OnMouseMove, so the entry order has to follow
		/// Dir's declaration order.
		/// </summary>
		static private readonly Cursor[] CURSORS = new Cursor[]
		{
			Cursors.Default,
			Cursors.SizeNWSE, Cursors.SizeNS, Cursors.SizeNESW, Cursors.SizeWE,
			Cursors.SizeNWSE, Cursors.SizeNS, Cursors.SizeNESW, Cursors.SizeWE
		};

		static private readonly string DEFAULT_FILE = "DefaultFormProperties.xml";
		static private Properties _defaultProps = new Properties();
		/// <summary>
		/// Runs once before first use. It reads the defaults file if it exists, and otherwise
		/// writes the built-in defaults to create it. Any exception is swallowed, which leaves the
		/// built-in values, and an opened stream is flushed and closed in every case.
		/// </summary>
		static DockableForm()
		{
			IServiceRegistry serviceReg = ServiceRegistry.GetInstance();
			IFileServiceFactory fileServiceFactory = (IFileServiceFactory)serviceReg.GetService(typeof(IFileServiceFactory));
			if (fileServiceFactory != null)
			{
				IFileService fileService = fileServiceFactory.CreateUserFileService(_defaultProps);
				if (fileService != null)
				{
					Stream stream = null;
					try
					{
						if (fileService.FileExists(DEFAULT_FILE))
						{
							stream = fileService.GetInputStream(DEFAULT_FILE);
							Properties temp = (Properties)XmlFacade.Parse(stream);
							if (temp != null)
							{
								_defaultProps = temp;
							}
						}
						else
						{
							stream = fileService.GetOutputStream(DEFAULT_FILE);
							XmlFacade.Format(_defaultProps, stream);
						}
					}
					catch (System.Exception) {}
					finally
					{
						if (stream != null)
						{
							stream.Flush();
							stream.Close();
							stream = null;
						}
					}
				}
			}
		}
		internal static Properties DefaultProperties
		{
			get
			{
				return _defaultProps;
			}
		}
		//-----------------------------------------------------------
		
		internal class Properties : ServiceProperties
		{
			public Size BorderSize = new Size(8, 8);
			public Size TitleLabelOffsets = new Size(1, 10);
			public Size TitleButtonSize = new Size(16, 16);
			public Size MinimumFormSize = new Size(320, 240);
			public int SplitterSize = 4;
		}

		//-----------------------------------------------------------

		private bool _resizeV = true;
		private bool _resizeH = true;
		private int _mx, _my;
		private bool _md;
		private Dir _dir;
		private bool _visible;
		private Size _viewSize;
		private Point _viewLocation;

		private TitlePanel _titlePanel;

		public abstract bool Active
		{
			set;
		}

		public DockableForm() : base()
		{
			// Setting TransparencyKey equal to BackColor makes uncovered background transparent; a
			// subclass that changes BackColor afterward no longer gets that effect.
			BackColor = TransparencyKey = Color.AntiqueWhite;
			FormBorderStyle = FormBorderStyle.None;
		}
		public TitlePanel TitlePanel
		{
			get
			{
				return _titlePanel;
			}
			set
			{
				// Handlers move from the old panel's title to the new one, so title drags always
				// move the form to which the panel is currently attached.
				if (_titlePanel != value)
				{
					if (_titlePanel != null)
					{
						_titlePanel.Title.MouseMove -= new MouseEventHandler(OnTitleMouseMove);
						_titlePanel.Title.MouseDown -= new MouseEventHandler(OnTitleMouseDown);
						_titlePanel.Title.MouseUp -= new MouseEventHandler(OnTitleMouseUp);
					}

					_titlePanel = value;
					
					if (_titlePanel != null)
					{
						_titlePanel.Title.MouseMove += new MouseEventHandler(OnTitleMouseMove);
						_titlePanel.Title.MouseDown += new MouseEventHandler(OnTitleMouseDown);
						_titlePanel.Title.MouseUp += new MouseEventHandler(OnTitleMouseUp);
					}
				}
			}
		}
		public bool HorResizable
		{
			get
			{
				return _resizeH;
			}
			set
			{
				_resizeH = value;
			}
		}
		public bool VertResizable
		{
			get
			{
				return _resizeV;
			}
			set
			{
				_resizeV = value;
			}
		}
		public bool ViewVisible
		{
			get
			{
				return _visible;
			}
			set
			{
				_visible = Visible = value;
			}
		}
		public virtual Size ViewSize
		{
			get
			{
				return _viewSize;
			}
			set
			{
				_viewSize = value;
				if (Visible)
				{
					ClientSize = value;
				}
			}
		}
		public virtual Point ViewLocation
		{
			get
			{
				return _viewLocation;
			}
			set
			{
				// Negative coordinates are rejected, and the previous location is kept.
				if (value.X >= 0 && value.Y >= 0)
				{
					_viewLocation = value;
					if (Visible)
					{
						Location = value;
					}
				}
			}
		}
		private void StoreClientSize()
		{
			if (!ClientSize.IsEmpty)
			{
				_viewSize = ClientSize;
			}
		}
		private void RestoreClientSize()
		{
			ClientSize = _viewSize;
		}
		protected override void OnSizeChanged(EventArgs e)
		{
			// Size is remembered only while the view is meant to be visible, and StoreClientSize
			// skips an empty client size.
			if (_visible)
			{
				StoreClientSize();
				Invalidate(false);
			}
		}
		protected override void OnLocationChanged(EventArgs args)
		{
			if (Visible && Location.X >= 0 && Location.Y >= 0)
			{
				_viewLocation = Location;
			}
			base.OnLocationChanged(args);
		}
		protected override void OnVisibleChanged(EventArgs e)
		{
			if (Visible)
			{
				// Reapplies the remembered size and location, because the ViewSize and
				// ViewLocation setters leave a hidden form untouched.
				RestoreClientSize();
				Location = _viewLocation;
				Invalidate();
			}
			base.OnVisibleChanged(e);
		}
		protected override void OnActivated(EventArgs args)
		{
			Active = true;
			base.OnActivated(args);
		}
		protected override void OnDeactivate(EventArgs args)
		{
			Active = false;
			base.OnDeactivate(args);
		}
		protected override void OnPaintBackground(PaintEventArgs pea)
		{
			base.OnPaintBackground (pea);
			// Draws a raised 3D frame along the form's outer edge in place of the removed system
			// border.
			ControlPaint.DrawBorder3D (pea.Graphics, 0, 0, Width + 1, Height + 1, Border3DStyle.Raised);
		}
		protected override void OnMouseLeave(EventArgs args)
		{
			_dir = Dir.None;
			Cursor = Cursors.Default;
			base.OnMouseLeave(args);
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				_mx = e.X;
				_my = e.Y;
				_md = true;
			}
			base.OnMouseDown(e);
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			_md = false;
			base.OnMouseUp(e);
		}
		protected override void OnMouseMove(MouseEventArgs args)
		{
			if (_md)
			{
				int left;
				int top;
				int width;
				int height;
				
				// Deltas are in client coordinates. When the left or top edge moves, the form
				// moves with the pointer, so the grab point is reset. For example, grabbed at x=3
				// and moved to x=8 gives dx=5: Left grows by 5, Width shrinks by 5, the pointer is
				// again at client x=3, and _mx goes back to 3. Right and bottom edges keep the
				// form origin, so the new position becomes the grab point.
				int dxMouse = args.X - _mx;
				int dyMouse = args.Y - _my;
				
				_mx = args.X;
				_my = args.Y;
				
				switch (_dir)
				{
					case Dir.NW:
						left = Left + dxMouse;
						width = Width - dxMouse;
						
						top = Top + dyMouse;
						height = Height - dyMouse;

						Bounds = new Rectangle(left, top, width, height);
						
						_mx -= dxMouse;
						_my -= dyMouse;
						break;

					case Dir.N:
						left = Left;
						width = Width;
						
						top = Top + dyMouse;
						height = Height - dyMouse;

						Bounds = new Rectangle(left, top, width, height);

						_my -= dyMouse;
						break;
					
					case Dir.NE:
						left = Left;
						width = Width + dxMouse;
						
						top = Top + dyMouse;
						height = Height - dyMouse;
						
						Bounds = new Rectangle(left, top, width, height);
						
						_my -= dyMouse;
						break;
					
					case Dir.E:
						Width += dxMouse;
						break;
					
					case Dir.SE:
						left = Left;
						width = Width + dxMouse;
						
						top = Top;
						height = Height + dyMouse;

						Bounds = new Rectangle(left, top, width, height);
						break;
					
					case Dir.S:
						Height += dyMouse;
						break;

					case Dir.SW:
						left = Left + dxMouse;
						width = Width - dxMouse;
						
						top = Top;
						height = Height + dyMouse;
						
						Bounds = new Rectangle(left, top, width, height);
					
						_mx -= dxMouse;
						break;
					
					case Dir.W:
						left = Left + dxMouse;
						width = Width - dxMouse;
						
						top = Top;
						height = Height;

						Bounds = new Rectangle(left, top, width, height);

						_mx -= dxMouse;
						break;
				}
			}
			else
			{
				// Hit test against BorderSize, 8 by 8 by default. With Width 320, a pointer at
				// mid-height and x=315 gives 320-315=5, which is within 8, so the direction is E.
				// The top and bottom bands are checked first, so corners take precedence over
				// sides.
				if (args.Y <= _defaultProps.BorderSize.Height)
				{
					if (args.X <= _defaultProps.BorderSize.Width)
					{
						_dir = Dir.NW;
					}
					else if (Width - args.X <= _defaultProps.BorderSize.Width)
					{
						_dir = Dir.NE;
					}
					else
					{
						_dir = Dir.N;
					}
				}
				else if (Height - args.Y <= _defaultProps.BorderSize.Height)
				{
					if (args.X <= _defaultProps.BorderSize.Width)
					{
						_dir = Dir.SW;
					}
					else if (Width - args.X <= _defaultProps.BorderSize.Width)
					{
						_dir = Dir.SE;
					}
					else
					{
						_dir = Dir.S;
					}
				}
				else if (args.X <= _defaultProps.BorderSize.Width)
				{
					_dir = Dir.W;
				}
				else if (Width - args.X <= _defaultProps.BorderSize.Width)
				{
					_dir = Dir.E;
				}
				else
				{
					_dir = Dir.None;
				}
				
				// Directions blocked by the resize flags are narrowed: a corner becomes the side
				// it still allows, and a blocked edge becomes None.
				if (!VertResizable)
				{
					switch (_dir)
					{
						case Dir.N:
						case Dir.S:
							_dir = Dir.None;
							break;
						
						case Dir.NW:
						case Dir.SW:
							_dir = Dir.W;
							break;
						
						case Dir.NE:
						case Dir.SE:
							_dir = Dir.E;
							break;
					}
				}

				if (!HorResizable)
				{
					switch (_dir)
					{
						case Dir.E:
						case Dir.W:
							_dir = Dir.None;
							break;
						
						case Dir.NW:
						case Dir.NE:
							_dir = Dir.N;
							break;
						
						case Dir.SE:
						case Dir.SW:
							_dir = Dir.S;
							break;
					}
				}
			}

			// While the button is pressed, _dir keeps the direction chosen before the press, so
			// the cursor stays the same throughout the drag.
			Cursor = CURSORS[(int)_dir];

			base.OnMouseMove (args);
		}
		private void OnTitleMouseDown(object source, MouseEventArgs args)
		{
			// Ignored while a border resize is in progress, because both drags share _md, _mx and
			// _my.
			if (args.Button == MouseButtons.Left && !_md)
			{
				Cursor = Cursors.Hand;		

				_md = true;
				_mx = args.X;
				_my = args.Y;
			}
		}
	
		private void OnTitleMouseUp(object source, MouseEventArgs args)
		{
			if (args.Button == MouseButtons.Left)
			{
				_md = false;
				Cursor = Cursors.Default;		
			}
		}
		private void OnTitleMouseMove(object source, MouseEventArgs args)
		{
			if (_md)
			{
				// The grab point is not updated. The title moves with the form, so the pointer
				// stays at the same title coordinates and each delta is measured from where the
				// button was pressed.
				int dxMouse = args.X - _mx;
				int dyMouse = args.Y - _my;
			
				Location = new Point (Left + dxMouse, Top + dyMouse);
			}
		}
	}

}
