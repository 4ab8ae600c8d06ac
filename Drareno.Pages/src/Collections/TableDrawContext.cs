/*
 * Resolves the drawing attributes of one table cell, on top of the frame-level resolution
 * inherited from FrameDrawContext. SetItemIndex moves a row/column cursor that every cell getter
 * reads, so callers set the cursor before asking about a cell. Each getter walks a fixed chain:
 * the cell item first, then the row, the column and the table. It takes the first value that is
 * not that type's unset marker (None, null, NaN or an empty color), and most getters fall back
 * last to the frame context's own result. When the cursor points at no item, the getters that
 * index the cell return the unset marker instead of walking the chain.
 */
using System.Drawing;
using System.ComponentModel;
using Drareno.Drawing;
using Drareno.Pages;

namespace Drareno.Collections
{
	public class TableDrawContext : FrameDrawContext, IColorTable, IScaleModeProvider
	{
		/// <summary>
		/// Table taken from the frame at construction. Dispose clears it, so any getter called
		/// after disposal dereferences null.
		/// </summary>
		private Table _t;
		/// <summary>
		/// _r and _c form the cell cursor that every getter reads. They start at row 0, column 0
		/// until SetItemIndex moves them.
		/// </summary>
		private int _r;
		private int _c;

		public TableDrawContext(DrawContext dc, ITableFrame tf)
			: base(dc, tf)
		{
			_t = tf.Table;
			_r = 0;
			_c = 0;
		}

		public override void Dispose()
		{
			_t = null;
			base.Dispose ();
		}

		[Category("Table")]
		public Row Row
		{
			get { return _t.GetRow(_r); }
		}

		[Category("Table")]
		public Column Column
		{
			get { return _t.GetColumn(_c); }
		}

		[Category("Drawing")]
		public Pen VertBorderPen
		{
			get
			{
				Pen pen = null;
				// A negative column index selects a row-level vertical border with no cell. The
				// pen comes from the row, else the table, and the cell indexer is never touched.
				if (_c < 0)
				{
					Row r = _t.GetRow(_r);
					pen = r.VertBorderPen;
					if (pen == null)
						pen = _t.VertBorderPen;
				}
				else
				{
					// For a real cell the chain is item, then column, then table; the row's pen is
					// not consulted here. An absent item yields null.
					TableItem item = _t[_r][_c];
					Row r = _t.GetRow(_r);
					Column c = _t.GetColumn(_c);
					if (item != null)
					{
						pen = item.VertBorderPen;
						if (pen == null)
							pen = c.VertBorderPen;
						if (pen == null)
							pen = _t.VertBorderPen;
					}
				}
				return pen;
			}
			set
			{

			}
		}

		[Category("Drawing")]
		public Pen HorBorderPen
		{
			get
			{
				Pen pen = null;
				// Mirror of VertBorderPen: a negative row index means a column-level horizontal
				// border, resolved from the column and then the table.
				if (_r < 0)
				{
					Column c = _t.GetColumn(_c);
					pen = c.HorBorderPen;
					if (pen == null)
						pen = _t.HorBorderPen;
				}
				else
				{
					// For a cell the chain is item, then row, then table; the column's pen is
					// skipped.
					TableItem item = _t[_r][_c];
					Row r = _t.GetRow(_r);
					Column c = _t.GetColumn(_c);
					if (item != null)
					{
						pen = item.HorBorderPen;
						if (pen == null)
							pen = r.HorBorderPen;
						if (pen == null)
							pen = _t.HorBorderPen;
					}
				}
				return pen;
			}
			set
			{

			}
		}

		[Category("Drawing")]
		public Brush Brush
		{
			get
			{
				TableItem item = _t[_r][_c];
				Row r = _t.GetRow(_r);
				Column c = _t.GetColumn(_c);
				if (item == null)
					return null;
				// Unlike the text getters there is no base fallback. If the item, row, column and
				// table all lack a brush, the result is null.
				return (item.Brush != null) ? item.Brush : (r.Brush != null) ? r.Brush : (c.Brush != null) ? c.Brush : _t.Brush;
			}
			set
			{

			}
		}

		[Category("Alignment")]
		public ItemOrient Orientation
		{
			get
			{
				TableItem item = _t[_r][_c];
				Row r = _t.GetRow(_r);
				Column c = _t.GetColumn(_c);
				ItemOrient none = ItemOrient.None;
				// No base fallback here either: the table's orientation is returned even when it
				// is None.
				return (item == null) ? none : (item.Orientation != none) ? item.Orientation : (r.Orientation != none) ? r.Orientation : (c.Orientation != none) ? c.Orientation : _t.Orientation;
			}
			set {}
		}

		[Category("Alignment")]
		public override HorAlign HorAlign
		{
			get
			{
				TableItem item = _t[_r][_c];
				Row r = _t.GetRow(_r);
				Column c = _t.GetColumn(_c);
				const HorAlign none = HorAlign.None;
				// The last resort is base.HorAlign, which walks this frame and its parent
				// contexts. Example: with item None, row None and column Right, the result is
				// Right and the table is never looked at.
				return (item == null) ? none : (item.HorAlign != none) ? item.HorAlign : (r.HorAlign != none) ? r.HorAlign : (c.HorAlign != none) ? c.HorAlign : (_t.HorAlign != none) ? _t.HorAlign : base.HorAlign;
			}
			set {}
		}

		[Category("Alignment")]
		public override VertAlign VertAlign
		{
			get
			{
				TableItem item = _t[_r][_c];
				Row r = _t.GetRow(_r);
				Column c = _t.GetColumn(_c);
				const VertAlign none = VertAlign.None;
				return (item == null) ? none : (item.VertAlign != none) ? item.VertAlign : (r.VertAlign != none) ? r.VertAlign : (c.VertAlign != none) ? c.VertAlign : (_t.VertAlign != none) ? _t.VertAlign : base.VertAlign;
			}
			set {}
		}

		[Category("Alignment")]
		public override Align Align
		{
			get
			{
				TableItem item = _t[_r][_c];
				Row r = _t.GetRow(_r);
				Column c = _t.GetColumn(_c);
				const Align none = Align.None;
				return (item == null) ? none : (item.Align != none) ? item.Align : (r.Align != none) ? r.Align : (c.Align != none) ? c.Align : (_t.Align != none) ? _t.Align : base.Align;
			}
			set {}
		}

		[Category("Image")]
		public override ImageAlign ImageAlign
		{
			get
			{
				TableItem item = _t[_r][_c];
				Row r = _t.GetRow(_r);
				Column c = _t.GetColumn(_c);
				const ImageAlign none = ImageAlign.None;
				return (item == null) ? none : (item.ImageAlign != none) ? item.ImageAlign : (r.ImageAlign != none) ? r.ImageAlign : (c.ImageAlign != none) ? c.ImageAlign : (_t.ImageAlign != none) ? _t.ImageAlign : base.ImageAlign;
			}
			set {}
		}
  
        [Category("Image")]
        public override  float ImageScale
        {
            get
            {
                TableItem item = _t[_r][_c];
                Row r = _t.GetRow(_r);
                Column c = _t.GetColumn(_c);
                // NaN is the unset marker, so a scale of 0 set on a cell still wins over the row
                // and column values.
                return (item == null) ? float.NaN : (!float.IsNaN(item.ImageScale)) ? item.ImageScale : (!float.IsNaN(r.ImageScale)) ? r.ImageScale : (!float.IsNaN(c.ImageScale)) ? c.ImageScale : (!float.IsNaN(_t.ImageScale)) ? _t.ImageScale : base.ImageScale;
            }
            set { }
        }

        [Category("Text")]
		public override Font Font
		{
			get
			{
				TableItem item = _t[_r][_c];
				Row r = _t.GetRow(_r);
				Column c = _t.GetColumn(_c);
				if (item == null)
					return null;
				return (item.Font != null) ? item.Font : (r.Font != null) ? r.Font : (c.Font != null) ? c.Font : (_t.Font != null) ? _t.Font : base.Font;
			}
			set {}
		}

		[Category("Text")]
		public override Color TextColor
		{
			get
			{
				TableItem item = _t[_r][_c];
				Row r = _t.GetRow(_r);
				Column c = _t.GetColumn(_c);
				if (item == null)
					return Color.Empty;
				// Emptiness is judged by ColorContainer.IsEmpty. The base fallback can end in
				// black when no frame up the chain sets a color.
				return (!ColorContainer.IsEmpty(item.TextColor)) ? item.TextColor : (!ColorContainer.IsEmpty(r.TextColor)) ? r.TextColor : (!ColorContainer.IsEmpty(c.TextColor)) ? c.TextColor : (!ColorContainer.IsEmpty(_t.TextColor)) ? _t.TextColor : base.TextColor;
			}
			set {}
		}
		[Category("Text")]
		public override TextStyle TextStyle
		{
			get
			{
				TableItem item = _t[_r][_c];
				Row r = _t.GetRow(_r);
				Column c = _t.GetColumn(_c);
				const TextStyle none = TextStyle.None;
				return (item == null) ? none : (item.TextStyle != none) ? item.TextStyle : (r.TextStyle != none) ? r.TextStyle : (c.TextStyle != none) ? c.TextStyle : (_t.TextStyle != none) ? _t.TextStyle : base.TextStyle;
			}
			set {}
		}

		[Category("Number")]
		public override Unit Unit
		{
			get
			{
				TableItem item = _t[_r][_c];
				Row r = _t.GetRow(_r);
				Column c = _t.GetColumn(_c);
				const Unit none = Unit.None;
				return (item == null) ? none : (item.Unit != none) ? item.Unit : (r.Unit != none) ? r.Unit : (c.Unit != none) ? c.Unit : (_t.Unit != none) ? _t.Unit : base.Unit;
			}
			set {}
		}
		[Category("Number")]
		public override UnitPrefix Prefix
		{
			get
			{
				TableItem item = _t[_r][_c];
				Row r = _t.GetRow(_r);
				Column c = _t.GetColumn(_c);
				const UnitPrefix none = UnitPrefix.None;
				// The prefix comes from the first level whose Unit is set, not whose Prefix is
				// set, so a prefix always travels with its unit. Example: if the item's Unit is
				// None and the row's Unit is set with Prefix None, the result is None even when
				// the column has a prefix.
				return (item == null) ? none : (item.Unit != Unit.None) ? item.Prefix : (r.Unit != Unit.None) ? r.Prefix : (c.Unit != Unit.None) ? c.Prefix : (_t.Unit != Unit.None) ? _t.Prefix : base.Prefix;
			}
			set {}
		}

		[Category("Number")]
		public override NumberStyle NumberStyle
		{
			get
			{
				TableItem item = _t[_r][_c];
				Row r = _t.GetRow(_r);
				Column c = _t.GetColumn(_c);
				const NumberStyle none = NumberStyle.None;
				return (item == null) ? none : (item.NumberStyle != none) ? item.NumberStyle : (r.NumberStyle != none) ? r.NumberStyle : (c.NumberStyle != none) ? c.NumberStyle : (_t.NumberStyle != none) ? _t.NumberStyle : base.NumberStyle;
			}
			set {}
		}

		[Category("Number")]
		public override int FractDigits
		{
			get
			{
				TableItem item = _t[_r][_c];
				Row r = _t.GetRow(_r);
				Column c = _t.GetColumn(_c);
				// NumberFormat.UnusedFractDigits marks an unset digit count, and it is also the
				// result when the item is missing.
				int none = NumberFormat.UnusedFractDigits;
				return (item == null) ? none : (item.FractDigits != none) ? item.FractDigits : (r.FractDigits != none) ? r.FractDigits : (c.FractDigits != none) ? c.FractDigits : (_t.FractDigits != none) ? _t.FractDigits : base.FractDigits;
			}
			set { }
		}

		[Category("Number")]
		public TolScaleMode TolScaleMode
		{
			get
			{
                TableItem item = _t[_r][_c];
				Row r = _t.GetRow(_r);
				Column c = _t.GetColumn(_c);
				const TolScaleMode none = TolScaleMode.None;
                TolScaleMode parent = none;
                // FrameDrawContext registers no TolScaleMode evaluator. So the final fallback is
                // read by name through this context's indexer and used only when it holds a
                // TolScaleMode; any other value leaves None.
                object value = this["TolScaleMode"];
                if (value != null && value is TolScaleMode)
                    parent = (TolScaleMode)value;

				return (item == null) 
                    ? none : 
                    (item.TolScaleMode != none) 
                        ? item.TolScaleMode : 
                        (r.TolScaleMode != none) 
                            ? r.TolScaleMode : 
                            (c.TolScaleMode != none) 
                                ? c.TolScaleMode : 
                                (_t.TolScaleMode != none) 
                                    ? _t.TolScaleMode : 
                                    parent;
			}
			set { }
		}

		/// <summary>
		/// Moves the cell cursor without any range check. Only the border-pen getters give negative
		/// indices special handling.
		/// </summary>
		public void SetItemIndex(int row, int col)
		{
			_r = row;
			_c = col;
		}


		/// <summary>
		/// Maps a key to a color through the first non-empty color table in the chain item, row,
		/// column, table. When none of them has entries, it falls back to the resolved TextColor.
		/// The item is dereferenced directly, so the cursor must point at an existing item.
		/// </summary>
		public System.Drawing.Color GetColor(double key)
		{
			TableItem item = _t[_r][_c];
			if (item.ColorTable != null && !item.ColorTable.IsEmpty)
				return item.ColorTable.GetColor(key);

			Row r = _t.GetRow(_r);
			if (r.ColorTable != null && !r.ColorTable.IsEmpty)
				return r.ColorTable.GetColor(key);

			Column c = _t.GetColumn(_c);
			if (c.ColorTable != null && !c.ColorTable.IsEmpty)
				return c.ColorTable.GetColor(key);

			if (_t.ColorTable != null && !_t.ColorTable.IsEmpty)
				return _t.ColorTable.GetColor(key);

			return this.TextColor;
		}
	}
}
