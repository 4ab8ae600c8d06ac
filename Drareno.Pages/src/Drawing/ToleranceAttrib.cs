using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Drareno.Alias;
using Drareno.Drawing.Design;
using Drareno.Services.Drawing;

namespace Drareno.Drawing
{
	/// <summary>
	/// Allows to visualize spc values.
	/// </summary>
	public class ToleranceAttrib : IScaledDrawable, IDisposable, IAliasLeaf, IEvaluable
	{
		#region Private

		private string _aliasKey;
		private MeasuredValue _val;
		private Padding _pad;
		private float _bar;
		private float _arrow;
		private float _shrink;
		private int _grid;
		private Pen _nomPen;
		private Pen _actPen;
		private Pen _tolPen;
		private Pen _gridPen;
		private ColorTable _colors;
		private TolScaleMode _mode;
		private bool _visible;

		private static IPenService _pens = PenContainer.Instance;
		private static IBrushService _brushes = BrushContainer.Instance;

		#endregion

		#region Ctor / Init

		/// <summary>
		/// Construction
		/// </summary>
		public ToleranceAttrib()
		{
			Init();
			Clear();
		}

		/// <summary>
		/// Cope Construction
		/// </summary>
		public ToleranceAttrib(ToleranceAttrib copy)
		{
			Init();
			SetAttrib(copy);
		}

		private void Init()
		{
			_pad = new Padding();
			_val = new MeasuredValue();
			_colors = new ColorTable();
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Pens are shared from the pen service and are only released here; only the colour table
		/// is disposed.
		/// </summary>
		public virtual void Dispose()
		{
			_aliasKey = null;
			_val = null;
			_pad = null;
			_nomPen = null;
			_actPen = null;
			_tolPen = null;
			_gridPen = null;
			if (_colors != null)
			{
				_colors.Dispose();
				_colors = null;
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// The measured SPC value
		/// </summary>
		[Category("Content")]
		public MeasuredValue Value
		{
			// The setter copies into the existing instance, so the reference returned here stays
			// valid.
			get { return _val; }
			set { _val.Set(value); }
		}

		/// <summary>
		/// Padding of drawing primitive.
		/// </summary>
		[Category("Size")]
		public Padding Padding
		{
			get { return _pad; }
			set { _pad.Set(value); }
		}

		[Category("Drawing")]
		public float Shrinkage { get { return _shrink; } set { _shrink = Math.Max(value, 0.0f); } }

		[Category("Drawing")]
		public TolScaleMode ScaleMode { get { return _mode; } set { _mode = value; } }

		[Category("Drawing")]
		public int Grid { get { return _grid; } set { _grid = Math.Max(1, value); } }

		[Category("Drawing")]
		public float BarHeight { get { return _bar; } set { _bar = Math.Max(0.0f, Math.Min(1.0f, value)); } }

		[Category("Drawing")]
		public float ArrowHeight { get { return _arrow; } set { _arrow = Math.Max(0.0f, Math.Min(1.0f, value)); } }

		[Category("Drawing")]
		[TypeConverter(typeof(PenConverter))]
		[Editor(typeof(PenEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Pen GridPen { get { return _gridPen; } set { _gridPen = value; } }

		[Category("Drawing")]
		[TypeConverter(typeof(PenConverter))]
		[Editor(typeof(PenEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Pen TolPen { get { return _tolPen; } set { _tolPen = value; } }

		[Category("Drawing")]
		[TypeConverter(typeof(PenConverter))]
		[Editor(typeof(PenEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Pen NomPen { get { return _nomPen; } set { _nomPen = value; } }

		[Category("Drawing")]
		[TypeConverter(typeof(PenConverter))]
		[Editor(typeof(PenEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Pen ActPen { get { return _actPen; } set { _actPen = value; } }

		[Category("Drawing")]
		[TypeConverter(typeof(ColorTableConverter))]
		public ColorTable ColorTable { get { return _colors; } set { _colors.Set(value); } }

		/// <summary>
		/// Determines whether the drawable is drawn or not.
		/// </summary>
		[Category("Drawing")]
		public bool Visible { get { return _visible; } set { _visible = value; } }

		#endregion

		#region Attribute Modification

		private void Clear()
		{
			_aliasKey = null;
			_val.Set((MeasuredValue)null);
			_pad.All = 1.0f;
			_colors.Clear();
			_grid = 5;
			_bar = 0.75f;
			_arrow = 0.25f;
			_shrink = 0.0f;
			_mode = TolScaleMode.None;
			_visible = true;
			// Pens are looked up by a "Colour;Width" key in the shared pen service.
			_nomPen = _pens["Black;0.25"];
			_tolPen = _pens["Gray;0.125"];
			_actPen = _pens["DodgerBlue;0.25"];
			_gridPen = _pens["LightGray;0.125"];
		}

		private void SetAttrib(ToleranceAttrib copy)
		{
			if (copy != null)
			{
				this.AliasKey = copy.AliasKey;
				this.Value.Set(copy.Value);
				this.Padding.Set(copy.Padding);
				this.ColorTable.Set(copy.ColorTable);
				this.Grid = copy.Grid;
				this.BarHeight = copy.BarHeight;
				this.ArrowHeight = copy.ArrowHeight;
				this.Shrinkage = copy.Shrinkage;
				this.ScaleMode = copy.ScaleMode;
				this.NomPen = copy.NomPen;
				this.ActPen = copy.ActPen;
				this.TolPen = copy.TolPen;
				this.GridPen = copy.GridPen;
				this.Visible = copy.Visible;
			}
			else
			{
				Clear();
			}
		}
		#endregion

		#region IScaledDrawable Members

		public void Set(object orig)
		{
			SetAttrib(orig as ToleranceAttrib);
		}

		public override string ToString()
		{
			return _val.ToString();
		}

		#endregion

		#region IDrawable Members

		public void Init(object context)
		{
			// nop
		}

		public object Copy()
		{
			return new ToleranceAttrib(this);
		}

		public SizeF GetMinimumSize(Drareno.Drawing.IGraphics g, object context)
		{
			// Padding plus a few pixels of room for the bar.
			return new SizeF(_pad.X + 10, _pad.Y + 2);
		}

		/// <summary>
		/// The message is not shown; a red crossed square centred in the cell marks a layout or
		/// value error.
		/// </summary>
		private void LogWarning(IGraphics g, float width, float height, object context, string msg)
		{
			float a = height - _pad.Y;
			float x = (width - a) / 2;
			float y = _pad.Y / 2;
			g.DrawRectangle(_pens.Red, x, y, a, a);
			g.DrawLine(_pens.Red, x, y, x + a, y + a);
			g.DrawLine(_pens.Red, x + a, y, x, y + a);
		}

		/// <summary>
		/// A colour table from the context is used only while the local table is empty, so local
		/// colours take precedence.
		/// </summary>
		private SolidBrush GetBarBrush(object context)
		{
			// tricky thing: first check if local attribData provides colors:
			IColorTable colorTable = context as IColorTable;
			if (colorTable == null || !_colors.IsEmpty)
			{
				// no color table from context, or local color table is not
				// empty >> use local color table
				colorTable = _colors;
			}
			// Use the tolerance utilisation w/o sign to select a color.
			double util = Math.Abs(_val.Utilisation);
			return new SolidBrush(colorTable.GetColor(util));
		}

		/// <summary>
		/// Draws the attributed drawable itself.
		/// </summary>
		public void Draw(Drareno.Drawing.IGraphics g, float width, float height)
		{
			Draw(g, width, height, null);
		}

		/// <summary>
		/// As Draw(g, width, height), but with context object.
		/// </summary>
		public void Draw(Drareno.Drawing.IGraphics g, float width, float height, object context)
		{
			if (!_visible)
			{
				return;
			}

			// have we room at all?
			if (_pad.Y >= height)
			{
				LogWarning(g, width, height, context, "PadY >= Height");
				return;
			}

			// border left and right
			float leftBorder = _pad.X / 2;
			float rightBorder = width - leftBorder;

			// have we room at center?
			if (leftBorder >= rightBorder)
			{
				LogWarning(g, width, height, context, "LeftBorder >= RightBorder");
				return;
			}

			// The Y-coors are a little bit complicated.
			// We have these drawable areas from left to right:
			// - arrow height
			// - bar height parted into upper, center and lower part
			// - arrow height
			// The area above the bar is omitted for symmetry.

			float centerY = height / 2;
			// Each arrow band is this fraction of the height left after padding; BarHeight is the
			// fraction of what remains between the two bands. Example: height 20, pad.Y 4, _arrow
			// 0.25 gives 4 per band.
			float arrowHeight = (height - _pad.Y) * _arrow;
			float arrowHalf = arrowHeight / 2;
			// These are Y values despite the X in their names: the top of the bar area (below the
			// upper arrow band) and its mirror from the bottom. Example: pad.Y 4, arrowHeight 4
			// gives 6 and, for height 20, 14.
			float arrowLeftX = _pad.Y / 2 + arrowHeight;
			float arrowRightX = height - arrowLeftX;
			// The nominal value is folded into the scale range so its marker stays inside even
			// when it lies outside the tolerance limits.
			double minVal = Math.Min(_val.MinValue, _val.Center);
			double maxVal = Math.Max(_val.MaxValue, _val.Center);

			TolScaleMode tolScaleMode = _mode; // determines ScaleMode for range of tolerance bar
			if (tolScaleMode == TolScaleMode.None)
			{
				// local DrawAttrib tolerance scale mode is "don't care":
				// try to retrieve scale mode setting from the context object, if it's an IScaleModeProvider...
				IScaleModeProvider sp = context as IScaleModeProvider;
				if (sp != null)
				{
					// ... and if so ask for the tolerance scale mode setting
					tolScaleMode = sp.TolScaleMode;
				}
			}
			// Only AutoScale widens the scale to the actual value; otherwise an out-of-range value
			// is shown by arrows at the border instead.
			if (tolScaleMode == TolScaleMode.AutoScale)
			{
				minVal = Math.Min(minVal, _val.ActValue);
				maxVal = Math.Max(maxVal, _val.ActValue);
			}

			// have we room at all?
			if (maxVal < minVal)
			{
				LogWarning(g, width, height, context, "Lower Bound > Upper Bound");
				return;
			}

			// bounding values still too close?
			if (maxVal - minVal < 1E-6)
			{
				LogWarning(g, width, height, context, "Lower Bound == Upper Bound");
				return;
			}

			// Shrink the tolerance scale if required
			double shrinkOffset;
			// Shrinkage widens the value range on both sides, which makes the tolerance zone
			// narrower on screen. Example: range 0..10 with Shrinkage 0.2 becomes -1..11.
			if (_shrink > 0)
			{
				shrinkOffset = (maxVal - minVal) * _shrink / 2;
				maxVal += shrinkOffset;
				minVal -= shrinkOffset;
			}

			// calculate X scales:
			double unitToPix = (rightBorder - leftBorder) / (maxVal - minVal);

			// height of tolerance bar
			float barHeight = arrowLeftX + (height - _pad.Y - arrowHeight - arrowHeight) * (1 - _bar) / 2;
			float barBottom = height - barHeight;

			// height of arrow head for nominal value
			float vArrowTop = barHeight - arrowHeight;
			float vArrowBottom = barBottom + arrowHeight;

			// X coors of components left to right
			float minX = (float)((_val.MinValue - minVal) * unitToPix) + leftBorder;
			float nomX = (float)((_val.Center - minVal) * unitToPix) + leftBorder;
			float maxX = (float)((_val.MaxValue - minVal) * unitToPix) + leftBorder;
			float actX = (float)((_val.ActValue - minVal) * unitToPix) + leftBorder;
			// This is the same value as nomX. Frame, bar and triangle code use nomOffset; the NOM
			// line uses nomX.
			float nomOffset = (float)((_val.Center - minVal) * unitToPix) + leftBorder;

			// coors of 4-angled bar
			float f, t, h, hh;
			// The bar runs from the nominal to the actual position, so its length shows the
			// deviation from nominal whichever side it lies on.
			f = Math.Min(nomOffset, actX);
			t = Math.Max(nomOffset, actX);
			h = (barBottom - barHeight) / 2;
			hh = (barBottom - barHeight) / 4; // compression factor to have parallelogram bar
			PointF[] rect;
			// When an end is cut off by a border, that side gets a pointed tip, so a clipped bar
			// reads as running on past the edge.
			if (f < leftBorder)
			{
				if (t > rightBorder)
				{
					rect = new PointF[] {
						new PointF(leftBorder + hh, barHeight),
						new PointF(rightBorder - hh, barHeight),
						new PointF(rightBorder + hh, barHeight + hh),
						new PointF(rightBorder - hh, barBottom),
						new PointF(leftBorder + hh, barBottom),
						new PointF(leftBorder - hh, barHeight + h)
					};
				}
				else
				{
					rect = new PointF[] {
						new PointF(leftBorder + hh, barHeight),
						new PointF(t, barHeight),
						new PointF(t, barBottom),
						new PointF(leftBorder + hh, barBottom),
						new PointF(leftBorder - hh, barHeight + h)
					};
				}
			}
			else
			{
				if (t > rightBorder)
				{
					rect = new PointF[] {
						new PointF(f, barHeight),
						new PointF(rightBorder - hh, barHeight),
						new PointF(rightBorder + hh, barHeight + h),
						new PointF(rightBorder - hh, barBottom),
						new PointF(f, barBottom)
					};
				}
				else
				{
					rect = new PointF[] {
						new PointF(f, barHeight),
						new PointF(t, barHeight),
						new PointF(t, barBottom),
						new PointF(f, barBottom)
					};
				}
			}
			// fill 4-angled bar
			using (SolidBrush barBrush = GetBarBrush(context))
			{
				g.FillPolygon(barBrush, rect);
				// For the border we use the fore colour of the brush, but we have to
				// create a pen with correct width, because we can't set pen.width afterwards
				// (width property read-only!). And we REALLY need a border of fore colour
				using (Pen newPen = new Pen(barBrush, PenContainer.GetPenWidth(_tolPen)))
				{
					g.DrawPolygon(newPen, rect);
				}
			}

			// draw grid lines
			if (_gridPen != null && _grid > 0)
			{
				// Grid gives the line count per half of the tolerance zone. Example: Grid 5 gives
				// 10 steps and 9 inner lines.
				int steps = _grid * 2;
				float offset = (maxX - minX) / steps;
				for (int i = 1; i < steps; i++)
				{
					float x = minX + i * offset;
					g.DrawLine(_gridPen, x, barHeight, x, barBottom);
				}
			}

			// draw frame lines
			if (_tolPen != null)
			{
				g.DrawLine(_tolPen, minX, barHeight, maxX, barHeight);
				g.DrawLine(_tolPen, minX, barBottom, maxX, barBottom);
				g.DrawLine(_tolPen, nomOffset, vArrowTop, nomOffset, vArrowBottom);
				g.DrawLine(_tolPen, minX, vArrowTop, minX, vArrowBottom);
				g.DrawLine(_tolPen, maxX, vArrowTop, maxX, vArrowBottom);
			}
			// draw NOM line
			if (_nomPen != null)
			{
				g.DrawLine(_nomPen, nomX, vArrowTop, nomX, centerY);
			}
			// draw ACT line
			if (_actPen != null)
			{
				// out of left border?
				if (actX < leftBorder)
				{
					float adjustedX = leftBorder + 0.5f;
					// draw single arrow
					rect = new PointF[] {
						new PointF(adjustedX + arrowHeight, arrowLeftX - arrowHeight - 0.25f),
						new PointF(adjustedX, arrowLeftX - arrowHalf - 0.25f),
						new PointF(adjustedX + arrowHeight, arrowLeftX - 0.25f),
					};
					g.DrawPolygon(_actPen, rect);

					// do we have a 2nd arrow?
					if (_val.ActValue < _val.MinValue + _val.LowerTol)
					{
						// draw an additional arrow
						adjustedX += arrowHeight + 0.5f;
						rect = new PointF[] {
							new PointF(adjustedX + arrowHeight, arrowLeftX - arrowHeight - 0.25f),
							new PointF(adjustedX, arrowLeftX - arrowHalf - 0.25f),
							new PointF(adjustedX + arrowHeight, arrowLeftX - 0.25f),
						};
						g.DrawPolygon(_actPen, rect);
					}
				}
				// out of right border?
				else if (actX > rightBorder)
				{
					float adjustedX = rightBorder - 0.5f;
					// draw single arrow
					rect = new PointF[] {
						new PointF(adjustedX - arrowHeight, arrowLeftX - arrowHeight - 0.25f),
						new PointF(adjustedX, arrowLeftX - arrowHalf - 0.25f),
						new PointF(adjustedX - arrowHeight, arrowLeftX - 0.25f),
					};
					g.DrawPolygon(_actPen, rect);

					// do we have more arrows?
					if (_val.ActValue > _val.MaxValue + _val.UpperTol)
					{
						// draw an additional arrow
						adjustedX -= (arrowHeight + 0.5f);
						rect = new PointF[] {
							new PointF(adjustedX - arrowHeight, arrowLeftX - arrowHeight - 0.25f),
							new PointF(adjustedX, arrowLeftX - arrowHalf - 0.25f),
							new PointF(adjustedX - arrowHeight, arrowLeftX - 0.25f),
						};
						g.DrawPolygon(_actPen, rect);
					}
				}
				// actX is still within the borders
				else
				{
					rect = new PointF[] {
						new PointF(actX + arrowHalf, vArrowTop),
						new PointF(actX, barHeight),
						new PointF(actX - arrowHalf, vArrowTop),
					};
					g.DrawPolygon(_actPen, rect);

					// draw vertical center line
					g.DrawLine(_actPen, actX, barHeight, actX, barBottom);
				}
			}

			// draw triangles and nom line below bar
			if (_nomPen != null)
			{
				// Y coor of ABOVE tol max
				float belowY = barBottom + arrowHalf;

				// inside
				if (_val.LowerTol > 0.0d || _val.UpperTol < 0.0d)
				{
					// lower and upper tol are both < 0 or > 0: inside
					rect = new PointF[] {
						new PointF(nomOffset - arrowHalf, barBottom),
						new PointF(nomOffset + arrowHalf, vArrowBottom),
						new PointF(nomOffset + arrowHalf, barBottom),
						new PointF(nomOffset - arrowHalf, vArrowBottom),
					};
					g.DrawPolygon(_nomPen, rect);

					// draw down tailed case
					g.DrawLine(_nomPen, nomOffset, barBottom, nomOffset, barBottom + arrowHalf);
				}
				// above tol max
				else if (_val.LowerTol < 0.0d)
				{
					// lower tol < 0
					if (_val.UpperTol > 0.0d)
					{
						// upper tol > 0: above
						rect = new PointF[] {
							new PointF(nomOffset - arrowHalf, belowY),
							new PointF(nomOffset, barBottom),
							new PointF(nomOffset + arrowHalf, belowY),
							new PointF(nomOffset, vArrowBottom),
						};
						g.DrawPolygon(_nomPen, rect);
					}
					// upper tol <= 0
					else
					{
						// upper tol == 0: above, but touching
						rect = new PointF[] {
							new PointF(nomOffset, barBottom),
							new PointF(nomOffset - arrowHalf, belowY),
							new PointF(nomOffset, vArrowBottom),
						};
						g.DrawPolygon(_nomPen, rect);
					}
				}
				// below tol min
				else if (_val.UpperTol > 0.0d)
				{
					// upper tol > 0
					// lower tol >= 0: below
					rect = new PointF[] {
						new PointF(nomOffset, barBottom),
						new PointF(nomOffset + arrowHalf, belowY),
						new PointF(nomOffset, vArrowBottom),
					};
					g.DrawPolygon(_nomPen, rect);
				}
				// draw up tailed case
				g.DrawLine(_nomPen, nomOffset, centerY, nomOffset, barBottom);
			}
		}
		#endregion

		#region IAliasLeaf Members

		[Category("Alias")]
		public string AliasId { get { return _val.ToString(); } }
		[Category("Alias")]
		public string AliasKey { get { return _aliasKey; } set { _aliasKey = value; } }
		[Category("Alias")]
		public object AliasValue { get { return _val; } set { _val.Set(value as MeasuredValue); } }

		#endregion

		#region IEvaluable Members

		public double GetValue(object context)
		{
			return _val.ActValue;
		}


		#endregion
	}
}
