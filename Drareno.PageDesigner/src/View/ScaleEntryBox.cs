/*
 * A dialog for entering a horizontal and vertical scale factor, either directly or as a target
 * width and height in pixels. Each pair is kept in step against the original resolution. The
 * caller assigns Resolution before showing the dialog and reads Scaling afterwards. Every edit
 * fires a TextChanged handler that updates its partner box, which fires another handler. The
 * changeX and changeY flags stop these chains from re-entering the axis already being updated.
 * With Maintain Aspect Ratio checked, the vertical scale is forced to follow the horizontal one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Drareno.Util;
using Drareno.Controls;

namespace Drareno.PageDesign.View
{
	internal class ScaleEntryBox : System.Windows.Forms.Form
	{
		private Button ok;
		private Button cancel;
		private GroupBox groupScale;
		private System.Windows.Forms.Label labelX;
		private TextBox boxX;
		private System.Windows.Forms.Label labelY;
		private TextBox boxY;
		private GroupBox groupRes;
		private System.Windows.Forms.Label widthLabel;
		private TextBox boxWidth;
		private System.Windows.Forms.Label heightLabel;
		private TextBox boxHeight;
		private CheckBox aspectRatio;

		/// <summary>
		/// Starts at 1,1 to match the initial "1" in both scale boxes.
		/// </summary>
		private PointF _scale = new PointF(1,1);
		/// <summary>
		/// _orgRes is the base size set through Resolution, and _res is the size after scaling.
		/// Both stay zero until Resolution is assigned.
		/// </summary>
		private Size _res;
		private Size _orgRes;

		/// <summary>
		/// Each flag is shared by the scale box and the size box of its axis, so a write to the
		/// partner box is ignored instead of echoing back.
		/// </summary>
		private bool changeX = false;
		private bool changeY = false;
		
		public ScaleEntryBox()
		{
			ok = new FlatButton();
			cancel = new FlatButton();
			groupScale = new System.Windows.Forms.GroupBox();
			labelX = new System.Windows.Forms.Label();
			boxX = new FlatTextBox();
			labelY = new System.Windows.Forms.Label();
			boxY = new FlatTextBox();
			groupRes = new System.Windows.Forms.GroupBox();
			widthLabel = new System.Windows.Forms.Label();
			boxWidth = new FlatTextBox();
			heightLabel = new System.Windows.Forms.Label();
			boxHeight = new FlatTextBox();
			aspectRatio = new FlatCheckBox();
			groupScale.SuspendLayout();
			groupRes.SuspendLayout();
			this.SuspendLayout();
			// 
			// ok
			// 
			this.ok.DialogResult = DialogResult.OK;
			this.ok.Location = new System.Drawing.Point(40, 168);
			this.ok.Size = new System.Drawing.Size(80, 26);
			this.ok.Name = "ok";
			this.ok.Text = "OK";
			// 
			// cancel
			// 
			this.cancel.DialogResult = DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(144, 168);
			this.cancel.Size = new System.Drawing.Size(79, 26);
			this.cancel.Name = "cancel";
			this.cancel.Text = "cancel";
			// 
			// labelX
			// 
			this.labelX.Location = new System.Drawing.Point(8, 20);
			this.labelX.Size = new System.Drawing.Size(48, 24);
			this.labelX.Text = "X:";
			this.labelX.Name = "labelX";
			this.labelX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// boxX
			// 
			this.boxX.Location = new System.Drawing.Point(64, 22);
			this.boxX.Size = new System.Drawing.Size(48, 20);
			this.boxX.Text = "1";
			this.boxX.TextChanged += new EventHandler(OnXScaleChanged);
			// 
			// labelY
			// 
			this.labelY.Location = new System.Drawing.Point(112, 20);
			this.labelY.Size = new System.Drawing.Size(48, 24);
			this.labelY.Text = "Y:";
			this.labelY.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// boxY
			// 
			this.boxY.Location = new System.Drawing.Point(176, 22);
			this.boxY.Size = new System.Drawing.Size(48, 20);
			this.boxY.Text = "1";
			this.boxY.TextChanged += new EventHandler(OnYScaleChanged);
			// 
			// groupScale
			// 
			this.groupScale.Controls.Add(this.labelX);
			this.groupScale.Controls.Add(this.boxX);
			this.groupScale.Controls.Add(this.labelY);
			this.groupScale.Controls.Add(this.boxY);
			this.groupScale.Location = new System.Drawing.Point(8, 8);
			this.groupScale.Size = new System.Drawing.Size(240, 56);
			this.groupScale.TabStop = false;
			this.groupScale.Name = "groupScale";
			this.groupScale.Text = "Scale:";
			// 
			// groupRes
			// 
			this.groupRes.Controls.Add(this.widthLabel);
			this.groupRes.Controls.Add(this.boxWidth);
			this.groupRes.Controls.Add(this.heightLabel);
			this.groupRes.Controls.Add(this.boxHeight);
			this.groupRes.Location = new System.Drawing.Point(8, 72);
			this.groupRes.Size = new System.Drawing.Size(240, 56);
			this.groupRes.TabStop = false;
			this.groupRes.Name = "groupRes";
			this.groupRes.Text = "Resolution:";
			// 
			// heightLabel
			// 
			this.heightLabel.Location = new System.Drawing.Point(112, 20);
			this.heightLabel.Size = new System.Drawing.Size(48, 24);
			this.heightLabel.Name = "heightLabel";
			this.heightLabel.Text = "Height:";
			this.heightLabel.TextAlign = ContentAlignment.MiddleRight;
			// 
			// boxHeight
			// 
			this.boxHeight.Location = new System.Drawing.Point(176, 22);
			this.boxHeight.Size = new System.Drawing.Size(48, 20);
			this.boxHeight.TextChanged += new EventHandler(OnHeightChanged);
			// The size boxes stay disabled until Resolution supplies an original size to scale
			// from.
			this.boxHeight.Enabled=false;
			// 
			// widthLabel
			// 
			this.widthLabel.Location = new System.Drawing.Point(8, 20);
			this.widthLabel.Size = new System.Drawing.Size(48, 24);
			this.widthLabel.Name = "heightLabel";
			this.widthLabel.Text = "Width:";
			this.widthLabel.TextAlign = ContentAlignment.MiddleRight;
			// 
			// boxWidth
			// 
			this.boxWidth.Location = new System.Drawing.Point(64, 22);
			this.boxWidth.Size = new System.Drawing.Size(48, 20);
			this.boxWidth.TextChanged += new EventHandler(OnWidthChanged);
			this.boxWidth.Enabled=false;
			// 
			// aspectRatio
			// 
			this.aspectRatio.Location = new System.Drawing.Point(24, 136);
			this.aspectRatio.Size = new System.Drawing.Size(208, 24);
			this.aspectRatio.Name = "aspectRatio";
			this.aspectRatio.Text = "Maintain Aspect Ratio";
			this.aspectRatio.Checked=true;
			this.aspectRatio.CheckedChanged += new EventHandler(OnAspectRatioChanged);
			// 
			// ScaleEntryBox
			// 
			this.AcceptButton = ok;
			this.CancelButton = cancel;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new System.Drawing.Size(254, 206);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.StartPosition=FormStartPosition.CenterParent;
			this.Name = "ScaleEntryBox";
			this.Text = "Enter Size...";
			this.Controls.Add(this.groupScale);
			this.Controls.Add(this.groupRes);
			this.Controls.Add(this.aspectRatio);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.cancel);
			groupScale.ResumeLayout(false);
			groupRes.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Holds the factors last accepted from the boxes, or 1,1 if none were entered.
		/// </summary>
		public PointF Scaling { get { return _scale; } }

		public Size Resolution
		{
			set
			{
				// Resets both the original and the current size. Writing the box texts below fires
				// OnWidthChanged and OnHeightChanged, which recompute the scale factors from the
				// new size.
				_orgRes = _res = value;
				boxWidth.Enabled=true;
				boxHeight.Enabled=!aspectRatio.Checked;
				boxWidth.Text=Strings.Format((double)_res.Width);
				boxHeight.Text=Strings.Format((double)_res.Height);
			}
		}

		/// <summary>
		/// Empty text is ignored so the box can be cleared while typing. An unparsable value (NaN)
		/// puts back the last good factor. Example: with an original width of 800, entering 1.5
		/// gives (int)1200 = 1200, and entering 0.333 gives 266.4, truncated to 266.
		/// </summary>
		private void OnXScaleChanged(object sender, EventArgs e)
		{
			if (!changeX && boxX.Text.Length>0)
			{
				changeX=true;
				float sc = Strings.ParseFloat( boxX.Text );
				if (!Single.IsNaN(sc))
				{
					_scale.X=sc;
					// The width is left alone until Resolution has set a nonzero original width.
					if (_orgRes.Width!=0)
					{
						_res.Width=(int)(_orgRes.Width*_scale.X);
						boxWidth.Text=Strings.Format((double)_res.Width);
					}
					if (aspectRatio.Checked)
					{
						// Writing boxY fires OnYScaleChanged, which also updates the height from
						// the copied factor.
						_scale.Y=_scale.X;
						boxY.Text=Strings.Format((double)_scale.Y);
					}
				}
				else
					boxX.Text=Strings.Format((double)_scale.X);
				changeX=false;
			}
		}

		/// <summary>
		/// Unlike the X handler, this never copies its factor to the other axis.
		/// </summary>
		private void OnYScaleChanged(object sender, EventArgs e)
		{
			if (!changeY && boxY.Text.Length>0)
			{
				changeY=true;
				float sc = Strings.ParseFloat( boxY.Text );
				if (!Single.IsNaN(sc))
				{
					_scale.Y=sc;
					if (_orgRes.Height!=0)
					{
						_res.Height=(int)(_orgRes.Height*_scale.Y);
						boxHeight.Text=Strings.Format((double)_res.Height);
					}
				}
				else
					boxY.Text=Strings.Format((double)_scale.Y);
				changeY=false;
			}
		}

		private void OnWidthChanged(object sender, EventArgs e)
		{
			if (!changeX && boxWidth.Text.Length>0)
			{
				changeX=true;
				// Int32.MinValue is treated as a failed parse, which restores the last accepted
				// width. Example: with an original width of 800, entering 400 gives a scale of
				// 0.5.
				int sc = Strings.ParseIntDec( boxWidth.Text, false );
				if (sc>Int32.MinValue)
				{
					_res.Width=sc;
					_scale.X=(float)sc/_orgRes.Width;
					// changeX is still set here, so the boxX write does not run OnXScaleChanged
					// back into this box.
					boxX.Text=Strings.Format((double)_scale.X);
					if (aspectRatio.Checked)
					{
						_scale.Y=_scale.X;
						boxY.Text=Strings.Format((double)_scale.Y);
					}
				}
				else
					boxWidth.Text=Strings.Format((double)_res.Width);
				changeX=false;
			}
		}

		private void OnHeightChanged(object sender, EventArgs e)
		{
			if (!changeY && boxHeight.Text.Length>0)
			{
				changeY=true;
				// This box can only be edited with the aspect ratio unchecked, so the height never
				// feeds back into the X scale. Example: with an original height of 600, entering
				// 300 gives a Y scale of 0.5.
				int sc = Strings.ParseIntDec( boxHeight.Text, false );
				if (sc>Int32.MinValue)
				{
					_res.Height=sc;
					_scale.Y=(float)sc/_orgRes.Height;
					boxY.Text=Strings.Format((double)_scale.Y);
				}
				else
					boxHeight.Text=Strings.Format((double)_res.Height);
				changeY=false;
			}
		}

		/// <summary>
		/// Unchecking enables both Y boxes, but the height box only if an original height exists.
		/// Checking copies the X factor to Y, and the boxY write then updates the height through
		/// OnYScaleChanged.
		/// </summary>
		private void OnAspectRatioChanged(object sender, EventArgs e)
		{
			bool enable = !aspectRatio.Checked;
			boxY.Enabled=enable;
			boxHeight.Enabled=enable && _orgRes.Height!=0;
			if (aspectRatio.Checked)
			{
				_scale.Y=_scale.X;
				boxY.Text=Strings.Format((double)_scale.Y);
			}
		}

	}
}
