/*
 * Mirrors a shape hierarchy as a tree of selection nodes. Each node wraps one shape, and the
 * constructor builds child nodes for a frame's shapes and for a container page's non-null pages.
 * Selection state is stored on the shapes themselves and read or written through State. Selecting
 * clears the whole tree from Root, marks the chosen shapes active, then refreshes the shapes and
 * notifies the diagram's observers. Hit-testing walks children in list order and lets the deepest
 * match win. Add, Insert, ToFront and ToBack keep a node's child list and its frame's Shapes
 * collection in the same order, with index 0 as the front.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using Drareno.Shapes;
using Drareno.Drawing;

namespace Drareno.PageDesign.View
{
	//------------------------------------------------------------
	// SelectionNode
	//
	
	[TypeConverter(typeof(ExpandableObjectConverter))]
	internal class SelectionNode : IDisposable, IComparable
	{

		//----------------------------------------------------------
		// Constructors
		//

		internal SelectionNode() : this(null, (IShape)null)
		{
		}

		/// <summary>
		/// Passing a null parent makes the new node a tree root.
		/// </summary>
		public SelectionNode(DiagramPage diagram, IShape shp) : this(diagram, (SelectionNode)null, shp)
		{
		}

		private SelectionNode(DiagramPage diagram, SelectionNode p, IShape shp)
		{
			_diagram = diagram;
			_parent = p;
			Init(shp);
		}

		/// <summary>
		/// Builds the subtree recursively: every child shares this node's diagram and gets this
		/// node as parent. A frame's shapes are added first, then the pages of a container page.
		/// </summary>
		private void Init(IShape shp)
		{
			_shape = shp;
			_elements = new ArrayList();
			IFrame frame = _shape as IFrame;
			if ((frame != null) && (frame.Shapes.Count > 0))
			{
				foreach (IShape ss in frame.Shapes)
				{
					SelectionNode n = new SelectionNode(_diagram, this, ss);
					_elements.Add(n);
				}
			}

			// Make sure that Pages are in the selection list
			IContainerPage cpage = _shape as IContainerPage;
			if (cpage != null)
			{
				IPage[] pages = cpage.PageArray;
				for (int i = 0; i < pages.Length; i++)
				{
					IPage page = pages[i];
					// Null page slots are skipped, so the child count can be lower than the page
					// array's length.
					if (page != null)
					{
						SelectionNode n = new SelectionNode(_diagram, this, page);
						_elements.Add(n);
					}
				}
			}

		}


		//----------------------------------------------------------
		// IDisposable implementation
		//

		public void Dispose()
		{
			// Walks backwards because each child's Dispose removes that child from this list,
			// which keeps the remaining indices valid.
			for (int i = _elements.Count-1; i >= 0; i--)
			{
				((SelectionNode)_elements[i]).Dispose();
			}
			_elements.Clear();
			_elements = null;
			if (_parent != null)
			{
				_parent._elements.Remove(this);
			}
			_parent = null;
			_shape = null;
		}


		//----------------------------------------------------------
		// Public methods
		//

		public IShape Shape
		{
			// A node built without a shape falls back to the static DUMMY point, so State,
			// DrawOrder and Selectable still work on it; all such nodes share that one shape and
			// its state.
			get { return _shape != null ? _shape : DUMMY; }
		}

		public DiagramPage Diagram
		{
			get { return _diagram; }
		}
		
		/// <summary>
		/// True for any node with no child nodes, whether or not it has a parent.
		/// </summary>
		public bool IsChild
		{
			get { return _elements.Count == 0; }
		}
		
		public bool IsFrame
		{
			get { return _shape is IFrame; }
		}
		
		public bool IsPoint
		{
			get { return _shape is IPoint; }
		}
		
		public ICollection Elements
		{
			get { return _elements; }
		}

		public int DrawOrder
		{
			get { return Shape.DrawOrder; }
			set
			{
				Shape.DrawOrder = value;
				if (_parent != null)
				{
					_parent._elements.Remove(this);
					// Clamps the new draw order to a valid index after this node is removed from
					// its parent. For example, with four siblings before removal and DrawOrder 7,
					// pos is min(7, 3) = 3 (the end), and -2 gives 0. Only the node list is
					// reordered; the frame's Shapes collection is not.
					int pos = Math.Min(Math.Max(Shape.DrawOrder, 0), _parent._elements.Count);
					_parent._elements.Insert(pos, this);
				}
			}
		}

		public SelectionNode Parent
		{
			get { return _parent; }
		}
		
		public bool IsRoot
		{
			get { return _parent == null; }
		}

		public bool Selectable
		{
			// Selectable only when this shape and the shape of every ancestor up to the root are
			// selectable.
			get { return Shape.Selectable ? (_parent != null ? _parent.Selectable : true) : false; }
		}
		
		public SelectionNode FirstSelected
		{
			get
			{
				SelectionNode n = null;
				// Pre-order search that returns this node when it is active and does not look
				// below an active node; otherwise it returns the first active descendant, or null.
				if (State == SelectionState.Active)
				{
					n = this;
				}
				else
				{
					foreach (SelectionNode node in _elements)
					{
						n = node.FirstSelected;
						if (n != null)
						{
							break;
						}
					}
				}
				return n;
			}
		}
		
		public SelectionNode TargetNode
		{
			get
			{
				SelectionNode n = null;
				// Same search as FirstSelected, except that an active root is never returned.
				if ((State == SelectionState.Active) && (Parent != null))
				{
					n = this;
				}
				else
				{
					foreach (SelectionNode node in _elements)
					{
						n = node.TargetNode;
						if (n != null)
						{
							break;
						}
					}
				}
				return n;
			}
		}

		public SelectionNode SelectionRoot
		{
			get
			{
				SelectionNode n = FirstSelected;
				// Null when nothing is selected or when the first selected node is the root.
				return n != null ? n.Parent : null;
			}
		}
		
		public SelectionNode Root
		{
			get { return _parent == null ? this : _parent.Root; }
		}
		
		public SelectionState State
		{
			get { return Shape.SelectionState; }
			set { Shape.SelectionState = value; }
		}
		
		private SelectionNode StartPosition
		{
			get
			{
				// Returns the parent for an active non-root node, otherwise this node.
				return (_parent != null && State == SelectionState.Active) ? _parent : this;
			}
		}

		internal ArrayList SelectedNodes
		{
			get
			{
				ArrayList al = new ArrayList();
				SearchSelectedNodes(al);
				return al;
			}
		}
		
		internal ArrayList SelectedShapes
		{
			get
			{
				ArrayList al = new ArrayList();
				SearchSelectedShapes(al);
				return al;
			}
		}
		
		
		
		private void SearchSelectedNodes(ArrayList selected)
		{
			// Excludes the top of the tree, found by walking up through Root, and keeps descending
			// below active nodes, so nested active nodes are all collected in pre-order.
			if ((State == SelectionState.Active) && (Root != this))
			{
				selected.Add(this);
			}
			foreach (SelectionNode node in _elements)
			{
				node.SearchSelectedNodes(selected);
			}
		}

		private void SearchSelectedShapes(ArrayList selected)
		{
			if ((State == SelectionState.Active) && (Root != this))
			{
				selected.Add(this.Shape);
			}
			foreach (SelectionNode node in _elements)
			{
				node.SearchSelectedShapes(selected);
			}
		}
		
		
		internal SelectionNode Add(IShape shp)
		{
			SelectionNode node = null;
			// Works only on frame nodes and returns null otherwise. The new node is marked active,
			// but other selections are not cleared.
			IFrame f = _shape as IFrame;
			if (f != null)
			{
				if (!f.Shapes.Contains(shp))
				{
					f.Shapes.Add(shp);
				}
				shp.SelectionState = SelectionState.Active;
				node = new SelectionNode(_diagram, this, shp);
				_elements.Add(node);
			}
			return node;
		}
		
		internal SelectionNode Insert(IShape shp)
		{
			SelectionNode node = null;
			IFrame f = _shape as IFrame;
			if (f != null)
			{
				if (!f.Shapes.Contains(shp))
				{
					// Same as Add but puts the shape and the node at index 0, the front.
					f.Shapes.Insert(0, shp);
				}
				shp.SelectionState = SelectionState.Active;
				node = new SelectionNode(_diagram, this, shp);
				_elements.Insert(0, node);
			}
			return node;
		}
		
		private bool Remove(SelectionNode node)
		{
			// Expects this node's shape to be a frame. Succeeds only if the shape is gone from the
			// frame and the node was a direct child. Clearing node._parent stops the node's later
			// Dispose from removing it from this list a second time.
			IFrame f = _shape as IFrame;
			f.Shapes.Remove(node.Shape);
			bool ret = (f.Shapes.Contains(node.Shape) == false && _elements.Contains(node));
			if (ret)
			{
				_elements.Remove(node);
				node._parent = null;
			}
			return ret;
		}


		internal DeletedEntry Delete()
		{
			DeletedEntry de = new DeletedEntry(this);
			// Only active direct children are deleted. The loop runs backwards because Remove
			// shrinks the list, and inserting at 0 keeps de.Shapes in the original order: active
			// children at 0 and 2 give [c0, c2].
			for (int i = _elements.Count-1; i >= 0; i--)
			{
				SelectionNode n = _elements[i] as SelectionNode;
				if (n.State == SelectionState.Active)
				{
					if (Remove(n))
					{
						de.Shapes.Insert(0, n.Shape);
						n.Dispose();
					}
				}
			}
			return de;
		}
		
		internal void Clear()
		{
			// Sets every descendant to None before this node.
			foreach (SelectionNode sn in _elements)
			{
				sn.Clear();
			}
			
			State = SelectionState.None;
		}
		
		internal void ClearSelection(bool ctrl)
		{
			ArrayList selected = null;
			// With ctrl, the active siblings (this node included, if active) are remembered, the
			// whole tree is cleared, and then they are reactivated. A ctrl multi-selection
			// therefore stays within one parent.
			if (_parent != null && ctrl)
			{
				selected = new ArrayList();
				foreach (SelectionNode node in _parent.Elements)
				{
					if (node.State == SelectionState.Active)
					{
						selected.Add(node);
					}
				}
			}
			
			Root.Clear();
			if (selected != null)
			{
				foreach (SelectionNode node in selected)
				{
					node.State = SelectionState.Active;
				}
			}
		}
		
		internal void Select(bool ctrl)
		{
			Select(ctrl, false);
		}
		
		internal void Select(bool ctrl, bool edit)
		{
			// The edit mode is read before the clear and written back afterwards, raised by one
			// when edit is set: mode 0 with edit becomes 1.
			int eMode = Shape.EditMode; // Save the original edit mode
			ClearSelection(ctrl);
			Shape.SelectionState = SelectionState.Active;
			Shape.EditMode = eMode + (edit ? 1 : 0);
			Root.UpdateShapes();
			_diagram.NotifyObservers(this, false);
		}

		internal void Unselect(bool ctrl)
		{
			ClearSelection(ctrl);
			// With ctrl, the other active siblings stay selected and only this node drops to None.
			Shape.SelectionState = SelectionState.None;
			Root.UpdateShapes();
			_diagram.NotifyObservers(this, false);
		}

		private void UpdateShapes()
		{
			// Calls UpdateState on every descendant in pre-order, but not on the node it starts
			// from.
			foreach (SelectionNode node in Elements)
			{
				node.Shape.UpdateState();
				node.UpdateShapes();
			}
		}
		
		internal SelectionNode GetUnselectedNodeAtPos(float mx, float my)
		{
			SelectionNode n = null;
			if (Selectable)
			{
				// Same walk as GetNodeAtPos, but an active shape is never returned, and IsInside
				// gets no selection argument. A point inside an active shape still searches that
				// shape's children.
				bool inside = Shape.IsInside(mx, my, null);
				bool inClip = false;
				if (inside && Shape.SelectionState != SelectionState.Active)
				{
					n = this;
				}
				else
				{
					IFrame f = _shape as IFrame;
					// An unclipped frame can have children outside its own bounds, so its children
					// are searched even when the point misses the frame.
					inClip = (f != null && f.Clip == false);
				}
				if (inside || inClip)
				{
					foreach (SelectionNode node in _elements)
					{
						SelectionNode n2 = node.GetUnselectedNodeAtPos(mx, my);
						if (n2 != null)
						{
							n = n2;
							break;
						}
					}
				}
			}
			return n;
		}

		/// <summary>
		/// Returns the deepest selectable node under the point. A parent that contains the point is
		/// kept only if none of its children matches, and the first child in list order that
		/// matches wins.
		/// </summary>
		internal SelectionNode GetNodeAtPos(float mx, float my, SelectionArgument args)
		{
			SelectionNode n = null;
			if (Selectable)
			{
				bool inside = Shape.IsInside(mx, my, args);
				bool inClip = false;
				if (inside)
				{
					n = this;
				}
				else
				{
					IFrame f = _shape as IFrame;
					inClip = (f != null && f.Clip == false);
				}
				if (inside || inClip)
				{
					foreach (SelectionNode node in _elements)
					{
						SelectionNode n2 = node.GetNodeAtPos(mx, my, args);
						if (n2 != null)
						{
							n = n2;
							break;
						}
					}
				}
			}
			return n;
		}
		
		// This method selects the node at the position given
		internal SelectionNode SelectAtPos(float mx, float my, SelectionArgument args)
		{
			SelectionNode n = GetNodeAtPos(mx, my, args);
			if (n != null)
			{
				// Shift selects the node exclusively and enters edit mode when the diagram is
				// active. Ctrl toggles the node but never adds the root. Otherwise the node is
				// selected exclusively. The hit node is returned even if it ends up unselected.
				if (KeysUtil.ShiftPressed)
				{
					n.Select(false, _diagram.Active);
				}
				else if (KeysUtil.CtrlPressed)
				{
					if (n.State == SelectionState.Active)
					{
						n.Unselect(true);
					}
					else if (n.Parent != null)
					{
						n.Select(true);
					}
				}
				else
				{
					n.Select(false);
				}
			}
			return n;
		}


		internal SelectionNode SelectInRect(System.Drawing.RectangleF rect)
		{
			// The node hit at the rectangle's top-left corner is the container; only its direct
			// children are tested against the rectangle.
			SelectionNode n = GetNodeAtPos(rect.X, rect.Y, null);
			bool ctrl = KeysUtil.CtrlPressed;
			ArrayList selected = new ArrayList();
			if (ctrl)
			{
				// With ctrl, children that are already active are kept. A child that is both
				// active and intersecting is listed twice, which only sets it active twice.
				foreach (SelectionNode sn in n.Elements)
				{
					if (sn.State == SelectionState.Active)
					{
						selected.Add(sn);
					}
				}
			}
			foreach (SelectionNode sn in n.Elements)
			{
				if (sn.Shape.Intersects(rect))
				{
					selected.Add(sn);
				}
			}
			if (selected.Count > 0)
			{
				// Unlike Select, this path does not call UpdateShapes.
				Root.Clear();
				foreach (SelectionNode sn in selected)
				{
					sn.State = SelectionState.Active;
				}
				_diagram.NotifyObservers(this, false);
			}
			else
			{
				// When nothing intersects, the container itself is selected and may handle the
				// rectangle through ISelectionContainer. Observers are notified again only if it
				// reports that it handled it.
				if (n.State != SelectionState.Active)
				{
					n.Select(false);
				}
				ISelectionContainer sc = n.Shape as ISelectionContainer;
				if (sc != null && sc.HandleSelectInRect(rect))
				{
					_diagram.NotifyObservers(this, false);
				}
			}
			return n;
		}

		// Shift the current node to some other node (doesn't create a new node).
		// Note: IMPORTANT: We don't support offset/absolute coordinates here for Series-shapes.
		// These needs to be taken care of during serialization.
		internal void Shift(SelectionNode p, SelectionArgument arg)
		{
			if (p == null)
			{
				Console.WriteLine("SelectionNode.Shift: OOPS! parent is null!");
			}
			else
			{
				// The new parent needs to be Frame (if not, use its frame)
				if (!p.IsFrame)
				{
					p = p.Parent;
					if (p == null)
					{
						Console.WriteLine("SelectionNode.Shift: OOPS! *2* parent is null!");
						return;
					}
				}
				
				// Shifting a node into itself or one of its descendants is ignored.
				if (IsSelfOrAncestorOf(p))	// Ups, should not happen ;-)
				{
					Console.WriteLine("SelectionNode.Shift: OOPS! shift a node inside itself!!!!");
				}
				else if (p == _parent)
				{
					// Simple Z-order change; just change the indices & be done with it
					_parent._elements.Remove(this);
					_parent._elements.Insert(0, this);
					IFrame f = _parent.Shape as IFrame;
					f.Shapes.Remove(_shape);
					f.Shapes.Insert(0, _shape);
				}
				else
				{
					// Calculate angle and scale to move the node
					double phi = 0, scale = 1;
					if (_parent != null)
					{
						phi = Shapes.ShapeUtil.GetTotalPhi(_parent.Shape);
						scale = Shapes.ShapeUtil.GetTotalScale(_parent.Shape);
						_parent._elements.Remove(this);
					}
					_parent = p;
					_parent._elements.Insert(0, this);
					IShape newParent = _parent.Shape;
					// phi and scale become the old parent's total minus or divided by the new
					// parent's total. Old scale 2 and new scale 1 give scale 2, so the width
					// doubles in the new parent's units.
					phi -= Shapes.ShapeUtil.GetTotalPhi(newParent);
					scale /= Shapes.ShapeUtil.GetTotalScale(newParent);
					
					// For Series, we need to convert the inner offset to page coordinates.
					// Also, we assume that the pivot point must remain fixed, so this is what we
					// will be converting into coordinates relative to the new parent.
					PointF io = _shape.InnerOffset;
					// The pivot (the negated InnerOffset) goes from shape coordinates to page
					// coordinates, then into the new parent's coordinates. The new bounds origin
					// is the pivot minus the scaled CenterOffset.
					float x0 = -io.X, y0 = -io.Y;
					_shape.ToPageCoord(ref x0, ref y0);
					newParent.ToShapeCoord(ref x0, ref y0);
					IFrame f = newParent as IFrame;
					f.Shapes.Insert(0, _shape);

					// For Series, we also need to update the shape width/height since
					// those will scale relatively to the parent.
					
					RectangleF rect = _shape.Bounds;
					float w = (float)(rect.Width * scale);
					float h = (float)(rect.Height * scale);
					PointF co = _shape.CenterOffset;
					x0 -= (float)(co.X*scale);
					y0 -= (float)(co.Y*scale);

					_shape.Bounds = new RectangleF(x0, y0, w, h);
					_shape.Phi = _shape.Phi + (float)phi;
				}
				// Reached in every branch after the null checks, including the ignored self-shift.
				_diagram.Dirty = true;
			}
		}
		
		internal int GetChildIndex(SelectionNode n)
		{
			// Returns -1 when n is not a direct child.
			return _elements.IndexOf(n);
		}

		private bool IsSelfOrAncestorOf(SelectionNode n)
		{
			// Walks up from n, so this is true when n is this node or lies below it.
			for (; n != null; n = n._parent)
			{
				if (n == this)
				{
					return true;
				}
			}
			return false;
		}

		// Move node to the front
		internal void ToFront()
		{
			// Expects a parent whose shape is a frame; index 0 is the front in both lists.
			_parent._elements.Remove(this);
			_parent._elements.Insert(0, this);
			IFrame f = _parent.Shape as IFrame;
			f.Shapes.Remove(_shape);
			f.Shapes.Insert(0, _shape);
		}
		
		// Move node to the back
		internal void ToBack()
		{
			// Moves the node to the end of both lists, the back.
			_parent._elements.Remove(this);
			_parent._elements.Add(this);
			IFrame f = _parent.Shape as IFrame;
			f.Shapes.Remove(_shape);
			f.Shapes.Add(_shape);
		}

		public override string ToString()
		{
			return "[SelectionNode] " + ShapeUtil.GetShapeName(Shape);
		}

		public int CompareTo(object obj)
		{
			SelectionNode sn = obj as SelectionNode;
			// Orders nodes by draw order; obj must be a non-null SelectionNode.
			return Shape.DrawOrder.CompareTo(sn.Shape.DrawOrder);
		}

		//----------------------------------------------------------
		// Private variables
		//
		
		private static DShape DUMMY = new DPoint();
		private DiagramPage _diagram;
		private SelectionNode _parent;
		/// <summary>
		/// Child nodes; Add, Insert, ToFront and ToBack keep them in the same order as the frame's
		/// Shapes.
		/// </summary>
		private ArrayList _elements; 
		private IShape _shape;

	} // END class SelectionNode
}
