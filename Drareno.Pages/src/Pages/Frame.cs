using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using Drareno.Collections;
using Drareno.Drawing;
using Drareno.Services;
using Drareno.Shapes;
using Drareno.Xml;

namespace Drareno.Pages
{
	/// <summary>
	/// Frame management object.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class Frame : DRect, IFrame, IPageRef
	{
		/// <summary>
		/// Creates a unique name for frame based upon shape count
		/// in the specified collection.
		/// </summary>
		/// <param name="collect"></param>
		/// <param name="shape"></param>
		/// <returns></returns>
		private static string CreateUniqueName(IShapeCollection collect, IShape shape)
		{
			// Tries TypeName_1, TypeName_2 and so on, and takes the first name no other frame in
			// the collection uses. Non-frame shapes and the shape itself are ignored. With frames
			// "Frame_1" and "Frame_3" present, the result is "Frame_2".
			string name = null;
			if (collect == null)
			{
				name = shape.TypeName + "_1";
			}
			else 
			{
				int i = 1;
				bool fFound = true;
				while (fFound)
				{
					name = shape.TypeName + "_" + i;
					++i;
					fFound = false;
					foreach (IShape node in collect)
					{
						IFrame node1 = (node as IFrame);
						if (node1 != null && node1 != shape && node1.Name == name)
						{
							fFound = true;
							break;
						}
					}
				}
			}
			return name;
		}

		private FrameShapeCollection _shapes;
		private string _name;
		private string _qdsName;
		private Spacing _spacing;
		private Padding _padding;
		private bool _clip;
		private bool _locked;
		private bool _disposed;
		private bool _grouped;
		private BorderMode _borderMode;
		private FullAlignedAttrib _attrib;

		private FrameEventHandler ai;
		private FrameEventHandler aj;

		public Frame()
		{
			Init(null);
		}

		public Frame(string name)
		{
			Init(name);
		}

		public Frame(string name, float x, float y, float w, float h, float phi) : base(x, y, w, h, phi)
		{
			Init(name);
		}

		public Frame(string name, RectF rect) : base(rect)
		{
			Init(name);
		}		

		private void Init(string name)
		{
			Name = name;
			_clip = false;
			_padding = new Padding();
			_spacing = new Spacing();
			_attrib = new FullAlignedAttrib();
			_borderMode = BorderMode.Outside;
			_shapes = new FrameShapeCollection(this);
			_shapes.Changed += new CollectionEvent(OnCollectionChanged);
		}

		public event FrameEventHandler Changed
		{
			add { ai += value; }
			remove { ai -= value; }
		}

		public event FrameEventHandler Disposed
		{
			add { aj += value; }
			remove { aj -= value; }
		}

		#region Basic implementation properties

		public override string AliasId
		{
			get { return Name; }
		}

		public override ICollection AliasElements
		{
			get { return _shapes; }
		}

		[System.ComponentModel.Browsable(false)]
		public bool IsDisposed
		{
			get { return _disposed; }
		}

		[System.ComponentModel.Browsable(false)]
		public bool Locked
		{
			// The lock state always lives on the root frame. A nested frame forwards both reads
			// and writes upward.
			get { return (_parent != null) ?_parent.Locked : _locked; }
			set
			{
				if (_parent != null)
				{
					_parent.Locked = value;
				}
				else if (value)
				{
					// Monitor.Exit throws SynchronizationLockException unless the calling thread
					// holds the lock, so each false must follow a true on the same thread.
					Monitor.Enter(this);
					_locked = true;
				}
				else
				{
					Monitor.Exit(this);
					_locked = false;
				}
			}
		}

		[System.ComponentModel.Category("Drawing")]
		public bool Clip
		{
			get { return _clip; }
			set { _clip = value; }
		}

		[System.ComponentModel.Category("Border")]
		public BorderMode BorderMode
		{
			get { return _borderMode; }
			set { _borderMode = value; }
		}

		#endregion

		#region IPageRef implementation

		[System.ComponentModel.Browsable(false)]
		public IPage Page
		{
			get { return Root; }
		}

		#endregion

		#region IFrame implementation

		/// <summary>
		/// Gets or sets the QDS-name for frame.
		/// </summary>
		[System.ComponentModel.Category("Referencing")]
		public String QdsName
		{
			get { return _qdsName; }
			set { _qdsName = value; }
		}

		/// <summary>
		/// Gets or sets the name of frame.
		/// </summary>
		[System.ComponentModel.Category("Referencing")]
		public String Name 
		{
			get { return _name; }
			set
			{
				lock (this)
				{
					// A null or empty name is replaced by a generated one. Setting the current
					// name again raises no event.
					if (value == null || value.Length < 1)
					{
						value = CreateUniqueName();
					}
					if (!value.Equals(_name))
					{
						if (VerifyName(value))
						{
							_name = value;
							FireFrameChangedEvent(FrameEventOpCode.NameChanged, this);
						}
						else
						{
							// An invalid or duplicate name leaves the previous name in place.
							Logger.LogWarning(this, "Name", "Ignoring invalid Frame Name: '" + value + "'");
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets the fully qualified name for this frame.
		/// </summary>
		[System.ComponentModel.Category("Referencing")]
		public virtual String FullName
		{
			get
			{
				// Builds the path from the root down, for example "/Page/Plot/Legend".
				String fullName = "/" + this.Name;
				return (_parent == null) ? fullName : _parent.FullName + fullName;
			}
		}

		/// <summary>
		/// Gets the collection of shapes contained within this Frame.
		/// </summary>
		[System.ComponentModel.Category("Elements")]
		public IShapeCollection Shapes
		{
			get { return _shapes; }
		}

		/// <summary>
		/// Gets the spacing properties for this frame.
		/// </summary>
		[System.ComponentModel.Category("Insets")]
		public Spacing Spacing
		{
			get	{ return _spacing; }
		}

		/// <summary>
		/// Gets the padding properties for this frame.
		/// </summary>
		[System.ComponentModel.Category("Insets")]
		public Padding Padding
		{
			get { return _padding; }
		}

		/// <summary>
		/// Gets the left bound location of the frame client region.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public float Left
		{
			get
			{
				float left, right, top, bottom;
				GetInnerBounds(out left, out right, out top, out bottom);
				// If the spacing exceeds the size, the inner left lies past the inner right. Min
				// and Max keep Left no greater than Right, and the widths below use Abs.
				return Math.Min(left, right);
			}
		}

		/// <summary>
		/// Gets the right bound location of the frame client region.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public float Right
		{
			get
			{
				float left, right, top, bottom;
				GetInnerBounds(out left, out right, out top, out bottom);
				return Math.Max(left, right);
			}
		}

		/// <summary>
		/// Gets the top bound location of the frame client region.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public float Top
		{
			get
			{
				float left, right, top, bottom;
				GetInnerBounds(out left, out right, out top, out bottom);
				return Math.Min(top, bottom);
			}
		}

		/// <summary>
		/// Gets the bottom bound location of the frame client region.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public float Bottom
		{
			get
			{
				float left, right, top, bottom;
				GetInnerBounds(out left, out right, out top, out bottom);
				return Math.Max(top, bottom);
			}
		}

		/// <summary>
		/// Gets the width of the frame client region.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public float ClientWidth
		{
			get
			{
				float left, right, top, bottom;
				GetInnerBounds(out left, out right, out top, out bottom);
				return Math.Abs(right - left);
			}
		}

		/// <summary>
		/// Gets the height of the frame client region.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public float ClientHeight
		{
			get
			{
				float left, right, top, bottom;
				GetInnerBounds(out left, out right, out top, out bottom);
				return Math.Abs(bottom - top);
			}
		}

		/// <summary>
		/// Gets the size of the frame client region.
		/// </summary>
		[System.ComponentModel.Category("Geometry")]
		public SizeF ClientSize
		{
			get 
			{
				float left, right, top, bottom;
				GetInnerBounds(out left, out right, out top, out bottom);
				return new SizeF(Math.Abs(right - left), Math.Abs(bottom - top));
			}
		}

		#endregion

		#region IShape implementation

		public override string TypeName 
		{
			get { return GetType().Name; }
		}

		[System.ComponentModel.Category("Drawing")]
		public Drareno.Drawing.IFullAlignable Attributes
		{
			get { return _attrib; }
			set { _attrib.Set(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public bool Grouped
		{
			get { return _grouped; }
			set { _grouped = value; }
		}

		#endregion

		/// <summary>
		/// Clears the selection state for this frame or group and
		/// all of its children.
		/// </summary>
		public override void ClearSelectionState()
		{
			base.ClearSelectionState();
			foreach(IShape shape in this.Shapes)
			{
				shape.ClearSelectionState();
			}
		}

		/// <summary>
		/// Creates an XML wrapper around this frame for XML
		/// serialization.
		/// </summary>
		/// <returns></returns>
		protected override object CreateWrapper()
		{
			return new FrameWrapper(this);
		}

		/// <summary>
		/// Gets the inner offset position.
		/// </summary>
		public override PointF InnerOffset
		{
			get { return new PointF(Spacing.Left, Spacing.Top); }
		}

		/// <summary>
		/// Gets the inner bounds of rect.
		/// </summary>
		/// <param name="left"></param>
		/// <param name="right"></param>
		/// <param name="top"></param>
		/// <param name="bottom"></param>
		private void GetInnerBounds(out float left, out float right, out float top, out float bottom)
		{
			PointF origin = AlignedPosition;
			SizeF size = AlignedSize;
			// For example, with width 100, Spacing.Left 10 and Spacing.Right 5, left is x + 10 and
			// right is x + 95, giving a client width of 85.
			left	= origin.X + Spacing.Left;
			right	= origin.X + size.Width - Spacing.Right;
			top		= origin.Y + Spacing.Top;
			bottom  = origin.Y + size.Height - Spacing.Bottom;
		}

		/// <summary>
		/// Creates a copy of this frame in a deep sense.
		/// </summary>
		/// <returns></returns>
		public override IShape Copy()
		{
			return (IShape)XmlFacade.Copy(this);
		}

		/// <summary>
		/// Aligns this frame with the nearest grid positions.
		/// </summary>
		/// <param name="children"></param>
		public override void AlignToGrid(bool children)
		{
			AlignToGrid();
			// Passing true down makes the whole subtree snap, not just direct children.
			if (children && _shapes.Count > 0)
			{
				foreach (IShape shape in _shapes)
				{
					shape.AlignToGrid(true);
				}
			}
		}

		protected virtual String CreateUniqueName()
		{
			IShapeCollection collect = (_parent != null) ? _parent.Shapes : null;
			return CreateUniqueName(collect, this);
		}

		protected virtual bool VerifyName(String name)
		{
			// Uniqueness is checked only among the parent's shapes, and only when there is a
			// parent.
			return ((name != null) && (name.Length >= 1) &&
				FramePath.IsFrameNameValid(name) &&
				((_parent == null) ? true : _parent.Shapes.IsUnique(name)));
		}

		public override void Dispose()
		{
			// Locking first holds the root's monitor during teardown, and it suppresses change
			// events, since FireFrameChangedEvent checks Locked. The matching unlock comes at the
			// end.
			Locked = true;
			// The Disposed event fires only once. A repeated call skips the teardown but still
			// runs base.Dispose and the lock pair.
			if(!_disposed)
			{
				_disposed = true;
				if (_shapes != null)
				{
					_shapes.Changed -= new CollectionEvent(OnCollectionChanged);
					_shapes.Dispose();
					_shapes = null;
				}
				_spacing = null;
				_padding = null;
				_attrib = null;
				if (aj != null)
				{
					aj(this, new FrameEventArgs(FrameEventOpCode.FrameDisposed, this));
				}
			}
			base.Dispose();
			Locked = false;
		}

		/// <summary>
		/// Called when child shape collection changes
		/// </summary>
		/// <param name="source"></param>
		/// <param name="args"></param>
		protected virtual void OnCollectionChanged(object source, CollectionEventArgs args)
		{
			FireFrameChangedEvent(FrameEventOpCode.FrameChanged, this);
		}

		/// <summary>
		/// Fires changed events for entire tree
		/// </summary>
		/// <param name="child"></param>
		protected void FireFrameChangedEvent(IFrame child)
		{
			FireFrameChangedEvent(FrameEventOpCode.FrameChanged, child);
		}

		/// <summary>
		/// Fires tag based changed event for entire tree.
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="child"></param>
		protected void FireFrameChangedEvent(FrameEventOpCode tag, IFrame child)
		{
			// Nothing fires while the root is locked. Otherwise the event climbs through every
			// parent that is a Frame, and the climb stops at a parent of another type.
			if (!Locked)
			{
				if (ai != null)
				{
					ai(this, new FrameEventArgs(tag, child));
				}

				Frame frame = _parent as Frame;
				if (frame != null)
				{
					frame.FireFrameChangedEvent(tag, child);
				}
			}
		}

		/// <summary>
		/// Manually Sync's a frame bounds.
		/// </summary>
		public void Sync()
		{
			// Unlike change events, this goes only to this frame's listeners and ignores Locked.
			lock (this)
			{
				if (ai != null)
				{
					ai(this, new FrameEventArgs(FrameEventOpCode.FrameSync, this));
				}
			}
		}

		/// <summary>
		/// Finds the specified frame path.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public virtual IFrame FindFrame(string name)
		{
			// An empty string means this frame, and a plain name means a direct child. "/Me/a/b"
			// matches only if Me is this frame's name, then resolves "a/b" below it. "a/b" looks
			// up child a and then b inside a.
			if (name == null)
			{
				return null;
			}
			if (name.Length < 1)
			{
				return this; // found ourselves
			}
			int s = name.IndexOf('/');
			if (s < 0)
			{
				return _shapes[name];
			}
			if (s == 0)
			{ 
				name = name.Substring(1);					// strip leading path slash
				s = name.IndexOf('/');						// ensure not embedded
				if (s < 0 && name == Name)					// is address to us?
				{
					return this;							// return this object
				}
				if (s >= 0 && name.Substring(0, s) == Name)	// is address to frame?
				{
					return FindFrame(name.Substring(s + 1));	// parse the path info
				}
				return null;								// ...wrong frame
			}
			// extract name from path
			IFrame frame1 = _shapes[name.Substring(0,s)];
			return (frame1 != null) ? frame1.FindFrame(name.Substring(s + 1)) : null;
		}

		/// <summary>
		/// Draws this shape.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="context"></param>
		public override void Draw(IGraphics g, object context)
		{
			// The matrix returned by Transform is put back as the last step.
			DrawContext dc = (context as DrawContext);
			DrawBackground(g, dc);

			// set frame's alignment for its shapes
			Matrix xform = Transform(g);

			// clip shapes to inner region
			Region save = null;
			Matrix matrix = g.Transform;

			// draw design elements
			bool fDesign = (dc != null && dc.GetBool("Design.DesignMode"));
			if (fDesign)
			{
				Pen pen = dc.GetPen("Design.ClipPen");
				RectangleF bounds = ClipBounds;
				g.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width, bounds.Height);
				Brush brush = dc.GetBrush("Design.TextBrush");
				Font font = dc.GetFont("Design.TextFont");
				Font scaled = FontInfo.ScaleFont(g, font);
				g.DrawString(AliasId, scaled, brush, 0, 0);
				// Only a font created by ScaleFont is disposed. The context's own font is left
				// alone.
				if (font != scaled)
				{
					scaled.Dispose();
				}
			}

			// scale and offset drawing space
			PointF pt = InnerOffset;
			// From here, (0, 0) is the top-left of the client region, so shapes are placed
			// relative to the spacing.
			g.TranslateTransform(pt.X, pt.Y);

			// clip to client region
			SizeF size = AlignedSize;
			if (_clip)
			{
				// The saved clip is taken after the translation and restored before the transform
				// is reset, so it is read back under the same transform.
				save = g.Clip;
				if (BorderMode == BorderMode.Inside)
				{
					SizeF sz = ClientSize;
					// Inner mode clips to the client region. The other modes clip to the whole
					// aligned rectangle, moved back by the inner offset.
					ClipForeground(g, 0, 0, sz.Width, sz.Height);
				}
				else
				{
					ClipForeground(g, -pt.X, -pt.Y, size.Width, size.Height);
				}
			}

			// draw inner shapes across client region
			DrawForeground(g, dc);
			DrawShapes(g, dc);

			// restore transform matrix
			if (save != null)
			{
				// The border and selection overlay are drawn after the clip is restored, so
				// clipping never cuts them.
				g.Clip = save;
			}
			g.Transform = matrix;

			// draw the border
			DrawBorder(g, dc);

			// draw selected overlay if suppported
			if (Selectable && SelectionState != SelectionState.None)
			{
				DrawSelected(g, context);
			}

			// restore parent matrix
			g.Transform = xform;
		}
		
		/// <summary>
		/// Draws the background of frame using current br.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="context"></param>
		protected override void DrawBackground(IGraphics g, object context)
		{
			// Inner mode fills only the client region. Every other mode fills the whole aligned
			// rectangle.
			if (BorderMode != BorderMode.Inside)
			{
				SizeF size = AlignedSize;
				DrawBackground(g, context, 0, 0, size.Width, size.Height);
			}
			else
			{
				SizeF size = ClientSize;
				DrawBackground(g, context, Spacing.Left, Spacing.Top, size.Width, size.Height);
			}
		}

		/// <summary>
		/// Draws shape content within parent.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="context"></param>
		protected virtual void DrawShapes(IGraphics g, object context)
		{
			_shapes.Draw(g, context);
		}

		/// <summary>
		/// Draws the frame border.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="context"></param>
		protected override void DrawBorder(IGraphics g, object context)
		{
			// The outer border is drawn in every mode except Inner and Drawing. The inner border
			// is drawn in every mode except Outer, so some modes draw both.
			if (BorderMode != BorderMode.Inside &&
				BorderMode != BorderMode.Drawing)
			{
				SizeF size = AlignedSize;
				DrawBorder(g, context, 0, 0, size.Width, size.Height);
			}
			if (BorderMode != BorderMode.Outside)
			{
				SizeF size = ClientSize;
				DrawBorder(g, context, Spacing.Left, Spacing.Top, size.Width, size.Height);
			}
		}

		/// <summary>
		/// Returns string representation of frame.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return AliasId;
		}
	}
}
