using System.Collections;

using Drareno.Collections;
using Drareno.Util;

namespace Drareno.Plotting
{
	/// <summary>
	/// LegendCollection ist eine Auflistung von Legend-Einträgen.
	/// </summary>
	public class LegendCollection : ListBase, IList
	{
		/// <summary>
		/// Erzeugt eine neue Instanz.
		/// </summary>
		public LegendCollection()
		{
		}

		/// <summary>
		/// Der verwaltete Index-Operator.
		/// </summary>
		public Legend this[int index]
		{
			// A stored entry that is not a Legend comes back as null.
			get { return _list[index] as Legend; }
			set
			{
				_list[index] = value;
				// Unlike Add, the setter accepts null and duplicates, and it notifies with the
				// index instead of the item.
				FireChangedEvent(CollectionOpCode.ItemChanged, index);
			}
		}

		/// <summary>
		/// Liefert eine Plotlegende der angegebenen Position.
		/// </summary>
		/// <param name="key">die Position, für die die Legende geliefert wird.</param>
		/// <returns>die Legende oder null, falls keine Legende an dieser Stelle verwaltet wird.</returns>
		public Legend this[float key]
		{
			// Lookup by plot x-position with an epsilon compare; null when no legend matches.
			get
			{
				int index	= IndexOf(key);
				return index >= 0 ? _list[index] as Legend : null;
			}
		}

		/// <summary>
		/// Adds a child to the end of the collection
		/// </summary>
		/// <param name="child">the child to add</param>
		public int Add(Legend child)
		{
			// Null and already-contained legends are rejected with -1 and raise no event.
			if (child != null && !_list.Contains(child))
			{
				int rc	= _list.Add(child);
				FireChangedEvent(CollectionOpCode.ItemAdded, child);
				return rc;
			}
			return -1;
		}

		/// <summary>
		/// Returns whether the given instance is contained in the collection.
		/// </summary>
		/// <param name="child">the child to find</param>
		/// <returns>true, if child found, false if not</returns>
		public bool Contains(Legend child)
		{
			return child != null ? _list.Contains(child) : false;
		}

		/// <summary>
		/// Prüft, ob für die übergebene Position eine Übersetzung gefunden wird.
		/// </summary>
		/// <param name="pos">die Position</param>
		/// <returns>true, falls für die Position eine Übersetzung gefunden wird, sonst false</returns>
		public bool Contains(float pos)
		{
			// With duplicate positions only the first legend matching the position is considered.
			return Contains(this[pos]);
		}

		/// <summary>
		/// Inserts a child at the specified position
		/// </summary>
		/// <param name="index">the index</param>
		/// <param name="child">the child to add</param>
		public void Insert(int index, Legend child)
		{
			// Insert checks only for null, so the same legend can be held twice.
			if (child != null)
			{
				_list.Insert(index, child);
				FireChangedEvent(CollectionOpCode.ItemAdded, child);
			}
		}

		/// <summary>
		/// Removes a child from the collection
		/// </summary>
		/// <param name="child">the child to remove</param>
		public void Remove(Legend child)
		{
			if (child != null && _list.Contains(child))
			{
				_list.Remove(child);
				FireChangedEvent(CollectionOpCode.ItemRemoved, child);
			}
		}

		/// <summary>
		/// Entfernt eine Instanz mit der angegebenen Plotposition.
		/// </summary>
		/// <remarks>
		/// Existiert für die Position keine verwaltete Instanz, so wird keine Warnung ausgegeben.
		/// </remarks>
		/// <param name="key">die x-Position</param>
		public void Remove(float key)
		{
			// A position without a legend gives null, which Remove silently ignores.
			Remove(this[key]);
		}

		/// <summary>
		/// Liefert den Index des übergebenen Kindobjekts in der Sammlung.
		/// </summary>
		/// <param name="child">Das gesuchte Kind.</param>
		/// <returns>Der Index oder -1, falls die Instanz nicht in der Sammlung enthalten ist.</returns>
		public int IndexOf(Legend child)
		{
			if (child != null)
			{
				return _list.IndexOf(child);
			}
			else
			{
				return -1;
			}
		}

		/// <summary>
		/// Liefert den Index für die Legende der übergebenen x-Position.
		/// </summary>
		/// <param name="key">die x-Position einer Plot-Instanz, deren Legende gesucht wird.</param>
		/// <returns>der Index oder -1, falls keine Legende gefunden wird.</returns>
		public int IndexOf(float key)
		{
			for (int i = 0; i < _list.Count; i++)
			{
				Legend legend = _list[i] as Legend;
				// The first legend within epsilon wins; a null entry in the list would throw here.
				if (Math.EqualsEps(legend.Position, key))
				{
					return i;
				}
			}
			return -1;
		}


		/// <summary>
		/// The non-generic members cast with "as", so objects that are not Legends become null and
		/// are rejected or ignored.
		/// </summary>
		object IList.this[int index]
		{
			get { return this[index]; }
			set { this[index] = value as Legend; }
		}

		int IList.Add(object obj)
		{
			return Add(obj as Legend);
		}

		bool IList.Contains(object obj)
		{
			return Contains(obj as Legend);
		}

		int IList.IndexOf(object obj)
		{
			return IndexOf(obj as Legend);
		}

		void IList.Insert(int index, object obj)
		{
			Insert(index, obj as Legend);
		}

		void IList.Remove(object obj)
		{
			Remove(obj as Legend);
		}
	}
}
