/*
 * Defines a panel with a title label and a body, and a section that can sit docked inside a
 * SplitSection or float in its own LeafSectionForm. The title buttons and the Hidden and Docked
 * setters go through OnClickHide and DoDocking. These move the section between the parent and the
 * floating form, save and restore its dock padding, and then ask the parent to update. Title drags
 * are forwarded to the parent, and SectionProps captures and reapplies the section's state.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Drareno.Forms
{
	public abstract class TitlePanel : Panel
	{
		public abstract TitleLabel Title
		{
			get;
		}
		public abstract Control Body
		{
			get;
		}
	}

	public class LeafSection : TitlePanel, Section
	{		
		private SplitSection _parent;

		private TitleLabel _title;
		private Control _body;
	
		private LeafSectionForm _form;
		
		private Rectangle _padding;

		private Icon _icon;

		public LeafSection(SplitSection parent, Control body, string title, Icon icon)
		{
			_parent = parent;
			_icon = icon;

			_title = new TitleLabel();
			_title.Text = title;

			_title.Dockable = true;
			_title.MaximizeBox = true;
			_title.MinimizeBox = true;
			_title.Hideable = true;

			_title.Name = "TitlePanel";

			_body = body;
			_body.Dock = DockStyle.Fill;
			
			// Only the body is added here; Init rebuilds the controls with the title as well.
			Controls.Add (_body);

			// The floating form is created hidden and its handle is forced now, so the form exists
			// before the section is first undocked.
			_form = new LeafSectionForm(this);
			_form.ViewVisible = false;
	
			IntPtr handle = _form.Handle;
			
			_title.ClickHide += new EventHandler(OnClickHide);
			_title.ClickDock += new EventHandler(OnClickDock);
			_title.ClickMaximize += new EventHandler(OnClickMaximize);
			_title.ClickMinimize += new EventHandler(OnClickMinimize);

			_title.MouseDown += new MouseEventHandler(OnTitleMouseDown);
			_title.MouseMove += new MouseEventHandler(OnTitleMouseMove);
			_title.MouseUp += new MouseEventHandler(OnTitleMouseUp);
		
			Name = body.Name + "_LF";
		}
		public Icon Icon
		{
			get
			{
				return _icon;
			}
		}
		public override Control Body
		{
			get
			{
				return _body;
			}
		}
		public override TitleLabel Title
		{
			get
			{
				return _title;
			}
		}

		public bool Hidden
		{
			get
			{
				return Title.Hidden;
			}
			set
			{
				// The flag is written to the title first, and then OnClickHide applies it to
				// whichever container currently shows the section.
				Title.Hidden = value;
				OnClickHide (null, null);
			}
		}
		public bool Docked
		{
			get
			{
				return Title.Docked;
			}
			set
			{
				Title.Docked = value;
				OnClickDock (null, null);
			}
		}
		public bool MaximizeBox
		{
			get
			{
				return Title.MaximizeBox;
			}
			set
			{
				Title.MaximizeBox = value;
			}
		}
		public bool MinimizeBox
		{
			get
			{
				return Title.MinimizeBox;
			}
			set
			{
				Title.MinimizeBox = value;
			}
		}
		public bool EnableDocking
		{
			get
			{
				return Title.EnableDocking;
			}
			set
			{
				Title.EnableDocking = value;
			}
		}
		public bool HorResizable
		{
			get
			{
				return _form.HorResizable;
			}
			set
			{
				_form.HorResizable = value;
			}
		}
		public bool VertResizable
		{
			get
			{
				return _form.VertResizable;
			}
			set
			{
				_form.VertResizable = value;
			}
		}
		public bool VisibleInParent
		{
			get
			{
				return !Hidden && Docked;
			}
		}
		public Point FormLocation
		{
			set
			{
				_form.ViewLocation = value;
			}
		}
		public bool Active
		{
			get
			{
				return _title.Active;
			}
		}


		DockPaddingEdges Section.DockPadding
		{
			get { return DockPadding; }
		}
		bool Section.Visible
		{
			get { return Visible; }
			set { Visible = value; }
		}
		Size Section.ClientSize
		{
			get { return ClientSize; }
			set { ClientSize = value; }
		}

		public SectionProps SectionProps
		{
			get
			{
				LeafSectionProps props = new LeafSectionProps();
				
				props.Docked = _title.Docked;
				props.Dockable = _title.Dockable;
				props.Hidden = _title.Hidden;
				props.Hideable = _title.Hideable;
				
				props.ActiveTitleColor = _title.ActiveTitleColor;
				props.InactiveTitleColor = _title.InactiveTitleColor;
				
				props.HorResizable = _form.HorResizable;
				props.VertResizable = _form.VertResizable;
			
				props.FormState = _form.WindowState;
				// FormBounds records the remembered floating geometry rather than the form's live
				// bounds, so it holds a value even while the section is docked.
				props.FormBounds = new Rectangle (_form.ViewLocation, _form.ViewSize);
				
				return props;
			}
			set
			{
				LeafSectionProps props = value as LeafSectionProps;

				if (props != null)
				{
					_title.ActiveTitleColor = props.ActiveTitleColor;
					_title.InactiveTitleColor = props.InactiveTitleColor;
				
					_title.Dockable = props.Dockable;
					_title.Hideable = props.Hideable;
				
					// Form state and bounds are set before Docked and Hidden, so undocking places
					// the form at the restored location and hiding then acts on the right
					// container.
					_form.WindowState = props.FormState;
					_form.ViewLocation = props.FormBounds.Location;
					_form.ViewSize = props.FormBounds.Size;
				
					_form.HorResizable = props.HorResizable;
					_form.VertResizable = props.VertResizable;
				
					Docked = props.Docked;
					Hidden = props.Hidden;
				}
			}
		}

		protected override void OnEnter(EventArgs e)
		{
			_title.Active = true;
		}
		protected override void OnLeave(EventArgs e)
		{
			_title.Active = false;
		}
		public void UpdateSize (SizeF s)
		{
			if (Dock != DockStyle.Fill)
			{
				Size size = ClientSize;

				if (Dock == DockStyle.Left || Dock == DockStyle.Right)
				{
					// Only the extent across the docked edge changes, and positive sizes are
					// rounded half up: 120.5 becomes 121, and 120.4 becomes 120.
					size.Width = (int)(s.Width + 0.5);
				}
				if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
				{
					size.Height = (int)(s.Height + 0.5);
				}

				ClientSize = size;
			}
		}
		public void Init()
		{
			Controls.Clear();
		
			_body.Dock = DockStyle.Fill;
			Controls.Add (_body);
			Controls.Add (Title);
		}
		private void OnClickHide(object sender, EventArgs e)
		{
			if (Docked)
			{
				Visible = !Hidden;
			}
			else
			{
				_form.ViewVisible = !Hidden;
			}

			if (_parent != null)
			{
				_parent.UpdateChildren();
				_parent.UpdateHidden();
				_parent.Verify();
			}
		}
		private void OnClickDock(object sender, EventArgs e)
		{
			Point loc = _form.ViewLocation;
			// A location of (0,0) is treated as never placed. The form then opens over the
			// section's current screen position, offset 3 pixels up and left.
			if (loc.X == 0 && loc.Y == 0 && _parent != null)
			{
				loc = _parent.PointToScreen(Location);
				
				loc.X -= 3;
				loc.Y -= 3;
			}
			DoDocking(loc);
		}
		internal void Undock(Point loc)
		{
			Title.Docked = false;
			DoDocking(loc);
		}
		private void DoDocking(Point loc)
		{
			if (_parent == null)
			{
				return;
			}

			if (!Docked)
			{
				_parent.Controls.Remove (this);
				
				// A floating form that has never been sized gets the section's size plus 6 pixels
				// in each direction.
				if (_form.ViewSize.Width == 0 || _form.ViewSize.Height == 0)
				{
					_form.ViewSize = new Size (Width + 6, Height + 6);
				}
				
				// store padding...
				_padding = new Rectangle (DockPadding.Left, DockPadding.Right, DockPadding.Top, DockPadding.Bottom);

				// set padding...
				DockPadding.All = 0;
				Dock = DockStyle.Fill;

				_form.InsertLeaf = true;
				_form.ViewLocation = loc;
				_form.ViewVisible = true;
			}
			else
			{
				// Hides the floating form and takes the section out of its panel before the
				// padding is restored and the parent updates its children.
				_form.ViewVisible = false;
				_form.InsertLeaf = false;

				// restore padding
				DockPadding.Left = _padding.X;
				// The padding rectangle's fields hold edges rather than geometry: X is Left, Y is
				// Right, Width is Top and Height is Bottom, matching how they were saved on
				// undocking.
				DockPadding.Right = _padding.Y;
				DockPadding.Top = _padding.Width;
				DockPadding.Bottom = _padding.Height;

				_parent.UpdateChildren();
			}
			_parent.UpdateHidden ();
			_parent.Verify();
		}
		private void OnClickMaximize(object sender, EventArgs e)
		{
			// Maximize toggles and Minimize act only on the floating form, so while the section is
			// docked both buttons do nothing.
			if (!Docked)
			{
				if (_form.WindowState == FormWindowState.Maximized)
				{
					_form.WindowState = FormWindowState.Normal;
				}
				else
				{
					_form.WindowState = FormWindowState.Maximized;
				}
			}
		}
		private void OnClickMinimize(object sender, EventArgs e)
		{
			if (!Docked)
			{
				_form.WindowState = FormWindowState.Minimized;
			}
		}
		private void OnTitleMouseDown (object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				if (_parent != null)
				{
					_parent.StartDragging (this);
				}
			}
		}
		private void OnTitleMouseMove (object sender, MouseEventArgs e)
		{
			if (_parent != null)
			{
				// Passes a screen point, so the parent works in one coordinate space whether the
				// section is docked or floating.
				_parent.Drag (PointToScreen (new Point (e.X, e.Y)));
			}
		}
		private void OnTitleMouseUp (object sender, MouseEventArgs e)
		{
			if (_parent != null)
			{
				_parent.StopDragging();
			}
		}
		public override string ToString()
		{
			return "[" + Title.Text + "]";
		}
	}
}
