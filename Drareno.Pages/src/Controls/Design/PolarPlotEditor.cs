/*
 * Edits a PolarPlot. It uses the shared 2D controls and a RadiusGroup that holds only a point,
 * with no Scale Even option. As in the linear editor, setting Plot loads the controls, and Apply
 * writes them back only when the content is valid and a PolarPlot was set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Drareno.Plotting;

namespace Drareno.Controls.Design
{
	/// <summary>
	/// Summary description for PolarPlotEditor.
	/// </summary>
	internal class PolarPlotEditor : PlotEditor2D
	{
		#region Fields private
		private PolarPlot _plot;
		private RadiusGroup boundsGroup;
		#endregion

		internal PolarPlotEditor()
		{
			this.boundsGroup = new RadiusGroup();

			this.boundsGroup.SuspendLayout();

			this.SuspendLayout();

			// The radius group's validity changes are passed on like those of the axis pages.
			this.boundsGroup.ContentValidChanged += new EventHandler(OnContentValidChanged);

			this.smGroup.Location = new System.Drawing.Point(8, 88);

			this.Controls.Add(this.boundsGroup);
			this.Controls.Add(this.clipping);
			this.Controls.Add(this.smGroup);
			this.Controls.Add(this.axes);

			this.ClientSize = new Size(382, 458);
			this.BackColor = System.Drawing.Color.Gainsboro;

			this.boundsGroup.ResumeLayout(false);

			this.ResumeLayout(false);
		}

		#region Plot impl
		public override Plot Plot
		{
			set 
			{
				this._plot = value as PolarPlot;
				if (_plot != null)
				{
					// Only the plot's X and Y position are edited here, as a single point.
					this.boundsGroup.PlotBounds = new PointF(_plot.X, _plot.Y);

					this.clipping.Checked = _plot.Clip;

					this.smGroup.SectionMarkers = _plot.SectionMarkers;

					this.xAxis.PlotAxis = _plot.XAxis;
					this.yAxis.PlotAxis = _plot.YAxis;
				}
			}
		}

		public override bool ContentValid
		{
			get { return boundsGroup.ContentValid && xAxis.ContentValid && yAxis.ContentValid; }
		}

		public override void Apply()
		{
			// If the content is invalid or the plot is not polar, Apply leaves the plot untouched.
			if (this.ContentValid && this._plot != null)
			{
				PointF p = boundsGroup.PlotBounds;
				_plot.X = p.X;
				_plot.Y = p.Y;

				this._plot.Clip = this.clipping.Checked;
				this._plot.SectionMarkers = this.smGroup.SectionMarkers;

				this.xAxis.Apply();
				this.yAxis.Apply();
			}
		}

		#endregion
	}
}
