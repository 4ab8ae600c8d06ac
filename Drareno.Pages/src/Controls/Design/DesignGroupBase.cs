/*
 * Builds the design-page editors for a unit attribute, a bar attribute and one tick, each laying
 * out captioned inputs at fixed pixel positions and moving values between those inputs and a model
 * object. Each editor hooks the ContentValidChanged event of its inputs to OnContentValidChanged
 * and computes its own ContentValid from those inputs. Dispose detaches the hooks before disposing
 * the base. Values go in through a property setter and come back out through the same property,
 * and only while ContentValid is true. UnitsGroup and BarGroup hand out a new attribute object
 * seeded from the one last set, while TickTabPage writes the edits back into the Tick it was
 * given.
 */
namespace Drareno.Controls.Design
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Drareno.Plotting;
    using Drareno.Controls;

    /// <summary>
    /// Group box editing a UnitAttrib: position, label text, factor, number style, decimal digits,
    /// unit with prefix, and a formatted-label flag.
    /// </summary>
    internal class UnitsGroup : GroupBase
    {
	/// <summary>
	/// Holds the last value given to the Unit setter, which may be null; every read of Unit seeds
	/// its result from it.
	/// </summary>
	UnitAttrib                _orig;
	Label                     uxLabel;
	MagicTextBox              uxBox;
	Label                     uyLabel;
	MagicTextBox              uyBox;
	Label                     ulabLabel;
	MagicTextBox              ulabBox;
	Label                     ufacLabel;
	MagicTextBox              ufacBox;
	Label                     styleLabel;
	NumStyleCombo             styleBox;
	Label                     digitsLabel;
	DigitsBox                 digitsBox;
	Label                     unitLabel;
	UnitPrefixCombo           prefixCombo;
	UnitCombo                 unitCombo;
	CheckBox                  formatCheck;

	/// <summary>
	/// Rows sit 32 pixels apart starting at y = 24 (24, 56, 88, … 216), with captions on the left
	/// and inputs beside them. The last row ends at 216 + 24 = 240, which is inside the
	/// 248-pixel-high group.
	/// </summary>
	public      UnitsGroup()
	{
	    uxLabel = new Label();
	    uxBox   = new MagicTextBox();
	    uyLabel = new Label();
	    uyBox   = new MagicTextBox();
	    ulabLabel = new Label();
	    ulabBox   = new MagicTextBox();
	    ufacLabel = new Label();
	    ufacBox   = new MagicTextBox();
	    styleLabel = new Label();
	    styleBox   = new NumStyleCombo();
	    digitsLabel = new Label();
	    digitsBox   = new DigitsBox();
	    unitLabel   = new Label();
	    prefixCombo = new UnitPrefixCombo();
	    unitCombo = new UnitCombo();
	    formatCheck = new FlatCheckBox();

	    uxLabel.Location = new Point(8, 24);
		uxLabel.Size = new Size(24, 24);
		uxLabel.Name = "uxLabel";
		uxLabel.Text = "X:";
		uxLabel.TextAlign = ContentAlignment.MiddleLeft;
	    uxBox.Location = new Point(32, 24);
		uxBox.Size = new Size(48, 22);
		uxBox.Text = "0";
		uxBox.TextAlign = HorizontalAlignment.Right;
		uxBox.Domain = TextBoxDomain.Numbers;
		// Changes in the validity of the X box are forwarded to OnContentValidChanged. The Y,
		// factor and digits boxes are wired the same way.
		uxBox.ContentValidChanged += new EventHandler(OnContentValidChanged);

	    uyLabel.Location = new Point(96, 24);
		uyLabel.Size = new Size(24, 24);
		uyLabel.Name = "uyLabel";
		uyLabel.Text = "Y:";
		uyLabel.TextAlign = ContentAlignment.MiddleLeft;
	    uyBox.Location = new Point(120, 24);
		uyBox.Size = new Size(48, 22);
		uyBox.Text = "0";
		uyBox.TextAlign = HorizontalAlignment.Right;
		uyBox.Domain = TextBoxDomain.Numbers;
		uyBox.ContentValidChanged += new EventHandler(OnContentValidChanged);

	    ulabLabel.Location = new Point(8, 56);
		ulabLabel.Size = new Size(56, 24);
		ulabLabel.Name = "ulabLabel";
		ulabLabel.Text = "Label:";
		ulabLabel.TextAlign = ContentAlignment.MiddleLeft;
	    // The label box gets no Domain and no validity handler here, and it is not part of
	    // ContentValid, so any text, including empty, goes straight into UnitAttrib.Label.
	    ulabBox.Location = new Point(64, 56);
		ulabBox.Size = new Size(104, 22);
		ulabBox.Text = "";
		ulabBox.TextAlign = HorizontalAlignment.Right;

	    ufacLabel.Location = new Point(8, 88);
		ufacLabel.Size = new Size(56, 24);
		ufacLabel.Name = "ufacLabel";
		ufacLabel.Text = "Factor:";
		ufacLabel.TextAlign = ContentAlignment.MiddleLeft;
	    ufacBox.Location = new Point(64, 88);
		ufacBox.Size = new Size(104, 22);
		ufacBox.Text = "1";
		// Factor uses the NonNegativeNumbers domain, unlike the Numbers domain used by X and Y.
		ufacBox.Domain = TextBoxDomain.NonNegativeNumbers;
		ufacBox.TextAlign = HorizontalAlignment.Right;
		ufacBox.ContentValidChanged += new EventHandler(OnContentValidChanged);

	    styleLabel.Location = new Point(8, 120);
		styleLabel.Size = new Size(56, 24);
		styleLabel.Name = "styleLabel";
		styleLabel.Text = "Style:";
		styleLabel.TextAlign = ContentAlignment.MiddleLeft;
	    styleBox.Location = new Point(64, 120);
		styleBox.Size = new Size(104, 22);

	    digitsLabel.Location = new Point(8, 152);
		digitsLabel.Size = new Size(112, 24);
		digitsLabel.Name = "digitsLabel";
		digitsLabel.Text = "Decimal Digits:";
		digitsLabel.TextAlign = ContentAlignment.MiddleLeft;
	    digitsBox.Location = new Point(120, 152);
		digitsBox.Size = new Size(48, 22);
		// Digits starts at 0 and is replaced when the Unit setter loads FractDigits.
		digitsBox.Digits = 0;
		digitsBox.TextAlign = HorizontalAlignment.Right;
		digitsBox.ContentValidChanged += new EventHandler(OnContentValidChanged);

	    unitLabel.Location = new Point(8, 184);
		unitLabel.Size = new Size(40, 24);
		unitLabel.Name = "unitLabel";
		unitLabel.Text = "Unit:";
		unitLabel.TextAlign = ContentAlignment.MiddleLeft;
	    // The prefix and unit combos share the Unit row: the prefix spans x 48 to 104 and the unit
	    // spans x 112 to 168.
	    prefixCombo.Location = new Point(48, 184);
		prefixCombo.Size = new Size(56, 24);
	    unitCombo.Location = new Point(112, 184);
		unitCombo.Size = new Size(56, 24);

	    formatCheck.Location = new Point(8, 216);
		formatCheck.Size = new Size(160, 24);
		formatCheck.Text = "Formatted Label";
		formatCheck.Name = "formatCheck";
		formatCheck.FlatStyle = FlatStyle.Flat;

	    Controls.Add(uxLabel);
	    Controls.Add(uxBox);
	    Controls.Add(uyLabel);
	    Controls.Add(uyBox);
	    Controls.Add(ulabLabel);
	    Controls.Add(ulabBox);
	    Controls.Add(ufacLabel);
	    Controls.Add(ufacBox);
	    Controls.Add(styleLabel);
	    Controls.Add(styleBox);
	    Controls.Add(digitsLabel);
	    Controls.Add(digitsBox);
	    Controls.Add(unitLabel);
	    Controls.Add(prefixCombo);
	    Controls.Add(unitCombo);
	    Controls.Add(formatCheck);

	    // The left edge at 156 lies 8 pixels past the right edge of BarGroup's default bounds,
	    // which end at 8 + 140 = 148.
	    Location = new Point(156, 8);
	    Size = new Size(180, 248);
	    TabStop = false;
	    Name = "unitsGroup";
	    this.Text = "Units:";
	}

	/// <summary>
	/// A read builds a new UnitAttrib, copies _orig into it with Set, and then overlays all the
	/// control values only if ContentValid is true. If an entry is invalid, the caller gets the
	/// copied original and none of the edits. The returned object is never the _orig instance
	/// itself.
	/// </summary>
	public UnitAttrib Unit
	{
	    get
	    {
		UnitAttrib ourUnit = new UnitAttrib();
		ourUnit.Set(_orig);
		if (ContentValid)
		{
		    ourUnit.X = (float) uxBox.Number;
		    ourUnit.Y = (float) uyBox.Number;
		    ourUnit.Factor = (float) ufacBox.Number;
		    ourUnit.Label = ulabBox.Text;
		    ourUnit.NumberStyle = styleBox.NumberStyle;
		    ourUnit.FractDigits = digitsBox.Digits;
		    ourUnit.FormatText = formatCheck.Checked;
		    ourUnit.Unit = unitCombo.Unit;
		    ourUnit.Prefix = prefixCombo.Prefix;
		}
		return ourUnit;
	    }
	    set
	    {
		// A null value leaves the controls showing their previous contents but still stores null
		// in _orig, so later reads call Set with null.
		if (value != null)
		{
		    uxBox.Number = value.X;
		    uyBox.Number = value.Y;
		    ufacBox.Number = value.Factor;
		    ulabBox.Text = value.Label;
		    styleBox.NumberStyle = value.NumberStyle;
		    digitsBox.Digits = value.FractDigits;
		    formatCheck.Checked = value.FormatText;
		    unitCombo.Unit = value.Unit;
		    prefixCombo.Prefix = value.Prefix;
		}
		_orig = value;
	    }
	}

	/// <summary>
	/// Only the X, Y and factor boxes decide validity. Label, style, digits, unit and format are
	/// read as they stand whenever these three are valid.
	/// </summary>
	public override bool ContentValid
	{
	    get
	    {
		return uxBox.ContentValid && uyBox.ContentValid && ufacBox.ContentValid;
	    }
	}

	/// <summary>
	/// Removing a newly created EventHandler detaches the one added in the constructor, because
	/// delegate removal matches by target and method. The base is disposed only after the handlers
	/// are removed.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
	    uxBox.ContentValidChanged -= new EventHandler(OnContentValidChanged);
	    uyBox.ContentValidChanged -= new EventHandler(OnContentValidChanged);
	    ufacBox.ContentValidChanged -= new EventHandler(OnContentValidChanged);
	    base.Dispose(disposing);
	}
    }

    /// <summary>
    /// Group box editing a BarAttrib with the same seed-and-overlay pattern as UnitsGroup: X, Y, a
    /// value captioned Factor, tick length and pen.
    /// </summary>
    internal class BarGroup : GroupBase
    {
	/// <summary>
	/// Holds the last value given to the Bar setter, which may be null; each read of Bar seeds a
	/// new BarAttrib from it.
	/// </summary>
	BarAttrib                _orig;
	Label                     bxLabel;
	MagicTextBox              bxBox;
	Label                     byLabel;
	MagicTextBox              byBox;
	Label                     bvalLabel;
	MagicTextBox              bvalBox;
	Label                     blenLabel;
	MagicTextBox              blenBox;
	Label                     bpenLabel;
	PenCombo                  bpenCombo;

	public      BarGroup()
	{
	    bxLabel = new Label();
	    bxBox   = new MagicTextBox();
	    byLabel = new Label();
	    byBox   = new MagicTextBox();
	    bvalLabel = new Label();
	    bvalBox   = new MagicTextBox();
	    blenLabel = new Label();
	    blenBox   = new MagicTextBox();
	    bpenLabel = new Label();
	    bpenCombo = new PenCombo();

	    bxLabel.Location = new Point(8, 24);
		bxLabel.Size = new Size(32, 24);
		bxLabel.Name = "bxLabel";
		bxLabel.Text = "X:";
		bxLabel.TextAlign = ContentAlignment.MiddleLeft;
	    // Inputs start at x = 72, which leaves room on the left for captions up to 56 pixels wide.
	    bxBox.Location = new Point(72, 24);
		bxBox.Size = new Size(56, 22);
		bxBox.Text = "0";
		bxBox.TextAlign = HorizontalAlignment.Right;
		bxBox.Domain = TextBoxDomain.Numbers;
		bxBox.ContentValidChanged += new EventHandler(OnContentValidChanged);

	    byLabel.Location = new Point(8, 56);
		byLabel.Size = new Size(32, 24);
		byLabel.Name = "byLabel";
		byLabel.Text = "Y:";
		byLabel.TextAlign = ContentAlignment.MiddleLeft;
	    byBox.Location = new Point(72, 56);
		byBox.Size = new Size(56, 22);
		byBox.Text = "0";
		byBox.TextAlign = HorizontalAlignment.Right;
		byBox.Domain = TextBoxDomain.Numbers;
		byBox.ContentValidChanged += new EventHandler(OnContentValidChanged);


	    bvalLabel.Location = new Point(8, 88);
		bvalLabel.Size = new Size(56, 24);
		bvalLabel.Name = "bvalLabel";
		bvalLabel.Text = "Factor:";
		bvalLabel.TextAlign = ContentAlignment.MiddleLeft;
	    bvalBox.Location = new Point(72, 88);
		bvalBox.Size = new Size(56, 22);
		bvalBox.Text = "0";
		bvalBox.TextAlign = HorizontalAlignment.Right;
		bvalBox.Domain = TextBoxDomain.Numbers;
		bvalBox.ContentValidChanged += new EventHandler(OnContentValidChanged);

	    blenLabel.Location = new Point(8, 120);
		blenLabel.Size = new Size(56, 24);
		blenLabel.Name = "blenLabel";
		blenLabel.Text = "Length:";
		blenLabel.TextAlign = ContentAlignment.MiddleLeft;
	    blenBox.Location = new Point(72, 120);
		blenBox.Size = new Size(56, 22);
		blenBox.Text = "0";
		blenBox.TextAlign = HorizontalAlignment.Right;
		blenBox.Domain = TextBoxDomain.Numbers;
		blenBox.ContentValidChanged += new EventHandler(OnContentValidChanged);

	    bpenLabel.Location = new Point(8, 152);
		bpenLabel.Size = new Size(48, 24);
		bpenLabel.Name = "bpenLabel";
		bpenLabel.Text = "Pen:";
		bpenLabel.TextAlign = ContentAlignment.MiddleLeft;
	    // The pen combo sits on its own row below its caption and spans x 8 to 128, so it fits
	    // inside the 140-pixel-wide group.
	    bpenCombo.Location = new Point(8, 184);
		bpenCombo.Size = new Size(120, 22);
		bpenCombo.Text = "";

	    Controls.Add(bxLabel);
	    Controls.Add(bxBox);
	    Controls.Add(byLabel);
	    Controls.Add(byBox);
	    Controls.Add(bvalLabel);
	    Controls.Add(bvalBox);
	    Controls.Add(blenLabel);
	    Controls.Add(blenBox);
	    Controls.Add(bpenLabel);
	    Controls.Add(bpenCombo);

	    // This group sits at the left of the design area; UnitsGroup places itself to the right at
	    // x = 156.
	    Location = new Point(8, 8);
	    Size = new Size(140, 248);
	    this.Text = "Bar:";
	    Name = "barGroup";
	}

	/// <summary>
	/// Follows the same contract as UnitsGroup.Unit. A read returns a new BarAttrib copied from
	/// _orig by Set, with X, Y, Factor, TickLength and Pen overwritten only while ContentValid
	/// holds.
	/// </summary>
	public BarAttrib Bar
	{
	    get
	    {
		BarAttrib ourBar = new BarAttrib();
		ourBar.Set(_orig);
		if (ContentValid)
		{
		    ourBar.X = (float) bxBox.Number;
		    ourBar.Y = (float) byBox.Number;
		    ourBar.Factor = (float) bvalBox.Number;
		    ourBar.TickLength = (float) blenBox.Number;
		    ourBar.Pen = bpenCombo.Pen;
		}
		return ourBar;
	    }
	    set
	    {
		// As with Unit, a null value keeps the current control contents but still sets _orig to
		// null.
		if (value != null)
		{
		    bxBox.Number = value.X;
		    byBox.Number = value.Y;
		    bvalBox.Number = value.Factor;
		    blenBox.Number = value.TickLength;
		    bpenCombo.Pen = value.Pen;
		}
		_orig = value;
	    }
	}

	/// <summary>
	/// All five inputs, including the pen combo, must be valid before Bar returns control values
	/// instead of the copied original.
	/// </summary>
	public override bool ContentValid
	{
	    get
	    {
		return bxBox.ContentValid && byBox.ContentValid && bvalBox.ContentValid && blenBox.ContentValid
		    && bpenCombo.ContentValid;
	    }
	}

	/// <summary>
	/// Detaches each validity handler and then disposes the base.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
	    bxBox.ContentValidChanged -= new EventHandler(OnContentValidChanged);
	    byBox.ContentValidChanged -= new EventHandler(OnContentValidChanged);
	    bvalBox.ContentValidChanged -= new EventHandler(OnContentValidChanged);
	    blenBox.ContentValidChanged -= new EventHandler(OnContentValidChanged);
	    bpenCombo.ContentValidChanged -= new EventHandler(OnContentValidChanged);
	    base.Dispose(disposing);
	}
    }

    /// <summary>
    /// Tab page editing one Tick in place. The setter loads the controls from the Tick, and Apply
    /// writes them back into that same object.
    /// </summary>
    internal class TickTabPage : TabPageBase
    {
	/// <summary>
	/// Stays null until the Tick setter runs. Until then, Apply does nothing and reading Tick
	/// returns null.
	/// </summary>
	Tick                      _tick;
	Label                     lengthLabel;
	MagicTextBox              lengthBox;
	Label                     tickPenLabel;
	PenCombo                  tickPenCombo;
	Label                     autoRasterLabel;
	MagicTextBox              autoRasterBox;
	Label                     rasterLabel;
	MagicTextBox              rasterBox;
	LabelGroupBox             labelGroup;

	/// <summary>
	/// ord numbers the page. For example, ord 2 gives the Name "tick2" and the Title "Tick 2".
	/// </summary>
	public      TickTabPage(int ord)
	    : base()
	{
	    lengthLabel = new Label();
	    lengthBox   = new MagicTextBox();
	    tickPenLabel = new Label();
	    tickPenCombo = new PenCombo();
	    autoRasterLabel = new Label();
	    autoRasterBox = new MagicTextBox();
	    rasterLabel = new Label();
	    rasterBox = new MagicTextBox();
	    labelGroup = new LabelGroupBox();

	    lengthLabel.Location = new Point(8, 8);
		lengthLabel.Size = new Size(88, 24);
		lengthLabel.Name = "lengthLabel";
		lengthLabel.Text = "Length:";
		lengthLabel.TextAlign = ContentAlignment.MiddleLeft;
	    lengthBox.Location = new Point(96, 8);
		lengthBox.Size = new Size(56, 22);
		lengthBox.Text = "1";
		lengthBox.TextAlign = HorizontalAlignment.Right;
		lengthBox.Domain = TextBoxDomain.PositiveNumbers;
		lengthBox.ContentValidChanged += new EventHandler(OnContentValidChanged);

	    tickPenLabel.Location = new Point(160, 8);
		tickPenLabel.Size = new Size(56, 24);
		tickPenLabel.Name = "tickPenLabel";
		tickPenLabel.Text = "Pen:";
		tickPenLabel.TextAlign = ContentAlignment.MiddleLeft;
	    tickPenCombo.Location = new Point(216, 8);
		tickPenCombo.Size = new Size(112, 22);
		tickPenCombo.Text = "";
		tickPenCombo.ContentValidChanged += new EventHandler(OnContentValidChanged);

	    autoRasterLabel.Location = new Point(8, 40);
		autoRasterLabel.Size = new Size(88, 24);
		autoRasterLabel.Name = "autoRasterLabel";
		autoRasterLabel.Text = "AutoRaster:";
		autoRasterLabel.TextAlign = ContentAlignment.MiddleLeft;
	    autoRasterBox.Location = new Point(96, 40);
		autoRasterBox.Size = new Size(56, 22);
		autoRasterBox.Text = "0";
		autoRasterBox.TextAlign = HorizontalAlignment.Right;
		// AutoRaster is read and written through the Integer property, while the other boxes use
		// Number.
		autoRasterBox.Domain = TextBoxDomain.PositiveIntegers;
		autoRasterBox.ContentValidChanged += new EventHandler(OnContentValidChanged);

	    rasterLabel.Location = new Point(160, 40);
		rasterLabel.Size = new Size(56, 24);
		rasterLabel.Name = "rasterLabel";
		rasterLabel.Text = "Raster:";
		rasterLabel.TextAlign = ContentAlignment.MiddleLeft;
	    rasterBox.Location = new Point(216, 40);
		rasterBox.Size = new Size(56, 22);
		rasterBox.Text = "0";
		rasterBox.TextAlign = HorizontalAlignment.Right;
		rasterBox.Domain = TextBoxDomain.PositiveNumbers;
		rasterBox.ContentValidChanged += new EventHandler(OnContentValidChanged);

	    // The embedded label group routes its validity changes to the same handler. It is not
	    // positioned here, and its ContentValid is part of the page's.
	    labelGroup.ContentValidChanged += new EventHandler(OnContentValidChanged);

	    Controls.Add(lengthLabel);
	    Controls.Add(lengthBox);
	    Controls.Add(tickPenLabel);
	    Controls.Add(tickPenCombo);
	    Controls.Add(autoRasterLabel);
	    Controls.Add(autoRasterBox);
	    Controls.Add(rasterLabel);
	    Controls.Add(rasterBox);
	    Controls.Add(labelGroup);
	    this.Location = new Point(4, 25);
	    this.Size = new Size(352, 201);
	    this.Name = "tick" + ord;
	    this.Title = "Tick " + ord;
	}

	/// <summary>
	/// A read runs Apply first, so the returned Tick already carries any valid edits. It is the
	/// same instance that was set, not a copy.
	/// </summary>
	public Tick Tick
	{
	    get
	    {
		Apply();
		return _tick;
	    }
	    set
	    {
		// A null value is replaced by a new Tick, so _tick is non-null after any set.
		_tick = (value!=null) ? value : new Tick();

		lengthBox.Number = _tick.Length;
		tickPenCombo.Pen = _tick.Pen;
		autoRasterBox.Integer = _tick.AutoRaster;
		rasterBox.Number = _tick.Raster;
		// labelGroup receives the same instance. Apply below calls labelGroup.Apply after writing
		// the page's own fields.
		labelGroup.Tick = _tick;
	    }
	}

	/// <summary>
	/// The page counts as valid only when its four inputs and the label group are all valid.
	/// </summary>
	public override bool ContentValid
	{
	    get
	    {
		return lengthBox.ContentValid && tickPenCombo.ContentValid
		    && autoRasterBox.ContentValid && rasterBox.ContentValid && labelGroup.ContentValid;
	    }
	}

	/// <summary>
	/// Detaches the handlers from the four inputs and the label group, then disposes the base.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
	    lengthBox.ContentValidChanged -= new EventHandler(OnContentValidChanged);
	    tickPenCombo.ContentValidChanged -= new EventHandler(OnContentValidChanged);
	    autoRasterBox.ContentValidChanged -= new EventHandler(OnContentValidChanged);
	    rasterBox.ContentValidChanged -= new EventHandler(OnContentValidChanged);

	    labelGroup.ContentValidChanged -= new EventHandler(OnContentValidChanged);

	    base.Dispose(disposing);
	}

	/// <summary>
	/// Runs on every read of Tick. If any input, including the label group, is invalid, no Tick
	/// field is written, so a partly edited page never leaves the Tick half updated. The length,
	/// pen, auto raster and raster are stored first, and then labelGroup.Apply runs.
	/// </summary>
	public override void Apply()
	{
	    if (ContentValid && _tick != null)
	    {
		_tick.Length = (float) lengthBox.Number;
		_tick.Pen = tickPenCombo.Pen;
		_tick.AutoRaster = autoRasterBox.Integer;
		_tick.Raster = (float) rasterBox.Number;
		labelGroup.Apply();
	    }
	}
    }
}
