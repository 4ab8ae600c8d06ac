/*
 * Lays out two child sections side by side or stacked, with a Splitter between them, and keeps the
 * primary child's share as a proportion of the space. Property setters call Init, which docks the
 * children, builds a new splitter and refills the control list. UpdateSize then divides a size
 * between the children down the tree. Visibility changes climb to the root through UpdateHidden
 * and Verify. A LeafSection drag goes StartDragging, then Drag, then StopDragging; each call
 * passes up the parent chain until a split accepts it, and the static fields hold the one drag
 * state shared by every instance.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Drareno.Forms
{
	/// <summary>
	/// A vertical or horizontal split within a set of sections.
	/// Describes a pair of sub-sections and how they should be divided.
	/// </summary>
	public class SplitSection : Panel, Section
	{
		// Dragging:
		private static LeafSection _dragSrc    = null;                  // Which section is being dragged
		private static bool        _dragging   = false;                 // Is dragging in progress
		private static bool        _dragPrim   = false;                 // Is source the primary section
		private static Dir         _dragDir    = Dir.None;              // What direction the drag is heading in
		private static Point       _dragPos    = new Point();           // Mouse position where drag started
		private static Rectangle   _dragBnds   = new Rectangle();       // Bounds of this section for this dragging operation
		/// <summary>
		/// The reversible frame now on screen; drawing it again erases it, and a width of 0 means
		/// no frame is shown.
		/// </summary>
		private static Rectangle   _revFrame   = new Rectangle();       // Reverse frame
		/// <summary>
		/// Static, so each constructor call resets it from the defaults for every instance.
		/// </summary>
		private static int         _splitSize  = 0;                     // Size of splitter

		private SplitSection   _parent;         // Non-null when the parent is another split
		private Section        _prim;           // May be split or tabbed
		private Section        _second;         // May be split, tabbed or title
		private Splitter       _splitter;       // Horizontal or vertical?
		private SecAlign       _secAlign;       // Which side secondary is on
		private double         _primSize;       // [0..1] - proportion of parent space primary gets
		private bool           _vertical;       // Are divides vertical or horizontal?


		public SplitSection()
		{
			_splitSize   = DockableForm.DefaultProperties.SplitterSize;
			_parent      = null;
			_prim        = null;
			_second      = null;
			_splitter    = null;
			_secAlign    = SecAlign.Far;
			_primSize    = 0.5;
			_vertical    = false;

			Dock = DockStyle.Fill;
			Name = "splitSection";
		}


		public SplitSection(SplitSection parent)
			: this()
		{
			_parent = parent;
		}


		public Section Primary
		{
			get { return _prim; }
			// Init does nothing until both children are set, so the two children may be assigned
			// in either order.
			set { if (_prim != value) { _prim = value; Init(); } }
		}


		public Section Secondary
		{
			get { return _second; }
			set { if (_second != value) { _second = value; Init(); } }
		}


		public bool Vertical
		{
			get { return _vertical; }
			// Init re-docks the children on the new axis, and UpdateSize then divides the space
			// again.
			set { if (_vertical != value) { _vertical = value; Init(); UpdateSize(ClientSize); } }
		}


		public SecAlign SecondaryAlign
		{
			get { return _secAlign; }
			set { if (_secAlign != value) { _secAlign = value; Init(); UpdateSize(ClientSize); } }
		}


		public double PrimarySize
		{
			get { return _primSize; }

			set
			{
				// The value is clamped to [0.05, 0.95], so 0.99 becomes 0.95; a change of 0.01 or
				// less is ignored and causes no relayout.
				double size = Math.Min(Math.Max(value, 0.05), 0.95);
				if (Math.Abs(size - _primSize) > 0.01)
				{
					_primSize = size;
					UpdateSize(ClientSize);
					Invalidate();
				}
			}
		}


		#region Section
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

		public bool VisibleInParent
		{
			// Before both children exist the split reports itself as visible.
			get { return Initialized ? _prim.VisibleInParent || _second.VisibleInParent : true; }
		}

		public bool EnableDocking
		{
			set
			{
				if (Initialized)
				{
					_prim.EnableDocking   = value;
					_second.EnableDocking = value;
				}
			}
		}

		/// <summary>
		/// Counts visible sections through nested splits, where a nested split adds its own count
		/// and not itself: a primary split with two visible children plus a visible secondary gives
		/// 3.
		/// </summary>
		int VisibleChildren
		{
			get
			{
				int vis = 0;

				if (Initialized)
				{
					SplitSection s = _prim as SplitSection;
					if (s != null)
						vis += s.VisibleChildren;
					else if (_prim.VisibleInParent)
						vis += 1;

					s = _second as SplitSection;
					if (s != null)
						vis += s.VisibleChildren;
					else if (_second.VisibleInParent)
						vis += 1;
				}

				return vis;
			}
		}

		bool Initialized
		{
			get { return _prim != null && _second != null; }
		}

		DockStyle SecDockStyle
		{
			// Vertical means stacked, so the secondary goes to the top or bottom; otherwise it
			// goes to the left or right.
			get { return _vertical ? (_secAlign == SecAlign.Near ? DockStyle.Top : DockStyle.Bottom) : (_secAlign == SecAlign.Near ? DockStyle.Left : DockStyle.Right); }
		}


		public SectionProps SectionProps
		{
			get
			{
				SplitSectionProps sp = new SplitSectionProps();
				// Rounded to three decimals, so 0.33333 is stored as 0.333.
				sp.PrimarySize       = Math.Round(PrimarySize * 1000.0) / 1000.0;
				sp.SecondaryAlign    = SecondaryAlign;
				sp.Vertical          = Vertical;
				sp.Primary           = _prim.SectionProps;
				sp.Secondary         = _second.SectionProps;
				return sp;
			}

			set
			{
				SplitSectionProps sp = value as SplitSectionProps;
				if (sp != null)
				{
					// Children are restored first, then this split's own settings through the
					// setters, which run Init and UpdateSize; a value of any other type is
					// ignored.
					_prim.SectionProps   = sp.Primary;
					_second.SectionProps = sp.Secondary;

					PrimarySize          = sp.PrimarySize;
					SecondaryAlign       = sp.SecondaryAlign;
					Vertical             = sp.Vertical;
				}
			}
		}
		#endregion


		internal void Verify()
		{
			// Only the root acts: docking is turned off across the whole tree when exactly one
			// section is visible.
			if (_parent != null)
				_parent.Verify();
			else
				EnableDocking = VisibleChildren != 1;
		}


		public void UpdateSize(SizeF s)
		{
			// Do resizing in chain if anchored
			if (Dock != DockStyle.Fill)
			{
				// Only a split that isn't Fill-docked sizes itself, rounding to the nearest pixel,
				// so 100.6 becomes 101.
				int w = (int)(s.Width  + 0.5);
				int h = (int)(s.Height + 0.5);

				ClientSize = new Size(w, h);
			}

			if (!Initialized)
				return;

			// Proportion of the space given to the primary section
			double t = _prim.VisibleInParent ? (_second.VisibleInParent ? _primSize : 1.0) : 0.0;

			if (_vertical)
			{
				// Vertical Split: T/B spliced
				float i = (float)(s.Height * t);

				_prim.UpdateSize(new SizeF(s.Width, i));
				_second.UpdateSize(new SizeF(s.Width, s.Height - i));
			}
			else
			{
				// Horizontal Split: L/W spliced
				float i = (float)(s.Width * t);

				_prim.UpdateSize(new SizeF(i, s.Height));
				_second.UpdateSize(new SizeF(s.Width - i, s.Height));
			}
		}


		private void SetPrimDockPadding()
		{
			// Padding is cleared first, then set on the side that faces the splitter, so the
			// Fill-docked primary doesn't lie under it.
			_prim.DockPadding.All = 0;

			if (_prim.VisibleInParent && _second.VisibleInParent)
			{
				if (_vertical)
				{
					if (_secAlign == SecAlign.Near)
						_prim.DockPadding.Top = _splitSize - 1;
					else
						_prim.DockPadding.Bottom = _splitSize;
				}
				else
				{	
					if (_secAlign == SecAlign.Near)
						_prim.DockPadding.Left = _splitSize;
					else
						_prim.DockPadding.Right = _splitSize;
				}
			}
		}


		public void Init()
		{
			if (!Initialized)
				return;

			DockStyle dockStyle = SecDockStyle;

			// A new splitter is built on each call; the old one leaves the control list when
			// UpdateChildren clears it.
			_splitter           = new Splitter();
			// The splitter docks to the same edge as the secondary, so it lands between the two
			// children.
			_splitter.Dock      = dockStyle;
			_splitter.Size      = new Size(_splitSize - 1, _splitSize - 1);
			_splitter.SplitterMoved += new SplitterEventHandler(OnSplitterMoved);

			// A hidden leaf isn't docked and isn't added as a control; a nested split is always
			// docked and added.
			if (_prim.VisibleInParent || !(_prim is LeafSection))
				_prim.Dock = DockStyle.Fill;

			if (_second.VisibleInParent || !(_second is LeafSection))
				_second.Dock = _prim.VisibleInParent ? dockStyle : DockStyle.Fill;

			// Children are set up before the padding is applied and the control list is rebuilt.
			_prim.Init();
			_second.Init();
			SetPrimDockPadding();
			UpdateChildren();
		}


		internal void UpdateHidden()
		{
			// The docking, the splitter and this split's own visibility are worked out from the
			// two children's visibility, then the parent does the same and lays out again.
			if (_prim.VisibleInParent)
			{
				if (_second.VisibleInParent)
				{
					_prim.Dock   = DockStyle.Fill;
					_second.Dock = SecDockStyle;
					SetPrimDockPadding();
					_splitter.Visible = true;
				}
				else
				{
					_splitter.Visible = false;
					_prim.DockPadding.All = 0;
				}
				Visible = true;
			}
			else
			{
				if (_second.VisibleInParent)
				{
					Visible = true;
					_second.Dock = DockStyle.Fill;
					_splitter.Visible = false;
				}
				else
				{
					Visible = false;
				}
			}

			if (_parent != null)
			{
				_parent.UpdateHidden();
				_parent.UpdateSize(_parent.ClientSize);
			}
		}


		internal void UpdateChildren()
		{
			// WinForms docks controls from the end of the collection backwards, so the secondary
			// takes its edge first, the splitter sits beside it, and the Fill primary takes the
			// rest.
			Controls.Clear();
			Controls.Add(_splitter);
			_splitter.Visible = _prim.VisibleInParent && _second.VisibleInParent;

			if (_prim.VisibleInParent || !(_prim is LeafSection))
				Controls.Add((Control)_prim);

			if (_second.VisibleInParent || !(_second is LeafSection))
				Controls.Add((Control)_second);
		}


		private void OnSplitterMoved(object sender, SplitterEventArgs e)
		{
			Size c = ClientSize;
			Size s = _second.ClientSize;
			// The new share comes from the secondary's size: for a width of 400 and a secondary of
			// 100, a is 0.25 and PrimarySize becomes 0.75.
			double a = _vertical ? ((double)s.Height / (double)c.Height) : ((double)s.Width / (double)c.Width);

			PrimarySize = 1.0 - a;
		}


		private static int PointDiff(Point a, Point b)
		{
			// The larger of the X and Y distances; Drag uses it as a 6-pixel threshold.
			return Math.Max(Math.Abs(a.X - b.X), Math.Abs(a.Y - b.Y));
		}


		private bool IsDraggable()
		{
			if (Initialized && _dragSrc != null)
			{
				// Dragging is permitted if both child sections are visible,
				// or if the dragged section is undocked and at least one child section is visible.
				bool prim   = _prim.VisibleInParent;
				bool second = _second.VisibleInParent;

				if ((prim && second) || !(_dragSrc.Docked || (!prim && !second)))
					return true;
			}

			return false;
		}


		internal void StartDragging(LeafSection source)
		{
			// The source is kept in static state, then the request climbs until a split can accept
			// the drag.
			_dragSrc = source;
			StartDraggingRec(source);
		}


		private void StartDraggingRec(Section source)
		{
			// Dragging in progress
			if (IsDraggable())
			{
				if (!_dragging)
				{
					// Only the first split to accept records the drag, including whether the
					// request came from its primary child.
					_dragging     = true;
					_dragDir      = Dir.None;
					_dragPrim     = source == _prim;
					_dragPos      = MousePosition;
					// Screen coordinates, because MousePosition and the points passed to Drag are
					// screen positions.
					_dragBnds     = this.RectangleToScreen(new Rectangle(0, 0, Width, Height));
					this.Cursor   = Cursors.Hand;
				}
			}
			else
			{
				// Pass drag start on up to parent so parent can extend capabilities
				if (_parent != null)
					_parent.StartDraggingRec(this);
			}
		}


		internal void Drag(Point pt)
		{
			if (IsDraggable())
			{
				// Moves within 6 pixels of the start point are ignored.
				if (_dragging && PointDiff(_dragPos, pt) > 6)
				{
					int x = _dragBnds.X;
					int y = _dragBnds.Y;
					int w = _dragBnds.Width;
					int h = _dragBnds.Height;
					Rectangle frame = new Rectangle();

					_dragDir = Dir.None;

					// Inside
					if (pt.X >= x && pt.X <= x + w && pt.Y >= y && pt.Y <= y + h)
					{
						// Each edge band is a quarter of the size, and W and E are tested before N
						// and S, so corners go to the sides: for a width of 400, a point 50 pixels
						// in from the left gives Dir.W. The centre leaves Dir.None with an empty
						// frame, which erases the old one.
						int dockAreaX = w / 4;
						int dockAreaY = h / 4;
						int xr = x + w - dockAreaX;
						int yb = y + h - dockAreaY;

						if (pt.X < x + dockAreaX)
						{
							frame   = new Rectangle(x, y, dockAreaX, h);
							_dragDir = Dir.W;
						}
						else if (pt.X > xr)
						{
							frame    = new Rectangle(xr, y, dockAreaX, h);
							_dragDir = Dir.E;
						}
						else if (pt.Y < y + dockAreaY)
						{
							frame    = new Rectangle(x, y, w, dockAreaY);
							_dragDir = Dir.N;
						}
						else if (pt.Y > yb)
						{
							frame    = new Rectangle(x, yb, w, dockAreaY);
							_dragDir = Dir.S;
						}
					}
					else
					{
						// We are trying to tear it out to make a brand new dialog
						if (_dragSrc.Docked)
							frame   = new Rectangle(pt.X, pt.Y, _dragSrc.Width, _dragSrc.Height);

						_dragDir = Dir.Undock;
					}

					// The frame is redrawn only when it changes: the old one is drawn again to
					// erase it, then the new one is drawn.
					if (frame != _revFrame)
					{
						if (_revFrame.Width  > 0)
							DrawBox(_revFrame);

						_revFrame = frame;
						DrawBox(_revFrame);
					}
				}
			}
			else
			{
				// Pass on the drag operation to the parent so parent can extend capabilities
				if (_parent != null)
					_parent.Drag(pt);
			}
		}


		internal void StopDragging()
		{
			if (IsDraggable())
			{
				if (_dragging)
				{
					_dragging = false;
					this.Cursor = Cursors.Default;

					if (_revFrame.Width > 0)
					{
						DrawBox(_revFrame);
						_revFrame = new Rectangle();
					}

					// The old layout is saved so Init runs only when the drop changes it.
					bool vert = _vertical;
					SecAlign secAlign = _secAlign;

					switch (_dragDir)
					{
						// The source goes to the west: if it was the primary, the secondary moves
						// to the far side, leaving the primary on the left; if it was the
						// secondary, Near puts it on the left.
						case Dir.W:
							if (!_dragSrc.Title.Docked)
								_dragSrc.Docked = true;

							// The fields are set directly, not through the setters, so Init runs
							// once below and not once per property.
							_vertical = false;
							_secAlign = _dragPrim ? SecAlign.Far : SecAlign.Near;

							break;

						case Dir.E:
							if (!_dragSrc.Title.Docked)
								_dragSrc.Docked = true;

							_vertical = false;
							_secAlign = _dragPrim ? SecAlign.Near : SecAlign.Far;

							break;

						case Dir.N:
							if (!_dragSrc.Title.Docked)
								_dragSrc.Docked = true;

							_vertical = true;
							_secAlign = _dragPrim ? SecAlign.Far : SecAlign.Near;

							break;
						
						case Dir.S:
							if (!_dragSrc.Title.Docked)
								_dragSrc.Docked = true;

							_vertical = true;
							_secAlign = _dragPrim ? SecAlign.Near : SecAlign.Far;

							break;

						case Dir.Undock:
							// The source is undocked at the cursor only when its title is dockable
							// and it is docked now.
							if (_dragSrc.Title.Dockable && _dragSrc.Docked)
								_dragSrc.Undock(MousePosition);

							break;
					}

					if (vert != _vertical || secAlign != _secAlign)
					{
						Init();
						UpdateSize(ClientSize);
					}
				}
			}
			else
			{
				// Pass on the drag operation to the parent so parent can extend capabilities
				if (_parent != null)
					_parent.StopDragging();
			}
		}


		private void DrawBox(Rectangle r)
		{
			// Draws in screen coordinates with a frame that is undone by drawing it again,
			// choosing its colour to contrast with BackColor.
			ControlPaint.DrawReversibleFrame(_revFrame, BackColor, FrameStyle.Thick);
		}


		public override string ToString()
		{
			return "[" + Name + "]";
		}
	}
}
