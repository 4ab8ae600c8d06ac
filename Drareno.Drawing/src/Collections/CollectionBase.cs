/*
 * Abstract base for collections that report changes: it forwards count, the synchronization flag
 * and copying to the ICollection a subclass supplies through List, and raises the Changed event.
 * Clear calls ClearList only when the list holds items, then reports Cleared with a null item.
 * Subclasses can call FireChangedEvent for their own operations.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;

namespace Drareno.Collections
{
	// base for collections that report changes
	public abstract class CollectionBase : ICollection, IEnumerable
	{
		public static readonly int DefaultCapacity = 16;

		private CollectionEvent _changed;

		protected abstract ICollection List
		{
			get;
		}

		public abstract IEnumerator GetEnumerator();

		protected abstract void ClearList();

		public CollectionBase()
		{
		}

		/// <summary>
		/// Synchronized accessors on an instance lock on this, the same object SyncRoot returns.
		/// </summary>
		public event CollectionEvent Changed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _changed += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _changed -= value; }
		}

		[Category("Collection")]
		public virtual int Count
		{
			get { return List.Count; }
		}

		[Category("Collection")]
		[Browsable(false)]
		public bool IsSynchronized
		{
			get { return List.IsSynchronized; }
		}

		[Browsable(false)]
		[Category("Collection")]
		public object SyncRoot
		{
			get { return this; }
		}

		public void Clear()
		{
			if ( List.Count > 0 )
			{
				ClearList();
				FireChangedEvent( CollectionOpCode.Cleared, null );
			}
		}

		protected void FireChangedEvent( CollectionOpCode tag, object item )
		{
			// With no subscribers the delegate is null, so nothing is raised.
			if ( _changed != null )
			{
				_changed( this, new CollectionEventArgs( tag, item ) );
			}
		}

		public void CopyTo( Array array, int index )
		{
			List.CopyTo( array, index );
		}

		public override string ToString()
		{
			return ToString( ' ' );
		}

		/// <summary>
		/// Each item after the first is preceded by a comma and sep, so the default gives "a, b,
		/// c"; an empty list yields an empty string.
		/// </summary>
		public virtual string ToString( char sep )
		{
			StringBuilder text = new StringBuilder();
			bool first = true;
			foreach ( object item in List )
			{
				if ( !first )
				{
					text.Append( "," );
					text.Append( sep );
				}
				first = false;
				text.Append( item );
			}
			return text.ToString();
		}
	}
}
