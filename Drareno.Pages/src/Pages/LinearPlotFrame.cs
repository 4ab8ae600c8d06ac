using System.Drawing;
using System.ComponentModel;

using Drareno.Drawing;
using Drareno.Plotting;
using Drareno.Shapes;

namespace Drareno.Pages {
	/// <summary>
	/// Linear plot orientation
	/// </summary>
	public class LinearPlotFrame : PlotFrame2D, ILinearPlotFrame {
		public LinearPlotFrame() {}

		public LinearPlotFrame(string name) : base(name) {}

		public LinearPlotFrame(string name, float x, float y, float w, float h, float phi) : base(name, x, y, w, h, phi) {}

		public LinearPlotFrame(string name, RectF r) : base(name, r) {}

		/// <summary>
		/// This is null when the area is not a LinearPlotArea. CreateArea supplies one, and the
		/// scale properties rely on that.
		/// </summary>
		private LinearPlotArea LinearArea {
			get {
				return _area as LinearPlotArea;
			}
		}

		/// <summary>
		/// Plot number scale 
		/// </summary>
		[Category("Scale")]
		public PaperScaleAttrib XPScale {
			get {
				return LinearArea.XPScale;
			}
			// Copies into the existing scale object, so the area keeps its own instance.
			set {
				LinearArea.XPScale.Set(value);
			}
		}

		/// <summary>
		/// Values of the x axis (numbers or date-time).
		/// Remember to restore the original state after plotting.
		/// </summary>
		[Category("Scale")]
		public ScaleAttrib XScale {
			get {
				return LinearArea.XScale;
			}
			set {
				LinearArea.XScale.Set(value);
			}
		}

		/// <summary>
		/// Determine wherever a point is inside the shape. The coordinates specify a point 
		/// on a plane. This method tests whether that point is inside the shape.
		/// </summary>
		/// <param name="x">x-coordinate of the specified point</param>
		/// <param name="y">y-coordinate of the specified point</param>
		/// <param name="arg">Selection parameters</param>
		/// <returns></returns>
		public override bool IsInside(float x, float y, Drareno.Drawing.SelectionArgument arg) {
			bool result = base.IsInside(x, y, arg);
			if(!result)
				return false;

			// Plot bounds are in shape coordinates, so the point is converted only after the
			// frame-level test has passed.
			ToShapeCoord(ref x, ref y);

			int plotc = Plots.Count;
			// The search starts at the plot after the selected one and wraps around, so repeated
			// clicks on overlapping plots cycle through them. With three plots and _selPlot 1 the
			// order is 2, 0, 1; with _selPlot -1 it starts at 0. Points on an edge count as
			// inside.
			for (int k = 0; k < plotc; k++) { 
				int i = (_selPlot + 1 + k) % plotc;
				Plot a = Plots[i];
				if (a.X <= x && x <= a.X + a.Size.Width && 
					a.Y <= y && y <= a.Y + a.Size.Height) {
					// Only a hit updates _actPlot. The method still returns true when the frame is
					// hit but no plot is.
					_actPlot = i;
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Paint the selected frame, the area, origin and grid, x- and y- axis.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="dc"></param>
		protected override void DrawSelected(IGraphics g, object dc) {
			base.DrawSelected(g, dc);

			if (_editMode == 2 && _selPlot >= 0) {
				Plot p = Plots[_selPlot];
				ShapeDrawUtil.DrawItem(g, p.X, p.Y, p.Size.Width, p.Size.Height);
			}
		}

		protected override PlotArea CreateArea() {
			return new LinearPlotArea();
		}
	}
}
