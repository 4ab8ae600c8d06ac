/*
 * For every section curve of each cylinder plot, draws a marker at the section's projected height
 * that shows how far its centre lies off the axis. The marker can include a flattened ellipse of
 * that radius, a horizontal axis line, a vector and a dot at the offset point, and a label with
 * the distance. The DrawStyles flags choose which parts appear, and Parse can build those flags
 * from text. The unit factor times the window scale converts offsets to pixels, and a scale bar
 * and a unit label are drawn at the end.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using Drareno.Alias;
using Drareno.Drawing;
using Drareno.Drawing3D;
using Drareno.Drawing.Design;
using Drareno.Plotting;

namespace Drareno.Plotting3D.Cyl
{
	/// <summary>
	/// Vertical view of the eccentricity of the sections: at the height of each section the
	/// offset of its centre from the plot axis is drawn as ellipse, axis, vector, dot and label.
	/// </summary>
	public class ExcenterView : VertCylPlotView
	{
		// Flattening of the section circle seen from the side
		const float FLAT = 0.3f;

		/// <summary>
		/// Pen for the vector; its brush fills the dot.
		/// </summary>
		private Pen _devPen;
		private ExcDrawStyles _drawStyles = ExcDrawStyles.All;
		private float _dotSize = 1.0f;
		private BarAttrib _barAttr;

		public ExcenterView()
		{
			Init();
		}
		public ExcenterView(CylPlotViews views) : base(views)
		{
			Init();
		}

		private void Init()
		{
			_devPen = new Pen(Color.Red, 0.25f);
			_barAttr = new BarAttrib();
			// A factor of 1 gives the scale bar the same pixel scale as the offsets, because
			// DrawPlot multiplies this factor into its own.
			_barAttr.Factor = 1;
		}

		/// <summary>
		/// Parses draw styles given as a number or as names separated by ',', '|', '+' or blanks;
		/// an empty text gives All.
		/// </summary>
		public static ExcDrawStyles Parse(string styles)
		{
			if (styles == null || styles.Trim().Length == 0) return ExcDrawStyles.All;
			int n;
			// A whole number is cast to the flags unchanged, bit for bit.
			if (int.TryParse(styles.Trim(), out n)) return (ExcDrawStyles)n;
			ExcDrawStyles res = ExcDrawStyles.None;
			// A ';' also separates names. Adjacent separators leave empty pieces (for example
			// "Axis, Dot" gives "Axis", "" and "Dot"), and these are skipped. Names match
			// case-insensitively, and an unknown name makes Enum.Parse throw.
			foreach (string s in styles.Split(',', '|', '+', ' ', ';'))
			{
				if (s.Length > 0)
				{
					res |= (ExcDrawStyles)Enum.Parse(typeof(ExcDrawStyles), s, true);
				}
			}
			return res;
		}

		[Category("Drawing"),
		Editor(typeof(PenEditor), typeof(System.Drawing.Design.UITypeEditor)),
		TypeConverter(typeof(PenConverter))]
		public Pen DevPen
		{
			get { return _devPen; }
			set
			{
				// An equal pen neither replaces the stored one nor raises the change event.
				if (PenContainer.Equals(_devPen, value) == false)
				{
					_devPen = value;
					FireChangedEvent();
				}
			}
		}

		[Category("Drawing")]
		public ExcDrawStyles DrawStyles
		{
			get { return _drawStyles; }
			set
			{
				if (_drawStyles != value)
				{
					_drawStyles = value;
					FireChangedEvent();
				}
			}
		}

		[Category("Drawing")]
		public float DotSize
		{
			get { return _dotSize; }
			set
			{
				// A negative size is clamped to 0, and DrawPlot skips the dot at size 0.
				float f = Math.Max(value, 0f);
				if (_dotSize != f)
				{
					_dotSize = f;
					FireChangedEvent();
				}
			}
		}

		[Category("Bar")]
		public BarAttrib Bar
		{
			get { return _barAttr; }
			set
			{
				// Set is applied to the held instance instead of replacing it, so Bar and
				// AliasElements keep returning the same object.
				_barAttr.Set(value);
				FireChangedEvent();
			}
		}

		[Editor(typeof(CollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Alias")]
		public override ICollection AliasElements
		{
			get { return new IAlias[] { _barAttr, _unitAttr }; }
		}

		private bool Has(ExcDrawStyles st)
		{
			// True when any bit of st is set in the current styles.
			return (_drawStyles & st) != 0;
		}

		protected override void DrawPlot(IGraphics g, object context, IParallelProjection project)
		{
			float s = project.WindowScale;
			float y = project.WindowOffset.Y;

			// Nothing is drawn for an empty client area, an undefined scale or a missing plot
			// list.
			if (Util.Math.LessEps(ClientWidth) || Util.Math.LessEps(ClientHeight) || float.IsNaN(s) || Plots == null)
			{
				return;
			}

			// The axis sits at the bar side like the main axis view; labels go beside it.
			float x, l;
			// For example, with ClientWidth 200 and the bar on the right, the axis is at x 50 and
			// the label anchor is at 200 − _labOffs; with the bar on the left, the axis is at 150
			// and the anchor at _labOffs.
			if (_barAlign == HorAlign.Right)
			{
				x = ClientWidth / 4;
				l = ClientWidth - _labOffs;
				_attrib.HorAlign = HorAlign.Left;
			}
			else if (_barAlign == HorAlign.Left)
			{
				x = ClientWidth * 3 / 4;
				l = _labOffs;
				_attrib.HorAlign = HorAlign.Right;
			}
			else
			{
				x = ClientWidth / 2;
				if (_labAlign == HorAlign.Right)
				{
					l = ClientWidth - _labOffs;
					_attrib.HorAlign = HorAlign.Left;
				}
				else
				{
					l = _labOffs;
					_attrib.HorAlign = HorAlign.Right;
				}
			}

			// The font is scaled for g; if that produces a new object, it is disposed at the end.
			Font font = FontInfo.ScaleFont(g, _attrib.Font);
			// Pixels per model unit: unit factor times window scale, for example 2 × 10 = 20.
			float factor = _unitAttr.Factor * s;
			Point3D p = new Point3D();
			// Collects the smallest and largest window Y of all sections, which sets the length of
			// the vertical axis line.
			Drareno.Drawing3D.Range range = Drareno.Drawing3D.Range.CreateMaxMinRange();

			for (int i = 0; i < Plots.Count; i++)
			{
				CylPlot plot = Plots[i] as CylPlot;
				if (plot == null) continue;
				// With Centered, sections are placed without the plot's own transform.
				Transform3D t = Centered ? new Transform3D() : plot.Transform;
				for (int k = 0; k < plot.Curves.Count; k++)
				{
					PlotCurve3D curve = plot.Curves.GetByIndex(k);
					// The section centre is the curve transform's offset, carried through the plot
					// transform and projected. Y is negated, scaled and shifted by the window
					// offset.
					p.Set(curve.Transform.Offset);
					t.Mult(p);
					PointF pp = project.ProjectToWindow(p);
					pp.Y = (-1) * pp.Y * s + y;
					range.Adjust(pp.Y);

					// Offset of the section centre from the axis, drawn with the unit factor.
					float ex = (float)curve.Transform.XOffset;
					float ey = (float)curve.Transform.YOffset;
					float dx = ex * factor;
					// dy is negated for screen Y and squashed by FLAT like the ellipse. For
					// example, offsets (3,4) at factor 10 give dx 30, dy −12 and r = √(30² + 40²)
					// = 50.
					float dy = -ey * factor * FLAT;
					float r = (float)Math.Sqrt(dx * dx + (dy / FLAT) * (dy / FLAT));

					if (Has(ExcDrawStyles.Axis) && _axisPen != null)
					{
						// The half-length is at least ClientWidth/8, so the line spans at least a
						// quarter of the width, and more when the ellipse is wider.
						float a = Math.Max(r, ClientWidth / 8);
						g.DrawLine(_axisPen, x - a, pp.Y, x + a, pp.Y);
					}
					if (Has(ExcDrawStyles.Ellipse) && _axisPen != null && r > 0)
					{
						// The ellipse has half-width r and half-height r·FLAT, so its rim passes
						// through the dot for any offset direction: (dx/r)² + (dy/(r·FLAT))² = 1.
						g.DrawEllipse(_axisPen, x - r, pp.Y - r * FLAT, 2 * r, 2 * r * FLAT);
					}
					if (Has(ExcDrawStyles.Vector) && _devPen != null)
					{
						g.DrawLine(_devPen, x, pp.Y, x + dx, pp.Y + dy);
					}
					if (Has(ExcDrawStyles.Dot) && _devPen != null && _dotSize > 0)
					{
						// The dot of size _dotSize is centred on the end of the vector.
						float d2 = _dotSize / 2;
						g.FillEllipse(_devPen.Brush, x + dx - d2, pp.Y + dy - d2, _dotSize, _dotSize);
					}
					if (Has(ExcDrawStyles.Labels) && font != null)
					{
						// The label shows the unscaled distance, for example 5 for offsets (3,4).
						_attrib.Text = FormatLabel((float)Math.Sqrt(ex * ex + ey * ey));
						// The transform is saved and restored so that moving to the label anchor
						// does not shift the later sections.
						Matrix transform = g.Transform;
						g.TranslateTransform(l, pp.Y);
						_attrib.Draw(g, 0, 0);
						g.Transform = transform;
					}
				}
			}

			// Drawn after the loop, once the extent of all section heights is known; range.IsValid
			// is checked before the range is used.
			if (Has(ExcDrawStyles.Axis) && _axisPen != null && range.IsValid)
			{
				g.DrawLine(_axisPen, x, range.Min, x, range.Max);
			}

			// The scale bar uses its own factor times the plot factor, so with factor 1 it matches
			// the drawn offsets.
			_barAttr.DrawX(g, 0, 0, _barAttr.Factor * factor);
			// The temporary brush is disposed once the unit label is drawn.
			using (Brush fontBrush = new SolidBrush(_attrib.TextColor))
			{
				_unitAttr.Draw(g, font, fontBrush, GetFillBrush(false));
			}

			// Only a font created by ScaleFont is disposed; the attribute's own font is left
			// alone.
			if (font != null && font != _attrib.Font)
			{
				font.Dispose();
			}
		}
	}
}
