/*
 * Builds a tab page that edits the CombiBar of a plot axis. The constructor lays out labelled
 * input fields on a scrolling panel inside a group box. The PlotAxis setter copies the bar's
 * values and its label's values into those fields, and Apply writes the field values back. The
 * fields that can become invalid are each hooked to OnContentValidChanged and checked together in
 * ContentValid. PlotAxis must be set before Apply does anything, and Dispose unhooks the same
 * fields before the base class disposes.
 */
using System;
using System.Windows.Forms;

using Drareno.Controls;

namespace Drareno.Controls.Design
{
	internal class CombiBarTabPage : TabPageBase
	{
		/// <summary>
		/// The bar being edited, taken from the axis given to PlotAxis. It stays null until then,
		/// and while it is null Apply does nothing. Apply assigns straight into the object held
		/// here.
		/// </summary>
		private Drareno.Plotting.CombiBar _orig;

		/// <summary>
		/// uxBox and uyBox hold the bar's X and Y, while oxBox, oyBox and opBox hold the label's X,
		/// Y and Phi offsets.
		/// </summary>
		private MagicTextBox uxBox;
		private MagicTextBox uyBox;
		private MagicTextBox textBox;
		private MagicTextBox lengthBox;
		private MagicTextBox oxBox;
		private MagicTextBox oyBox;
		private MagicTextBox opBox;
		private DigitsBox digitsBox;

		private QuantitySelector facSelect;
		private FontSelector fontSelect;
		private ColorCombo colorCombo;
		private PenCombo penCombo;
		private BrushCombo brushCombo;
		private AlignCombo alignCombo;
		private TextStyleCombo tStyleCombo;
		private NumStyleCombo nStyleCombo;
		/// <summary>
		/// Declared as a plain CheckBox but built as a FlatCheckBox; it maps to the bar's
		/// PaperScale flag.
		/// </summary>
		private System.Windows.Forms.CheckBox pscaleCheck;
		
		/// <summary>
		/// Creates every control first, then sets each one's geometry, defaults and validity hook,
		/// then nests controls in the panel, the panel in the group and the group in the page. Rows
		/// sit 32 px apart (y = 8, 40, 72, … 280), so the last row ends at 304 while the group is
		/// only 248 high. That lower part is reached only through the panel's scrolling.
		/// </summary>
		public CombiBarTabPage()
		{
			System.Windows.Forms.GroupBox group = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Panel panel = new System.Windows.Forms.Panel();
			System.Windows.Forms.Label label00 = new System.Windows.Forms.Label();
			uxBox = new MagicTextBox();
			System.Windows.Forms.Label label01 = new System.Windows.Forms.Label();
			uyBox = new MagicTextBox();
			System.Windows.Forms.Label label02 = new System.Windows.Forms.Label();
			facSelect = new QuantitySelector();
			pscaleCheck = new FlatCheckBox();
			System.Windows.Forms.Label label0a = new System.Windows.Forms.Label();
			lengthBox = new MagicTextBox();
			System.Windows.Forms.Label label0b = new System.Windows.Forms.Label();
			penCombo = new PenCombo();
			System.Windows.Forms.Panel hseparator = new System.Windows.Forms.Panel();
			System.Windows.Forms.Label label0g = new System.Windows.Forms.Label();
			textBox = new MagicTextBox();
			System.Windows.Forms.Label label0i = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label0l = new System.Windows.Forms.Label();
			oxBox = new MagicTextBox();
			System.Windows.Forms.Label label0m = new System.Windows.Forms.Label();
			oyBox = new MagicTextBox();
			System.Windows.Forms.Label label0n = new System.Windows.Forms.Label();
			opBox = new MagicTextBox();
			System.Windows.Forms.Label label0p = new System.Windows.Forms.Label();
			alignCombo = new AlignCombo();
			System.Windows.Forms.Label label0q = new System.Windows.Forms.Label();
			brushCombo = new BrushCombo();
			System.Windows.Forms.Label label0r = new System.Windows.Forms.Label();
			fontSelect = new FontSelector();
			System.Windows.Forms.Label label0s = new System.Windows.Forms.Label();
			colorCombo = new ColorCombo();
			System.Windows.Forms.Label label0t = new System.Windows.Forms.Label();
			tStyleCombo = new TextStyleCombo();
			System.Windows.Forms.Label label0v = new System.Windows.Forms.Label();
			digitsBox = new DigitsBox();
			System.Windows.Forms.Label nStyleLabel = new System.Windows.Forms.Label();
			nStyleCombo = new NumStyleCombo();

			//   group
			group.Text = "CombiBar:";
			group.Location = new System.Drawing.Point(8,8);
			group.Size = new System.Drawing.Size(332, 248);
			group.Name = "group";
			// panel
			panel.Location = new System.Drawing.Point(2, 16);
			// Fill docking sizes the panel to the group's client area, so its size follows the
			// group rather than a fixed value.
			panel.Dock = DockStyle.Fill;
			// AutoScroll adds scroll bars once controls extend past the visible area, as the rows
			// below y = 248 do. The margin leaves 2 px beyond the furthest control.
			panel.AutoScroll = true;
			panel.AutoScrollMargin = new System.Drawing.Size(2,2);
			panel.Name = "panel";
			// label00
			label00.Location = new System.Drawing.Point(8,8);
			label00.Size = new System.Drawing.Size(24,24);
			label00.Name = "uxLabel";
			label00.Text = "X:";
			label00.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// uxBox
			uxBox.Location = new System.Drawing.Point(32,8);
			uxBox.Size = new System.Drawing.Size(40,22);
			// "0" is only a placeholder shown until PlotAxis fills the box from the bar.
			uxBox.Text = "0";
			uxBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			uxBox.Domain = TextBoxDomain.Numbers;
			// Only fields that can report invalid content are hooked. These are the same fields
			// ContentValid checks and Dispose later unhooks.
			uxBox.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// label01
			label01.Location = new System.Drawing.Point(80,8);
			label01.Size = new System.Drawing.Size(24,24);
			label01.Name = "uyLabel";
			label01.Text = "Y:";
			label01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// uyBox
			uyBox.Location = new System.Drawing.Point(104,8);
			uyBox.Size = new System.Drawing.Size(40,22);
			uyBox.Text = "0";
			uyBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			uyBox.Domain = TextBoxDomain.Numbers;
			uyBox.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// pscaleCheck
			pscaleCheck.Location = new System.Drawing.Point(164,8);
			pscaleCheck.Size = new System.Drawing.Size(132,24);
			pscaleCheck.Text = "Use Paper Scale";
			pscaleCheck.Name = "pscaleCheck";
			pscaleCheck.FlatStyle = FlatStyle.Flat;
			// label02
			label02.Location = new System.Drawing.Point(8,40);
			label02.Size = new System.Drawing.Size(56,24);
			label02.Name = "facLabel";
			label02.Text = "Factor:";
			label02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// facSelect
			facSelect.Location = new System.Drawing.Point(64,40);
			// The three parts of the quantity selector take 80 + 72 + 64 = 216 px side by side.
			facSelect.ValueWidth = 80;
			facSelect.PrefixWidth = 72;
			facSelect.UnitWidth = 64;
			facSelect.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// label0a
			label0a.Location = new System.Drawing.Point(8,72);
			label0a.Size = new System.Drawing.Size(56,24);
			label0a.Name = "lengthLabel";
			label0a.Text = "Length:";
			label0a.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// lengthBox
			lengthBox.Location = new System.Drawing.Point(64,72);
			lengthBox.Size = new System.Drawing.Size(80,22);
			lengthBox.Text = "1";
			lengthBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// PositiveNumbers restricts the tick length to values above zero, unlike the offset
			// boxes that accept any number. The default of 1 holds until PlotAxis overwrites it.
			lengthBox.Domain = TextBoxDomain.PositiveNumbers;
			lengthBox.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// label0b
			label0b.Location = new System.Drawing.Point(152,72);
			label0b.Size = new System.Drawing.Size(56,24);
			label0b.Name = "penLabel";
			label0b.Text = "Pen:";
			label0b.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// penCombo
			penCombo.Location = new System.Drawing.Point(208,72);
			penCombo.Size = new System.Drawing.Size(88,22);
			penCombo.Text = "";
			// The empty text is replaced when PlotAxis assigns the bar's pen.
			penCombo.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// hseparator
			hseparator.Location = new System.Drawing.Point(8,106);
			hseparator.Size = new System.Drawing.Size(288,1);
			hseparator.BorderStyle = BorderStyle.FixedSingle;
			// label0g
			label0g.Location = new System.Drawing.Point(8,120);
			label0g.Size = new System.Drawing.Size(56,24);
			label0g.Name = "textLabel";
			label0g.Text = "Label:";
			label0g.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// textBox
			textBox.Location = new System.Drawing.Point(64,120);
			textBox.Size = new System.Drawing.Size(232,22);
			textBox.Text = "";
			// Free text is not validated here, so this box has no handler and is absent from
			// ContentValid.
			textBox.Domain = TextBoxDomain.Text;
			// label0i
			label0i.Location = new System.Drawing.Point(8,152);
			label0i.Size = new System.Drawing.Size(56,24);
			label0i.Name = "offsetLabel";
			label0i.Text = "Offset:";
			label0i.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// label0l
			label0l.Location = new System.Drawing.Point(64,152);
			label0l.Size = new System.Drawing.Size(24,24);
			label0l.Name = "oxLabel";
			label0l.Text = "X:";
			label0l.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// oxBox
			oxBox.Location = new System.Drawing.Point(88,152);
			oxBox.Size = new System.Drawing.Size(48,22);
			oxBox.Text = "0";
			oxBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			oxBox.Domain = TextBoxDomain.Numbers;
			oxBox.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// label0m
			label0m.Location = new System.Drawing.Point(144,152);
			label0m.Size = new System.Drawing.Size(24,24);
			label0m.Name = "oyLabel";
			label0m.Text = "Y:";
			label0m.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// oyBox
			oyBox.Location = new System.Drawing.Point(168,152);
			oyBox.Size = new System.Drawing.Size(48,22);
			oyBox.Text = "0";
			oyBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			oyBox.Domain = TextBoxDomain.Numbers;
			oyBox.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// label0n
			label0n.Location = new System.Drawing.Point(224,152);
			label0n.Size = new System.Drawing.Size(24,24);
			label0n.Name = "opLabel";
			// The φ box holds the label's Phi value, edited as a plain number like the X and Y
			// offsets.
			label0n.Text = "φ:";
			label0n.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// opBox
			opBox.Location = new System.Drawing.Point(248,152);
			opBox.Size = new System.Drawing.Size(48,22);
			opBox.Text = "0";
			opBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			opBox.Domain = TextBoxDomain.Numbers;
			opBox.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// label0p
			label0p.Location = new System.Drawing.Point(8,184);
			label0p.Size = new System.Drawing.Size(56,24);
			label0p.Name = "alignLabel";
			label0p.Text = "Align:";
			label0p.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// alignCombo
			alignCombo.Location = new System.Drawing.Point(64,184);
			// The align combo, like the two style combos, gets no validity handler, so its
			// selection never blocks Apply.
			alignCombo.Size = new System.Drawing.Size(80,22);
			// label0q
			label0q.Location = new System.Drawing.Point(152,184);
			label0q.Size = new System.Drawing.Size(56,24);
			label0q.Name = "brushLabel";
			label0q.Text = "Brush:";
			label0q.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// brushCombo
			brushCombo.Location = new System.Drawing.Point(208,184);
			brushCombo.Size = new System.Drawing.Size(88,22);
			brushCombo.Text = "";
			brushCombo.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// label0r
			label0r.Location = new System.Drawing.Point(8,216);
			label0r.Size = new System.Drawing.Size(56,24);
			label0r.Name = "fontLabel";
			label0r.Text = "Font:";
			label0r.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// fontSelect
			fontSelect.Location = new System.Drawing.Point(64,216);
			fontSelect.NameComboWidth -= 8;		// to allow for the 2 digits prefix
			fontSelect.Insets = 8;				// for 1st combo box prefix/unit
			fontSelect.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// label0s
			label0s.Location = new System.Drawing.Point(8,248);
			label0s.Size = new System.Drawing.Size(56,24);
			label0s.Name = "colorLabel";
			label0s.Text = "Color:";
			label0s.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// colorCombo
			colorCombo.Location = new System.Drawing.Point(64,248);
			colorCombo.Size = new System.Drawing.Size(80,22);
			colorCombo.Text = "";
			colorCombo.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// label0t
			label0t.Location = new System.Drawing.Point(152,248);
			label0t.Size = new System.Drawing.Size(56,24);
			label0t.Name = "tStyleLabel";
			label0t.Text = "Style:";
			label0t.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// tStyleCombo
			tStyleCombo.Location = new System.Drawing.Point(208,248);
			tStyleCombo.Size = new System.Drawing.Size(88,22);
			// label0v
			label0v.Location = new System.Drawing.Point(8,280);
			label0v.Name = "digitsLabel";
			label0v.Size = new System.Drawing.Size(88,24);
			label0v.Text = "Dec. Digits:";
			label0v.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// digitsBox
			digitsBox.Location = new System.Drawing.Point(96,280);
			digitsBox.Size = new System.Drawing.Size(48,22);
			// The default of 1 digit is replaced by the label's FractDigits once PlotAxis is set.
			digitsBox.Digits = 1;
			digitsBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			digitsBox.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// nStyleLabel
			nStyleLabel.Location = new System.Drawing.Point(152,280);
			nStyleLabel.Size = new System.Drawing.Size(56,24);
			nStyleLabel.Name = "nStyleLabel";
			nStyleLabel.Text = "Style:";
			nStyleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// nStyleCombo
			nStyleCombo.Location = new System.Drawing.Point(208,280);
			nStyleCombo.Size = new System.Drawing.Size(88,22);
			// add to panel
			panel.Controls.Add(label00);
			panel.Controls.Add(uxBox);
			panel.Controls.Add(label01);
			panel.Controls.Add(uyBox);
			panel.Controls.Add(pscaleCheck);
			panel.Controls.Add(label02);
			panel.Controls.Add(facSelect);
			panel.Controls.Add(label0a);
			panel.Controls.Add(lengthBox);
			panel.Controls.Add(label0b);
			panel.Controls.Add(penCombo);
			panel.Controls.Add(hseparator);
			panel.Controls.Add(label0g);
			panel.Controls.Add(textBox);
			panel.Controls.Add(label0i);
			panel.Controls.Add(label0l);
			panel.Controls.Add(oxBox);
			panel.Controls.Add(label0m);
			panel.Controls.Add(oyBox);
			panel.Controls.Add(label0n);
			panel.Controls.Add(opBox);
			panel.Controls.Add(label0p);
			panel.Controls.Add(alignCombo);
			panel.Controls.Add(label0q);
			panel.Controls.Add(brushCombo);
			panel.Controls.Add(label0r);
			panel.Controls.Add(fontSelect);
			panel.Controls.Add(label0s);
			panel.Controls.Add(colorCombo);
			panel.Controls.Add(label0t);
			panel.Controls.Add(tStyleCombo);
			panel.Controls.Add(label0v);
			panel.Controls.Add(digitsBox);
			panel.Controls.Add(nStyleLabel);
			panel.Controls.Add(nStyleCombo);
			// add panel to group
			group.Controls.Add(panel);
			// add group to this TabPageBase
			this.Controls.Add(group);
			// this
			this.Location = new System.Drawing.Point(4, 25);
			this.Size = new System.Drawing.Size(352, 201);
			this.Name = "combiBarTab";
			// The page title is a fixed string; the group caption carries the readable name.
			this.Title = "#4";
		}

		/// <summary>
		/// Write-only setter. A null axis leaves both _orig and all field contents untouched, so
		/// the page keeps whatever it showed before.
		/// </summary>
		public Drareno.Plotting.PlotAxis PlotAxis
		{
			set
			{
				// set underlying combibar and set controls from it
				if (value != null)
				{
					// _orig is stored before the fields are filled so that a later Apply targets
					// this axis's bar.
					_orig = value.CombiBar;
					uxBox.Number = _orig.X;
					uyBox.Number = _orig.Y;
					pscaleCheck.Checked = _orig.PaperScale;
					penCombo.Pen = _orig.Pen;

					facSelect.Quantity = _orig.Factor;
					textBox.Text = _orig.Text;
					lengthBox.Number = _orig.TickLength;

					// label
					Drareno.Plotting.BarLabel label = _orig.Label;
					oxBox.Number = label.X;
					oyBox.Number = label.Y;
					opBox.Number = label.Phi;
					fontSelect.SelectedFont = label.Font;
					alignCombo.Align = label.Align;
					brushCombo.Brush = label.Brush;
					colorCombo.Color = label.TextColor;
					tStyleCombo.TextStyle = label.TextStyle;
					nStyleCombo.NumberStyle = label.NumberStyle;
					digitsBox.Digits = label.FractDigits;
				}
			}
		}

		/// <summary>
		/// True only when all twelve hooked fields are valid. The label text box, align combo, both
		/// style combos and the check box are never consulted.
		/// </summary>
		public override bool ContentValid
		{
			get
			{
				return uxBox.ContentValid && uyBox.ContentValid
					&& oxBox.ContentValid && oyBox.ContentValid && opBox.ContentValid
					&& lengthBox.ContentValid && colorCombo.ContentValid
					&& penCombo.ContentValid && brushCombo.ContentValid
					&& facSelect.ContentValid && fontSelect.ContentValid
					&& digitsBox.ContentValid;
			}
		}

		/// <summary>
		/// Each removal uses a new delegate, which still detaches the handler because delegates
		/// compare equal by target and method. Unhooking happens whatever the disposing flag is,
		/// before the base class disposes the controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			uxBox.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			uyBox.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			facSelect.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			lengthBox.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			penCombo.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			oxBox.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			oyBox.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			opBox.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			brushCombo.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			fontSelect.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			colorCombo.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			digitsBox.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			base.Dispose(disposing);
		}

		/// <summary>
		/// Writes nothing unless every checked field is valid and a bar was supplied, so a partly
		/// invalid page never changes the bar.
		/// </summary>
		public override void Apply()
		{
			if (ContentValid && _orig != null)
			{
				// Number is cast to float for each coordinate, offset and length, so values beyond
				// float precision are rounded on the way back.
				_orig.X = (float)uxBox.Number;
				_orig.Y = (float)uyBox.Number;
				_orig.PaperScale = pscaleCheck.Checked;
				_orig.Pen = penCombo.Pen;
				_orig.Factor = facSelect.Quantity;
				_orig.Text = textBox.Text;
				_orig.TickLength = (float)lengthBox.Number;

				// The label is fetched once and then its members are set in turn, mirroring the
				// order used by the PlotAxis setter.
				Drareno.Plotting.BarLabel label = _orig.Label;
				label.X = (float)oxBox.Number;
				label.Y = (float)oyBox.Number;
				label.Phi = (float)opBox.Number;
				label.Font = fontSelect.SelectedFont;
				label.Brush = brushCombo.Brush;
				label.Align = alignCombo.Align;
				label.TextColor = colorCombo.Color;
				label.TextStyle = tStyleCombo.TextStyle;
				label.NumberStyle = nStyleCombo.NumberStyle;
				label.FractDigits = digitsBox.Digits;
			}
		}
	}
}
