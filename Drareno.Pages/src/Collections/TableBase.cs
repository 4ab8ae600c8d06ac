using System;
using System.Drawing;
using System.ComponentModel;

using Drareno.Drawing;
using Drareno.Drawing.Design;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Util;

namespace Drareno.Collections
{
	[DefaultProperty("Rows")]
	public abstract class TableBase : TableEntryBase,
		IAlignable
	{
		/// <summary>Number of table rows.</summary>
		private int _rows;
		/// <summary>Number of table cols.</summary>
		private int _cols;
		/// <summary>Background brush.</summary>
		private Brush _brush;


// Row and Column items return into following attributes:
		/// <summary>Row access list.</summary>
		private RowList _list;
		/// <summary>Col access list.</summary>
		private ColumnList _columns;


		/// <summary>True, if item has already been disposed.</summary>
		private bool _disposed;


// --- Events: ---------------------------------------------

// all Table events and events of rows and columns use this attribute:

		/// <summary>Event level manage. Firing an event by Notify...(level) may first
		/// raise the event level and then call an event.</summary>
		private EventLevel _eventLevel;

		/// <summary>Event fired if some properties will be changed.</summary>
		public event TableEvent TableChanged;


		/// <summary>
		/// The default table is 2 rows by 2 columns.
		/// </summary>
		public TableBase() : this(2, 2)
		{
		}


		/// <summary>Creates a table with rows x cols.</summary>
		/// <param name="rows">Number of rows.</param>
		/// <param name="cols">Number of columns.</param>
		public TableBase(int rows, int cols)
		{
			_disposed = false;
			_eventLevel = EventLevel.Idle;

			// Both dimensions are clamped to at least 1, so a request of 0 or a negative size
			// still gives a 1-by-1 table.
			_rows = System.Math.Max(rows, 1);
			_cols = System.Math.Max(cols, 1);

			_list = new RowList(_rows);
			_columns = new ColumnList(_cols);

			for (int i=0; i<_rows; ++i)
			{
				_list.Add(new Row(this, i));
			}

			for (int i=0; i<_cols; ++i)
			{
				_columns.Add(new Column(this));
			}
		}


		public override void Dispose()
		{
			if (!_disposed)
			{
				lock (this)
				{
					// Set before the dispose event fires, so handlers see Disposed as true while
					// rows and columns still exist.
					_disposed = true;
					FireTableEvent(TableEventArgs.OpCode.TableDisposed);

					foreach (Row row in _list)
					{
						row.Dispose();
					}
					_list.Clear();
					_list = null;

					foreach (Column col in _columns)
					{
						col.Dispose();
					}
					_columns.Clear();
					_columns  = null;

					// -1 marks the counts as invalid after disposal; Size then reports (-1, -1).
					_rows = -1;
					_cols = -1;
				}
			}

			// Runs even when already disposed; the base Dispose tolerates a second call because it
			// null-checks its item.
			base.Dispose();
		}


		public abstract float NormSize(float v);

		public abstract float[] AutoLayoutRows(IGraphics g, object dc, float pady, float height);

		public abstract float[] AutoLayoutCols(IGraphics g, object dc, float padx, float width);


		/// <summary>A convenient table row access function. It allows to write
		/// <c>tab[r]</c> instead of <c>tab.Rows[r]</c>.</summary>
		public Row this[int index]
		{
			get { return GetRow(index); }
		}


		// --- Design ---


		/// <summary>Access to all rows.</summary>
		[Category("Elements"),
			Editor(typeof(Drawing.Design.CollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public IRowCollection Rows
		{
			get { return _list; }
		}


		/// <summary>Access to all columns.</summary>
		[Category("Elements"),
			Editor(typeof(Drawing.Design.CollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public IColumnCollection Columns
		{
			get { return _columns; }
		}


		/// <summary>Dimension of the table.</summary>
		[Category("Size")]
		public Size Size
		{
			get
			{
				return new Size(_cols, _rows);
			}
			set
			{
				// Size is (columns, rows), so Height maps to rows and Width to columns.
				Redim(value.Height, value.Width);
			}
		}


		/// <summary>Number of rows.</summary>
		[Category("Size")]
		public int RowCount
		{
			get { return _rows;}
			set { Redim(value, _cols);}
		}


		/// <summary>Number of columns.</summary>
		[Category("Size")]
		public int ColumnCount
		{
			get { return _cols;}
			set { Redim(_rows, value);}
		}


		/// <summary>Pen horizontal border line.</summary>
		[Category("Drawing"),
			TypeConverter(typeof(PenConverter)),
			Editor(typeof(PenEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Pen HorBorderPen
		{
			get { return _defTableItem.HorBorderPen; }
			set
			{
				lock (this)
				{
					LockEventLevel();
					_defTableItem.HorBorderPen = value;
					FireTableEvent();
				}
			}
		}


		/// <summary>Pen vertical border line.</summary>
		[Category("Drawing"),
			TypeConverter(typeof(PenConverter)),
			Editor(typeof(PenEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Pen VertBorderPen
		{
			get { return _defTableItem.VertBorderPen; }
			set
			{
				lock (this)
				{
					LockEventLevel();
					_defTableItem.VertBorderPen = value;				
					FireTableEvent();
				}
			}
		}


		/// <summary>Set or get HorVertPen.</summary>
		[Category("Drawing"),
			TypeConverter(typeof(PenConverter)),
			Editor(typeof(PenEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Pen BorderPens
		{
			get
			{
				Pen vpen = VertBorderPen;
				// Returns the shared pen only when both borders use the same Pen object; otherwise
				// null signals mixed pens.
				return (vpen == HorBorderPen) ? vpen : null;
			}
			// Sets the horizontal pen first, then the vertical one, firing one event for each.
			set { VertBorderPen = HorBorderPen = value; }
		}


		/// <summary>Background brush.</summary>
		[Category("Drawing"),
			TypeConverter(typeof(BrushConverter)),
			Editor(typeof(BrushEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Brush Brush
		{
			get { return _brush; }
			set
			{
				lock (this)
				{
					LockEventLevel();
					_brush = value;
					FireTableEvent();
				}
			}
		}

		public override System.Collections.ICollection AliasElements {
			get { return Rows; }
		}


// --- Protecteds: ---------------------------------------------


		[Browsable(false)]
		public bool Disposed
		{
			get { return _disposed;	}
		}


		/// <summary>
		/// <c>ch</c> fills the given array with minimal row heights. The array must given
		/// with corresponding length. <c>GetMiniumHeights</c> also returns the
		/// total height.
		/// </summary>
		protected float GetMiniumHeights(IGraphics g, object dc, float pady, float[] ch)
		{
			float total = 0;
			int i = 0;

			foreach (Row row in Rows)
			{
				float h = row.GetMinimumHeight(g, dc) + pady;

				// Values within epsilon of zero, or negative after padding, become 0, so they add
				// nothing to the total. For example, a minimum of 10 plus padding 2 stores 12.
				ch[i] = Util.Math.GreaterEps(h) ? h : 0;
				total += ch[i];
				++i;
			}
			return total;
		}


		/// <summary>
		/// <c>cw</c> fills the given array with minimal col widths. The array must
		/// given with corresponding length. <c>GetMiniumWidths</c>  also returns
		/// the total width.
		/// </summary>
		protected float GetMiniumWidths(IGraphics g, object dc, float padx, float[] cw)
		{
			float total = 0;
			int i = 0;

			foreach (Column col in Columns)
			{
				float w = col.GetMinimumWidth(g, dc) + padx;

				cw[i] = Util.Math.GreaterEps(w) ? w : 0;
				total += cw[i];
				++i;
			}
			return total;
		}


		/// <summary>Lock event level to Table before any modifying action will
		/// be applied. Following events will cause to fire an Table event
		/// event only.</summary>
		internal override void LockEventLevel()
		{
			LockEventLevel(EventLevel.Table);
		}


		/// <summary>Lock the event level of a Table. Events will cause to fire a
		/// TableEvent, according to their modify level.</summary>
		internal void LockEventLevel(EventLevel level)
		{
			// The level only rises; a lower request never downgrades a pending higher level.
			if (_eventLevel < level)
				_eventLevel = level;
		}


		/// <summary>Event level is independent from Table. Default is LayoutChanged.
		/// </summary>
		public override void FireTableEvent() {
			FireTableEvent(TableEventArgs.OpCode.LayoutChanged);
		}


		/// <summary>Fire the TableEvent on this Table too.</summary>
		protected void FireTableEvent(TableEventArgs.OpCode tag)
		{
			FireTableEvent(this, EventLevel.Table, tag, 0);
		}

		/// <summary>All trigger functions call this function for firing an event. It allows
		/// to lock the event level before and disable events at Table objects.</summary>
		internal void FireTableEvent(object source, EventLevel level, TableEventArgs.OpCode tag, int arg)
		{
			lock (this)
			{
				// An event fires only if its level reaches the locked level; after firing, the
				// level drops back to idle, so each lock yields at most one event.
				if (level >= _eventLevel)
				{
					if (TableChanged != null)
						TableChanged(source, new TableEventArgs(tag, arg));

					_eventLevel = EventLevel.Idle;
				}
			}
		}


		/// <summary>Redim Table.</summary>
		private void Redim(int r, int c)
		{
			lock (this)
			{
				LockEventLevel(EventLevel.Table);

				// A row or column count below 1 leaves that dimension unchanged, while the other
				// can still be resized.
				if (r >= 1)
				{
					if (_rows < r)
					{
						for (int i = _rows; i < r; ++i)
						{
							_list.Add(new Row(this, i));
						}
					}
					else if (_rows > r)
					{
						// Removes from the end backwards so the indices still to be removed stay
						// valid.
						for (int i = _rows-1; i >= r; --i)
						{
							_list.RemoveAt(i);
						}
					}
					_rows = r;
				}

				if (c >= 1)
				{
					if (_cols != c)
					{
						// redim all rows first
						foreach (Row row in _list)
						{
							// Rows are resized before the column list changes, so every row
							// already has c cells when the new column count takes effect.
							row.Resize(c);
						}

						if (_cols < c)
						{
							for (int i = _cols; i < c; ++i)
							{
								_columns.Add(new Column(this));
							}
						}
						else
						{
							for (int i = _cols - 1; i >= c; --i)
							{
								_columns.RemoveAt(i);
							}
						}
						_cols = c;
					}
				}
				// Fires DimensionChanged even when neither size changed.
				FireTableEvent(TableEventArgs.OpCode.DimensionChanged);
			}
		}


		/// <summary>Update all table entries: should be applied after several changes to
		/// update all cells.</summary>
		public void Update()
		{
			foreach (Row row in Rows)
			{
				row.Update();
			}
		}


		/// <summary>Fill row with default values at bottom.</summary>
		public Row AddRow(float height)
		{
			lock (this)
			{
				LockEventLevel(EventLevel.Table);

				// The new row takes the next index, which equals the old row count.
				Row row = new Row(this, _list.Count);
				// The height is passed through NormSize, which the subclass defines, so the unit
				// is its choice.
				row.Height = NormSize(height);
				_list.Add(row);
				_rows++;

				FireTableEvent(TableEventArgs.OpCode.DimensionChanged);

				return row;
			}
		}


		/// <summary>Insert default columns at right.</summary>
		public Column AddColumn(float width)
		{
			lock (this)
			{
				LockEventLevel(EventLevel.Table);

				Column col = new Column(this);
				col.Width = NormSize(width);
				_columns.Add(col);
				_cols++;

				foreach (Row row in _list)
					row.Resize(_cols);

				FireTableEvent(TableEventArgs.OpCode.DimensionChanged);

				return col;
			}
		}


		/// <summary>Insert row.</summary>
		public void InsertRow(int index, float height)
		{
			// Valid only for existing positions, so this cannot append; use AddRow to add at the
			// end.
			if (index < 0 || index >= RowCount)
				return;

			lock (this)
			{
				LockEventLevel(EventLevel.Table);

				Row row = new Row(this, index);
				row.Height = NormSize(height);
				_list.Insert(index, row);
				_rows++;

				// Called after the insert so every row refreshes against its new position.
				Update();
				FireTableEvent(TableEventArgs.OpCode.DimensionChanged);
			}
		}


		/// <summary>Insert column.</summary>
		public void InsertColumn(int index, float width)
		{
			lock (this)
			{
				LockEventLevel(EventLevel.Table);

				Column col = new Column(this);
				col.Width = NormSize(width);
				// Unlike InsertRow, the index is not checked here; the list's Insert decides what
				// happens for an out-of-range index.
				_columns.Insert(index, col);
				_cols++;

				foreach (Row row in _list)
					row.Insert(index);

				FireTableEvent(TableEventArgs.OpCode.DimensionChanged);
			}
		}


		/// <summary>Remove row.</summary>
		public void RemoveRow(int index)
		{
			// The last remaining row is never removed, which keeps the table at least one row
			// high.
			if (index < 0 || index >= RowCount || _rows <= 1)
				return;

			lock (this)
			{
				LockEventLevel(EventLevel.Table);

				_list.RemoveAt(index);
				_rows--;
				Update();
				FireTableEvent(TableEventArgs.OpCode.DimensionChanged);
			}
		}


		/// <summary>Remove column.</summary>
		public void RemoveColumn(int index)
		{
			// The last remaining column is never removed, which keeps every row at least one cell
			// wide.
			if (index < 0 || index >= ColumnCount || _cols <= 1)
				return;

			lock (this)
			{
				LockEventLevel(EventLevel.Table);

				_columns.RemoveAt(index);
				_cols--;

				foreach (Row row in _list)
					row.Remove(index);

				FireTableEvent(TableEventArgs.OpCode.DimensionChanged);
			}
		}


		/// <returns>Row at index or <c>null</c>.</returns>
        public Row GetRow(int index)
        {
			// Out-of-range indices return null instead of throwing; the indexer relies on this.
			return (index < 0 || index >= _list.Count)
				? null : _list[index];
		}


		/// <returns>Column index or <c>null</c>.</returns>
        public Column GetColumn(int index)
        {
			return (index < 0 || index >= _columns.Count)
				? null : _columns[index];
		}


		/// <returns>Internal Row index or <c>-1</c>.</returns>
		internal int RowIndex(Row s)
		{
			return _list.IndexOf(s);
		}
		
		
		/// <returns>Internal Column index or <c>-1</c>.</returns>
		internal int ColumnIndex(Column s)
		{
			return _columns.IndexOf(s);
		}


		/// <returns>String summary.</returns>
		public override string ToString()
		{
			return GetType().Name + " [" + _rows + " x " + _cols + "]";
		}
	}
}
