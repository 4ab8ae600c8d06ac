/*
 * Draws a colour legend as a gradient bar split at item positions given as percentages (0 to 100),
 * with optional separator lines and labels. Items are kept in a private list that AddItem and
 * RemoveItem keep unique by value and sorted. DrawForeground sorts the list again, then fills the
 * colour bands, then the separators, then the labels. Layout is set by the vertical, separator and
 * rotate flags, which LegendFlags can also read and write as one integer, and by MaxLabelWidth.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Collections;
using Drareno.Drawing;
using Drareno.Util;

namespace Drareno.Shapes
{
	/// <summary>
	/// ColorLegend Shape for contour drawing
	/// </summary>
	public class DColorLegendShape : Shapes.DTextShapeBase
	{
		#region MEMBER

		/// <summary>
		/// Each item's Value is a position along the bar in percent; a band is filled between each
		/// pair of neighbouring values.
		/// </summary>
		private ItemList _items;
		private bool _drawVert; //draw vertical flag
		private bool _drawSep; //draw seperator for items
		private bool _rotateText; //rotate text 90 degree
		/// <summary>
		/// Always kept between 0 and 100 by the property setter. The colour bar always keeps at
		/// least (100 minus this value) percent of the shape's extent.
		/// </summary>
		private float _maxLabelWidth; //maximum percentage of canvas for text

		#endregion

		#region CONSTRUCTORS

		public DColorLegendShape()
			: base()
		{
			Init();
		}

		public DColorLegendShape(float x, float y, float w, float h)
			: base(x, y, w, h)
		{
			Init();
		}

		public DColorLegendShape(DColorLegendShape t)
			: base(t)
		{
			// Init must run first so that _items is a new list; the items are then copied one by
			// one, so the copy never shares the list with t.
			Init();
			Font = t.Font;
			TextColor = t.TextColor;
			Pen = t.Pen;
			_drawSep = t._drawSep;
			_drawVert = t._drawVert;
			_rotateText = t._rotateText;
			_maxLabelWidth = t._maxLabelWidth;
			foreach (ColorLegendItem item in t.Items)
			{
				_items.Add(new ColorLegendItem(item));
			}
		}

		/// <summary>
		/// Shared setup for all constructors: separators on, horizontal layout, unrotated text,
		/// labels allowed the whole extent, black text and pen.
		/// </summary>
		private void Init()
		{
			_items = new ItemList();
			_drawSep = true;
			_drawVert = false;
			_rotateText = false;
			_maxLabelWidth = 100f;
			Font = FontContainer.Instance.DefaultFont;
			TextColor = Color.Black;
			Pen = PenContainer.Instance.Black;
		}
		#endregion

		#region PROPERTIES
		public IColorLegendItemList Items
		{
			get { return _items; }
		}

		public bool DrawSeparator
		{
			get { return _drawSep; }
			set { _drawSep = value; }
		}

		public bool DrawVertical
		{
			get { return _drawVert; }
			set { _drawVert = value; }
		}

		public bool RotateText
		{
			get { return _rotateText; }
			set { _rotateText = value; }
		}

		[Browsable(false)]
		public int LegendFlags
		{
			get
			{
				// Packs the flags into bits: 1 = vertical, 2 = any border, 4 = separators, 8 =
				// rotated text. For example, a vertical legend with separators and no border gives
				// 1 + 4 = 5.
				return
					(_drawVert ? 0x01 : 0x00) +
					(BorderStyle != 0 ? 0x02 : 0x00) +
					(_drawSep ? 0x04 : 0x00) +
					(_rotateText ? 0x08 : 0x00);
			}
			set
			{
				_drawVert = ((value & 0x01) == 0x01);
				// Bit 2 only chooses between a rectangle border and no border.
				BorderStyle = ((value & 0x02) == 0x02) ? BorderStyle.Rectangle : BorderStyle.None;
				_drawSep = ((value & 0x04) == 0x04);
				_rotateText = ((value & 0x08) == 0x08);
			}
		}

		public float MaxLabelWidth
		{
			get { return _maxLabelWidth; }
			// Out-of-range values are clamped: 150 becomes 100 and -5 becomes 0.
			set { _maxLabelWidth = System.Math.Max(System.Math.Min(value, 100), 0); }
		}
		#endregion

		#region OPERATIONS

		/// <summary>
		/// Gets a copy of this shape.
		/// </summary>
		/// <returns>An <see cref="Shape"/> identical to this shape.</returns>
		public override IShape Copy()
		{
			return new DColorLegendShape(this);
		}

		protected override TextAttrib InitAttrib()
		{
			return new TextAttrib();
		}

		/// <summary>
		/// Adds an item.
		/// </summary>
		public void AddItem(ColorLegendItem item)
		{
			// Removing any item with the same value first keeps values unique, so a new item
			// replaces an old one at that position.
			RemoveItem(item.Value);
			_items.Add(item);
			_items.Sort();
		}

		/// <summary>
		/// Removes an item with specific value.
		/// </summary>
		public bool RemoveItem(double value)
		{
			// Stops after the first exact double match, so at most one item is removed.
			bool found = false;
			for (int i = 0; !found && i < _items.Count; i++)
			{
				if (_items[i].Value == value)
				{
					_items.RemoveAt(i);
					found = true;
				}
			}
			return found;
		}

		/// <summary>
		/// Draws the foreground of this shape to the specified graphics.
		/// </summary>
		protected override void DrawForeground(IGraphics g, object dc)
		{
			System.Drawing.Drawing2D.Matrix matrix = Transform(g);
			Region clip = g.Clip;
			SizeF maxSize = ClipForeground(g);
			Pen sepPen = Pen;
			try
			{
				// Sorting before drawing keeps bands in order even if items were added straight
				// through Items instead of AddItem.
				_items.Sort();
				int n = _items.Count;
				if (n > 0)
				{
					Brush tBrush = new SolidBrush(TextColor);
					Font fo = null;
					float fHeight = 0;
					float tAreaSize = 0;
					if (Font != null)
					{
						fo = FontInfo.ScaleFont(g, Font);
						fHeight = g.GetFontHeight(fo) + 1;
						// Labels run across the bar when the legend is vertical and unrotated, or
						// horizontal and rotated. The widest label then sets the text area;
						// otherwise one line height does.
						if (_drawVert && !_rotateText || !_drawVert && _rotateText)
						{
							for (int i = 0; i < n; i++)
							{
								string text = _items[i].Label;
								SizeF textSize = g.MeasureString(text, fo);
								tAreaSize = System.Math.Max(tAreaSize, textSize.Width);
							}
							tAreaSize += 1;
						}
						else
						{
							tAreaSize = fHeight;
						}
					}
					// The bar gets the larger of the share left by MaxLabelWidth and the space
					// left after the text, and never less than 2. Example: height 40, font height
					// 12, MaxLabelWidth 50 gives max(20, 28) = 28.
					float area1 = maxSize.Width * (1 - _maxLabelWidth / 100f);
					float area2 = maxSize.Width - tAreaSize;
					if (_rotateText && fo != null)
						area2 = maxSize.Width - fHeight;
					float colorWidth = System.Math.Max(System.Math.Max(area1, area2), 2);
					float area3 = maxSize.Height * (1 - _maxLabelWidth / 100f);
					float area4 = maxSize.Height - tAreaSize;
					if (!_rotateText && fo != null)
						area4 = maxSize.Height - fHeight;
					float colorHeight = System.Math.Max(System.Math.Max(area3, area4), 2);
					// draw color area
					for (int i = 0; i <= n; i++)
					{
						double xBgn = i == 0 ? 0 : _items[i - 1].Value;
						Color cBgn = i == 0 ? _items[0].LowerColor : _items[i - 1].UpperColor;
						double xEnd = i < n ? _items[i].Value : 100;
						Color cEnd = i < n ? _items[i].LowerColor : _items[n - 1].UpperColor;
						if (_drawVert)
						{
							float yBgn = (float)(maxSize.Height * xBgn / 100);
							float yEnd = (float)(maxSize.Height * xEnd / 100);
							// Skips bands of zero length, such as a first item at value 0.
							if (maxSize.Width > 0 && yEnd > yBgn)
							{
								RectangleF rect = new RectangleF(0, yBgn, colorWidth, yEnd - yBgn);
								LinearGradientBrush brush = new LinearGradientBrush(rect, cBgn, cEnd, 90);
								try { g.FillRectangle(brush, rect); }
								finally { if (brush != null) brush.Dispose(); }
							}
						}
						else
						{
							float xBgn0 = (float)(maxSize.Width * xBgn / 100);
							float xEnd0 = (float)(maxSize.Width * xEnd / 100);
							if (maxSize.Height > 0 && xEnd0 > xBgn0)
							{
								RectangleF rect = new RectangleF(xBgn0, 0, xEnd0 - xBgn0, colorHeight);
								LinearGradientBrush brush = new LinearGradientBrush(rect, cBgn, cEnd, 0f);
								try { g.FillRectangle(brush, rect); }
								finally { if (brush != null) brush.Dispose(); }
							}
						}
					}
					// draw seperator lines
					if (_drawSep && sepPen != null)
					{
						for (int i = 0; i < n; i++)
						{
							double xEnd = _items[i].Value;
							if (_drawVert)
							{
								float yEnd = (float)(maxSize.Height * xEnd / 100);
								g.DrawLine(sepPen, 0, yEnd, colorWidth, yEnd);
							}
							else
							{
								float xEnd0 = (float)(maxSize.Width * xEnd / 100);
								g.DrawLine(sepPen, xEnd0, 0, xEnd0, colorHeight);
							}
						}
						// Closes the bar with one line along its inner edge, next to the labels.
						if (_drawVert)
							g.DrawLine(sepPen, colorWidth, 0, colorWidth, maxSize.Height);
						else
							g.DrawLine(sepPen, 0, colorHeight, maxSize.Width, colorHeight);
					}
					// draw texts
					if (fo != null)
					{
						for (int i = 0; i < n; i++)
						{
							string text = _items[i].Label;
							double xEnd = _items[i].Value;
							float xx = 0, yy = 0;
							if (_drawVert)
							{
								if (_rotateText)
								{
									SizeF textSize = g.MeasureString(text, fo);
									xx = maxSize.Width - tAreaSize + fHeight - 0.5f;
									yy = (float)(maxSize.Height * xEnd / 100) - textSize.Width * 0.5f;
								}
								else
								{
									xx = maxSize.Width - tAreaSize;
									yy = (float)(maxSize.Height * xEnd / 100) - fHeight * 0.5f;
								}
							}
							else
							{
								if (_rotateText)
								{
									xx = (float)(maxSize.Width * xEnd / 100) + fHeight * 0.5f - 1;
									yy = colorHeight + 1;
								}
								else
								{
									SizeF textSize = g.MeasureString(text, fo);
									xx = (float)(maxSize.Width * xEnd / 100) - textSize.Width * 0.5f;
									yy = maxSize.Height - fHeight;
								}
							}
							// The translate and rotate steps are undone in reverse order, so each
							// label starts from the same transform.
							g.TranslateTransform(xx, yy);
							if (_rotateText) { g.RotateTransform(90); }
							g.DrawString(text, fo, tBrush, 0, 0);
							if (_rotateText) { g.RotateTransform(-90); }
							g.TranslateTransform(-xx, -yy);
						}
						// ScaleFont may return a new font; it is disposed here only when it is not
						// the shape's own Font.
						if (fo != Font) { fo.Dispose(); }
					}
					tBrush.Dispose();
				}
			}
			catch (Exception ex) { Console.WriteLine(ex); }
			// Clip and transform are restored after the try block, so they are reset even when
			// drawing throws and the exception is only written to the console.
			g.Clip = clip;
			g.Transform = matrix;
		}
		#endregion

		/// <summary>
		/// Contains a collection of ColorLegendItems.
		/// </summary>
		[Editor(typeof(System.ComponentModel.Design.CollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		private class ItemList : ArrayList, IColorLegendItemList
		{
			/// <summary>
			/// Typed indexer over the ArrayList; an entry that is not a ColorLegendItem reads as
			/// null.
			/// </summary>
			public new ColorLegendItem this[int i]
			{
				get { return base[i] as ColorLegendItem; }
				set { base[i] = value; }
			}
		}
	}
}
