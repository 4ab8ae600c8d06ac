/*
 * Draws a vertical axis for cylinder plots, with one tick and one height label per curve. The axis
 * is placed at the left, right or centre of the client area. Each curve's offset is projected into
 * window coordinates, and the highest and lowest tick positions set how long the axis bar is. The
 * unit attribute is drawn after the ticks and the axis.
 */
namespace Drareno.Plotting3D.Cyl {
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Design;

	using Drareno.Alias;
	using Drareno.Util;
	using Drareno.Util.Model;

	using Drareno.Drawing;
	using Drareno.Drawing3D;
	using Drareno.Drawing.Design;

	public class MainAxisView : VertCylPlotView {
		private float		_tickLen = 1.0f;

        public MainAxisView() {
		}
        public MainAxisView(CylPlotViews views) : base(views) {
		}

        [Category("Ticks")]
        public float TickLength {
			get {
				return _tickLen;
			}
			set {
				// Negative lengths are clamped to zero, and listeners are told only when the
				// stored value actually changes.
				float tickLen = System.Math.Max(value, 0.0f);
				if (_tickLen != tickLen) {
					_tickLen = tickLen;
					FireChangedEvent();
				}
			}
		}

        [Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
        [Category("Alias")]
        public override ICollection AliasElements {
			get {
				// A new array holding just the unit attribute is returned on each read.
				return new IAlias[] { _unitAttr };
			}
		}

		protected override void DrawPlot(IGraphics g, object context, IParallelProjection project) {
			float s = project.WindowScale;
			float y = project.WindowOffset.Y;

			// Nothing is drawn when the client area is about zero in either direction or the
			// projection scale is undefined.
			if (
                (Util.Math.LessEps(ClientWidth))  ||
                (Util.Math.LessEps(ClientHeight)) ||
                (float.IsNaN(s))
                ) {
				return;
			}

			float barWidth = 1.0f;
            float x, l, q;
			// Right alignment puts the bar at x = 1 with its labels to the right. For example,
			// with _labOffs = 5 the labels start at l = 1 + 5 + 0.5 = 6.5.
			if (_barAlign == HorAlign.Right) {
				x = barWidth;
				l = x + _labOffs + barWidth/2;
				_attrib.HorAlign = HorAlign.Right;
			} else if (_barAlign == HorAlign.Left) {
				x = ClientWidth - barWidth;
				l = x - _labOffs - barWidth/2;
				_attrib.HorAlign = HorAlign.Left;
			} else {
				// A centred bar sits at mid-width, and the label alignment decides which side of
				// it the labels go on.
				x = ClientWidth/2;
				if (_labAlign == HorAlign.Right) {
					l = x - _labOffs - barWidth/2;
					_attrib.HorAlign = HorAlign.Left;
				} else {
					l = x + _labOffs + barWidth/2;
					_attrib.HorAlign = HorAlign.Right;
				}
			}

			Font font = FontInfo.ScaleFont(g, _attrib.Font);
			Point3D p = new Point3D();

            Drareno.Drawing3D.Range range = Drareno.Drawing3D.Range.CreateMaxMinRange();
			for (int i = 0; i < Plots.Count; i++) {
				CylPlot plot = Plots[i] as CylPlot;
				// When Centered is set, the tick is placed with an identity transform, so the
				// plot's own transform does not move it.
				Transform3D t = Centered ? new Transform3D() : plot.Transform;
				for (int k = 0; k < plot.Curves.Count; k++) {
					PlotCurve3D curve = plot.Curves.GetByIndex(k);
					p.Set(curve.Transform.Offset);
					t.Mult(p);
					PointF pp = project.ProjectToWindow(p);
					// Window Y is flipped and scaled, then offset. For example, a projected Y of 2
					// with scale 10 and offset 100 gives 100 - 20 = 80.
					pp.Y = (-1)*pp.Y*s + y;
					// The range collects the smallest and largest tick Y, which become the ends of
					// the bar drawn later.
					range.Adjust(pp.Y);

					if (_axisPen != null) {
						g.DrawLine(_axisPen,x - _tickLen, pp.Y, x + _tickLen, pp.Y);
					}

					if (font != null) {
						p.Set(curve.Transform.Offset);
						// The label always uses the plot's real transform, even when ticks are
						// centred, so the text shows the curve's actual Z height times the unit
						// factor.
						plot.Transform.Mult(p);
						q = (float)(p.Z*_unitAttr.Factor);

						_attrib.Text = FormatLabel(q);

						// The transform is saved and restored so that the translation for this
						// label does not carry over to the next one.
						Matrix transform = g.Transform;
						g.TranslateTransform(l, pp.Y);
						_attrib.Draw(g, 0, 0);
						g.Transform = transform;
					}
				}
			}

			if (_axisPen != null && range.IsValid) {
				g.DrawLine(_axisPen, x, range.Min, x, range.Max);
			}

			using (Brush fontBrush = new SolidBrush(_attrib.TextColor)) {
				_unitAttr.Draw(g, font, fontBrush, GetFillBrush(false));
			}

			// The font is disposed only when scaling created a new font, never the attribute's own
			// font.
			if (font != null && font != _attrib.Font) {
				font.Dispose();
			}
		}

	}
}
