/*
 * Draws a scale bar at an X/Y offset inside a plot area, plus an optional colour gradient bar,
 * each followed by a label. A bar is centred on the offset point and spans the quantity's
 * normalized value, multiplied by dp unless paper scaling is on. Draw and DrawColorBar both save
 * the caller's transform, translate to the plot origin plus the offset, draw, and then restore it.
 * Set(null) defines the defaults that IsEmpty compares against, and the quantity reference also
 * serves as the alias value.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing.Design;
using Drareno.Alias;
using Drwg = Drareno.Drawing;
using static Drareno.Util.Math;

namespace Drareno.Plotting
{
	/// <summary>Common axis for X- and Y-axes.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
    public class CombiBar : Drwg.AttribBase, IAliasLeaf
	{
		/// <summary>Default tick length</summary>
		static public readonly float DefaultTickLength = 2f;
		/// <summary>
		/// Copied by Set but not part of the IsEmpty check.
		/// </summary>
		private String _aliasKey;
		private BarLabel _label;
		private Boolean _paperScale;

		private float _posX;
		private float _posY;
		/// <summary>
		/// Tick length, kept at zero or more by TickLength; it also sizes the arrowheads, whose
		/// length is half of it and whose half-width is a quarter of it.
		/// </summary>
		private float _len;
		private ArrowMode _mode;
		private Drwg.QuantityRef _qref;
		private Pen _pen;
		#region constructors

		/// <summary>default constructor</summary>
		public CombiBar()
		{
			// The label and quantity reference must exist before Set(null), because the Label and
			// Factor setters call Set on these instances rather than replacing them.
			_label = new BarLabel();
			_qref = new Drwg.QuantityRef();
			Set(null);
		}
		#endregion

		#region properties
		/// <summary>Horizontal position of the bar.</summary>
		[Category("Position")]
		public float X
		{ get { return _posX; } set { _posX = value; } }
		/// <summary>Vertical position of the bar.</summary>
		[Category("Position")]
		public float Y
		{ get { return _posY; } set { _posY = value; } }

		/// <summary>Factor adressed by this bar.</summary>
		[Category("Content")]
		public Drwg.Quantity Factor { get => _qref.Value; set => _qref.Value.Set(value); }
		/// <summary>Factor adressed by this bar.</summary>
		[Category("Content")]
		public String Text { get { return _qref.Text; } set { _qref.Text = Drwg.TextAttrib.ParseText(value); } }

		/// <summary>Length of ticks</summary>
		[Category("Length")]
		public float TickLength
		{ get { return _len; } set { _len = Math.Max(value, 0f); } }

		/// <summary>Tick mode.</summary>
		[Category("Drawing")]
		public ArrowMode ArrowMode
		{ get { return _mode; } set { _mode = value; } }
		/// <summary>Pen for bar drawing.</summary>
		[Category("Drawing")]
		[TypeConverter(typeof(Drwg.Design.PenConverter))]
		[Editor(typeof(Drwg.Design.PenEditor), typeof(UITypeEditor))]
		public Pen Pen { get { return _pen; } set { _pen = value; } }
		/// <summary>Label properties</summary>
		[Category("Label")]
		public BarLabel Label
		{ get { return _label; } set { _label.Set(value); } }
		/// <summary>Factor to paper scale.</summary>
		[Category("Scale")]
		public Boolean PaperScale { get { return _paperScale; } set { _paperScale = value; } }

		/// <summary>Checks for emptyness</summary>
		[Browsable(false)]
		public Boolean IsEmpty
		{ get { return _posX == 0f && _posY == 0f && _len == DefaultTickLength && _qref.IsEmpty && _label.IsEmpty && _pen == null && _mode == ArrowMode.None && !_paperScale; } }

		#region IAliasLeaf Members

		/// <summary>Id for XML serization</summary>
		[Category("Alias")]
		public String AliasId
		{ get { return "[CombiBar]"; } }
		/// <summary>Alias key</summary>
		[Category("Alias")]
		public String AliasKey { get { return _aliasKey; } set { _aliasKey = value; } }
		/// <summary>Alias value</summary>
		[Category("Alias")]
		public Object AliasValue { get { return _qref; } set { _qref.Set(value as Drwg.QuantityRef); } }
		#endregion
		#endregion

		#region public methods
		/// <summary>Copies the properties of argument to this object.</summary>
		/// <param name="b">Attributes to copy; null for reset</param>
		public void Set(CombiBar b)
		{
			// Factor and Label are passed to Set on this object's own instances, while the Pen
			// reference is shared with the source bar.
			if (b != null)
			{
				X = b.X;
				Y = b.Y;
				Factor = b.Factor;
				Label = b.Label;
				Pen = b.Pen;
				TickLength = b.TickLength;
				ArrowMode = b.ArrowMode;
				PaperScale = b.PaperScale;
				_aliasKey = b._aliasKey;
			}
			else
			{
				X = 0f;
				Y = 0f;
				// Passes null on to the Set methods of the existing quantity and label, which
				// leaves both instances in place.
				Factor = null;
				Label = null;
				Pen = null;
				// This must stay equal to DefaultTickLength, or a freshly reset bar would no
				// longer report IsEmpty.
				TickLength = DefaultTickLength;
				ArrowMode = ArrowMode.None;
				PaperScale = false;
				_aliasKey = null;
			}
		}
		/// <summary>Returns string representation</summary>
		/// <returns></returns>
		public override String ToString()
		{
			return "pen=" + Format(_pen)
				+ "; x=" + Format(_posX)
				+ "; y=" + Format(_posY)
				+ "; val=" + _qref.Value;
		}

		/// <summary>Draws bar.</summary>
		/// <param name="g">Graphics</param>
		/// <param name="x0">X-position of plot area</param>
		/// <param name="y0">Y-position of plot area</param>
		/// <param name="dp">Position of bar</param>
		/// <param name="hor">Horizontal of vertical</param>
		public void Draw(Drwg.IGraphics g, float x0, float y0, float dp, Boolean hor)
		{
			// The transform is saved here and restored at the end so that the translation does not
			// carry over to the caller's later drawing.
			Matrix op = g.Transform;
			g.TranslateTransform(x0 + _posX, y0 + _posY);
			Double val = Factor.NormalizedValue;
			// Half the length is used because DrawBar draws from -dist to +dist. For example, a
			// normalized value of 0.5 with dp 100 gives dist 25, so the bar is 50 long.
			Double dist = val / 2.0;
			Drwg.QuantityRef qref = _qref;
			if (!_paperScale)
			{
				dist *= dp;
			}
			else
			{
				// With paper scaling on, the bar keeps the unscaled length val/2, and only the
				// label changes. A unit quantity with Factor's prefix and unit gives that unit's
				// normalized factor, so the label shows val/dp in Factor's units. For example, val
				// 0.5, dp 100 and factor 1 give 0.005. _qref itself is left unchanged.
				Drwg.Quantity qf = new Drwg.Quantity(1.0, Factor.Prefix, Factor.Unit);
				qf.Value = val / (dp * qf.NormalizedValue);
				qref = new Drwg.QuantityRef(_qref.Text, qf);
			}
			DrawBar(g, (float)dist, hor);
			_label.Draw(g, qref);
			g.Transform = op;
		}

		/// <summary>
		/// Draws nothing when there is no pen. dx is half the bar length, and each end gets a tick
		/// perpendicular to the bar that spans the full tick length.
		/// </summary>
		private void DrawBar(Drwg.IGraphics g, float dx, Boolean hor)
		{
			if (_pen != null)
			{
				float h = _len / 2f;
				float b = _len / 4f;
				PointF[] ps;
				if (hor)
				{
					g.DrawLine(_pen, -dx, -h, -dx, h);
					g.DrawLine(_pen, -dx, 0f, dx, 0f);
					g.DrawLine(_pen, dx, -h, dx, h);
					switch (_mode)
					{
						case ArrowMode.Lines:
							// Each arrowhead has its tip at the bar end and its base h inward with
							// half-width b. For example, a tick length of 2 gives heads 1 long and
							// 1 wide.
							g.DrawLine(_pen, -dx, 0f, -dx + h, -b);
							g.DrawLine(_pen, -dx, 0f, -dx + h, b);
							g.DrawLine(_pen, dx, 0f, dx - h, -b);
							g.DrawLine(_pen, dx, 0f, dx - h, b);
							break;
						case ArrowMode.Outlined:
							ps = new PointF[] { new PointF(-dx, 0f), new PointF(-dx + h, -b), new PointF(-dx + h, b) };
							// The white fill is drawn before the outline so that the bar line
							// inside the head is covered.
							g.FillPolygon(Brushes.White, ps);
							g.DrawPolygon(_pen, ps);
							ps = new PointF[] { new PointF(dx, 0f), new PointF(dx - h, -b), new PointF(dx - h, b) };
							g.FillPolygon(Brushes.White, ps);
							g.DrawPolygon(_pen, ps);
							break;
						case ArrowMode.Solid:
							ps = new PointF[] { new PointF(-dx, 0f), new PointF(-dx + h, -b), new PointF(-dx + h, b) };
							g.FillPolygon(_pen.Brush, ps);
							ps = new PointF[] { new PointF(dx, 0f), new PointF(dx - h, -b), new PointF(dx - h, b) };
							g.FillPolygon(_pen.Brush, ps);
							break;
					}
				}
				else
				{
					// Same geometry as the horizontal case, with x and y swapped.
					g.DrawLine(_pen, -h, -dx, h, -dx);
					g.DrawLine(_pen, 0f, -dx, 0f, dx);
					g.DrawLine(_pen, -h, dx, h, dx);
					switch (_mode)
					{
						case ArrowMode.Lines:
							g.DrawLine(_pen, 0f, -dx, -b, -dx + h);
							g.DrawLine(_pen, 0f, -dx, b, -dx + h);
							g.DrawLine(_pen, 0f, dx, -b, dx - h);
							g.DrawLine(_pen, 0f, dx, b, dx - h);
							break;
						case ArrowMode.Outlined:
							ps = new PointF[] { new PointF(0f, -dx), new PointF(-b, -dx + h), new PointF(b, -dx + h) };
							g.FillPolygon(Brushes.White, ps);
							g.DrawPolygon(_pen, ps);
							ps = new PointF[] { new PointF(0f, dx), new PointF(-b, dx - h), new PointF(b, dx - h) };
							g.FillPolygon(Brushes.White, ps);
							g.DrawPolygon(_pen, ps);
							break;
						case ArrowMode.Solid:
							ps = new PointF[] { new PointF(0f, -dx), new PointF(-b, -dx + h), new PointF(b, -dx + h) };
							g.FillPolygon(_pen.Brush, ps);
							ps = new PointF[] { new PointF(0f, dx), new PointF(-b, dx - h), new PointF(b, dx - h) };
							g.FillPolygon(_pen.Brush, ps);
							break;
					}
				}
			}
		}

		/// <summary>Draws color bar.</summary>
		/// <param name="g">Graphics</param>
		/// <param name="x0">X-position of plot area</param>
		/// <param name="y0">Y-position of plot area</param>
		/// <param name="dp">Position of bar</param>
		/// <param name="min">Minimum value for bar</param>
		/// <param name="max">Maximum value for bar</param>
		/// <param name="cr">Color range</param>
		public void DrawColorBar(Drwg.IGraphics g, float x0, float y0, float dp, float min, float max, Drwg.ColorRange cr)
		{
			// The colour bar runs from -dp/2 to +dp/2 and is split at del, which is the share of
			// |min| in |min|+|max|. For example, min -2, max 6 and dp 80 give del 20: a 20-wide
			// part from Dark to Base, a 60-wide part from Base to Bright, and a divider at x =
			// -20.
			Matrix op = g.Transform;
			g.TranslateTransform(x0 + _posX, y0 + _posY);
			// When min and max are nearly equal, only the label is drawn. This check also keeps
			// |min|+|max| away from zero in the division below when both values are 0.
			if (_pen != null && !EqualsEps(max, min))
			{
				float del = dp * Math.Abs(min) / (Math.Abs(min) + Math.Abs(max));
				float h = _len / 2f;
				RectangleF r0;
				Brush brush = null;
				// Each part is filled only if it has positive width, because a gradient brush
				// cannot be built on a zero-width rectangle.
				if (del > 0.0)
				{
					r0 = new RectangleF(-dp / 2, -h, del, _len);
					brush = new LinearGradientBrush(r0, cr.Dark, cr.Base, LinearGradientMode.Horizontal);
					g.FillRectangle(brush, r0);
					brush.Dispose();
				}
				if (dp - del > 0.0)
				{
					r0 = new RectangleF(-dp / 2 + del, -h, dp - del, _len);
					brush = new LinearGradientBrush(r0, cr.Base, cr.Bright, LinearGradientMode.Horizontal);
					g.FillRectangle(brush, r0);
					brush.Dispose();
				}
				if (brush != null)
				{
					brush.Dispose();
				}
				// The outline and the divider are drawn after both fills so that they stay visible
				// on top.
				g.DrawRectangle(_pen, -dp / 2, -h, dp, _len);
				g.DrawLine(_pen, -dp / 2 + del, -h, -dp / 2 + del, h);
			}
			// The label uses the original quantity reference and is drawn even when the bar itself
			// is skipped.
			_label.Draw(g, _qref);
			g.Transform = op;
		}
		#endregion
	}
}
