/*
 * Declares indexed collection contracts for columns, rows and table items, an item orientation
 * enum and a table event delegate.
 */
using Drareno.Collections.Design;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;

namespace Drareno.Collections
{
	public interface IColumnCollection : ICollection
	{
		Column this[int i] { get; }
	}

	public interface IRowCollection : ICollection
	{
		Row this[int i] { get; }
	}

	/// <summary>
	/// Only this collection allows items to be replaced by index. Property grids edit any property
	/// of this type with TableEntryEditor.
	/// </summary>
	[Editor(typeof(TableEntryEditor), typeof(UITypeEditor))]
	public interface ITableItemCollection : ICollection 
	{
		TableItem this[int i] { get; set; }
	}

	public enum ItemOrient
	{
		None     = 0,
		Rotate0  = 1,
		Rotate90 = 2,
		Rotate180 = 3,
		Rotate270 = 4,
	}

	public delegate void TableEvent(object source, TableEventArgs args);
}
