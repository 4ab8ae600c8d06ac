using System;
using System.Collections;
using System.Text;

namespace Drareno.Plotting
{
	/// <summary>
	/// Base class for ScaledLines, ScaledCircles and ScaledLabels classes.
	/// 
	/// Invariants:
	/// a) _current is either null or an element of _list
	/// b) _current is non-null if _list is non-empty
	/// </summary>
	public abstract class NamedListBase : Drareno.Collections.SortedListBase, IDictionary
	{
		private Plot _plot;
		private string _current;

		///<summary>
		///Add an element with the provided Name and value variable.  Needs to be virtual here since
		///the different implementations need it to be different types.
		///</summary>
		public abstract object Add( string name );

		public NamedListBase() : base()
		{
		}

		public NamedListBase( Plot plot ) : this()
		{
			_plot = plot;
			// Only this constructor hooks the change event, and the handler calls Sync on the
			// plot, so lists built with the other constructors must never fire it.
			Changed += new Drareno.Collections.CollectionEvent( this.OnCollectionChanged );
		}

		/// <summary>
		/// Optionally set the IComparer that you want to use (otherwise the
		/// default will be used).
		/// </summary>
		/// <param name="c"></param>
		public NamedListBase( IComparer c ) : base( c )
		{
		}

		protected Plot Plot
		{
			get
			{
				return _plot;
			}
		}

		/// <summary>
		/// Name of thecurrent selection in list
		/// </summary>
		internal string Name
		{
			get
			{
				// The invariant is restored lazily on read: a stale name left by Remove is dropped
				// and the first key by sort order is taken instead.
				if( _current != null && _list[ _current ] == null )  // check invariant
					_current = null;

				if( _current == null && _list.Count > 0 )
					_current = _list.GetKey( 0 ) as string;

				return _current;
			}
			set
			{
				// The setter does not check the name, so an unknown name is only corrected on the
				// next read.
				_current = value;
			}
		}

		/// <summary>
		/// Get/set current unnamed reference.  Need to make sure invariant holds on
		/// setting.
		/// </summary>
		internal object Value
		{
			get
			{
				string name = this.Name;
				return name != null ? _list[ name ] : null;
			}
			set
			{
				// IndexOfValue matches the first equal value; a value that is not in the list
				// leaves the selection unchanged.
				int i = _list.IndexOfValue( value );
				if( i >= 0 ) this.Name = ((string)_list.GetKey( i )); // by valid state of list this cannot fail
			}
		}
		/// <summary>
		/// Returns true if item already there
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool Contains( string name )
		{
			return name != null ? _list.Contains( name ) : false;
		}

		/// <summary>
		/// Returns true if the item was there and has been removed
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool Remove( string name )
		{
			// A missing name and a name mapped to null both return false without touching the
			// list.
			object o = _list[ name ];
			if( o != null )
			{
				_list.Remove( name );
				FireChangedEvent( Drareno.Collections.CollectionOpCode.ItemRemoved, o );
				return true;
			}
			else return false;
		}

		/// <summary>
		/// Use for copying the data over in a new file
		/// </summary>
		/// <param name="copy"></param>
		internal void Set( NamedListBase copy )
		{
			// This copies references to the same shapes and fires no change event, so the plot is
			// not synced.
			_list.Clear();
			foreach( string name in copy._list.Keys )
			{
				_list.Add( name, copy._list[ name ] );
			}
		}

		public override string ToString()
		{
			StringBuilder s = new StringBuilder();
			s.Append( "{ " );
			bool first = true;
			foreach( string vname in _list.Keys )
			{
				if( !first ) s.Append( ", " );
				s.Append( vname );
				first = false;
			}
			s.Append( " }" );
			return s.ToString();
		}

		#region Eventing

		private void OnCollectionChanged( object source, Drareno.Collections.CollectionEventArgs args )
		{
			_plot.Sync();
		}

		#region IDictionary implementations

		object System.Collections.IDictionary.this[ object key ]
		{
			get
			{
				return _list[ key ];
			}
			set
			{
				// The IDictionary members work on the list directly and fire no change event,
				// unlike Remove(string) and the typed Add.
				_list[ key ] = value;
			}
		}

		void System.Collections.IDictionary.Remove( object key )
		{
			_list.Remove( key );
		}

		bool System.Collections.IDictionary.Contains( object key )
		{
			return _list.Contains( key );
		}

		void System.Collections.IDictionary.Add( object key, object val )
		{
			_list.Add( key, val );
		}

		IDictionaryEnumerator System.Collections.IDictionary.GetEnumerator()
		{
						return ((IDictionary)_list).GetEnumerator();
		}

		ICollection System.Collections.IDictionary.Keys
		{
			get => base.Keys;
		}

		ICollection System.Collections.IDictionary.Values
		{
			get => base.Values;
		}

		#endregion
		#endregion
	}
}
