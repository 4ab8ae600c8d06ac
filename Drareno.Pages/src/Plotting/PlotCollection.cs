#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;

using Drareno.Collections;
using Drareno.Plotting.Design;
using Drareno.Util;

#endregion

namespace Drareno.Plotting
{
	/// <summary>
	/// PlotCollection.
	/// </summary>
	[System.ComponentModel.Editor(typeof(PlotCollectionEditor), typeof(UITypeEditor))]
	public class PlotCollection : ListBase, IList
	{
		/// <summary>
		/// Element type that every plot must be assignable to; when null, the type of the first
		/// accepted plot fixes it.
		/// </summary>
		private Type _type;
		
		public PlotCollection()
		{
			_type = null;
		}
		public PlotCollection(Type t)
		{
			_type = t;
		}
		
		// Properties.

		public Plot this[int index] 
		{
			get { return _list[index] as Plot; }
			// Null plots and plots of the wrong type are dropped silently with no event; the
			// Changed handler moves from the replaced plot to the new one.
			set {
				if (value != null && CheckType(value)) {
					Plot old = _list[index] as Plot;
					if (old != null) old.Changed -= new System.EventHandler(OnPlotChanged);
					_list[index] = value;
					value.Changed += new System.EventHandler(OnPlotChanged);
					FireChangedEvent(Drareno.Collections.CollectionOpCode.ItemChanged, value);
				}
			}
		}
		public Plot this[float x, float y]
		{
			get {
				int index = IndexOf(x, y);
				return (index >= 0) ? _list[index] as Plot : null;
			} 
		}
		[Category("Type")]
		public Type ElementType
		{
			get { return _type; }
			set { _type = value; }
		}
		
		/// <summary>
		/// Reacts on changes of a plots properties.
		/// </summary>
		private void OnPlotChanged(object source, System.EventArgs args)
		{
			FireChangedEvent(Drareno.Collections.CollectionOpCode.ItemChanged, this);
		}
		/// <summary>
		/// Has a side effect: with no type set yet, the first checked plot fixes the element type
		/// for the whole collection.
		/// </summary>
		private bool CheckType(Plot child)
		{
			if (_type == null) {
				_type = child.GetType();
				return true;
			}
			return _type.IsAssignableFrom(child.GetType());
		}
		
		
		/// <summary>
		/// Adds a plot to the collection. The plot is inserted on the 
		/// last position of the current list. 
		/// It creates a changed event.
		/// </summary>
		/// <param name="child">Plot to be added.</param>
		public virtual int Add(Plot child)
		{
			// Returns -1 and raises no event for null, a plot already contained, or a wrong type,
			// so each plot is held at most once.
			int ret = -1;
			if (child != null && !_list.Contains(child) && CheckType(child)) {
				ret = _list.Add(child);
				// A change inside any held plot is reported as an Update of the whole collection.
				child.Changed += new System.EventHandler(OnPlotChanged);
				FireChangedEvent(Drareno.Collections.CollectionOpCode.ItemAdded, child);
			}
			return ret;
		}

		/// <summary>
		/// Determines whether the collection contains the specified plot.
		/// </summary>
		/// <param name="child"></param>
		/// <returns>true: plot is contained in the collection.
		///          false: otherwise.</returns>
		public bool Contains(Plot child)
		{
			return _list.Contains(child);
		}

		/// <summary>
		/// Gets the index of a given plot.
		/// </summary>
		/// <param name="child"></param>
		/// <returns>Index, if positively evaluated, or -1.</returns>
		public int IndexOf(Plot child)
		{
			if (child != null) {
				return _list.IndexOf(child);
			}
			return -1;
		}

		/// <summary>
		/// Gets the index of a given point coordinate. This function is used to scan the collection for a matching point.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns>Index of the first plot within the tolerance. If no plot could be found -1.</returns>
		public int IndexOf(float x, float y)
		{
			// globale scan
			for (int i = 0; i < _list.Count; i++) {
				Plot p = this[i];
				double dx = p.X - x;
				double dy = p.Y - y;
				if (!Drareno.Util.Math.GreaterDelta(System.Math.Sqrt(dx*dx + dy*dy)))
					return i;
			}
			return -1;
		}
		
		/// <summary>
		/// Inserts a plot into the collection on a given position.
		/// It creates a changed event.
		/// </summary>
		/// <param name="index">Position, whom the plot is inserted.</param>
		/// <param name="child">Plot to be added.</param>
		public virtual void Insert(int index, Plot child)
		{
			// Out-of-range indexes are ignored rather than thrown. Like Add, a Changed handler
			// is attached here, so later changes of a plot inserted this way raise a collection
			// event.
			if (child != null && !_list.Contains(child) && CheckType(child)) {
				if (index >= 0 && index <= _list.Count) {
					_list.Insert(index, child);
					child.Changed += new System.EventHandler(OnPlotChanged);
					FireChangedEvent(Drareno.Collections.CollectionOpCode.ItemAdded, child);
				}
			}
		}
		
		/// <summary>
		/// Removes a plot object from the collection. 
		/// It creates a changed event.
		/// </summary>
		/// <param name="child">Plot to be removed.</param>
		public virtual void Remove(Plot child)
		{
			if (child != null && _list.Contains(child)) {
				// contained in the collection ->
				_list.Remove(child);
				// Unsubscribing with a new delegate works because delegate removal compares target
				// and method.
				child.Changed -= new System.EventHandler(OnPlotChanged);
				FireChangedEvent(Drareno.Collections.CollectionOpCode.ItemRemoved, child);
			}
		}
		
		/// <summary>
		/// Removes the plot at a certain index from the collection.
		/// </summary>
		/// <param name="index">Index.</param>
		public override void RemoveAt(int index)
		{
			if (index >= 0 && index < _list.Count) {
				Plot child;
				// The plot is read before removing it so its handler can be detached and the event
				// can carry it.
				lock (this) {
					child = this[index];
					_list.RemoveAt(index);
					child.Changed -= new System.EventHandler(OnPlotChanged);
					FireChangedEvent(Drareno.Collections.CollectionOpCode.ItemRemoved, child);
				}
			}
		}
		
		/// <summary>
		/// Removes the plot, whom has the specified properties, from the collection.
		/// </summary>
		/// <param name="x">X-value.</param>
		/// <param name="y">Y-value.</param>
		public void RemoveAt(float x, float y)
		{
			int index = IndexOf(x, y);
			if (index >= 0) {
				RemoveAt(index);
			}
		}

		object System.Collections.IList.this[int index] 
		{
			get { return _list[index]; }
			// Values that are not a Plot become null and are then ignored by the typed setter.
			set { this[index] = value as Plot; }
		}
		int System.Collections.IList.Add(object child) 
		{
			return Add(child as Plot);
		}
		bool System.Collections.IList.Contains(object val) 
		{
			return Contains(val as Plot);
		}
		int System.Collections.IList.IndexOf(object child) 
		{
			return IndexOf(child as Plot);
		}
		void System.Collections.IList.Insert(int index, object val) 
		{
			Insert(index, val as Plot);
		}
		void System.Collections.IList.Remove(object child) 
		{
			Remove(child as Plot);
		}
	}
}
