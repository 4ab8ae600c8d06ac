/*
 * Modal dialog where the export size is chosen either as X/Y scale factors or as pixel width and
 * height, relative to a base resolution set through Resolution. Each TextChanged handler
 * recomputes the matching value on the other side and writes it back. The changeX/changeY flags
 * stop that write from bouncing back into the handler that caused it. With Maintain Aspect Ratio
 * checked, the Y inputs are disabled and the Y scale follows X, which through the Y scale handler
 * also updates the height. Callers read Resolution after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using Drareno.Util;

namespace Drareno.Controls
{
	public class ImageSizeDialog : Form
	{
		private Button ok;
		private TextBox boxX;
		private TextBox boxY;
		private TextBox boxWidth;
		private TextBox boxHeight;
		private CheckBox aspectRatio;

		/// <summary>
		/// _scale is the factor against _orgRes, the base stored by the Resolution setter; _res is
		/// the current result.
		/// </summary>
		private PointF _scale  = new PointF(1,1);
		private Size   _res;
		private Size   _orgRes;

		/// <summary>
		/// Invariant culture keeps the decimal point a dot whatever the user's locale, matching
		/// Parse.
		/// </summary>
		private static void Format(int n, TextBox box)
		{
			box.Text = n.ToString(CultureInfo.InvariantCulture);
		}

		private static void Format(float n, TextBox box)
		{
			box.Text = n.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Throws on text that is not a number; the width and height handlers catch this and
		/// restore the last value.
		/// </summary>
		private static float Parse(TextBox box)
		{
			return float.Parse(box.Text, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Set while an X-axis handler writes the sister box, so the TextChanged that write raises
		/// returns at once instead of recomputing again; changeY does the same for the Y axis.
		/// </summary>
		private bool changeX = false;
		private bool changeY = false;

		public ImageSizeDialog()
		{
			ok                 = new FlatButton();
			Button cancel      = new FlatButton();

			GroupBox groupScale = new GroupBox();
			Label    scaleLabelX= new Label();
			boxX = new FlatTextBox();
			Label    scaleLabelY= new Label();
			boxY = new FlatTextBox();

			GroupBox groupRes   = new GroupBox();
			Label    resLabelX  = new Label();
			boxWidth = new FlatTextBox();
			Label    resLabelY  = new Label();
			boxHeight= new FlatTextBox();

			aspectRatio = new FlatCheckBox();

			groupScale.SuspendLayout();
			groupRes.SuspendLayout();
			this.SuspendLayout();

			ok.DialogResult   = DialogResult.OK;
			ok.Location       = new System.Drawing.Point(40,168);
			ok.Size           = new System.Drawing.Size(80, 26);
			ok.Name           = "ok";
			ok.Text           = "OK";

			cancel.DialogResult = DialogResult.Cancel;
			cancel.Location     = new System.Drawing.Point(144, 168);
			cancel.Size         = new System.Drawing.Size(79,26);
			cancel.Name         = "cancel";
			cancel.Text         = "cancel";

			scaleLabelX.Location= new System.Drawing.Point(  8,20);
			scaleLabelX.Size    = new System.Drawing.Size(48,24);
			scaleLabelX.Text    = "X:";
			scaleLabelX.Name    = "labelX";
			scaleLabelX.TextAlign = ContentAlignment.MiddleRight;

			boxX.Location       = new System.Drawing.Point( 64, 22);
			boxX.Size           = new System.Drawing.Size(48, 20);
			Format(_scale.X, boxX);
			boxX.TextChanged   += new EventHandler(OnXScaleChanged);

			scaleLabelY.Location= new System.Drawing.Point(112, 20);
			scaleLabelY.Size    = new System.Drawing.Size(48, 24);
			scaleLabelY.Text    = "Y:";
			scaleLabelY.Name    = "labelY";
			scaleLabelY.TextAlign = ContentAlignment.MiddleRight;

			boxY.Location       = new System.Drawing.Point(176, 22);
			boxY.Size           = new System.Drawing.Size( 48, 20);
			Format(_scale.Y, boxY);
			boxY.TextChanged   += new EventHandler(OnYScaleChanged);
			// The Y scale and height boxes start disabled because the aspect box starts checked.
			boxY.Enabled        = false;

			groupScale.Controls.AddRange(new Control[] { scaleLabelX, boxX, scaleLabelY, boxY });
			groupScale.Location = new System.Drawing.Point(  8,  8);
			groupScale.Size     = new System.Drawing.Size(240, 56);
			groupScale.TabStop  = false;
			groupScale.Name     = "groupScale";
			groupScale.Text     = "Scale:";


			groupRes.Controls.AddRange(new Control[] { resLabelX, boxWidth, resLabelY, boxHeight });
			groupRes.Location   = new System.Drawing.Point(  8, 72);
			groupRes.Size       = new System.Drawing.Size(240, 56);
			groupRes.TabStop    = false;
			groupRes.Name       = "groupRes";
			groupRes.Text       = "Resolution:";

			resLabelY.Location  = new System.Drawing.Point(112, 20);
			resLabelY.Size      = new System.Drawing.Size( 48, 24);
			resLabelY.Name      = "heightLabel";
			resLabelY.Text      = "Height:";
			resLabelY.TextAlign = ContentAlignment.MiddleRight;

			boxHeight.Location  = new System.Drawing.Point(176, 22);
			boxHeight.Size      = new System.Drawing.Size( 48, 20);
			boxHeight.TextChanged += new EventHandler(OnHeightChanged);
			boxHeight.Enabled   = false;

			resLabelX.Location  = new System.Drawing.Point(  8, 20);
			resLabelX.Size      = new System.Drawing.Size( 48, 24);
			resLabelX.Name      = "widthtLabel";
			resLabelX.Text      = "Width:";
			resLabelX.TextAlign = ContentAlignment.MiddleRight;

			boxWidth.Location   = new System.Drawing.Point( 64, 22);
			boxWidth.Size       = new System.Drawing.Size( 48, 20);
			boxWidth.TextChanged += new EventHandler(OnWidthChanged);



			aspectRatio.Location= new System.Drawing.Point( 24,136);
			aspectRatio.Size    = new System.Drawing.Size(208, 24);
			aspectRatio.Name    = "aspectRatio";
			aspectRatio.Text    = "Maintain Aspect Ratio";
			aspectRatio.Checked = true;
			aspectRatio.CheckedChanged += new EventHandler(OnAspectRatioChanged);



			this.AcceptButton   = ok;
			this.CancelButton   = cancel;

			this.MaximizeBox    = false;
			this.MinimizeBox    = false;
			this.ShowInTaskbar  = false;
			this.ClientSize     = new System.Drawing.Size(254, 206);
			this.FormBorderStyle= FormBorderStyle.FixedToolWindow;
			this.StartPosition  = FormStartPosition.CenterParent;
			this.Name           = "ImageSizeDialog";
			this.Text           = "Enter Image Size...";

			this.Controls.AddRange(new Control[] {groupScale, groupRes, aspectRatio} );
			this.Controls.AddRange(new Control[] {ok, cancel} );

			groupScale.ResumeLayout(false);
			groupRes.ResumeLayout(false);

			this.ResumeLayout(false);
		}

		public Size Resolution
		{
			get { return _res; }
			set
			{
				// Current and base size both take the value, so scaling is measured from here on.
				// Writing the boxes raises the width and height handlers when the text differs,
				// and those handlers recompute the scales as 1.
				_orgRes = _res = value;
				boxY.Enabled = boxHeight.Enabled = !aspectRatio.Checked;
				Format(_res.Width, boxWidth);
				Format(_res.Height, boxHeight);
			}
		}

		private void OnXScaleChanged(object sender, EventArgs e)
		{
			// An empty box is ignored so the user can clear it while typing. A NaN from ParseFloat
			// puts the last good scale back.
			if(!changeX && boxX.Text.Length > 0)
			{
				changeX = true;
				float newScale = Strings.ParseFloat(boxX.Text);
				if(!float.IsNaN(newScale))
				{
					_scale.X = newScale;
					// With no base width yet, only the scale is kept. Otherwise the width is
					// truncated: a base of 800 and a scale of 1.5 give 1200. Writing boxY then
					// fires OnYScaleChanged, so a base height of 600 becomes 900.
					if(_orgRes.Width != 0)
					{
						_res.Width = (int) (_orgRes.Width * _scale.X);
						Format(_res.Width, boxWidth);
						if(aspectRatio.Checked)
						{
							_scale.Y = _scale.X;
							Format(_scale.Y, boxY);
						}
					}
				}
				else
				{
					Format(_scale.X, boxX);
				}
				changeX = false;
			}
		}

		private void OnYScaleChanged(object sender, EventArgs e)
		{
			if(!changeY && boxY.Text.Length > 0)
			{
				changeY = true;
				float newScale = Strings.ParseFloat(boxY.Text);
				if(!float.IsNaN(newScale))
				{
					_scale.Y = newScale;
					// Height is truncated the same way as width; a zero base height stores only
					// the scale.
					if(_orgRes.Height != 0)
					{
						_res.Height = (int) (_orgRes.Height * _scale.Y);
						Format(_res.Height, boxHeight);
					}
				}
				else
				{
					Format(_scale.Y, boxY);
				}
				changeY = false;
			}
		}

		private void OnWidthChanged(object sender, EventArgs e)
		{
			if(!changeX && boxWidth.Text.Length > 0)
			{
				changeX = true;
				try
				{
					// The typed value is truncated to whole pixels and sets the X scale; for
					// example, 400 against a base of 800 gives 0.5. On a parse failure, the
					// previous width is written back.
					_res.Width = (int) Parse(boxWidth);
					_scale.X = (float)_res.Width / (float)_orgRes.Width;
					Format(_scale.X, boxX);
					if(aspectRatio.Checked)
					{
						_scale.Y = _scale.X;
						Format(_scale.Y, boxY);
					}
				}
				catch(Exception)
				{
					Format(_res.Width, boxWidth);
				}
				changeX = false;
			}
		}

		private void OnHeightChanged(object sender, EventArgs e)
		{
			if(!changeY && boxHeight.Text.Length > 0)
			{
				changeY = true;
				try
				{
					_res.Height = (int) Parse(boxHeight);
					// Sets only the Y scale; the X side is never changed from the height.
					_scale.Y = (float)_res.Height / (float)_orgRes.Height;
					Format(_scale.Y, boxY);
				}
				catch(Exception)
				{
					Format(_res.Height, boxHeight);
				}
				changeY = false;
			}
		}

		private void OnAspectRatioChanged(object sender, EventArgs e)
		{
			boxY.Enabled = boxHeight.Enabled = !aspectRatio.Checked;
			// Re-checking copies the X scale into the Y box, whose handler then recomputes the
			// height to match.
			if(aspectRatio.Checked)
			{
				_scale.Y = _scale.X;
				Format(_scale.Y, boxY);
			}
		}
	}
}
