/*
 * Base for drawable, selectable shapes held in a parent frame. It stores position, rotation, pen,
 * brush and shadow offset, while subclasses supply geometry through GetPath, ClipBounds and
 * SelectBounds. AppendTransform chains the parent transforms with this shape's grid-aligned
 * position, rotation by -Phi and InnerOffset, and ToShapeCoord, ToPageCoord and Intersects build
 * on that matrix. Draw paints the shadow and fill, the design overlay, the foreground, the border
 * and the selection marks. Each step pushes the shape transform onto the graphics and then
 * restores the saved matrix.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using Drareno.Drawing;
using Drareno.Drawing.Design;
using Drareno.Services.Design;


namespace Drareno.Shapes
{
	[DefaultProperty ("Shapes"), TypeConverter (typeof (ExpandableObjectConverter))]
	public abstract class DShape: IShape
	{
		/// <summary>
		/// A shared zero-length array returned by AliasElements, so the default has no alias
		/// children and allocates nothing per call.
		/// </summary>
		private static readonly DShape[] EMPTY = new DShape[0];
		//Alias:
		private string _key;   
		//Transform
		private float _phi;
		protected float _x;
		protected float _y;
		//Drawing
		protected float _offset;
		protected Pen _pen;
		protected Brush _brush;


		#region Shape abstracts and statics

		protected abstract RectangleF ClipBounds {get;}
		protected abstract RectangleF[] SelectBounds {get;}
		public abstract bool IsInside (float x, float y, SelectionArgument arg);
		public abstract IShape Copy();

		/// <summary>
		/// Snaps val to the nearest multiple of gridSize, and a size of 0 or less leaves it
		/// unchanged. Example: 13 on grid 5 gives Math.Round(2.6)=3, so 15. Math.Round rounds
		/// halves to even, so 12.5 gives 10.
		/// </summary>
		protected static void ToGrid(ref float val, float gridSize)
		{
			if (gridSize>0)
				val = (float) Math.Round(val/gridSize)*gridSize;
		}

		protected static void ToGrid(ref float x, ref float y, float gridSize)
		{
			if (gridSize>0)
			{
				x = (float) Math.Round(x/gridSize)*gridSize;
				y = (float) Math.Round(y/gridSize)*gridSize;
			}
		}
		#endregion


		#region Protected members

		protected IFrame _parent = null;
		private bool _movable = true;
		private bool _selectable = true;
		private SelectionState _selectState = SelectionState.None;
		/// <summary>
		/// The base SetEditMode stores mode%2. A value of 0 makes EditableObject return the shape
		/// itself.
		/// </summary>
		protected int _editMode = 0;
		/// <summary>
		/// Created by CreateWrapper on the first EditableObject read in a non-zero edit mode, then
		/// reused until Dispose clears it.
		/// </summary>
		private object _wrapper = null;

		#endregion


		#region Constructors

		public DShape()
		{
		}

		public DShape(float x, float y) 
		{
			_x = x;
			_y = y;
		}

		public DShape(float x, float y, float phi) 
		{
			_x = x;
			_y = y;
			// Goes through the Phi setter so that CanRotate and angle normalisation apply.
			Phi = phi;
		}

		/// <summary>
		/// Copies geometry, drawing and movability settings only, so a copy starts without parent,
		/// key, selection, edit mode or wrapper. Pen and brush references are shared, not cloned.
		/// </summary>
		public DShape(DShape s)
		{
			_x=s._x;
			_y=s._y;
			_phi=s._phi;
			_pen = s._pen;
			_brush = s._brush;
			_offset=s._offset;
			_movable =s._movable;
			_selectable = s._selectable;
		}
		#endregion

		#region Public members

		[Browsable (false)]
		public IFrame Parent {get {return _parent;} set { _parent=value; OnParentChanged();}}

		/// <summary>
		/// Walks up the parents. A shape with no parent is the root only if it implements IPage
		/// itself, and otherwise this is null.
		/// </summary>
		[Browsable (false)]
		public IPage Root {get {return _parent==null ? this as IPage : _parent.Root;}}

		/// <summary>
		/// The class name minus its first character; DShape would give "Shape".
		/// </summary>
		[Browsable (false)]
		public virtual string TypeName {get {return GetType().Name.Substring(1);}}

		//Transform properties
		[Category ("Geometry")]
		public virtual float X {get {return _x;} set {_x=value;} }

		[Category ("Geometry")]
		public virtual float Y {get {return _y;} set {_y=value;} }

		/// <summary>
		/// The assignment is ignored when CanRotate is false. Otherwise the value is normalised by
		/// RectF.NormAngle before OnPhiChanged runs.
		/// </summary>
		[Category ("Geometry")]
		public float Phi {get {return _phi;} set { if (CanRotate) {_phi=RectF.NormAngle(value); OnPhiChanged();}}}

		protected virtual bool CanRotate {get {return true;}}
		protected virtual bool CanResize {get {return true;}}
		protected virtual bool HasBorder {get {return _pen != null;}}
		protected virtual bool IsForeground {get {return false;}}

		//Drawing properties		
		[Category ("Drawing"), TypeConverter (typeof (PenConverter)), Editor (typeof(PenEditor), typeof(UITypeEditor))]
		public Pen Pen {get {return _pen;} set {_pen=value;}}

		/// <summary>
		/// Half the pen width, which is how far the stroke reaches outside the path. It is 0 with
		/// no pen, with a width under 0.01, or with inset alignment, where the stroke lies inside.
		/// </summary>
		protected float PenWidth {get {return (_pen==null || _pen.Width<0.01f || _pen.Alignment==PenAlignment.Inset) ? 0 : PenContainer.GetPenWidth(_pen)/2;}}

		[Category ("Drawing"), TypeConverter (typeof (BrushConverter)), Editor (typeof(BrushEditor), typeof(UITypeEditor))]
		public Brush Brush {get {return _brush;} set {_brush=value;}}

		/// <summary>
		/// Negative values are clamped to 0.
		/// </summary>
		[Category ("Drawing")]
		public float ShadowOffset {get {return _offset;} set {_offset=Math.Max(value,0);}}

		[Browsable (false)]
		public int DrawOrder {get {return _parent!=null ? _parent.Shapes.IndexOf(this) : -1;} 
								set {
										if (_parent!=null)
										{
											IShapeCollection shapes = _parent.Shapes;
											int i = Math.Max(Math.Min(value, shapes.Count-1),0);
											shapes.Remove(this);
											shapes.Insert(i, this);
										}
									}
		}
		[Browsable (false)]
		public bool Movable {get {return _movable;} set {_movable=value;}}
		[Browsable (false)]
		public bool Selectable {get {return _selectable;} 
			                    // Making a shape unselectable also clears its selection and edit
			                    // mode.
			                    set {_selectable=value; if (!_selectable) {_selectState = SelectionState.None; _editMode = 0;}}}
		[Browsable (false)]
		public SelectionState SelectionState {get {return _selectState;} 
										  // The assignment is ignored when the shape is not
										  // selectable or the value is unchanged. Going to None
										  // also resets the edit mode to 0.
										  set {if (_selectable && _selectState!=value) 
										  		{_selectState=value; if (_selectState == SelectionState.None) {_editMode = 0;}}}}
		[Browsable (false)]
		public int EditMode {get {return _editMode;} set {SetEditMode(value);}}

		[Browsable (false)]
		public virtual string EditModeDescriptor {get {return _editMode==0 ? TypeName : "Design";}}
		[Browsable (false)]
		public virtual object EditableObject 
                            {get  
								{return _editMode==0 ? this : (_wrapper=_wrapper != null ? _wrapper : CreateWrapper());}
                            }

		/// <summary>
		/// The base bounds are a zero-size rectangle at the position. The setter takes only X and Y
		/// and ignores width and height.
		/// </summary>
		[Browsable (false)]
		public virtual RectangleF Bounds {get {return new RectangleF(_x, _y,0,0);}
										  set {_x = value.X; _y = value.Y;}}

		[Browsable (false)]
		public virtual PointF InnerOffset {get {return new PointF(0,0);}}
		[Browsable (false)]
		public virtual PointF CenterOffset {get {return new PointF(0,0);}}

		#endregion

		#region Protected members

		protected GridInfo PageGridInfo {get {IPage p = Root;  return p!=null ? p.GridInfo : null;}}
		protected float PositionsGridSize {get {GridInfo gi = PageGridInfo; return gi!=null ? gi.PositionsGridSize : 0f;}}
		protected float SizesGridSize {get {GridInfo gi = PageGridInfo; return gi!=null ? gi.SizesGridSize : 0f;}}
		/// <summary>
		/// Converts the position to page coordinates through the parent, snaps it and converts it
		/// back, so snapping follows the page grid under rotated or offset parents. Without a grid
		/// or a parent, the raw position is returned.
		/// </summary>
		protected PointF AlignedPosition {get 
											{
												float x = _x, y = _y;
												float gridSize = PositionsGridSize;
												if (gridSize>0 && _parent!=null)
												{
													_parent.ToPageCoord(ref x, ref y);
													ToGrid(ref x, ref y, gridSize);
													_parent.ToShapeCoord(ref x, ref y);
												}
												return new PointF(x, y);}}

		#endregion

		#region Public methods

		public virtual void UpdateState() {}

		public virtual void ClearSelectionState() {_selectState = SelectionState.None;}

		public virtual void Execute(IDialogViewer viewer) {}

		protected virtual object CreateWrapper() {return new ShapeWrapper(this);}

		#endregion

		#region Protected methods
		/// <summary>
		/// Keeps only the parity, so 2 gives 0 and 3 gives 1.
		/// </summary>
		protected virtual void SetEditMode (int mode) {_editMode = mode%2;}

		protected virtual void OnPhiChanged() {}
		protected virtual void OnParentChanged() {}

		/// <summary>
		/// Applies position and rotation to g and returns the previous matrix. Every caller here
		/// assigns that matrix back to g.Transform after drawing.
		/// </summary>
		protected Matrix Transform (IGraphics g)
		{
			Matrix mTrans = g.Transform;
			PointF p = AlignedPosition;
			g.TranslateTransform(p.X, p.Y);
			g.RotateTransform(-_phi);
			return mTrans;
		}

		protected Matrix GetTransform()
		{
			Matrix mt = new Matrix();
			AppendTransform(mt);
			return mt;
		}

		/// <summary>
		/// Parents are appended first, and Matrix methods prepend by default, so points pass
		/// through this shape's own transform before its parents'. An IContainerPage parent can
		/// insert a per-child transform between the two.
		/// </summary>
		public void AppendTransform(Matrix m)
		{
			if (_parent!=null) 
			{
				_parent.AppendTransform(m);
				IContainerPage cp = _parent as IContainerPage;
				if (cp != null)
					cp.AppendTransform(this, m);
			}
			PointF p = AlignedPosition;
			m.Translate(p.X, p.Y);
			m.Rotate(-_phi);
			PointF po = InnerOffset;
			m.Translate(po.X, po.Y);
		}
	
		/// <summary>
		/// Inverse of ToPageCoord: it builds the same full matrix and inverts it.
		/// </summary>
		public void ToShapeCoord(ref float x, ref float y)
		{
			PointF[] pt = new PointF[] {new PointF(x, y)};
			Matrix mInv = GetTransform();
			mInv.Invert();
			mInv.TransformPoints(pt);
			x = pt[0].X;
			y = pt[0].Y;
		}

		public void ToPageCoord(ref float x, ref float y)
		{
			PointF[] pt = new PointF[] {new PointF(x, y)};
			Matrix m = GetTransform();
			m.TransformPoints(pt);
			x = pt[0].X;
			y = pt[0].Y;
		}

		/// <summary>
		/// Maps the four corners of each selection rectangle to page coordinates and tests the
		/// axis-aligned box around them, stopping at the first hit. A 10 by 10 rectangle rotated 45
		/// degrees gives a box about 14.1 wide. The transformed boxes are written back into the
		/// array returned by SelectBounds.
		/// </summary>
		public bool Intersects(RectangleF rect)
		{
			bool b = false;
			Matrix m = GetTransform();
			RectangleF[] rs = SelectBounds;
			for (int i=0; i<rs.Length && !b; i++)
			{
				RectangleF r = rs[i];
				float rx = r.X;
				float ry = r.Y;
				float rxmax = rx+r.Width;
				float rymax = ry+r.Height;
				PointF[] pf = new PointF[]{new PointF(rx, ry), new PointF(rx, rymax), new PointF(rxmax, rymax), new PointF(rxmax, ry)};
				m.TransformPoints(pf);
				rx = Math.Min(pf[0].X, Math.Min(pf[1].X, Math.Min(pf[2].X, pf[3].X)));
				ry = Math.Min(pf[0].Y, Math.Min(pf[1].Y, Math.Min(pf[2].Y, pf[3].Y)));
				rxmax = Math.Max(pf[0].X, Math.Max(pf[1].X, Math.Max(pf[2].X, pf[3].X)));
				rymax = Math.Max(pf[0].Y, Math.Max(pf[1].Y, Math.Max(pf[2].Y, pf[3].Y)));
				rs[i] = new RectangleF(rx, ry, rxmax-rx, rymax-ry);
				b = rect.IntersectsWith(rs[i]);
			}

			return b;
		}

		/// <summary>
		/// dx and dy are page-space deltas. The position is converted to page coordinates, shifted
		/// and converted back, so the shape moves by the same visible amount under any parent
		/// rotation.
		/// </summary>
		public virtual void Move(float dx, float dy)
		{
			if (Movable)
			{
				float x = _x, y = _y;
				if (_parent!=null)  //convert this point to previous coordinate system
				{
					_parent.ToPageCoord(ref x, ref y);
					x+=dx; y+=dy;
					_parent.ToShapeCoord(ref x, ref y);
				}
				else
				{
					x+=dx; y+=dy;
				}
				_x = x;
				_y = y;
			}
		}

		public virtual void Resize(float dx, float dy, SelectionArgument arg) {}

		public virtual void SwitchTo(int index) {}

		/// <summary>
		/// Replaces the position with its grid-snapped value. Without a grid or a parent, this
		/// leaves the position unchanged.
		/// </summary>
		public virtual void AlignToGrid()
		{
			PointF p = AlignedPosition;
			_x=p.X; _y=p.Y;
		}

		public virtual void AlignToGrid(bool children)	{AlignToGrid();}

		#endregion

		#region Rendering

		public void Draw(IGraphics g) {Draw(g, null);}

		public virtual void Draw(IGraphics g, object context) 
		{
			DrawBackground(g, context);

			DrawContext dc = context as DrawContext;
			// In design mode, outlines ClipBounds and writes AliasId at its corner in shape
			// coordinates. The scaled font is disposed only when ScaleFont returned a different
			// object.
			if (dc != null && dc.GetBool("Design.DesignMode"))
			{
				Matrix mTrans = Transform(g);
				RectangleF rt = ClipBounds;
				g.DrawRectangle(dc.GetPen("Design.ClipPen"), rt.X, rt.Y, rt.Width , rt.Height);
				Font f = dc.GetFont("Design.TextFont");
				Font f1 = FontInfo.ScaleFont(g, f);
				g.DrawString(AliasId, f1, dc.GetBrush("Design.TextBrush"), rt.X, rt.Y);
				if (f != f1)
					f1.Dispose();
				g.Transform = mTrans;
			}

			DrawForeground(g, context);
			DrawBorder(g, context);

			// Selection marks are drawn last, in shape coordinates, and only for selectable
			// shapes.
			if (_selectable && SelectionState!=SelectionState.None)
			{
				Matrix mTrans = Transform(g);
				DrawSelected(g, context);
			    g.Transform = mTrans;
			}
			
		}


		/// <summary>
		/// The shadow is drawn before the fill so the fill covers it. With a shadow offset and no
		/// brush, the fill falls back to white so the shape hides its own shadow.
		/// </summary>
		protected virtual void DrawBackground (IGraphics g,object dc)
		{
			GraphicsPath gp = GetPath();
			if (gp!=null)
			{
				Brush b = GetFillBrush(Drareno.Util.Math.GreaterEps(_offset));
				if (b != null)
				{
					DrawShadow(g, dc, gp); 
					Matrix mTrans = Transform(g);
					g.FillPath (b, gp, IsForeground);
					g.Transform =mTrans;
				}
				gp.Dispose();
			}
		}

		protected void DrawShadow(IGraphics g, object dc, GraphicsPath path)	{DrawShadow (g, dc, path, 0, _phi);}

		protected void DrawShadow(IGraphics g, object dc, GraphicsPath path, float rot)	{DrawShadow (g, dc, path, rot, _phi);}

		protected void DrawShadow(IGraphics g, object dc, GraphicsPath path, float rot, float phi)
		{
			DrawContext c = dc as DrawContext;
			if (c != null && Drareno.Util.Math.GreaterEps(_offset))
			{
				Brush b = c.GetBrush("Shadow.Brush");
				if (b != null)
				{
					Matrix oldTRans = g.Transform;
					float[] mrr = oldTRans.Elements;
					// Reads the current rotation from the graphics matrix so the shadow keeps its
					// page direction whatever the shape or parent rotation. Example: offset 4,
					// direction -45, no rotation gives x≈2.83 and y≈-2.83. Since y is subtracted,
					// that is a shift of (+2.83, +2.83).
					double alpha = Math.Atan2(mrr[1], mrr[0])*Drareno.Util.Math.RAD2DEG;       //rotation in page cosystem
					double direction = Drareno.Util.Math.NormAngle(c.GetFloat("Shadow.Direction", -45));
					
					float x = (float) (_offset * Drareno.Util.Math.CosD(direction + alpha));
					float y = (float) (_offset * Drareno.Util.Math.SinD(direction + alpha));
					PointF p = AlignedPosition;
					g.TranslateTransform(p.X + x, p.Y - y);
					// With rot 0 this matches the -_phi rotation used by Transform, and rot lets
					// callers add a rotation.
					g.RotateTransform(rot-phi);
					if (HasBorder)
					{
						// The clone keeps the pen's width and style but strokes with the shadow
						// brush. Cloning leaves the shape's own pen untouched.
						Pen gw =  (Pen) this._pen.Clone();
						gw.Brush = b;
						g.DrawPath(gw, path);
						gw.Dispose();
					}
					// The fill shadow appears only when the shape has a real fill brush, not the
					// white fallback.
					if (GetFillBrush(false) != null)
						g.FillPath(b, path, true);
					g.Transform = oldTRans;
				}
			}
		}

        protected virtual void DrawForeground(IGraphics g, object dc)  {}

		protected virtual void DrawBorder(IGraphics g,object dc)
		{
			if (HasBorder)
			{
				GraphicsPath gp = GetPath();
				if (gp!=null)
				{
					// The border is drawn after the foreground, so it stays on top of the fill and
					// the foreground.
					Matrix mTrans = Transform(g);
					g.DrawPath(_pen, gp);
					g.Transform =mTrans;
					gp.Dispose();
				}
			}
		}

		protected virtual void DrawSelected(IGraphics g, object dc) {}

		protected virtual GraphicsPath GetPath () {return null;}
        /// <summary>
        /// Returns the shape's brush, or white when useDefault is set and there is no brush, and
        /// otherwise null.
        /// </summary>
        protected virtual Brush GetFillBrush(bool useDefault) {return _brush!=null ? _brush : (useDefault ?  Brushes.White : null);}

		#endregion Rendering

		public override string ToString() { return AliasId;}

		
		#region IAlias members

		[Category("Alias")]
		public virtual string AliasId {get {return TypeName;}}

	    [Category("Alias")]
		public virtual string AliasKey {get { return _key; } set { _key = value; } }

		[Category("Alias"), Editor (typeof (CollectionEditor), typeof(UITypeEditor))]
		public virtual ICollection AliasElements {get {return EMPTY;}}

		#endregion

		#region IDisposable members
		/// <summary>
		/// Removes itself from the parent's list before dropping the reference, so the parent no
		/// longer holds or draws it.
		/// </summary>
		public virtual void Dispose()
		{
			if (_parent!=null)
			{
				_parent.Shapes.Remove(this);
				_parent = null;
			}
			_key=null;
			_pen=null;
			_brush=null;
			_wrapper = null;
		}
		#endregion

		#region IComparable members
		/// <summary>
		/// Compares by draw order, so shapes without a parent rank -1 and sort first.
		/// </summary>
		public int CompareTo(object obj)
		{
			IShape s = obj as IShape;
			return DrawOrder.CompareTo(s.DrawOrder);
		}
		#endregion
	}

}
