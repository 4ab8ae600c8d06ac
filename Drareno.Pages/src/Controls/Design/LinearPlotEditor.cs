/*
 * Edits a LinearPlot. It adds a rectangular bounds group and a Scale Even checkbox to the controls
 * shared by 2D plot editors. Setting Plot loads the plot's values into the controls, and Apply
 * writes them back, but only when all validated parts are valid. If the value set is not a
 * LinearPlot, _plot stays null and Apply changes nothing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Drareno.Plotting;

namespace Drareno.Controls.Design
{
	/// <summary>
	/// Summary description for LinearPlotEditor.
	/// </summary>
	internal class LinearPlotEditor : PlotEditor2D
	{
		#region Fields private
		private LinearPlot _plot;
		private BoundsGroup boundsGroup;
		private CheckBox scaleEven;
		#endregion

		#region constructor
		internal LinearPlotEditor()
		{
			this.boundsGroup = new BoundsGroup();
			this.scaleEven = new FlatCheckBox();

			this.boundsGroup.SuspendLayout();
			this.smGroup.SuspendLayout();

			this.SuspendLayout();

			// Changes in the bounds group's validity are passed on as this editor's
			// ContentValidChanged.
			this.boundsGroup.ContentValidChanged += new EventHandler(OnContentValidChanged);

			this.scaleEven.FlatStyle = FlatStyle.Flat;
			this.scaleEven.Location = new System.Drawing.Point(256, 64);
			this.scaleEven.Name = "scaleEven";
			this.scaleEven.Text = "Scale Even";

			this.Controls.Add(this.boundsGroup);
			this.Controls.Add(this.clipping);
			this.Controls.Add(this.scaleEven);
			this.Controls.Add(this.smGroup);
			this.Controls.Add(this.axes);

			this.ClientSize = new Size(382, 458);
			this.BackColor = System.Drawing.Color.Gainsboro;

			this.boundsGroup.ResumeLayout(false);
			this.smGroup.ResumeLayout(false);
			this.axes.ResumeLayout(false);
			this.xAxis.ResumeLayout(false);
			this.yAxis.ResumeLayout(false);

			this.ResumeLayout(false);


		}
		#endregion

		#region Plot impl
		public override Plot Plot
		{
			set 
			{
				// A null or non-linear plot leaves the controls as they were.
				this._plot = value as LinearPlot;
				if (_plot != null)
				{
					// For example, a plot with X 10, Y 20, Width 100 and Height 50 loads the
					// bounds (10, 20, 100, 50).
					this.boundsGroup.PlotBounds = new RectangleF(_plot.X, _plot.Y, _plot.Width, _plot.Height);
					this.clipping.Checked = _plot.Clip;
					this.scaleEven.Checked = _plot.ScaleEven;

					this.smGroup.SectionMarkers = _plot.SectionMarkers;

					this.xAxis.PlotAxis = _plot.XAxis;
					this.yAxis.PlotAxis = _plot.YAxis;
				}
			}
		}

		public override bool ContentValid
		{
			// True only when the bounds group and both axis pages all report valid.
			get { return boundsGroup.ContentValid && xAxis.ContentValid && yAxis.ContentValid; }
		}

		public override void Apply()
		{
			// If any part is invalid, nothing is written, so the plot is never left half updated.
			if (this.ContentValid && this._plot != null)
			{
				RectangleF rect = boundsGroup.PlotBounds;
				_plot.X = rect.X;
				_plot.Y = rect.Y;
				_plot.Width = rect.Width;
				_plot.Height = rect.Height;

				this._plot.Clip = this.clipping.Checked;
				this._plot.ScaleEven = this.scaleEven.Checked;
				this._plot.SectionMarkers = this.smGroup.SectionMarkers;

				// Each axis page writes to the axis object it was given in the Plot setter.
				this.xAxis.Apply();
				this.yAxis.Apply();
			}
		}

		#endregion
	}
}
