/*
 * Provides the scale tab of an axis editor and the two group boxes it holds, and moves values
 * between them and a PlotAxis. Setting PlotAxis loads the auto-scale flag, the paper-scale factor,
 * position and reference, and the m1 and m2 values into the controls. Apply writes them back only
 * when both groups report valid content and an axis has been set. Each group subscribes to
 * ContentValidChanged from its own text boxes, and the page subscribes to the same event from each
 * group. Every Dispose detaches the handlers its constructor attached before calling the base.
 */
namespace Drareno.Controls.Design
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using Drareno.Plotting;

	internal class ScaleTabPage : AxisTabPageBase
	{
		/// <summary>
		/// Builds the checkbox and both groups and stacks them vertically. The checkbox sits at y =
		/// 8, the scale group at y = 40 (88 high, ending at 128) and the paper-scale group at y =
		/// 136; the group positions are set in each group's own constructor. Layout of the two
		/// groups is suspended while they are wired and added, and ResumeLayout(false) lifts the
		/// suspension without forcing an immediate layout pass.
		/// </summary>
		public ScaleTabPage()
		{
            autoScale = new FlatCheckBox();
            pscaleGroup = new PScaleGroup();
			scaleGroup = new ScaleGroup();
            pscaleGroup.SuspendLayout();
            scaleGroup.SuspendLayout();

            this.pscaleGroup.ContentValidChanged += new EventHandler(OnContentValidChanged);
			this.scaleGroup.ContentValidChanged += new EventHandler(this.OnContentValidChanged);

			// 
			// autoScale
			//
			this.autoScale.FlatStyle = FlatStyle.Flat;
			this.autoScale.Location = new System.Drawing.Point(16, 8);
			this.autoScale.Size = new System.Drawing.Size(132, 24);
			this.autoScale.Name = "autoScale";
			this.autoScale.Text = "Allow \"AutoScale\"";
			// 
			// ScaleTabPage
			// 
            this.Controls.Add(this.autoScale);
			this.Controls.Add(this.scaleGroup);
			this.Controls.Add(this.pscaleGroup);
            // Lets the page scroll when it is smaller than the stacked controls.
            this.AutoScroll = true;
			this.Name = "scaleTab";
			this.Title = "#2";
            pscaleGroup.ResumeLayout(false);
            scaleGroup.ResumeLayout(false);
		}

		/// <summary>
		/// Write-only: keeps the axis for Apply and fills the controls when it is not null. A null
		/// axis leaves the controls as they were and makes Apply a no-op. PScale is dereferenced
		/// without a check, so any axis given here needs a non-null PScale.
		/// </summary>
		public override PlotAxis PlotAxis
		{
			set
			{
				this._axis = value;
	            if (this._axis != null)
    	        {
		            this.autoScale.Checked = this._axis.AutoScale;
					this.pscaleGroup.Factor = this._axis.PScale.Scale;
					this.pscaleGroup.MP = this._axis.PScale.Position;
					this.pscaleGroup.MR = this._axis.PScale.Ref;
					this.scaleGroup.M1 = this._axis.M1;
        			this.scaleGroup.M2 = this._axis.M2;
				}
			}
		}

		/// <summary>
		/// The checkbox plays no part here; only the two groups' own combined text-box validity
		/// decides the result.
		/// </summary>
		public override bool ContentValid
		{
			get
			{
				return 	this.pscaleGroup.ContentValid &&
					this.scaleGroup.ContentValid;
			}
		}

		protected override void Dispose( bool disposing )
		{
			this.pscaleGroup.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			this.scaleGroup.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			base.Dispose( disposing );
		}

		/// <summary>
		/// Nothing is written unless both groups are valid and an axis is set, so an invalid entry
		/// never leaves the axis half updated.
		/// </summary>
		public override void Apply()
		{
			if (this.ContentValid && (this._axis != null))
			{
                this._axis.AutoScale = this.autoScale.Checked;
				this._axis.PScale.Scale = this.pscaleGroup.Factor;
				this._axis.PScale.Position = this.pscaleGroup.MP;
				this._axis.PScale.Ref = this.pscaleGroup.MR;
				this._axis.M1 = this.scaleGroup.M1;
    			this._axis.M2 = this.scaleGroup.M2;
			}
		}

		// private members
		private PlotAxis _axis = null;
        private CheckBox autoScale;
		private PScaleGroup pscaleGroup;
		private ScaleGroup scaleGroup;
	}

	/// <summary>
	/// Group of three numeric text boxes exposed as float properties. Factor, MP and MR each read
	/// and write the matching box's Number, and reads narrow that value to float.
	/// </summary>
	internal class PScaleGroup : GroupBase
	{
		public PScaleGroup()
		{
            Label facLabel = new Label();
			this.facBox = new MagicTextBox();
            Label mpLabel = new Label();
			this.mpBox = new MagicTextBox();
            Label mrLabel = new Label();
			this.mrBox = new MagicTextBox();

			// 
			// facLabel
			// 
			facLabel.Location = new System.Drawing.Point(8, 24);
			facLabel.Size = new System.Drawing.Size(56, 24);
			facLabel.Name = "facLabel";
			facLabel.Text = "Factor:";
			facLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// facBox
			// 
			this.facBox.Location = new System.Drawing.Point(64, 24);
			this.facBox.Size = new System.Drawing.Size(64, 22);
			this.facBox.Text = "0";
			this.facBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.facBox.Domain = TextBoxDomain.Numbers;
			this.facBox.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// 
			// mpLabel
			// 
			mpLabel.Location = new System.Drawing.Point(8, 56);
			mpLabel.Size = new System.Drawing.Size(56, 24);
			mpLabel.Name = "mpLabel";
			mpLabel.Text = "mp:";
			mpLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// mpBox
			// 
			this.mpBox.Location = new System.Drawing.Point(64, 56);
			this.mpBox.Size = new System.Drawing.Size(64, 22);
			this.mpBox.Text = "0";
			this.mpBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.mpBox.Domain = TextBoxDomain.Numbers;
			this.mpBox.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// 
			// mrLabel
			// 
			mrLabel.Location = new System.Drawing.Point(8, 88);
			mrLabel.Size = new System.Drawing.Size(56, 24);
			mrLabel.Name = "mrLabel";
			mrLabel.Text = "mr:";
			mrLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// mrBox
			// 
			this.mrBox.Location = new System.Drawing.Point(64, 88);
			this.mrBox.Size = new System.Drawing.Size(64, 22);
			this.mrBox.Text = "0";
			this.mrBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.mrBox.Domain = TextBoxDomain.Numbers;
			this.mrBox.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// 
			// PScaleGroup
			// 
			this.Controls.Add(facLabel);
			this.Controls.Add(this.facBox);
			this.Controls.Add(mpLabel);
			this.Controls.Add(this.mpBox);
			this.Controls.Add(mrLabel);
			this.Controls.Add(this.mrBox);
			this.FlatStyle = FlatStyle.Flat;
			this.Location = new System.Drawing.Point(8, 136);
			this.Size = new System.Drawing.Size(140, 120);
			this.TabStop = false;
			this.Name = "paperScaleGroup";
          	this.Text = "Paper Scale:";		
		}

		/// <summary>
		/// Reading casts Number to float, so extra precision is rounded away; for example, 0.1 in
		/// the box comes back as the float nearest 0.1. Setting widens the float implicitly, which
		/// is exact.
		/// </summary>
		public float Factor
		{
			get { return (float)this.facBox.Number; }
			set { this.facBox.Number = value; }
		}
        public float MP
		{
			get { return (float)this.mpBox.Number; }
			// The explicit double cast behaves the same as the implicit widening in the other
			// setters.
			set { this.mpBox.Number = (double)value; }
		}

		public float MR
		{
			get { return (float)this.mrBox.Number; }
			set { this.mrBox.Number = value; }
		}

		/// <summary>
		/// Valid only when all three boxes hold content that is valid for their Numbers domain.
		/// </summary>
		public override bool ContentValid
		{
			get
			{
				return 	this.facBox.ContentValid &&
					this.mpBox.ContentValid &&
					this.mrBox.ContentValid;
			}
		}

		/// <summary>
		/// Detaches the three handlers attached in the constructor before base disposal.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			this.facBox.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			this.mpBox.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			this.mrBox.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			base.Dispose( disposing );
		}

		// private members
		private MagicTextBox facBox;
		private MagicTextBox mpBox;
		private MagicTextBox mrBox;
	}

	/// <summary>
	/// Two-box version of the same pattern for the axis's M1 and M2 values, placed above the
	/// paper-scale group on the tab.
	/// </summary>
	internal class ScaleGroup : GroupBase
	{
		public ScaleGroup()
		{
            Label m1Label = new Label();
			this.m1Box = new MagicTextBox();
            Label m2Label = new Label();
			this.m2Box = new MagicTextBox();

			// 
			// m1Label
			// 
			m1Label.Location = new System.Drawing.Point(8, 24);
			// Captions here are 40 wide, but the boxes still start at x = 64, the same column as
			// in the paper-scale group.
			m1Label.Size = new System.Drawing.Size(40, 24);
			m1Label.Name = "m1Label";
			m1Label.Text = "m1:";
			m1Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m1Box
			// 
			this.m1Box.Location = new System.Drawing.Point(64, 24);
			this.m1Box.Size = new System.Drawing.Size(64, 22);
			this.m1Box.Text = "0";
			this.m1Box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.m1Box.Domain = TextBoxDomain.Numbers;
			this.m1Box.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// 
			// m2Label
			// 
			m2Label.Location = new System.Drawing.Point(8, 56);
			m2Label.Size = new System.Drawing.Size(40, 24);
			m2Label.Name = "m2Label";
			m2Label.Text = "m2:";
			m2Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m2Box
			// 
			this.m2Box.Location = new System.Drawing.Point(64, 56);
			this.m2Box.Size = new System.Drawing.Size(64, 22);
			this.m2Box.Text = "0";
			this.m2Box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.m2Box.Domain = TextBoxDomain.Numbers;
			this.m2Box.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// 
			// ScaleGroup
			// 
			this.Controls.Add(m1Label);
			this.Controls.Add(this.m1Box);
			this.Controls.Add(m2Label);
			this.Controls.Add(this.m2Box);
			this.FlatStyle = FlatStyle.Flat;
			this.Location = new System.Drawing.Point(8, 40);
			this.Size = new System.Drawing.Size(140, 88);
			this.TabStop = false;
			this.Name = "scaleGroup";
          	this.Text = "Scale:";		
		}

		public float M1
		{
			get { return (float)this.m1Box.Number; }
			set { this.m1Box.Number = value; }
		}
        
		public float M2
		{
			get { return (float)this.m2Box.Number; }
			set { this.m2Box.Number = value; }
		}

		public override bool ContentValid
		{
			// Both boxes must be valid for this group, and therefore ScaleTabPage.ContentValid, to
			// be true.
			get	{ return this.m1Box.ContentValid && this.m2Box.ContentValid; }
		}

		/// <summary>
		/// Detaches the constructor's two handlers before base disposal.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			this.m1Box.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			this.m2Box.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			base.Dispose( disposing );
		}

		// private members
		private MagicTextBox m1Box;
		private MagicTextBox m2Box;
	}
}
