/*
 * Axis position editing: the page builds its group controls, loads them from a PlotAxis when one
 * is assigned, and copies them back in Apply. Every group except the reversal group forwards
 * ContentValidChanged to the page's handler, and ContentValid combines the same groups. An axis
 * must be assigned before Apply writes anything, and assigning null leaves the controls as they
 * are. AxisPosGroup wraps one numeric text box and AxisPenGroup one pen combo, and each reports
 * that control's validity as its own.
 */
namespace Drareno.Controls.Design
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using Drareno.Plotting;

	/// <summary>
	/// Position tab. It covers axis position, pen, shrink, reversal, grid and marker, plus the
	/// y-of-x group for polar x axes only.
	/// </summary>
	internal class PositionTabPage : AxisTabPageBase
	{
		public PositionTabPage()
		{
			axisPosGroup = new AxisPosGroup();
			this.axisPenGroup = new AxisPenGroup();
			this.shrinkGroup = new ShrinkGroup();
			this.revGroup = new RevGroup();
			this.gridGroup = new GridGroup();
            this.yOfXGroup = new YofXAxisGroup();
			this.markerGroup = new MarkerGroup();

			// 
			// hook-up events
			// 
			this.axisPosGroup.ContentValidChanged += new EventHandler(this.OnContentValidChanged);
			// The reversal group is neither subscribed here nor part of ContentValid, so it never
			// blocks Apply.
			this.axisPenGroup.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			this.shrinkGroup.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			this.gridGroup.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			this.yOfXGroup.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			this.markerGroup.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// Layout of the groups is suspended until they are added to the page, then resumed
			// without an immediate layout pass.
			this.axisPenGroup.SuspendLayout();
            this.axisPosGroup.SuspendLayout();
            this.revGroup.SuspendLayout();
            this.shrinkGroup.SuspendLayout();
            this.gridGroup.SuspendLayout();
            this.yOfXGroup.SuspendLayout();
            this.markerGroup.SuspendLayout();
			// 
			// PositionTabPage
			//             
            this.Controls.Add(this.axisPosGroup);
			this.Controls.Add(this.shrinkGroup);
            this.Controls.Add(this.revGroup);
			this.Controls.Add(this.axisPenGroup);
			this.Controls.Add(this.gridGroup);
            this.Controls.Add(this.yOfXGroup);
			this.Controls.Add(this.markerGroup);
			this.AutoScroll = true;
			this.Name = "positionTab";
			this.Title = "#1";
			this.axisPenGroup.ResumeLayout(false);
            this.axisPosGroup.ResumeLayout(false);
            this.revGroup.ResumeLayout(false);
            this.shrinkGroup.ResumeLayout(false);
            this.gridGroup.ResumeLayout(false);
            this.yOfXGroup.ResumeLayout(false);
            this.markerGroup.ResumeLayout(false);
		}

		public override PlotAxis PlotAxis
		{
			set
			{
                // The field is assigned before the null check, so assigning null detaches the axis
                // while the groups keep their last values.
                this._axis = value;
	            if (this._axis != null)
    	        {
					this.axisPosGroup.Position = this._axis.Position;
					this.axisPenGroup.Pen = this._axis.Pen;
					this.shrinkGroup.ShrinkRef = this._axis.ShrinkRef;
					this.shrinkGroup.ShrinkValue = this._axis.ShrinkValue;
                    this.revGroup.AllowRev = this._axis.AllowRev;
        			this.revGroup.Reversed = this._axis.Rev;
					this.markerGroup.Marker =  this._axis.Marker;
					this.gridGroup.Distance = this._axis.GridDistance;
					this.gridGroup.Pen = this._axis.GridPen;

                    // The y-of-x group is shown and loaded only for a PolarPlotXAxis. For other
                    // axes it keeps whatever it held before.
                    PolarPlotXAxis polarX = this._axis as PolarPlotXAxis;
                    // Visibility is reset on every non-null assignment, so switching from a polar
                    // x axis to another axis hides the group again.
                    this.yOfXGroup.Visible = (polarX != null);
                    if (polarX != null)
                    {
                        this.yOfXGroup.M = polarX.MYOfXAxis;
                    }
                    // ContentValid depends on the axis type, and no group raises an event when
                    // only the axis changes, so the page reports a possible validity change
                    // itself.
                    this.OnContentValidChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// The y-of-x group counts only for a PolarPlotXAxis, so its content does not gate
		/// Apply for non-polar axes.
		/// </summary>
		public override bool ContentValid
		{
			get
			{
				// The checks short-circuit left to right, and the y-of-x term is true whenever the
				// axis is not a PolarPlotXAxis, including when no axis is set.
				return 	this.axisPosGroup.ContentValid &&
					this.axisPenGroup.ContentValid &&
					this.shrinkGroup.ContentValid &&
					this.gridGroup.ContentValid &&
					(!(this._axis is PolarPlotXAxis) || this.yOfXGroup.ContentValid) &&
					this.markerGroup.ContentValid;
			}
		}
		
		/// <summary>
		/// Removing with a new delegate works because delegates with the same target and method
		/// compare equal.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			this.axisPosGroup.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			this.axisPenGroup.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			this.shrinkGroup.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			this.gridGroup.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			this.yOfXGroup.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			this.markerGroup.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			base.Dispose( disposing );
		}

		/// <summary>
		/// Writes every setting or none. AllowRev is written before Rev, in the same order the
		/// setter loads them.
		/// </summary>
		public override void Apply()
		{
			// ContentValid is evaluated again here, so a group that became invalid after loading
			// stops the whole write.
			if (this.ContentValid && (this._axis != null))
			{
                this._axis.Position = this.axisPosGroup.Position;
                this._axis.Pen = this.axisPenGroup.Pen;
				this._axis.ShrinkRef = this.shrinkGroup.ShrinkRef;
				this._axis.ShrinkValue = this.shrinkGroup.ShrinkValue;
				this._axis.AllowRev = this.revGroup.AllowRev;
    	        this._axis.Rev = this.revGroup.Reversed;
				this._axis.Marker = this.markerGroup.Marker;
				this._axis.GridDistance = this.gridGroup.Distance;
     	        this._axis.GridPen = this.gridGroup.Pen;
                // MYOfXAxis exists only on PolarPlotXAxis. For any other axis the group's value is
                // discarded.
                PolarPlotXAxis polarX = this._axis as PolarPlotXAxis;
                // The same type test as in the setter, so M is written only to an axis whose group
                // was loaded and shown.
                if (polarX != null)
                {
                    polarX.MYOfXAxis = this.yOfXGroup.M;
                }
			}
		}

		// private members
		private PlotAxis _axis = null;
		private AxisPosGroup axisPosGroup = null;
	    private ShrinkGroup shrinkGroup = null;
        private RevGroup revGroup = null;
        private AxisPenGroup axisPenGroup = null;
		private GridGroup gridGroup = null;
        private YofXAxisGroup yOfXGroup = null;
        private MarkerGroup markerGroup = null;
	}

	/// <summary>
	/// A group with one numeric text box for the axis position, valid exactly when that box is
	/// valid.
	/// </summary>
	internal class AxisPosGroup : GroupBase
	{
		public AxisPosGroup()
		{
			this.posBox = new MagicTextBox();
			// 
			// posBox
			// 
			this.posBox.Location = new System.Drawing.Point(16, 24);
			this.posBox.Size = new System.Drawing.Size(96, 22);
			// The box starts at "0" so it holds a number before any axis is loaded.
			this.posBox.Text = "0";
			this.posBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.posBox.Domain = TextBoxDomain.Numbers;
			this.posBox.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// 
			// AxisPosGroup
			// 
			this.Controls.Add(this.posBox);
			this.Location = new System.Drawing.Point(8, 8);
			this.Size = new System.Drawing.Size(128, 56);
			this.TabStop = false;
			this.Name = "axisPosGroup";
          	this.Text = "Axis Position:";		
		}

		/// <summary>
		/// The value is narrowed to float on read, so anything beyond float range comes back as
		/// infinity.
		/// </summary>
		public float Position
		{
			// For example, setting 0.1f widens exactly to about 0.10000000149 in the box, and
			// reading narrows it back to 0.1f, so an unedited value survives a load and Apply
			// unchanged.
			get { return (float)this.posBox.Number; }
			set { this.posBox.Number = (double)value; }
		}

		public override bool ContentValid
		{
			get	{ return this.posBox.ContentValid; }
		}

		protected override void Dispose( bool disposing )
		{
			this.posBox.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			base.Dispose( disposing );
		}

		// private members
		MagicTextBox posBox;
	}

	/// <summary>
	/// A group with one pen combo for the axis line pen, valid exactly when the combo is valid.
	/// </summary>
	internal class AxisPenGroup : GroupBase
	{
		public AxisPenGroup()
		{
			this.penCombo = new PenCombo();
            // 
			// penCombo
			//
			this.penCombo.Location = new System.Drawing.Point(64, 24);
			this.penCombo.Size = new System.Drawing.Size(112, 24);
			this.penCombo.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);

			// 
			// AxisPenGroup
			// 
			this.Controls.Add(this.penCombo);
			// AxisPosGroup spans x 8 to 136 in the row at y 8, so x 144 places this group beside
			// it with an 8 pixel gap.
			this.Location = new System.Drawing.Point(144, 8);
			this.Size = new System.Drawing.Size(192, 56);
			this.TabStop = false;
			this.Name = "axisPenGroup";
          	this.Text = "Axis Pen:";		
		}

		public Pen Pen
		{
			// The pen passes through this group unchanged in both directions, and Apply hands the
			// combo's pen to the axis.
			get { return this.penCombo.Pen; }
			set { this.penCombo.Pen = value; }
		}

		public override bool ContentValid
		{
			get	{ return this.penCombo.ContentValid; }
		}

		protected override void Dispose( bool disposing )
		{
			// Unsubscribed before the base disposal, matching the subscription made in the
			// constructor.
			this.penCombo.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			base.Dispose( disposing );
		}

		// private members
		private PenCombo penCombo;
	}
}
