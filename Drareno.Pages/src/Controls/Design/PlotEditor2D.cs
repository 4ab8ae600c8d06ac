/*
 * Abstract base for 2D plot editors. It builds the controls they share: a section-marker group, a
 * clipping checkbox, and a tab control holding X and Y axis pages. Subclasses add these to their
 * own Controls and place their own bounds controls. Changes in the axis pages' validity are
 * forwarded through OnContentValidChanged.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Drareno.Controls.Design
{
	/// <summary>
	/// Summary description for PlotEditor2D.
	/// </summary>
	internal abstract class PlotEditor2D : PlotEditorBase
	{
		#region Fields private
		/// <summary>
		/// These are created here but not added to Controls; each subclass adds them in its own
		/// constructor.
		/// </summary>
		protected SecMrkGroup smGroup;
		protected CheckBox clipping;
		protected MagicTabControl axes;
		protected AxisTabPage xAxis;
		protected AxisTabPage yAxis;
		#endregion

		#region Constructor
		internal PlotEditor2D()
		{
			this.smGroup = new SecMrkGroup();
			this.clipping = new FlatCheckBox();
			this.axes = new MagicTabControl();
			this.xAxis = new AxisTabPage();
			this.yAxis = new AxisTabPage();

			this.clipping.FlatStyle = FlatStyle.Flat;
			this.clipping.Location = new System.Drawing.Point(256, 32);
			this.clipping.Name = "clipping";
			this.clipping.Text = "Clipping";

			this.axes.TabPages.Add(this.xAxis);
			this.axes.TabPages.Add(this.yAxis);
			this.axes.BackColor = System.Drawing.Color.Gainsboro;
			this.axes.Location = new System.Drawing.Point(8, 168);
			this.axes.Size = new System.Drawing.Size(360, 328);
			this.axes.Name = "axes";
			this.axes.Appearance = VisualAppearance.Pad;
			this.axes.Style = VisualStyle.Flat;
			this.axes.IDEPixelBorder = true;
			this.axes.PositionTop = true;
			this.axes.ShowClose = false;
			this.axes.ShowArrows = false;

			this.xAxis.Name = "xAxis";
			this.xAxis.Title = "X Axis";
			this.xAxis.Dock = DockStyle.Fill;
			// Lets a change in the X axis page's validity raise the editor's ContentValidChanged,
			// so a hosting dialog can re-check ContentValid.
			this.xAxis.ContentValidChanged += new EventHandler(OnContentValidChanged);

			this.yAxis.Name = "yAxis";
			this.yAxis.Title = "Y Axis";
			this.yAxis.Dock = DockStyle.Fill;
			this.yAxis.ContentValidChanged += new EventHandler(OnContentValidChanged);

			this.Name = "PlotEditor";
		}
		#endregion
	}
}
