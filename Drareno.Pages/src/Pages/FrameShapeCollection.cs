#region Using directives

using Drareno.Collections;
using Drareno.Drawing;
using Drareno.Util;
using System;
using System.Collections;

#endregion

namespace Drareno.Pages
{
	/// <summary>
	/// The ShapeCollection organizes the shape of a plot frame. It is possible to add/remove shapes.
	/// It creates events to redraw the shapes.
	/// </summary>
	public class FrameShapeCollection : ListBase, IShapeCollection
	{
		/// <summary>
		/// Frame that shapes added here get as their Parent; it is null for the public constructor.
		/// </summary>
		private IFrame _parent;
		
		public FrameShapeCollection()
		{
			_parent = null;
		}
	  
		internal FrameShapeCollection(IFrame parent)
		{
			_parent = parent;
		}
		
		public void Dispose()
		{
			// Disposes every contained shape before emptying the list, so the collection owns its
			// shapes.
			foreach (IShape it in this) {
				it.Dispose();
			}
			Clear();
			_parent = null;
		}

		#region Properties

		/// <summary>
		/// Indexer which allows to access a shape, at a certain index.
		/// </summary>
		public IShape this[int index] {
			get { return _list[index] as IShape; }
			set {
				if (value != null) {
					lock(this) {
						_list[index] = value;
						FireChangedEvent(CollectionOpCode.ItemChanged, value);
					}
				}
			}
		}
		
		/// <summary>
		/// Gets a shape at position (x,y) from the collection.
		/// </summary>
		/// <param name="x">X-value</param>
		/// <param name="y">Y-value</param>
		/// <returns></returns>
		public IShape this[float x, float y] 
		{
			get { 
				int index = IndexOf(x, y);
				return (index >= 0) ? _list[index] as IShape : null;
			}
		}
		
		public IShape this[float x, float y, Type t] 
		{
			get { 
				foreach (IShape it in _list) {
					if (t.IsAssignableFrom(it.GetType())) {
						double dx = it.X - x;
						double dy = it.Y - y;
						if (!Drareno.Util.Math.GreaterDelta(System.Math.Sqrt(dx*dx + dy*dy))) {
							return it;
						}
					}
				}
				return null;
			}
		}
		
		
		/// <summary>
		/// Gets a shape from frame collection by its name. 
		/// If non-unique names are used, the first frame is returned.
		/// </summary>
		/// <param name="name">Name of the frame</param>
		/// <returns>Frame or null</returns>
		public IFrame this[string name] 
		{
			get {
				foreach (IShape it in _list) {
					IFrame frame = it as IFrame;
					if (frame != null && frame.Name == name) {
						return frame;
					}
				}
				return null;
			}
		}
		
		/// <summary>
		/// Checks a given name on its uniqueness in a shapes collection.
		/// </summary>
		/// <param name="name">Name</param>
		/// <returns>true: name if unique; false: otherwise</returns>
		public bool IsUnique(string name)
		{
			int i = 0;
			foreach (IShape it in _list) {
				IFrame frame = it as IFrame;
				if (frame != null && frame.Name == name) {
					i++;
				}
			}
			return i <= 1;
		}
		
		#endregion
		
		#region Members
		
		private void SetParent(IShape child)
		{
			// A shape belongs to only one collection: it is taken out of its previous parent
			// first. If that parent shares this collection, the shape leaves this list too before
			// being re-added.
			if (child.Parent != null && child.Parent.Shapes.Contains(child)) {
				child.Parent.Shapes.Remove(child);
			}
			child.Parent = _parent;
		}
		private void CheckName(IShape shape)
		{
			IFrame frame = shape as IFrame;
			if (frame != null) {
				// A frame whose name is no longer unique after the add loses its name, set to
				// null, rather than causing the add to fail.
				if (!IsUnique(frame.Name)) {
					frame.Name = null;
				}
			}
		}
		
		/// <summary>
		/// Appends a shape at the end of the collection. 
		/// It automatically resets it parent attribute to
		/// the containing plot.
		/// </summary>
		/// <param name="child"></param>
		public virtual int Add(IShape child)
		{
			int ret = -1;
			// Pages are never taken in as shapes; duplicates and null return -1.
			if (child != null && !(child is IPage) && !_list.Contains(child)) {
				lock (this) {
					SetParent(child);
					ret = _list.Add(child);
					CheckName(child);
					FireChangedEvent(CollectionOpCode.ItemAdded, child);
				}
			}
			return ret;
		}
		
		public void Insert(int index, IShape child)
		{
			// Unlike Add, an existing entry is moved: it is removed first, then inserted. When the
			// shape already sat before the index, the index now points one place further back.
			if (!(child is IPage) && child != null) {
				lock (this) {
					SetParent(child);
					_list.Remove(child);
					_list.Insert(index, child);
				    CheckName(child);
					FireChangedEvent(CollectionOpCode.ItemAdded, child);
				}
			}
		}

		public void Append(IShape child)
		{
			if (!(child is IPage) && child != null) {
				lock (this) {
					SetParent(child);
					_list.Remove(child);
					// Same as Add except that a contained shape is moved to the end instead of
					// being rejected.
					_list.Insert(_list.Count, child);
				    CheckName(child);
					FireChangedEvent(CollectionOpCode.ItemAdded, child);
				}
			}
		}
		
		/// <summary>
		/// Removes a shape from the collection.
		/// </summary>
		/// <param name="child">Shape to be removed.</param>
		public void Remove(IShape child)
		{
			if (child != null && _list.Contains(child)) {
				lock (this) {
					// Parent is cleared before removal, so handlers of the Remove event already
					// see the shape detached.
					child.Parent = null;
					_list.Remove(child);
					FireChangedEvent(CollectionOpCode.ItemRemoved, child);
				}
			}
		}
		
		/// <summary>
		/// Removes a shape from the collection, specified by its position.
		/// </summary>
		/// <param name="index">Position on which the shape is contained.</param>
		public override void RemoveAt(int index)
		{
			// Reads the entry first, so an out-of-range index throws from the indexer.
			this.Remove(this[index]);
		}
		
		/// <summary>
		/// Determines whether the collection contains the specified Shape.
		/// </summary>
		/// <param name="child">Shape to be verified.</param>
		/// <returns>true: shape is contained in the collection.
		///          false: otherwise.</returns>
		public bool Contains(IShape child)
		{
			return _list.Contains(child);
		}
		
		/// <summary>
		/// Gets the index of a given shape.
		/// </summary>
		/// <param name="child"></param>
		/// <returns>Position, if positively evaluated, or -1</returns>
		public int IndexOf(IShape child)
		{
			if (child != null) {
				return _list.IndexOf(child);
			}
			return -1;
		}

		public int IndexOf(float x, float y)
		{
			int index = 0;

			foreach (IShape it in _list) {
				double dx = it.X - x;
				double dy = it.Y - y;
				if (!Drareno.Util.Math.GreaterDelta(System.Math.Sqrt(dx*dx + dy*dy)))
					return index;
					
				index++;
			}
			return -1;
		}
		
		
		/// <summary>
		/// Draws the shape on its standard position
		/// </summary>
		/// <param name="g"></param>
		public void Draw(IGraphics g)
		{
			Draw(g, null);
		}
		
		/// <summary>
		/// Draws the shape on its standard position
		/// </summary>
		/// <param name="g"></param>
		public void Draw(IGraphics g, object context)
		{
			lock (this) {
				DrawContext drawContext = context as DrawContext;
				
				if (drawContext != null) {
					// Wraps the draw context so that shapes are drawn relative to this
					// collection's parent frame.
					context = new FrameDrawContext(drawContext, _parent);
				}

				// Draws from last to first, so the first entry ends up painted on top; the lock
				// keeps the list from changing during the pass.
				for (int i = Count-1; i >= 0; i--) {
					this[i].Draw(g, context);
				}
			}
		}
		#endregion

		object System.Collections.IList.this[int index] 
		{
			get { return _list[index]; }
			set { this[index] = value as IShape; }
		}
		int System.Collections.IList.Add(object child) 
		{
			return Add(child as IShape);
		}
		bool System.Collections.IList.Contains(object val) 
		{
			return Contains(val as IShape);
		}
		int System.Collections.IList.IndexOf(object child) 
		{
			return IndexOf(child as IShape);
		}
		void System.Collections.IList.Insert(int index, object val) 
		{
			Insert(index, val as IShape);
		}
		void System.Collections.IList.Remove(object child) 
		{
			Remove(child as IShape);
		}
	}
}
