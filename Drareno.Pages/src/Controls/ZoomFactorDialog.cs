using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Drareno.Util;
using Drareno.Drawing;
using Drareno.Controls;

namespace Drareno.Controls
{
    /// <summary>
    /// Summary description for ZoomFactorDialog.
    /// </summary>
    public class ZoomFactorDialog : Form
    {
		/** Constants - - - - - - - - - - - - - - - - - - - - - - - */

		/// <summary>
		/// 1:1 culture info
		/// </summary>
		private static readonly CultureInfo INV_CULTURE = CultureInfo.InvariantCulture;

		//
		// Maximum zoom factor, in absolute terms.  This is to ensure that
		// someone does not type an obscene amount and ultimately crash the app.
		//
		private static readonly double MAX_SCALE = 1000.0;

		private double _minScale = Scaling.DefaultMinScale;
		private double _maxScale = Scaling.DefaultMaxScale;

        private TextBox box;
        private Button ok;

        public ZoomFactorDialog()
        {
			Label zoomLabel = new Label();
			Label percentLabel = new Label();
			box = new FlatTextBox();
			ok = new FlatButton();
			Button cancelButton = new FlatButton();
            SuspendLayout();
            // 
            // zoomLabel
            // 
            zoomLabel.Location = new System.Drawing.Point(8, 8);
            zoomLabel.Size = new System.Drawing.Size(128, 24);
            zoomLabel.Name = "zoomLabel";
            zoomLabel.Text = "Zoom Factor:";
            zoomLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // box
            // 
			box.Location = new System.Drawing.Point(136, 8);
            box.Size = new System.Drawing.Size(56, 24);
            box.Text = "100";
			box.TextAlign = HorizontalAlignment.Right;
			box.TextChanged += new EventHandler(this.OnTextChanged);
            // 
            // okButton
            // 
            ok.DialogResult = DialogResult.OK;
            ok.Location = new System.Drawing.Point(24, 48);
            ok.Size = new System.Drawing.Size(88, 32);
            ok.TabIndex = 2;
            ok.Name = "okButton";
            ok.Text = "OK";
            // 
            // cancelButton
            // 
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(136, 48);
            cancelButton.Size = new System.Drawing.Size(88, 32);
            cancelButton.Name = "cancelButton";
            cancelButton.Text = "cancel";
			//
			// percentLabel
			//
            percentLabel.Location = new System.Drawing.Point(200, 8);
            percentLabel.Size = new System.Drawing.Size(24, 24);
            percentLabel.Name = "percentLabel";
            percentLabel.Text = "%";
            percentLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Controls
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] { zoomLabel, box, percentLabel, ok, cancelButton });
            // 
            // ZoomFactorDialog
            // 
            AcceptButton = ok;
            CancelButton = cancelButton;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(234, 86);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            Name = "ZoomFactorDialog";
            Text = "Enter Zoom Factor...";
            ResumeLayout(false);

        }

		/// <summary>
		/// The getter returns a ratio, so "150" reads back as 1.5; invalid text makes it throw or
		/// return NaN, depending on Strings.ParseFloat.
		/// </summary>
		public double ScaleFactor
		{
			get
			{
				// convert to a ratio
				return Strings.ParseFloat(box.Text) / 100f;
			}
			// The setter clamps to the current MinScale..MaxScale range before display, so setting
			// 0.001 with a 0.1 minimum shows "10".
			set
			{	
				//
				// Clamp the value to show it.  This will help prevent the user
				// from submitting bad values.
				//
				double checked_value = System.Math.Min(System.Math.Max(value, _minScale), _maxScale);

				// show percent
				box.Text = Strings.Format(checked_value * 100.0);
			}
		}

		public double MinScale
		{
			get { return _minScale; }
			// The value is held between 1/MAX_SCALE (0.001) and the current maximum, so MinScale
			// never exceeds MaxScale.
			set
			{
				// don't let it get too small
				_minScale = System.Math.Min(System.Math.Max(value, 1.0 / MAX_SCALE), _maxScale);
			}
		}

		public double MaxScale
		{
			get { return _maxScale; }
			// The value is held between the current minimum and MAX_SCALE (1000), so setting
			// MaxScale below MinScale leaves the two equal.
			set
			{
				// don't let it get too big
				_maxScale = System.Math.Min(System.Math.Max(value, _minScale), MAX_SCALE);
			}
		}

		/// <summary>
		/// Runs on every keystroke. OK stays enabled only while the text parses to a ratio within
		/// MinScale..MaxScale; anything else turns the text red and disables OK.
		/// </summary>
		private void OnTextChanged(object sender, EventArgs e)
		{
			//
			// Validate what the user has typed in the text box
			//
			if ( box.Text.Length > 0 )
			{
				try
				{
					// The narrowing to float can round a value that sits exactly on a bound, so an
					// entry at the limit may be rejected.
					float factor = (float)ScaleFactor;

					// NaN is checked explicitly because it fails every comparison and would
					// otherwise be indistinguishable from an out-of-range value.
					if ( !float.IsNaN(factor) && factor >= _minScale && factor <= _maxScale )
					{
						box.ForeColor = Color.Black;
						ok.Enabled = true;
						return;
					}
				}
				catch (Exception) {}
			}

			// not valid
			box.ForeColor = Color.Red;
			ok.Enabled = false;
		}
    }
}
