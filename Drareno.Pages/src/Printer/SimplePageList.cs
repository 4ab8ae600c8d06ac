using System;
using Drareno.Drawing;
using Drareno.Printing;
using System.Collections;

namespace Drareno.Printer
{
	/// <summary>
	/// My own implementation of an IPageList.  This is useful when
	/// you have a Sequence for your Pages collection and so don't actually
	/// have an array to worry about.
	/// </summary>
	public class SimplePageList : IPageList, IEnumerable
	{
		/// <summary>
		/// DocumentName to use when printing to the default printer.
		/// </summary>
		public static string DefaultPrintName
		{
			get
			{
				// A new timestamped name is made on every read, so two reads a second apart can
				// differ.
				return "Pages_" + DateTime.Now.ToString( "yyyyMMddHHmmss" );
			}
		}

		private string _name;
		private IEnumerable _iter;

		/// <summary>
		/// Will use a default print name
		/// </summary>
		/// <param name="iter"></param>
		public SimplePageList( IEnumerable iter )
		{
			_name = null;
			_iter = iter;
		}

		public SimplePageList( string name, IEnumerable iter )
		{
			_name = name;
			_iter = iter;
		}

		/// <summary>
		/// Separated out so the user can change it at Printer level
		/// if he wishes.
		/// </summary>
		public string DocumentName
		{
			get
			{
				// With no name given, each call builds a fresh default name instead of keeping
				// one.
				return _name != null ? _name : DefaultPrintName;
			}
		}

		/// <summary>
		/// Returns the paper info of the first page, or null if there is none.
		/// </summary>
		public PaperInfo PaperInfo
		{
			get
			{
				// This starts a new enumeration each time; a one-shot sequence would lose its
				// first page before printing.
				IEnumerator iter = _iter.GetEnumerator();
				IPage pp = null;
				// A first item that is not an IPage gives null, just like an empty list.
				if( iter.MoveNext() ) pp = iter.Current as IPage;
				return pp != null ? pp.PaperInfo : null;
			}
		}

		public IEnumerator GetEnumerator()
		{
			// Each call enumerates the wrapped sequence again rather than a stored copy.
			return _iter.GetEnumerator();
		}
	}
}
