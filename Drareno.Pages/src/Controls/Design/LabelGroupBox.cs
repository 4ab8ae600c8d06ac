/*
 * Builds a group box of labelled editors for a Tick's label settings and moves values between the
 * two. Setting Tick copies the tick's label properties into the editors. Apply copies the edited
 * values back, but only when every validated editor reports valid content and a tick has been set.
 * Six of the editors route ContentValidChanged to the group's OnContentValidChanged, and Dispose
 * detaches those same six handlers before the base class disposes. The tick reference is kept
 * between the two calls, so Apply has no effect until Tick has been given a non-null value.
 */
namespace Drareno.Controls.Design
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using Drareno.Plotting;

	//===============================================================
	internal class LabelGroupBox : GroupBase
	{
		/// <summary>
		/// Creates each caption label and editor, places them on rows 32 pixels apart (y = 24, 56,
		/// 88, 120, 152) and adds them to the group. Captions stay local because nothing reads them
		/// later. The editors are kept in fields for the Tick setter, ContentValid, Apply and
		/// Dispose. Most captions are 56 pixels wide starting at x = 8, so their editors start at x
		/// = 64.
		/// </summary>
		public LabelGroupBox()
		{
            Label eachLabel = new Label();
			this.eachBox = new MagicTextBox();
            Label alignLabel = new Label();
			this.alignCombo = new AlignCombo();
            Label fontLabel = new Label();
			this.fontSelector = new FontSelector();
            Label colorLabel = new Label();
			this.colorCombo = new ColorCombo();
            Label styleLabel = new Label();
			this.styleCombo = new TextStyleCombo();
            Label digitLabel = new Label();
			this.digitsBox = new DigitsBox();
            // The only checkbox here; it has no validity event and never affects ContentValid.
            autoFormat = new FlatCheckBox();
            Label directionLabel = new Label();
			this.directionBox = new MagicTextBox();
            Label offsetLabel = new Label();
			this.offsetBox = new MagicTextBox();
			// 
			// eachLabel
			// 
			eachLabel.Location = new System.Drawing.Point(8, 24);
			eachLabel.Size = new System.Drawing.Size(56, 24);
			eachLabel.Name = "eachLabel";
			eachLabel.Text = "Each:";
			eachLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// eachBox
			// 
			this.eachBox.Location = new System.Drawing.Point(64, 24);
			this.eachBox.Size = new System.Drawing.Size(40, 22);
			this.eachBox.Text = "0";
			this.eachBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// Restricts which text counts as valid for this box, and the box's ContentValid is one
			// term of the group's ContentValid.
			this.eachBox.Domain = TextBoxDomain.PositiveIntegers;
			this.eachBox.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// 
			// alignLabel
			// 
			alignLabel.Location = new System.Drawing.Point(128, 24);
			alignLabel.Size = new System.Drawing.Size(56, 24);
			alignLabel.Name = "alignLabel";
			alignLabel.Text = "Align:";
			alignLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// alignCombo
			// 
			this.alignCombo.Location = new System.Drawing.Point(184, 24);
			// The align combo gets no ContentValidChanged handler and is not part of ContentValid,
			// so Apply copies whatever it holds.
			this.alignCombo.Size = new System.Drawing.Size(124, 22);
			// 
			// fontLabel
			// 
			fontLabel.Location = new System.Drawing.Point(8, 56);
			fontLabel.Size = new System.Drawing.Size(56, 24);
			fontLabel.Name = "fontLabel";
			fontLabel.Text = "Font:";
			fontLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fontSelector
			// 
			this.fontSelector.Location = new System.Drawing.Point(64, 56);
			this.fontSelector.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// 
			// colorLabel
			// 
			colorLabel.Location = new System.Drawing.Point(8, 88);
			colorLabel.Size = new System.Drawing.Size(56, 24);
			colorLabel.Name = "colorLabel";
			colorLabel.Text = "Color:";
			colorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// colorCombo
			// 
			this.colorCombo.Location = new System.Drawing.Point(64, 88);
			this.colorCombo.Size = new System.Drawing.Size(96, 22);
			this.colorCombo.Text = "";
			this.colorCombo.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// 
			// styleLabel
			// 
			styleLabel.Location = new System.Drawing.Point(168, 88);
			styleLabel.Size = new System.Drawing.Size(56, 24);
			styleLabel.Name = "styleLabel";
			styleLabel.Text = "Style:";
			styleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// styleCombo
			// 
			this.styleCombo.Location = new System.Drawing.Point(224, 88);
			this.styleCombo.Size = new System.Drawing.Size(84, 22);
			// 
			// digitLabel
			// 
			digitLabel.Location = new System.Drawing.Point(8, 120);
			// The digits caption is twice the usual width (112), so its box starts at x = 120
			// rather than 64. The direction caption below is 80 wide, which puts its box at x =
			// 88.
			digitLabel.Size = new System.Drawing.Size(112, 24);
			digitLabel.Name = "digitsLabel";
			digitLabel.Text = "Decimal Digits:";
			digitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
			// digitsBox
			//
			this.digitsBox.Location = new System.Drawing.Point(120, 120);
			this.digitsBox.Size = new System.Drawing.Size(40, 22);
			// Starts at one digit until a Tick is assigned and overwrites it.
			this.digitsBox.Digits = 1;
			this.digitsBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.digitsBox.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);

            // 
			// autoFormat
			// 
			this.autoFormat.Location = new System.Drawing.Point(180, 120);
			this.autoFormat.Size = new System.Drawing.Size(124, 24);
			this.autoFormat.Name = "autoFormat";
			this.autoFormat.Text = "AutoFormat";
			this.autoFormat.FlatStyle = FlatStyle.Flat;

			// 
			// directionLabel
			// 
			directionLabel.Location = new System.Drawing.Point(8, 152);
			directionLabel.Size = new System.Drawing.Size(80, 24);
			directionLabel.Name = "directionLabel";
			directionLabel.Text = "Direction:";
			directionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// directionBox
			// 
			this.directionBox.Location = new System.Drawing.Point(88, 152);
			this.directionBox.Size = new System.Drawing.Size(72, 22);
			this.directionBox.Text = "0";
			this.directionBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// Validated under the Numbers domain, and Apply narrows this box's value to float when
			// writing LabelDirection.
			this.directionBox.Domain = TextBoxDomain.Numbers;
			this.directionBox.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// 
			// offsetLabel
			// 
			offsetLabel.Location = new System.Drawing.Point(168, 152);
			offsetLabel.Size = new System.Drawing.Size(56, 24);
			offsetLabel.Name = "offsetLabel";
			offsetLabel.Text = "Offset:";
			offsetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// offsetBox
			// 
			this.offsetBox.Location = new System.Drawing.Point(224, 152);
			this.offsetBox.Size = new System.Drawing.Size(72, 22);
			this.offsetBox.Text = "0";
			this.offsetBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.offsetBox.Domain = TextBoxDomain.Numbers;
			this.offsetBox.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// 
			// LabelGroupBox
			// 
			this.Controls.Add(eachLabel);
			this.Controls.Add(this.eachBox);
			this.Controls.Add(alignLabel);
			this.Controls.Add(this.alignCombo);
			this.Controls.Add(fontLabel);
			this.Controls.Add(this.fontSelector);
			this.Controls.Add(colorLabel);
			this.Controls.Add(this.colorCombo);
			this.Controls.Add(styleLabel);
			this.Controls.Add(this.styleCombo);
			this.Controls.Add(digitLabel);
			this.Controls.Add(this.digitsBox);
            this.Controls.Add(this.autoFormat);
            this.Controls.Add(directionLabel);
			this.Controls.Add(this.directionBox);
			this.Controls.Add(offsetLabel);
			this.Controls.Add(this.offsetBox);
			// Fixes the group at (8, 76) in its parent at 324 x 184, which leaves 10 pixels below
			// the last row (152 + 22 = 174).
			this.Location = new System.Drawing.Point(8, 76);
			this.Size = new System.Drawing.Size(324, 184);
			this.TabStop = false;
			this.Name = "labelGroup";
          	this.Text = "Label:";		
		}

        /// <summary>
        /// Write-only: stores the tick for Apply and, when it is not null, loads every editor from
        /// it. Assigning null clears the stored tick but leaves the editors showing the previous
        /// values, and Apply then does nothing.
        /// </summary>
        public Tick Tick
        {
            set
            {
				this._tick = value;
                if (this._tick != null)
                {
   					this.eachBox.Integer = this._tick.LabelEach;
	                this.alignCombo.Align = this._tick.Align;
	                this.fontSelector.SelectedFont = this._tick.Font;
	                this.colorCombo.Color = this._tick.TextColor;
	                this.styleCombo.TextStyle = this._tick.TextStyle;
	                this.digitsBox.Digits = this._tick.FractDigits;
                    this.autoFormat.Checked = this._tick.AutoFormat;
	                this.directionBox.Number = this._tick.LabelDirection;
	                this.offsetBox.Number = this._tick.LabelOffset;                	
                }
            }
        }

		/// <summary>
		/// True only when all six event-wired editors are valid; the align and style combos and the
		/// checkbox are not consulted.
		/// </summary>
		public override bool ContentValid
		{
			get
			{
				return 	this.eachBox.ContentValid &&
					this.colorCombo.ContentValid &&
					this.digitsBox.ContentValid &&
					this.directionBox.ContentValid &&
					this.offsetBox.ContentValid &&
					this.fontSelector.ContentValid;
			}
		}

		/// <summary>
		/// Detaches the six handlers attached in the constructor before base disposal runs.
		/// Removing with a fresh delegate works because delegates to the same method on the same
		/// instance compare equal.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			this.eachBox.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			this.colorCombo.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			this.digitsBox.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			this.directionBox.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			this.offsetBox.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			this.fontSelector.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);

			base.Dispose( disposing );
		}

		/// <summary>
		/// All-or-nothing: if any checked editor is invalid or no tick is set, the tick is left
		/// untouched rather than partly updated. Direction and offset come back as wider numbers
		/// and are cast to float, so a typed 0.1, for example, is stored as the nearest float
		/// value.
		/// </summary>
		public void Apply()
		{
			if (this.ContentValid && (this._tick != null))
			{
        		this._tick.LabelEach = this.eachBox.Integer;
		        this._tick.Align = this.alignCombo.Align;
		        this._tick.Font = this.fontSelector.SelectedFont;
		        this._tick.TextColor = this.colorCombo.Color;
		        this._tick.TextStyle = this.styleCombo.TextStyle;
		        this._tick.FractDigits = this.digitsBox.Digits;
                this._tick.AutoFormat = this.autoFormat.Checked;
		        this._tick.LabelDirection = (float)this.directionBox.Number;
		        this._tick.LabelOffset = (float)this.offsetBox.Number;   
			}
		}

		// private members
		private Tick _tick = null;

        private AlignCombo alignCombo;
		private FontSelector fontSelector;
		private ColorCombo colorCombo;
		private TextStyleCombo styleCombo;
		private MagicTextBox eachBox;
		private MagicTextBox directionBox;
		private MagicTextBox offsetBox;
		private DigitsBox digitsBox;
        private CheckBox autoFormat;
	}

}
