/*
 * Builds a settings-dialog tab page for editing the default properties given to new diagram items,
 * which are held in one PageDesignerProperties object. The Settings setter hands that object in,
 * and UpdateSettings copies its values into the controls. Each control's change or validation
 * handler parses the control, writes the result back into the object, and raises the sticky
 * ValueChanged flag when the value differs. Text boxes show bad input by turning red, and
 * CheckValidity turns those colours, plus any editable combo still being typed in, into the parent
 * dialog's OK button state. The named pen, brush, colour and font lists come from shared services,
 * which are fetched and listed the first time the tab is shown; the _init and _changed flags mute
 * some handlers while the code itself writes into the controls.
 */
using System;

namespace Drareno.PageDesign.View
{
    /// <summary>
    /// Requirements TextST:
    /// 4.13.21	Property page items begin on the left
    /// 4.13.22	Property page alignment
    /// 4.13.23	Property page clipping
    /// 4.13.24	Property page pen
    /// 4.13.25	Property page brush
    /// 4.13.26	Property page border style
    /// 4.13.27	Property page border radius
    /// 4.13.28	Property page font name
    /// 4.13.29	Property page font size
    /// 4.13.30	Property page text color
    /// 4.13.32	Property page number style
    /// 4.13.33	Property page number unit
    /// 4.13.34	Property page number prefix
    /// 4.13.36	Property page image align
    /// 4.13.37	Property page image scale
    /// 4.13.38	Property page column width
    /// 4.13.39	Property page column height
    /// 4.13.40	Property page left spacing
    /// 4.13.41	Property page right spacing
    /// 4.13.42	Property page top spacing
    /// 4.13.43	Property page bottom spacing
    /// 4.13.44	Property page horizontal padding
    /// 4.13.45	Property page vertical padding
    /// 4.13.46	Property page number of rows
    /// 4.13.47	Property page number of columns
    /// 4.13.48	Property page unit label
    /// 4.13.47	Property page reset button
    /// </summary>
    /// <version>1.0</version>
    internal class ItemPropsTab : System.Windows.Forms.TabPage
    {
        /// <summary>
        /// Creates and lays out every control and wires its handlers, but fills none of the service
        /// or enum lists; that waits for the first OnVisibleChanged. The parent is kept so
        /// CheckValidity can switch the dialog's OK button.
        /// </summary>
        public ItemPropsTab (Drareno.Controls.ISettingsDialog parent)
        {
            _parent = parent;
            // Gives the tab a settings object of its own, so handlers that fire before the
            // Settings setter runs still have an object to write into.
            _settings = new PageDesignerProperties();

            // Only the combos and boxes that handlers read later are stored in fields. Labels,
            // panels and the two buttons stay local, because once their events are wired the rest
            // of the class never touches them.
            System.Windows.Forms.Panel scrollPanel = new System.Windows.Forms.Panel();
	        System.Windows.Forms.Panel bodyPanel = new System.Windows.Forms.Panel();
	        System.Windows.Forms.Panel titlePanel = new System.Windows.Forms.Panel();
	        System.Windows.Forms.Label titleLabel = new System.Windows.Forms.Label();
	        System.Windows.Forms.Label alignLabel = new System.Windows.Forms.Label();
	        this.alignCombo = new Drareno.Controls.FlatComboBox();
	        System.Windows.Forms.Label clipLabel = new System.Windows.Forms.Label();
	        this.clipCombo = new Drareno.Controls.FlatComboBox();
	        System.Windows.Forms.Label penLabel = new System.Windows.Forms.Label();
	        this.penCombo = new Drareno.Controls.FlatComboBox();
	        System.Windows.Forms.Label brushLabel = new System.Windows.Forms.Label();
	        this.brushCombo = new Drareno.Controls.FlatComboBox();
	        System.Windows.Forms.Label borderStyLabel = new System.Windows.Forms.Label();
	        this.borderCombo = new Drareno.Controls.FlatComboBox();
	        System.Windows.Forms.Label borderRadiusLabel = new System.Windows.Forms.Label();
	        this.bordRadBox = new Drareno.Controls.FlatTextBox();
	        System.Windows.Forms.Label fontLabel = new System.Windows.Forms.Label();
	        this.fontCombo = new Drareno.Controls.FlatComboBox();
	        System.Windows.Forms.Button fontButton = new Drareno.Controls.FlatButton();
	        System.Windows.Forms.Label fsizeLabel = new System.Windows.Forms.Label();
	        this.fsizeBox = new Drareno.Controls.FlatTextBox();
	        System.Windows.Forms.Label textColLabel = new System.Windows.Forms.Label();
	        this.textColCombo = new Drareno.Controls.FlatComboBox();
	        System.Windows.Forms.Label textStyLabel = new System.Windows.Forms.Label();
	        this.textStyBox = new Drareno.Controls.FlatTextBox();
	        System.Windows.Forms.Label numStyleLabel = new System.Windows.Forms.Label();
	        this.numberCombo = new Drareno.Controls.FlatComboBox();
	        System.Windows.Forms.Label digitsLabel = new System.Windows.Forms.Label();
	        this.digitsBox = new Drareno.Controls.FlatTextBox();
	        System.Windows.Forms.Label numUnitLabel = new System.Windows.Forms.Label();
	        this.unitCombo = new Drareno.Controls.FlatComboBox();
	        System.Windows.Forms.Label numPrefixLabel = new System.Windows.Forms.Label();
	        this.prefixCombo = new Drareno.Controls.FlatComboBox();
	        System.Windows.Forms.Label imAlignLabel = new System.Windows.Forms.Label();
	        this.imAlignCombo = new Drareno.Controls.FlatComboBox();
	        System.Windows.Forms.Label imScaleLabel = new System.Windows.Forms.Label();
	        this.imScaleBox = new Drareno.Controls.FlatTextBox();
	        System.Windows.Forms.Label widthLabel = new System.Windows.Forms.Label();
	        this.widthBox = new Drareno.Controls.FlatTextBox();
	        System.Windows.Forms.Label heightLabel = new System.Windows.Forms.Label();
	        this.heightBox = new Drareno.Controls.FlatTextBox();
	        System.Windows.Forms.Label spaceLabel = new System.Windows.Forms.Label();
	        System.Windows.Forms.Label leftLabel = new System.Windows.Forms.Label();
	        this.leftBox = new Drareno.Controls.FlatTextBox();
	        System.Windows.Forms.Label rightLabel = new System.Windows.Forms.Label();
	        this.rightBox = new Drareno.Controls.FlatTextBox();
	        System.Windows.Forms.Label topLabel = new System.Windows.Forms.Label();
	        this.topBox = new Drareno.Controls.FlatTextBox();
	        System.Windows.Forms.Label bottomLabel = new System.Windows.Forms.Label();
	        this.bottomBox = new Drareno.Controls.FlatTextBox();
	        System.Windows.Forms.Label padLabel = new System.Windows.Forms.Label();
	        System.Windows.Forms.Label padXLabel = new System.Windows.Forms.Label();
	        this.padXBox = new Drareno.Controls.FlatTextBox();
	        System.Windows.Forms.Label padYLabel = new System.Windows.Forms.Label();
	        this.padYBox = new Drareno.Controls.FlatTextBox();
	        System.Windows.Forms.Label tableSizeLabel = new System.Windows.Forms.Label();
	        System.Windows.Forms.Label rowsLabel = new System.Windows.Forms.Label();
	        this.rowsBox = new Drareno.Controls.FlatTextBox();
	        System.Windows.Forms.Label colsLabel = new System.Windows.Forms.Label();
	        this.colsBox = new Drareno.Controls.FlatTextBox();
	        System.Windows.Forms.Label unitLabel = new System.Windows.Forms.Label();
	        System.Windows.Forms.Button resetButton = new Drareno.Controls.FlatButton();
            // Layout is suspended while the many controls are sized and added, and resumed once at
            // the end of the constructor.
            this.SuspendLayout();
	        //
	        // bodyPanel
	        //
	        bodyPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
	        // bodyPanel is added before titlePanel. WinForms docks controls in reverse order of
	        // addition, so the Top-docked title strip takes its 40 pixels first and the
	        // Fill-docked body gets the rest.
	        bodyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
	        bodyPanel.Name = "bodyPanel";
	        this.Controls.Add(bodyPanel);
	        this.Controls.Add(titlePanel);
	        //
	        // titlePanel
	        //
	        titlePanel.Size = new System.Drawing.Size(100, 40);
	        titlePanel.Dock = System.Windows.Forms.DockStyle.Top;
	        titlePanel.Name = "titlePanel";
	        //
	        // titleLabel
	        //
	        titleLabel.Location = new System.Drawing.Point(8, 8);
	        titleLabel.Size = new System.Drawing.Size(280, 24);
	        titleLabel.Name = "titleLabel";
	        titleLabel.Text = "Default Properties of Diagram Items:";
	        titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        titlePanel.Controls.Add(titleLabel);
	        //
	        // alignLabel
	        //
	        alignLabel.Location = new System.Drawing.Point(8, 16);
	        alignLabel.Size = new System.Drawing.Size(96, 24);
	        alignLabel.Name = "alignLabel";
	        alignLabel.Text = "Alignment:";
	        alignLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // alignCombo
	        //
	        this.alignCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	        this.alignCombo.Location = new System.Drawing.Point(104, 16);
	        this.alignCombo.Size = new System.Drawing.Size(120, 24);
	        this.alignCombo.SelectedIndexChanged += new System.EventHandler(this.OnAlignChanged);
	        //
	        // clipLabel
	        //
	        clipLabel.Location = new System.Drawing.Point(232, 16);
	        clipLabel.Size = new System.Drawing.Size(72, 24);
	        clipLabel.Name = "clipLabel";
	        clipLabel.Text = "Clipping:";
	        clipLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // clipCombo
	        //
	        this.clipCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	        this.clipCombo.Location = new System.Drawing.Point(328, 16);
	        this.clipCombo.Size = new System.Drawing.Size(80, 24);
	        // Item order matters: OnClipChanged and UpdateSettings map index 0 to false and index
	        // 1 to true.
	        this.clipCombo.Items.Add("False");
	        this.clipCombo.Items.Add("True");
	        this.clipCombo.SelectedIndexChanged += new System.EventHandler(this.OnClipChanged);
	        //
	        // penLabel
	        //
	        penLabel.Location = new System.Drawing.Point(8, 64);
	        penLabel.Size = new System.Drawing.Size(96, 24);
	        penLabel.Name = "penLabel";
	        penLabel.Text = "Border Pen:";
	        penLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // penCombo
	        //
	        this.penCombo.Location = new System.Drawing.Point(104, 64);
	        this.penCombo.Size = new System.Drawing.Size(120, 24);
	        // Entering an editable combo sets _comboEntered, which keeps OK disabled until the
	        // name is committed or rejected.
	        this.penCombo.Enter += new System.EventHandler(this.OnEnterCombo);
	        this.penCombo.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatePen);
	        this.penCombo.SelectedIndexChanged += new System.EventHandler(this.OnPenChanged);
	        //
	        // brushLabel
	        //
	        brushLabel.Location = new System.Drawing.Point(232, 64);
	        brushLabel.Size = new System.Drawing.Size(56, 24);
	        brushLabel.Name = "brushLabel";
	        brushLabel.Text = "Brush:";
	        brushLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // brushCombo
	        //
	        this.brushCombo.Location = new System.Drawing.Point(288, 64);
	        this.brushCombo.Size = new System.Drawing.Size(120, 24);
	        this.brushCombo.Enter += new System.EventHandler(this.OnEnterCombo);
	        this.brushCombo.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateBrush);
	        this.brushCombo.SelectedIndexChanged += new System.EventHandler(this.OnBrushChanged);
	        //
	        // borderStyLabel
	        //
	        borderStyLabel.Location = new System.Drawing.Point(8, 112);
	        borderStyLabel.Size = new System.Drawing.Size(96, 24);
	        borderStyLabel.Name = "borderStyLabel";
	        borderStyLabel.Text = "Border Style:";
	        borderStyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // borderCombo
	        //
	        this.borderCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	        this.borderCombo.Location = new System.Drawing.Point(104, 112);
	        this.borderCombo.Size = new System.Drawing.Size(120, 24);
	        this.borderCombo.SelectedIndexChanged += new System.EventHandler(this.OnBorderStyleChanged);
	        //
	        // borderRadiusLabel
	        //
	        borderRadiusLabel.Location = new System.Drawing.Point(232, 112);
	        borderRadiusLabel.Size = new System.Drawing.Size(112, 24);
	        borderRadiusLabel.Name = "borderRadiusLabel";
	        borderRadiusLabel.Text = "Border Radius:";
	        borderRadiusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // bordRadBox
	        //
	        this.bordRadBox.Location = new System.Drawing.Point(368, 112);
	        this.bordRadBox.Size = new System.Drawing.Size(40, 22);
	        // Default texts are assigned before TextChanged is subscribed, so building the box
	        // does not run its handler or touch the settings.
	        this.bordRadBox.Text = "0";
	        this.bordRadBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
	        this.bordRadBox.TextChanged += new System.EventHandler(this.OnBorderRadiusChanged);
	        //
	        // fontLabel
	        //
	        fontLabel.Location = new System.Drawing.Point(8, 160);
	        fontLabel.Size = new System.Drawing.Size(80, 24);
	        fontLabel.Name = "fontLabel";
	        fontLabel.Text = "Font Name:";
	        fontLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // fontCombo
	        //
	        this.fontCombo.Location = new System.Drawing.Point(104, 160);
	        this.fontCombo.Size = new System.Drawing.Size(120, 24);
	        this.fontCombo.Text = "";
	        this.fontCombo.Enter += new System.EventHandler(this.OnEnterCombo);
	        this.fontCombo.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateFont);
	        this.fontCombo.SelectedIndexChanged += new System.EventHandler(this.OnFontChanged);
	        //
	        // fsizeLabel
	        //
	        fsizeLabel.Location = new System.Drawing.Point(232, 160);
	        fsizeLabel.Size = new System.Drawing.Size(72, 24);
	        fsizeLabel.Name = "fsizeLabel";
	        fsizeLabel.Text = "Font Size:";
	        fsizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // fsizeBox
	        //
	        this.fsizeBox.Location = new System.Drawing.Point(312, 160);
	        this.fsizeBox.Size = new System.Drawing.Size(56, 24);
	        this.fsizeBox.Text = "";
	        this.fsizeBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
	        // A size edit also rebuilds the font through SetFont, unless SetFont itself is writing
	        // the box.
	        this.fsizeBox.TextChanged += new System.EventHandler(this.OnFontSizeChanged);
	        //
	        // fontButton
	        //
	        fontButton.Location = new System.Drawing.Point(376, 160);
	        // The "..." button opens the system font dialog as another way to choose both the font
	        // name and the size.
	        fontButton.Size = new System.Drawing.Size(32, 24);
	        fontButton.Text = "...";
	        fontButton.Click += new System.EventHandler(this.OnClickFont);
	        //
	        // textColLabel
	        //
	        textColLabel.Location = new System.Drawing.Point(8, 208);
	        textColLabel.Size = new System.Drawing.Size(80, 24);
	        textColLabel.Name = "textColLabel";
	        textColLabel.Text = "Text Color:";
	        textColLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // textColCombo
	        //
	        this.textColCombo.Location = new System.Drawing.Point(104, 208);
	        this.textColCombo.Size = new System.Drawing.Size(120, 24);
	        this.textColCombo.Text = "";
	        this.textColCombo.Enter += new System.EventHandler(this.OnEnterCombo);
	        this.textColCombo.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateColor);
	        this.textColCombo.SelectedIndexChanged += new System.EventHandler(this.OnColorChanged);
	        //
	        // textStyLabel
	        //
	        textStyLabel.Location = new System.Drawing.Point(232, 208);
	        textStyLabel.Size = new System.Drawing.Size(80, 24);
	        textStyLabel.Name = "textStyLabel";
	        textStyLabel.Text = "Text Style:";
	        textStyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // textStyBox
	        //
	        this.textStyBox.Location = new System.Drawing.Point(312, 208);
	        this.textStyBox.Size = new System.Drawing.Size(96, 24);
	        this.textStyBox.Text = "";
	        // The style box is read-only but keeps the normal window background, so it looks like
	        // an input. Double-clicking it opens TextStyleDialog, the only way the text style is
	        // edited on this page.
	        this.textStyBox.ReadOnly = true;
	        this.textStyBox.BackColor = System.Drawing.SystemColors.Window;
	        this.textStyBox.DoubleClick += new System.EventHandler(this.OnSelectTextStyle);
	        //
	        // numUnitLabel
	        //
	        numUnitLabel.Location = new System.Drawing.Point(8, 256);
	        numUnitLabel.Size = new System.Drawing.Size(112, 24);
	        numUnitLabel.Name = "numUnitLabel";
	        numUnitLabel.Text = "Number Unit:";
	        numUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // unitCombo
	        //
	        this.unitCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	        this.unitCombo.Location = new System.Drawing.Point(120, 256);
	        this.unitCombo.Size = new System.Drawing.Size(120, 24);
	        // Only these four Unit values are offered, rather than every value of the enum, unlike
	        // the prefix list below, which takes all UnitPrefix values.
	        this.unitCombo.Items.Add(Drareno.Drawing.Unit.None);
	        this.unitCombo.Items.Add(Drareno.Drawing.Unit.Weight);
	        this.unitCombo.Items.Add(Drareno.Drawing.Unit.Metre);
	        this.unitCombo.Items.Add(Drareno.Drawing.Unit.Plain);
	        this.unitCombo.SelectedIndexChanged += new System.EventHandler(this.OnUnitChanged);
	        //
	        // numPrefixLabel
	        //
	        numPrefixLabel.Location = new System.Drawing.Point(256, 256);
	        numPrefixLabel.Size = new System.Drawing.Size(56, 24);
	        numPrefixLabel.Name = "numPrefixLabel";
	        numPrefixLabel.Text = "Prefix:";
	        numPrefixLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // prefixCombo
	        //
	        this.prefixCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	        this.prefixCombo.Location = new System.Drawing.Point(312, 256);
	        this.prefixCombo.Size = new System.Drawing.Size(96, 22);
	        // The prefix list is filled here in the constructor, whereas the number style, border
	        // style, image align and alignment lists are filled on first show.
	        foreach ( object v in System.Enum.GetValues(typeof(Drareno.Drawing.UnitPrefix)) )
	        {
		        this.prefixCombo.Items.Add(v);
	        }
	        this.prefixCombo.SelectedIndexChanged += new System.EventHandler(this.OnPrefixChanged);
	        //
	        // numStyleLabel
	        //
	        numStyleLabel.Location = new System.Drawing.Point(8, 304);
	        numStyleLabel.Size = new System.Drawing.Size(112, 24);
	        numStyleLabel.Name = "numStyleLabel";
	        numStyleLabel.Text = "Number Style:";
	        numStyleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // numberCombo
	        //
	        this.numberCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	        this.numberCombo.Location = new System.Drawing.Point(120, 304);
	        this.numberCombo.Size = new System.Drawing.Size(120, 24);
	        this.numberCombo.SelectedIndexChanged += new System.EventHandler(this.OnNumberStyleChanged);
	        //
	        // digitsLabel
	        //
	        digitsLabel.Location = new System.Drawing.Point(256, 304);
	        digitsLabel.Size = new System.Drawing.Size(112, 24);
	        digitsLabel.Name = "digitsLabel";
	        digitsLabel.Text = "Decimal Digits:";
	        digitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // digitsBox
	        //
	        this.digitsBox.Location = new System.Drawing.Point(368, 304);
	        this.digitsBox.Size = new System.Drawing.Size(40, 22);
	        this.digitsBox.Text = "";
	        this.digitsBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
	        this.digitsBox.TextChanged += new System.EventHandler(this.OnDigitsChanged);
	        //
	        // imAlignLabel
	        //
	        imAlignLabel.Location = new System.Drawing.Point(8, 352);
	        imAlignLabel.Size = new System.Drawing.Size(112, 24);
	        imAlignLabel.Name = "imAlignLabel";
	        imAlignLabel.Text = "Image Align:";
	        imAlignLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // imAlignCombo
	        //
	        this.imAlignCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	        this.imAlignCombo.Location = new System.Drawing.Point(120, 352);
	        this.imAlignCombo.Size = new System.Drawing.Size(120, 24);
	        this.imAlignCombo.SelectedIndexChanged += new System.EventHandler(this.OnImageAlignChanged);
	        //
	        // imScaleLabel
	        //
	        imScaleLabel.Location = new System.Drawing.Point(256, 352);
	        imScaleLabel.Size = new System.Drawing.Size(112, 24);
	        imScaleLabel.Name = "imScaleLabel";
	        imScaleLabel.Text = "Image Scale:";
	        imScaleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // imScaleBox
	        //
	        this.imScaleBox.Location = new System.Drawing.Point(368, 352);
	        this.imScaleBox.Size = new System.Drawing.Size(40, 22);
	        this.imScaleBox.Text = "1.0";
	        this.imScaleBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
	        this.imScaleBox.TextChanged += new System.EventHandler(this.OnImageScaleChanged);
	        //
	        // widthLabel
	        //
	        widthLabel.Location = new System.Drawing.Point(8, 400);
	        widthLabel.Size = new System.Drawing.Size(112, 24);
	        widthLabel.Name = "widthLabel";
	        widthLabel.Text = "Item Width:";
	        widthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // widthBox
	        //
	        this.widthBox.Location = new System.Drawing.Point(120, 400);
	        this.widthBox.Size = new System.Drawing.Size(72, 22);
	        this.widthBox.Text = "40";
	        this.widthBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
	        this.widthBox.TextChanged += new System.EventHandler(this.OnWidthChanged);
	        //
	        // heightLabel
	        //
	        heightLabel.Location = new System.Drawing.Point(232, 400);
	        heightLabel.Size = new System.Drawing.Size(104, 24);
	        heightLabel.Name = "heightLabel";
	        heightLabel.Text = "Item Height:";
	        heightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // heightBox
	        //
	        this.heightBox.Location = new System.Drawing.Point(336, 400);
	        this.heightBox.Size = new System.Drawing.Size(72, 22);
	        this.heightBox.Text = "30";
	        this.heightBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
	        this.heightBox.TextChanged += new System.EventHandler(this.OnHeightChanged);
	        //
	        // spaceLabel
	        //
	        spaceLabel.Location = new System.Drawing.Point(8, 448);
	        spaceLabel.Size = new System.Drawing.Size(80, 24);
	        spaceLabel.Name = "spaceLabel";
	        spaceLabel.Text = "Spacing:";
	        spaceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // leftLabel
	        //
	        leftLabel.Location = new System.Drawing.Point(96, 448);
	        leftLabel.Size = new System.Drawing.Size(16, 24);
	        leftLabel.Name = "leftLabel";
	        leftLabel.Text = "L";
	        leftLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // leftBox
	        //
	        this.leftBox.Location = new System.Drawing.Point(120, 448);
	        this.leftBox.Size = new System.Drawing.Size(40, 22);
	        this.leftBox.Text = "0";
	        this.leftBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
	        this.leftBox.TextChanged += new System.EventHandler(this.OnLeftSpacingChanged);
	        //
	        // rightLabel
	        //
	        rightLabel.Location = new System.Drawing.Point(176, 448);
	        rightLabel.Size = new System.Drawing.Size(16, 24);
	        rightLabel.Name = "rightLabel";
	        rightLabel.Text = "R";
	        rightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // rightBox
	        //
	        this.rightBox.Location = new System.Drawing.Point(200, 448);
	        this.rightBox.Size = new System.Drawing.Size(40, 22);
	        this.rightBox.Text = "0";
	        this.rightBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
	        this.rightBox.TextChanged += new System.EventHandler(this.OnRightSpacingChanged);
	        //
	        // topLabel
	        //
	        topLabel.Location = new System.Drawing.Point(264, 448);
	        topLabel.Size = new System.Drawing.Size(16, 24);
	        topLabel.Name = "topLabel";
	        topLabel.Text = "T";
	        topLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // topBox
	        //
	        this.topBox.Location = new System.Drawing.Point(288, 448);
	        this.topBox.Size = new System.Drawing.Size(40, 22);
	        this.topBox.Text = "0";
	        this.topBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
	        this.topBox.TextChanged += new System.EventHandler(this.OnTopSpacingChanged);
	        //
	        // bottomLabel
	        //
	        bottomLabel.Location = new System.Drawing.Point(344, 448);
	        bottomLabel.Size = new System.Drawing.Size(16, 24);
	        bottomLabel.Name = "bottomLabel";
	        bottomLabel.Text = "B";
	        bottomLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // bottomBox
	        //
	        this.bottomBox.Location = new System.Drawing.Point(368, 448);
	        this.bottomBox.Size = new System.Drawing.Size(40, 22);
	        this.bottomBox.Text = "0";
	        this.bottomBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
	        this.bottomBox.TextChanged += new System.EventHandler(this.OnBottomSpacingChanged);
	        //
	        // padLabel
	        //
	        padLabel.Location = new System.Drawing.Point(8, 496);
	        padLabel.Size = new System.Drawing.Size(80, 24);
	        padLabel.Name = "padLabel";
	        padLabel.Text = "Padding:";
	        padLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // padXLabel
	        //
	        padXLabel.Location = new System.Drawing.Point(96, 496);
	        padXLabel.Size = new System.Drawing.Size(16, 24);
	        padXLabel.Name = "padXLabel";
	        padXLabel.Text = "X";
	        padXLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // padXBox
	        //
	        this.padXBox.Location = new System.Drawing.Point(120, 496);
	        this.padXBox.Size = new System.Drawing.Size(40, 22);
	        this.padXBox.Text = "0";
	        this.padXBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
	        this.padXBox.TextChanged += new System.EventHandler(this.OnPadXChanged);
	        //
	        // padYLabel
	        //
	        padYLabel.Location = new System.Drawing.Point(176, 496);
	        padYLabel.Size = new System.Drawing.Size(16, 24);
	        padYLabel.Name = "padYLabel";
	        padYLabel.Text = "Y";
	        padYLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // padYBox
	        //
	        this.padYBox.Location = new System.Drawing.Point(200, 496);
	        this.padYBox.Size = new System.Drawing.Size(40, 22);
	        this.padYBox.Text = "0";
	        this.padYBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
	        this.padYBox.TextChanged += new System.EventHandler(this.OnPadYChanged);
	        //
	        // tableSizeLabel
	        //
	        tableSizeLabel.Location = new System.Drawing.Point(8, 544);
	        tableSizeLabel.Size = new System.Drawing.Size(88, 24);
	        tableSizeLabel.Name = "tableSizeLabel";
	        tableSizeLabel.Text = "Table Size:";
	        tableSizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // rowsLabel
	        //
	        rowsLabel.Location = new System.Drawing.Point(96, 544);
	        rowsLabel.Size = new System.Drawing.Size(16, 24);
	        rowsLabel.Name = "rowsLabel";
	        rowsLabel.Text = "R";
	        rowsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // rowsBox
	        //
	        this.rowsBox.Location = new System.Drawing.Point(120, 544);
	        this.rowsBox.Size = new System.Drawing.Size(40, 22);
	        this.rowsBox.Text = "2";
	        this.rowsBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
	        this.rowsBox.TextChanged += new System.EventHandler(this.OnRowsChanged);
	        //
	        // colsLabel
	        //
	        colsLabel.Location = new System.Drawing.Point(176, 544);
	        colsLabel.Size = new System.Drawing.Size(16, 24);
	        colsLabel.Name = "colsLabel";
	        colsLabel.Text = "C";
	        colsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	        //
	        // colsBox
	        //
	        this.colsBox.Location = new System.Drawing.Point(200, 544);
	        this.colsBox.Size = new System.Drawing.Size(40, 22);
	        this.colsBox.Text = "2";
	        this.colsBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
	        this.colsBox.TextChanged += new System.EventHandler(this.OnColsChanged);
	        //
	        // unitLabel
	        //
	        unitLabel.Location = new System.Drawing.Point(264, 496);
	        unitLabel.Size = new System.Drawing.Size(152, 24);
	        unitLabel.Name = "unitLabel";
	        // The note shares the padding row at x = 264 and applies to the length boxes: border
	        // radius, item size, spacing and padding.
	        unitLabel.Text = "(All lengths in mm)";
	        unitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
	        //
	        // resetButton
	        //
	        resetButton.Location = new System.Drawing.Point(304, 544);
	        resetButton.Size = new System.Drawing.Size(112, 24);
	        resetButton.Name = "resetButton";
	        resetButton.Text = "Reset Values";
	        resetButton.BackColor = System.Drawing.Color.Gainsboro;
	        resetButton.Click += new System.EventHandler(this.OnClickReset);
	        // Every input control lives in scrollPanel, so the form scrolls inside the body panel
	        // when the tab is smaller than the layout.
	        scrollPanel.Controls.Add(alignLabel);
	        scrollPanel.Controls.Add(this.alignCombo);
	        scrollPanel.Controls.Add(clipLabel);
	        scrollPanel.Controls.Add(this.clipCombo);
	        scrollPanel.Controls.Add(penLabel);
	        scrollPanel.Controls.Add(this.penCombo);
	        scrollPanel.Controls.Add(brushLabel);
	        scrollPanel.Controls.Add(this.brushCombo);
	        scrollPanel.Controls.Add(borderStyLabel);
	        scrollPanel.Controls.Add(this.borderCombo);
	        scrollPanel.Controls.Add(borderRadiusLabel);
	        scrollPanel.Controls.Add(this.bordRadBox);
	        scrollPanel.Controls.Add(fontLabel);
	        scrollPanel.Controls.Add(this.fontCombo);
	        scrollPanel.Controls.Add(fsizeLabel);
	        scrollPanel.Controls.Add(this.fsizeBox);
	        scrollPanel.Controls.Add(fontButton);
	        scrollPanel.Controls.Add(textColLabel);
	        scrollPanel.Controls.Add(this.textColCombo);
	        scrollPanel.Controls.Add(textStyLabel);
	        scrollPanel.Controls.Add(this.textStyBox);
	        scrollPanel.Controls.Add(numUnitLabel);
	        scrollPanel.Controls.Add(this.unitCombo);
	        scrollPanel.Controls.Add(numPrefixLabel);
	        scrollPanel.Controls.Add(this.prefixCombo);
	        scrollPanel.Controls.Add(numStyleLabel);
	        scrollPanel.Controls.Add(this.numberCombo);
	        scrollPanel.Controls.Add(digitsLabel);
	        scrollPanel.Controls.Add(this.digitsBox);
	        scrollPanel.Controls.Add(imAlignLabel);
	        scrollPanel.Controls.Add(this.imAlignCombo);
	        scrollPanel.Controls.Add(imScaleLabel);
	        scrollPanel.Controls.Add(this.imScaleBox);
	        scrollPanel.Controls.Add(widthLabel);
	        scrollPanel.Controls.Add(this.widthBox);
	        scrollPanel.Controls.Add(heightLabel);
	        scrollPanel.Controls.Add(this.heightBox);
	        scrollPanel.Controls.Add(spaceLabel);
	        scrollPanel.Controls.Add(leftLabel);
	        scrollPanel.Controls.Add(this.leftBox);
	        scrollPanel.Controls.Add(rightLabel);
	        scrollPanel.Controls.Add(this.rightBox);
	        scrollPanel.Controls.Add(topLabel);
	        scrollPanel.Controls.Add(this.topBox);
	        scrollPanel.Controls.Add(bottomLabel);
	        scrollPanel.Controls.Add(this.bottomBox);
	        scrollPanel.Controls.Add(padLabel);
	        scrollPanel.Controls.Add(padXLabel);
	        scrollPanel.Controls.Add(this.padXBox);
	        scrollPanel.Controls.Add(padYLabel);
	        scrollPanel.Controls.Add(this.padYBox);
	        scrollPanel.Controls.Add(tableSizeLabel);
	        scrollPanel.Controls.Add(rowsLabel);
	        scrollPanel.Controls.Add(this.rowsBox);
	        scrollPanel.Controls.Add(colsLabel);
	        scrollPanel.Controls.Add(this.colsBox);
	        scrollPanel.Controls.Add(unitLabel);
	        scrollPanel.Controls.Add(resetButton);
	        scrollPanel.Location = new System.Drawing.Point(0, 0);
	        scrollPanel.Size = new System.Drawing.Size(446, 202);
	        // AutoScrollMinSize of 400 x 584 covers the lowest row, at y = 544 with a height of
	        // 24, plus some margin. If rows are added below it, this height must grow or they
	        // cannot be scrolled into view.
	        scrollPanel.AutoScrollMinSize = new System.Drawing.Size(400, 584);
	        scrollPanel.AutoScroll = true;
	        scrollPanel.Name = "scrollPanel";
	        scrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
	        bodyPanel.Controls.Add(scrollPanel);

            this.Size = new System.Drawing.Size(440, 256);
            this.Name = "itemPropsTab";
            this.Text = "Defaults";
            // ResumeLayout(false) applies the batched changes without forcing an immediate layout
            // pass.
            this.ResumeLayout(false);
        }

        public PageDesignerProperties Settings
        {
            // A write-only entry point: it stores the given object as the one that all handlers
            // edit, clears the change flag and refreshes the controls from it.
            set
            {
                // _init is raised around UpdateSettings so that the enum and clip combo handlers
                // ignore the selections being written. The text-box handlers do not check _init
                // and still parse what is written.
                _init = true;
                // Handing in a new settings object starts a fresh editing session, so changes
                // recorded against an earlier object are dropped.
                _valueChanged = false;
                _settings = value;
                UpdateSettings();
                _init = false;
            }
        }


        /// <summary>
        /// True once any handler has seen an edit that differs from the stored value. Only the
        /// Settings setter clears it, so editing a value back to its old state leaves it true.
        /// </summary>
        public bool ValueChanged
        {
            get { return _valueChanged; }
        }


        /// <summary>
        /// Recomputes whether the page may be confirmed, and pushes the result to the parent
        /// dialog's OK button. Handlers call it after every edit that can change a box's colour or
        /// _comboEntered.
        /// </summary>
        private void CheckValidity ()
        {
            // An editable combo that was entered but not yet committed blocks OK. Otherwise the
            // boxes are checked in turn, and the first one that is not in the normal WindowText
            // colour makes the page invalid.
            bool valid = !_comboEntered;

            // Validity is read back from ForeColor: ParseNonNegative and the row, column and scale
            // handlers paint a box red on bad input and WindowText on good input, so the colour
            // stores the parse result.
            if ( valid ) valid = bordRadBox.ForeColor == System.Drawing.SystemColors.WindowText;
            if ( valid ) valid = imScaleBox.ForeColor == System.Drawing.SystemColors.WindowText;
            if ( valid ) valid = widthBox.ForeColor == System.Drawing.SystemColors.WindowText;
            if ( valid ) valid = heightBox.ForeColor == System.Drawing.SystemColors.WindowText;
            if ( valid ) valid = leftBox.ForeColor == System.Drawing.SystemColors.WindowText;
            if ( valid ) valid = rightBox.ForeColor == System.Drawing.SystemColors.WindowText;
            if ( valid ) valid = topBox.ForeColor == System.Drawing.SystemColors.WindowText;
            if ( valid ) valid = bottomBox.ForeColor == System.Drawing.SystemColors.WindowText;
            if ( valid ) valid = padXBox.ForeColor == System.Drawing.SystemColors.WindowText;
            if ( valid ) valid = padYBox.ForeColor == System.Drawing.SystemColors.WindowText;
            if ( valid ) valid = rowsBox.ForeColor == System.Drawing.SystemColors.WindowText;
            if ( valid ) valid = colsBox.ForeColor == System.Drawing.SystemColors.WindowText;
            if ( valid ) valid = fsizeBox.ForeColor == System.Drawing.SystemColors.WindowText;

            // The result is only pushed to the parent; nothing here stops the handlers from
            // writing further edits into the settings.
            _parent.EnableOk = valid;
        }

        /// <summary>
        /// Copies every property of _settings into its control. Many of these assignments fire the
        /// controls' change handlers, which parse the text back and may write it into _settings
        /// again.
        /// </summary>
        private void UpdateSettings ()
        {
            System.Drawing.Font font;

            // A null service means the tab has never been shown and the combo has no list yet, so
            // the pen, brush, colour and font parts are skipped. OnVisibleChanged repeats this
            // whole method once the lists exist.
            if ( _pens != null )
            {
                if ( _settings.Pen != null )
                {
                    // The pen is turned back into its registered name, and that name is selected
                    // in the list.
                    penCombo.SelectedItem = _pens.ToName(_settings.Pen);
                }
                else
                {
                    penCombo.Text = "";
                }
            }

            if ( _brushes != null )
            {
                if ( _settings.Brush != null )
                {
                    brushCombo.SelectedItem = _brushes.ToName(_settings.Brush);
                }
                else
                {
                    brushCombo.Text = "";
                }
            }

            if ( _colors != null )
            {
                // Colours are tested through the ColorContainer helper rather than against null,
                // since a colour value stands for "none" with the service's empty colour.
                if ( !Drareno.Drawing.ColorContainer.IsEmpty (_settings.TextColor) )
                {
                    textColCombo.SelectedItem = _colors.ToName(_settings.TextColor);
                }
                else
                {
                    textColCombo.Text = "";
                }
            }

            if ( _fonts != null )
            {
                if ( _settings.TextFont != null )
                {
                    font = _settings.TextFont;
                    // Selecting the name can fire OnFontChanged, which rebuilds the font from
                    // whatever size text fsizeBox still holds; the size written on the next line
                    // fires OnFontSizeChanged, and that later SetFont call reads the new size.
                    fontCombo.SelectedItem = _fonts.ToName(font);
                    // The size box always shows millimetres, from GetFontSize, formatted through
                    // Drareno.Util.Strings.
                    fsizeBox.Text = Drareno.Util.Strings.Format (GetFontSize (font), 1);
                }
                else
                {
                    fontCombo.Text = "";
                    fsizeBox.Text = "";
                }
            }

            // These combos hold enum values, so selecting by value picks the matching list entry.
            // When the Settings setter runs before the first show, the lists behind several of
            // them are still empty.
            alignCombo.SelectedItem = _settings.Align;
            // Maps the boolean onto the fixed item order "False", "True" set up in the
            // constructor.
            clipCombo.SelectedIndex = _settings.Clip ? 1 : 0;
            numberCombo.SelectedItem = _settings.NumberStyle;
            unitCombo.SelectedItem = _settings.Unit;
            prefixCombo.SelectedItem = _settings.Prefix;
            imAlignCombo.SelectedItem = _settings.ImageAlign;
            borderCombo.SelectedItem = _settings.BorderStyle;
            textStyBox.Text = _settings.TextStyle.ToString();
            bordRadBox.Text = _settings.BorderRadius.ToString();
            // The UnusedFractDigits marker is shown as an empty box, which OnDigitsChanged turns
            // back into the same marker.
            digitsBox.Text = _settings.FractDigits == Drareno.Drawing.NumberFormat.UnusedFractDigits ? "" : _settings.FractDigits.ToString();
            // NaN means no image scale is set and is shown as an empty box. Other values are
            // written in invariant form, so the decimal separator is always a dot.
            imScaleBox.Text = float.IsNaN(_settings.ImageScale) ? "" : _settings.ImageScale.ToString (INVARIANT);
            widthBox.Text = _settings.ItemSize.Width.ToString();
            heightBox.Text = _settings.ItemSize.Height.ToString();
            leftBox.Text = _settings.Spacing.Left.ToString();
            rightBox.Text = _settings.Spacing.Right.ToString();
            topBox.Text = _settings.Spacing.Top.ToString();
            bottomBox.Text = _settings.Spacing.Bottom.ToString();
            padXBox.Text = _settings.Padding.X.ToString();
            padYBox.Text = _settings.Padding.Y.ToString();
            // TableSize keeps its row count in Height and its column count in Width.
            rowsBox.Text = _settings.TableSize.Height.ToString();
            colsBox.Text = _settings.TableSize.Width.ToString();
        }

        /// <summary>
        /// Fetches the pen service on first use and rebuilds the pen combo from its current key
        /// list. Clearing the items also drops the current selection, so callers reselect
        /// afterwards.
        /// </summary>
        private void UpdatePens ()
        {
            if ( _pens == null )
            {
                _pens = Drareno.Drawing.PenContainer.Instance;
            }

            // Layout is suspended while the list is cleared and refilled one item at a time.
            penCombo.SuspendLayout();
            penCombo.Items.Clear();

            foreach ( string item in _pens.GetKeyList() )
            {
                penCombo.Items.Add(item);
            }

            penCombo.ResumeLayout(false);
        }

        /// <summary>
        /// Same as UpdatePens, for the brush service and the brush combo.
        /// </summary>
        private void UpdateBrushes ()
        {
            if ( _brushes == null )
            {
                _brushes = Drareno.Drawing.BrushContainer.Instance;
            }

            brushCombo.SuspendLayout();
            brushCombo.Items.Clear();

            foreach ( string item in _brushes.GetKeyList() )
            {
                brushCombo.Items.Add(item);
            }

            brushCombo.ResumeLayout(false);
        }

        /// <summary>
        /// Same as UpdatePens, for the colour service and the text-colour combo.
        /// </summary>
        private void UpdateColors ()
        {
            if ( _colors == null )
            {
                _colors = Drareno.Drawing.ColorContainer.Instance;
            }

            textColCombo.SuspendLayout();
            textColCombo.Items.Clear();

            foreach ( string item in _colors.GetKeyList() )
            {
                textColCombo.Items.Add(item);
            }

            textColCombo.ResumeLayout(false);
        }

        /// <summary>
        /// Same as UpdatePens, for the font service and the font combo. SetFont calls it after each
        /// font change, so every font edit rebuilds this list and leaves the combo without a
        /// selection.
        /// </summary>
        private void UpdateFonts ()
        {
            if ( _fonts == null )
            {
                _fonts = Drareno.Drawing.FontContainer.Instance;
            }

            fontCombo.SuspendLayout();
            fontCombo.Items.Clear();

            foreach ( string item in _fonts.GetKeyList() )
            {
                fontCombo.Items.Add(item);
            }

            fontCombo.ResumeLayout(false);
        }


        /// <summary>
        /// Fills the combos lazily the first time the tab becomes visible. A null _pens is the "not
        /// yet filled" marker, because UpdatePens sets it during this block and nothing clears it
        /// again.
        /// </summary>
        protected override void OnVisibleChanged (System.EventArgs e)
        {
            if ( Visible && _pens == null )
            {
                // The four service lists must exist before UpdateSettings, or their combos would
                // be skipped again.
                UpdateColors();
                UpdatePens();
                UpdateBrushes();
                UpdateFonts();

                // The enum lists are added only here, so they are filled exactly once; a second
                // run would duplicate their entries.
                foreach ( object v in System.Enum.GetValues(typeof(Drareno.Drawing.NumberStyle)) )
                {
                    numberCombo.Items.Add(v);
                }

                foreach ( object v in System.Enum.GetValues(typeof(Drareno.Drawing.BorderStyle)) )
                {
                    borderCombo.Items.Add(v);
                }

                foreach ( object v in System.Enum.GetValues(typeof(Drareno.Drawing.ImageAlign)) )
                {
                    imAlignCombo.Items.Add(v);
                }

                foreach ( object v in System.Enum.GetValues(typeof(Drareno.Drawing.Align)) )
                {
                    alignCombo.Items.Add(v);
                }

                // Runs without _init, so the combo handlers fire while the values are selected.
                // Because the selections come from _settings itself, their equality checks find
                // nothing to record.
                UpdateSettings();
            }

            // The base call still raises VisibleChanged for other listeners.
            base.OnVisibleChanged (e);
        }


        /// <summary>
        /// Restores the defaults of the item properties in the settings object and shows them.
        /// _valueChanged is not set here; differences are recorded by the change handlers that the
        /// refresh fires with _init off.
        /// </summary>
        private void OnClickReset (object sender, System.EventArgs e)
        {
            _settings.ResetItemProperties();
            // Any half-typed combo entry is abandoned, so OK is not blocked by a combo that is
            // about to be overwritten.
            _comboEntered = false;
            UpdateSettings();
        }

        /// <summary>
        /// Opens the text style dialog seeded with the current style, stores the result on OK, and
        /// refreshes the controls so the read-only box shows the new style.
        /// </summary>
        private void OnSelectTextStyle (object sender, System.EventArgs e)
        {
            TextStyleDialog dialog = new TextStyleDialog();
            dialog.TextStyle = _settings.TextStyle;

            if ( System.Windows.Forms.DialogResult.OK == dialog.ShowDialog(this) )
            {
                // The flag is only raised when the returned style differs, so confirming without
                // changes keeps the page unchanged.
                _valueChanged |= ! (_settings.TextStyle == dialog.TextStyle);
                _settings.TextStyle = dialog.TextStyle;
                UpdateSettings();
            }

            // The dialog is disposed on both the OK and the cancel path.
            dialog.Dispose();
        }
        

        /// <summary>
        /// Applies the chosen alignment unless the Settings setter is loading values or the choice
        /// equals the stored one.
        /// </summary>
        private void OnAlignChanged (object sender, System.EventArgs e)
        {
            // Unlike the other enum combos, alignment is read back by parsing the displayed text
            // as an Align name, rather than by casting SelectedItem.
            Drareno.Drawing.Align align = (Drareno.Drawing.Align) System.Enum.Parse (typeof (Drareno.Drawing.Align), alignCombo.Text);
            
            // During _init the selection mirrors _settings, so nothing is written and no change is
            // recorded.
            if ( ! ( _init || ( align == _settings.Align ) ) )
            {
                _valueChanged = true;
                _settings.Align = align;
            }
        }

        private void OnClipChanged (object sender, System.EventArgs e)
        {
            // Index 0 is the "False" item and any other index counts as true, following the
            // constructor's item order.
            bool clip = (clipCombo.SelectedIndex == 0 ? false : true);
            
            if ( ! ( _init || ( clip == _settings.Clip ) ) )
            {
                _valueChanged = true;
                _settings.Clip = clip;
            }
        }

        /// <summary>
        /// Casts the selected item, which is a boxed BorderStyle value added in OnVisibleChanged,
        /// and stores it when it differs.
        /// </summary>
        private void OnBorderStyleChanged (object sender, System.EventArgs e)
        {
            Drareno.Drawing.BorderStyle style = (Drareno.Drawing.BorderStyle) borderCombo.SelectedItem;
            
            if ( ! ( _init || ( style == _settings.BorderStyle ) ) )
            {
                _valueChanged = true;
                _settings.BorderStyle = style;
            }
        }

        /// <summary>
        /// Shared parser for the length and font-size boxes. It returns the parsed value, NaN for
        /// bad input, or 0 for an empty box, and it paints the box so CheckValidity can read the
        /// outcome.
        /// </summary>
        private static float ParseNonNegative (System.Windows.Forms.TextBox box)
        {
            float value;

            // An empty box is valid and means zero: it stays in the normal colour and 0 is
            // returned.
            if ( box.Text.Length >= 1 )
            {
                value = Drareno.Util.Strings.ParseFloat (box.Text);
            
                // A NaN from ParseFloat counts as unparsable. A negative number is also rejected,
                // e.g. "-2" turns the box red and returns NaN, while "2.5" returns 2.5.
                if ( ! float.IsNaN (value) && value >= 0 )
                {
                    box.ForeColor = System.Drawing.SystemColors.WindowText;
                    return value;
                }
                else
                {
                    box.ForeColor = System.Drawing.Color.Red;
                    return float.NaN;
                }
            }
            else
            {
                box.ForeColor = System.Drawing.SystemColors.WindowText;
                return 0;
            }
        }

        /// <summary>
        /// Stores a parsed, non-negative radius. On bad input the stored radius is left unchanged
        /// while the box stays red.
        /// </summary>
        private void OnBorderRadiusChanged (object sender, System.EventArgs e)
        {
            float radius = ParseNonNegative (bordRadBox);

            // The radius is written only when it differs from the stored one. There is no _init
            // check here, so loading values also runs this comparison.
            if ( ! ( float.IsNaN (radius) || ( _settings.BorderRadius == radius ) ) )
            {
                _valueChanged = true;
                _settings.BorderRadius = radius;
            }

            CheckValidity();
        }

        /// <summary>
        /// Stores the chosen number style unless values are being loaded or it equals the stored
        /// one.
        /// </summary>
        private void OnNumberStyleChanged (object sender, System.EventArgs e)
        {
            Drareno.Drawing.NumberStyle style = (Drareno.Drawing.NumberStyle) numberCombo.SelectedItem;
            
            if ( ! ( _init || ( style == _settings.NumberStyle ) ) )
            {
                _valueChanged = true;
                _settings.NumberStyle = style;
            }
        }

        /// <summary>
        /// Parses the decimal-digit count. An empty box maps to the UnusedFractDigits marker, and
        /// text that int.Parse rejects turns the box red and leaves the setting unchanged.
        /// </summary>
        private void OnDigitsChanged (object sender, System.EventArgs e)
        {
            try
            {
                // Starts from the marker so an empty box clears the digit setting rather than
                // failing.
                int digits = Drareno.Drawing.NumberFormat.UnusedFractDigits;

                if ( digitsBox.Text.Length > 0 )
                {
                    // Invariant parsing; "abc", "1.5" or a number too large for int makes
                    // int.Parse throw, which the catch below handles.
                    digits = int.Parse (digitsBox.Text, INVARIANT);
                }
                
                if ( digits != _settings.FractDigits )
                {
                    _valueChanged = true;
                    _settings.FractDigits = digits;
                }

                // If the typed number equals the marker value itself, the box is blanked so the
                // marker always shows as empty, the same way UpdateSettings shows it. Blanking
                // fires this handler again, which maps the empty box back to the same marker.
                if ( digits == Drareno.Drawing.NumberFormat.UnusedFractDigits )
                {
                    digitsBox.Text = "";
                }

                digitsBox.ForeColor = System.Drawing.SystemColors.WindowText;
            }
            catch ( System.Exception )
            {
                // Bad text only colours the box; CheckValidity does not consult digitsBox, so this
                // box alone does not disable OK.
                digitsBox.ForeColor = System.Drawing.Color.Red;
            }

            CheckValidity();
        }

        /// <summary>
        /// Stores the chosen unit unless values are being loaded or it equals the stored one. Only
        /// the four units listed in the constructor can be chosen.
        /// </summary>
        private void OnUnitChanged (object sender, System.EventArgs e)
        {
            Drareno.Drawing.Unit unit = (Drareno.Drawing.Unit) unitCombo.SelectedItem;
            
            if ( ! ( _init || ( unit == _settings.Unit ) ) )
            {
                _valueChanged = true;
                _settings.Unit = unit;
            }
        }

        /// <summary>
        /// Stores the chosen unit prefix under the same _init and equality guard as the other enum
        /// combos.
        /// </summary>
        private void OnPrefixChanged (object sender, System.EventArgs e)
        {
            Drareno.Drawing.UnitPrefix prefix = (Drareno.Drawing.UnitPrefix)prefixCombo.SelectedItem;

            if ( ! ( _init || ( prefix == _settings.Prefix ) ) )
            {
                _valueChanged = true;
                _settings.Prefix = prefix;
            }
        }

        /// <summary>
        /// Stores the chosen image alignment under the same _init and equality guard as the other
        /// enum combos.
        /// </summary>
        private void OnImageAlignChanged (object sender, System.EventArgs e)
        {
            Drareno.Drawing.ImageAlign align = (Drareno.Drawing.ImageAlign) imAlignCombo.SelectedItem;
            
            if ( ! ( _init || ( align == _settings.ImageAlign ) ) )
            {
                _valueChanged = true;
                _settings.ImageAlign = align;
            }
        }

        /// <summary>
        /// Parses the image scale by hand rather than through ParseNonNegative, because here an
        /// empty box means "no scale" (NaN), not zero.
        /// </summary>
        private void OnImageScaleChanged (object sender, System.EventArgs e)
        {
            float scale;

            if ( imScaleBox.TextLength > 0 )
            {
                scale = Drareno.Util.Strings.ParseFloat(imScaleBox.Text);
            
                if ( ! float.IsNaN (scale) && scale >= 0 )
                {
                    // NaN never equals anything, so an unset stored scale is checked explicitly.
                    // E.g. stored NaN and typed "2" records a change; stored 1.0 and typed "1"
                    // records none.
                    _valueChanged |= (float.IsNaN (_settings.ImageScale) || ! (_settings.ImageScale == scale));

                    _settings.ImageScale = scale;
                    imScaleBox.ForeColor = System.Drawing.SystemColors.WindowText;
                }
                else
                {
                    // A rejected scale leaves the stored value unchanged, and the red colour
                    // disables OK through CheckValidity.
                    imScaleBox.ForeColor = System.Drawing.Color.Red;
                }
            }
            else
            {
                // Clearing the box counts as a change only if a scale was set before.
                _valueChanged |= ! float.IsNaN (_settings.ImageScale);
                
                _settings.ImageScale = float.NaN;
                imScaleBox.ForeColor = System.Drawing.SystemColors.WindowText;
            }

            CheckValidity();
        }

        /// <summary>
        /// Stores the item width from its box. An empty box stores 0; bad input stores nothing and
        /// leaves the box red.
        /// </summary>
        private void OnWidthChanged (object sender, System.EventArgs e)
        {
            float width = ParseNonNegative (widthBox);
            
            if ( ! float.IsNaN (width) )
            {
                // The flag is ORed so that an earlier change is never cleared by a later equal
                // value.
                _valueChanged |= ! ( _settings.ItemSize.Width == width );
                _settings.ItemSize.Width = width;
            }

            CheckValidity();
        }

        /// <summary>
        /// Same as OnWidthChanged, for the item height.
        /// </summary>
        private void OnHeightChanged (object sender, System.EventArgs e)
        {
            float height = ParseNonNegative (heightBox);
            
            if ( ! float.IsNaN (height) )
            {
                _valueChanged |= ! ( _settings.ItemSize.Height == height );
                _settings.ItemSize.Height = height;
            }

            CheckValidity();
        }
        
        /// <summary>
        /// Stores the left spacing from its box; an empty box stores 0, bad input stores nothing.
        /// </summary>
        private void OnLeftSpacingChanged (object sender, System.EventArgs e)
        {
            float left = ParseNonNegative (leftBox);
            
            if ( ! float.IsNaN (left) )
            {
                _valueChanged |= ! ( _settings.Spacing.Left == left );
                _settings.Spacing.Left = left;
            }

            CheckValidity();
        }

        /// <summary>
        /// Same as OnLeftSpacingChanged, for the right spacing.
        /// </summary>
        private void OnRightSpacingChanged (object sender, System.EventArgs e)
        {
            float right = ParseNonNegative (rightBox);
            
            if ( ! float.IsNaN (right) )
            {
                _valueChanged |= ! ( _settings.Spacing.Right == right );
                _settings.Spacing.Right = right;
            }

            CheckValidity();
        }

        /// <summary>
        /// Same as OnLeftSpacingChanged, for the top spacing.
        /// </summary>
        private void OnTopSpacingChanged (object sender, System.EventArgs e)
        {
            float top = ParseNonNegative (topBox);
            
            if ( ! float.IsNaN (top) )
            {
                _valueChanged |= ! ( _settings.Spacing.Top == top );
                _settings.Spacing.Top = top;
            }

            CheckValidity();
        }

        /// <summary>
        /// Same as OnLeftSpacingChanged, for the bottom spacing.
        /// </summary>
        private void OnBottomSpacingChanged (object sender, System.EventArgs e)
        {
            float bottom = ParseNonNegative (bottomBox);
            
            if ( ! float.IsNaN (bottom) )
            {
                _valueChanged |= ! ( _settings.Spacing.Bottom == bottom );
                _settings.Spacing.Bottom = bottom;
            }

            CheckValidity();
        }

        /// <summary>
        /// Stores the horizontal padding from its box; an empty box stores 0, bad input stores
        /// nothing.
        /// </summary>
        private void OnPadXChanged (object sender, System.EventArgs e)
        {
            float x = ParseNonNegative (padXBox);
            
            if ( ! float.IsNaN (x) )
            {
                _valueChanged |= ! ( _settings.Padding.X == x );
                _settings.Padding.X = x;
            }

            CheckValidity();
        }
        
        /// <summary>
        /// Same as OnPadXChanged, for the vertical padding.
        /// </summary>
        private void OnPadYChanged (object sender, System.EventArgs e)
        {
            float y = ParseNonNegative (padYBox);
            
            if ( ! float.IsNaN (y) )
            {
                _valueChanged |= ! ( _settings.Padding.Y == y );
                _settings.Padding.Y = y;
            }

            CheckValidity();
        }

        /// <summary>
        /// Stores the row count, which must be a whole number of at least 1. An empty box makes
        /// int.Parse throw, so unlike the length boxes, emptiness is an error here.
        /// </summary>
        private void OnRowsChanged (object sender, System.EventArgs e)
        {
            try
            {
                int rows = int.Parse (rowsBox.Text, INVARIANT);

                // Zero and negative counts parse but are refused: e.g. "0" turns the box red and
                // keeps the old row count.
                if ( rows >= 1 )
                {
                    _valueChanged |= (rows != _settings.TableSize.Height);
                    _settings.TableSize.Height = rows;
                    rowsBox.ForeColor = System.Drawing.SystemColors.WindowText;
                }
                else
                {
                    rowsBox.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch ( System.Exception )
            {
                // Any parse failure, whether format or overflow, colours the box red and leaves
                // the stored row count unchanged.
                rowsBox.ForeColor = System.Drawing.Color.Red;
            }

            CheckValidity();
        }

        /// <summary>
        /// Same as OnRowsChanged, for the column count, stored in TableSize.Width.
        /// </summary>
        private void OnColsChanged (object sender, System.EventArgs e)
        {
            try
            {
                int cols = int.Parse (colsBox.Text, INVARIANT);

                if ( cols >= 1 )
                {
                    _valueChanged |= (cols != _settings.TableSize.Width);
                    _settings.TableSize.Width = cols;
                    colsBox.ForeColor = System.Drawing.SystemColors.WindowText;
                }
                else
                {
                    colsBox.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch ( System.Exception )
            {
                colsBox.ForeColor = System.Drawing.Color.Red;
            }

            CheckValidity();
        }

        /// <summary>
        /// Shared Enter handler of the four editable combos. It marks that a name may be half
        /// typed, and CheckValidity then disables OK until a change or validation handler clears
        /// the mark.
        /// </summary>
        private void OnEnterCombo (object sender, System.EventArgs e)
        {
            _comboEntered = true;
            CheckValidity();
        }

        /// <summary>
        /// Commits a pen picked from the list. _changed is set while the code reselects an item
        /// after rebuilding the list, and this handler then does nothing.
        /// </summary>
        private void OnPenChanged (object sender, System.EventArgs e)
        {
            if ( ! _changed )
            {
                // Looks the pen up by the displayed name through the pen service; the result,
                // including a null one, is stored as-is.
                System.Drawing.Pen pen = _pens.Get (penCombo.Text);

                // Pens are compared as object references, so any different instance returned by
                // the service counts as a change.
                _valueChanged |= (_settings.Pen != pen);
                _settings.Pen = pen;
                _comboEntered = false;
                CheckValidity();
            }
        }

        /// <summary>
        /// Commits a typed pen name when the combo loses focus. An empty name clears the pen; an
        /// unknown name cancels validation, so focus stays in the combo and OK stays disabled.
        /// </summary>
        private void OnValidatePen (object sender, System.ComponentModel.CancelEventArgs e)
        {
            string text = penCombo.Text;
            System.Drawing.Pen pen;

            // An empty combo is a valid choice meaning "no pen", so the entry counts as committed.
            if ( text.Length < 1 )
            {
                _valueChanged |= (_settings.Pen != null);
                _settings.Pen = null;
                _comboEntered = false;
            }
            else
            {
                // The lookup result is stored before it is checked, so an unknown name leaves the
                // pen null in the settings even though validation is cancelled.
                pen = _pens.Get (text);
                _valueChanged |= (_settings.Pen != pen);
                _settings.Pen = pen;

                if ( _settings.Pen != null )
                {
                    // The list is rebuilt from the service's current keys, which also clears the
                    // selection; the typed name is then selected with _changed set, so
                    // OnPenChanged does not look the pen up a second time.
                    UpdatePens();
                    _changed = true;
                    penCombo.SelectedItem = text;
                    _changed = false;
                    _comboEntered = false;
                }
                else
                {
                    // Cancelling keeps focus in the combo; _comboEntered stays true, so
                    // CheckValidity keeps OK disabled.
                    e.Cancel = true;
                }
            }

            CheckValidity();
        }

        /// <summary>
        /// Same as OnPenChanged, for brushes.
        /// </summary>
        private void OnBrushChanged (object sender, System.EventArgs e)
        {
            if ( ! _changed )
            {
                System.Drawing.Brush brush = _brushes.Get (brushCombo.Text);
                
                _valueChanged |= (_settings.Brush != brush);
                _settings.Brush = brush;
                _comboEntered = false;
                CheckValidity();
            }
        }

        /// <summary>
        /// Same as OnValidatePen, for brush names.
        /// </summary>
        private void OnValidateBrush (object sender, System.ComponentModel.CancelEventArgs e)
        {
            string text = brushCombo.Text;
            System.Drawing.Brush brush;

            if ( text.Length < 1 )
            {
                _valueChanged |= (_settings.Brush != null);
                _settings.Brush = null;
                _comboEntered = false;
            }
            else
            {
                brush = _brushes.Get (text);

                _valueChanged |= (_settings.Brush != brush);
                _settings.Brush = brush;
            
                if ( _settings.Brush != null )
                {
                    UpdateBrushes();
                    _changed = true;
                    brushCombo.SelectedItem = text;
                    _changed = false;
                    _comboEntered = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }

            CheckValidity();
        }

        
        /// <summary>
        /// Builds the text font from a font name and the size box, stores it, and records whether
        /// it differs from the old font. An empty or unknown name stores a null font. Every call
        /// ends by rebuilding the font list, so callers must reselect the name afterwards.
        /// </summary>
        private void SetFont (string text)
        {
            // An empty name is not passed to the service; it yields no font info, and so a null
            // font.
            Drareno.Drawing.FontInfo fontInfo = text.Length > 0 ? _fonts.FromName (text) : null;
            System.Drawing.Font font = null;
            float fontSize;

            if ( fontInfo != null )
            {
                // _changed is raised while the size box may be written below, so OnFontSizeChanged
                // does not call back into SetFont.
                _changed = true;

                // The fallback size is in millimetres and equals 10 points converted the way
                // GetFontSize does: 10 × 25.4 / 72 ≈ 3.528. It is used only when the size box is
                // empty, and is then written into the box.
                fontSize = 3.5277777f;
                
                if ( fsizeBox.Text.Length > 0 ) 
                {
                    // The size text is parsed as millimetres and passed unchanged to ToFont.
                    fontSize = Drareno.Util.Strings.ParseFloat (fsizeBox.Text);
                }
                else 
                {
                    fsizeBox.Text = Drareno.Util.Strings.Format((double)fontSize, 1);
                }

                font = fontInfo.ToFont (fontSize);
                _changed = false;
            }

            if ( _settings.TextFont != null )
            {
                // Fonts are compared with Equals here, so a new but equal font object does not
                // count as a change.
                _valueChanged |= ! _settings.TextFont.Equals (font);
            }
            else
            {
                _valueChanged |= (font != null);
            }
            
            _settings.TextFont = font;
            // The name's font info is written back to the font service under the same name, and
            // the combo list is then rebuilt from the service's keys.
            _fonts.Set (text, _fonts.FromName (text));
            UpdateFonts();
        }

        /// <summary>
        /// Commits a font name picked from the list, unless _changed shows that the code is
        /// reselecting the name itself.
        /// </summary>
        private void OnFontChanged (object sender, System.EventArgs e)
        {
            if ( ! _changed )
            {
                string fname = fontCombo.Text;
                
                SetFont (fname);
                
                // SetFont rebuilt the list and cleared the selection, so the name is selected
                // again with _changed set, which keeps this handler from running twice.
                _changed = true;
                fontCombo.SelectedItem = fname;
                _changed = false;
                _comboEntered = false;
                CheckValidity();
            }
        }

        /// <summary>
        /// Commits a typed font name when the combo loses focus. The font is built first; an empty
        /// name is accepted as "no font", a known name is reselected, and an unknown name cancels
        /// validation.
        /// </summary>
        private void OnValidateFont (object sender, System.ComponentModel.CancelEventArgs e)
        {
            string fname = fontCombo.Text;

            // SetFont runs before the checks, so an unknown name has already stored a null font by
            // the time validation is cancelled.
            SetFont (fname);

            if ( fname.Length < 1 )
            {
                _comboEntered = false;
            }
            else if ( _settings.TextFont != null )
            {
                _changed = true;
                fontCombo.SelectedItem = fname;
                _changed = false;
                _comboEntered = false;
            }
            else
            {
                // A name the service does not know leaves a null font, so focus is held in the
                // combo and OK stays disabled.
                e.Cancel = true;
            }

            CheckValidity();
        }

        /// <summary>
        /// Validates the font size and, unless SetFont is the one writing the box, rebuilds the
        /// font at the new size under the current name.
        /// </summary>
        private void OnFontSizeChanged (object sender, System.EventArgs e)
        {
            float value = ParseNonNegative (fsizeBox);
            float current;

            if ( ! float.IsNaN (value) )
            {
                // With no font set, a positive size counts as a change; 0, which is also what an
                // empty box yields, does not.
                if ( _settings.TextFont == null )
                {
                    _valueChanged |= value > 0;
                }
                else
                {
                    current = GetFontSize (_settings.TextFont);
                    // The stored size is converted to millimetres and compared with a tolerance
                    // through AbsGreaterEps, so float noise from the point-to-millimetre
                    // conversion does not count as an edit.
                    _valueChanged |= Drareno.Util.Math.AbsGreaterEps (current - value);
                }

                if ( ! _changed )
                {
                    // SetFont re-reads fsizeBox and compares the fonts again, so the change flag
                    // may also be raised there.
                    SetFont (fontCombo.Text);
                }
            }

            CheckValidity();
        }

        /// <summary>
        /// Opens the system font dialog with the current font, and on OK stores the chosen font in
        /// millimetres and shows its name and size.
        /// </summary>
        private void OnClickFont (object sender, System.EventArgs e)
        {
            System.Windows.Forms.FontDialog dialog = new System.Windows.Forms.FontDialog();
            string fname;

            if ( _settings.TextFont != null )
            {
                // A millimetre copy is handed to the dialog, so the dialog cannot alter the stored
                // font object.
                dialog.Font = CopyFont (_settings.TextFont);
            }

            if ( System.Windows.Forms.DialogResult.OK == dialog.ShowDialog() )
            {
                _settings.TextFont = CopyFont (dialog.Font);
                // The flag is raised on OK without comparing, so confirming the same font also
                // counts as a change.
                _valueChanged = true;
                // Refreshing first writes the new size into fsizeBox, which SetFont then reads
                // when it rebuilds the font by name.
                UpdateSettings();
                
                // The name under which the font service lists the chosen font is what selects the
                // combo entry and drives SetFont.
                fname = _fonts.ToName (dialog.Font);
                SetFont (fname);
                
                // SetFont rebuilt the list, so the name is reselected with _changed set, which
                // keeps OnFontChanged from running SetFont again.
                _changed = true;
                fontCombo.SelectedItem = fname;
                _changed = false;
                _comboEntered = false;
            }

            dialog.Dispose();
        }

        /// <summary>
        /// Same as OnValidatePen, for text colours. An empty name stores the service's empty
        /// colour, and an unknown name, which the service returns as an empty colour, cancels
        /// validation.
        /// </summary>
        private void OnValidateColor (object sender, System.ComponentModel.CancelEventArgs e)
        {
            string text = textColCombo.Text;
            System.Drawing.Color color;

            if ( text.Length < 1 )
            {
                // Colours are compared through ColorContainer.IsEmpty and ColorContainer.Equals
                // rather than with ==, matching how the empty colour is tested elsewhere.
                _valueChanged |= ! Drareno.Drawing.ColorContainer.IsEmpty (_settings.TextColor);
                _settings.TextColor = _colors.Empty;
                _comboEntered = false;
            }
            else
            {
                color = _colors.Get (text);

                _valueChanged |= ! Drareno.Drawing.ColorContainer.Equals (_settings.TextColor, color);
                _settings.TextColor = color;
            
                if ( ! Drareno.Drawing.ColorContainer.IsEmpty (_settings.TextColor) )
                {
                    UpdateColors();
                    _changed = true;
                    textColCombo.SelectedItem = text;
                    _changed = false;
                    _comboEntered = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }

            CheckValidity();
        }

        /// <summary>
        /// Same as OnPenChanged, for text colours picked from the list.
        /// </summary>
        private void OnColorChanged (object sender, System.EventArgs e)
        {
            if ( ! _changed )
            {
                System.Drawing.Color color = _colors.Get (textColCombo.Text);
                
                _valueChanged |= ! Drareno.Drawing.ColorContainer.Equals (_settings.TextColor, color);
                _settings.TextColor = color;
                _comboEntered = false;
                CheckValidity();
            }
        }

        /// <summary>
        /// Invariant culture for parsing digit, row and column counts and for writing the image
        /// scale, so the text does not depend on the user's regional settings.
        /// </summary>
        private static System.Globalization.CultureInfo INVARIANT = System.Globalization.CultureInfo.InvariantCulture;

        #region GetFontSize(Font)

        /// <summary>
        /// Returns a font's size in millimetres. Sizes in millimetres pass through; any other unit
        /// is converted as if it were points, e.g. 12 × 25.4 / 72 ≈ 4.233. A null font gives 0.
        /// </summary>
        private static float GetFontSize (System.Drawing.Font f)
        {
            if ( f != null )
            {
                if ( f.Unit == System.Drawing.GraphicsUnit.Millimeter )
                {
                    return f.Size;
                }
                else
                {
                    // One point is 1/72 inch and one inch is 25.4 mm, hence the factor.
                    return ( f.Size * 25.4f / 72.0f );
                }
            }
            else
            {
                return 0;
            }
        }

        #endregion GetFontSize(Font)

        #region CopyFont(Font)

        /// <summary>
        /// Makes a new font with the same family and style whose size is in millimetres, e.g. a 12
        /// pt font becomes a 4.233 mm one. A null font gives null.
        /// </summary>
        private static System.Drawing.Font CopyFont (System.Drawing.Font f)
        {
            if ( f != null )
            {
                return new System.Drawing.Font (f.FontFamily, GetFontSize (f), f.Style, System.Drawing.GraphicsUnit.Millimeter );
            }
            else
            {
                return null;
            }
        }

        #endregion CopyFont(Font)

        /// <summary>
        /// The dialog that owns this tab, used only to switch its OK button.
        /// </summary>
        private Drareno.Controls.ISettingsDialog _parent;
        /// <summary>
        /// Shared drawing services, fetched from their Instance singletons on first show. They stay
        /// null until then, and UpdateSettings skips their combos while they are null.
        /// </summary>
        private Drareno.Services.Drawing.IPenService _pens;
        private Drareno.Services.Drawing.IBrushService _brushes;
        private Drareno.Services.Drawing.IColorService _colors;
        private Drareno.Services.Drawing.IFontService _fonts;
        /// <summary>
        /// The properties object every handler writes into; it is replaced by the Settings setter.
        /// </summary>
        private PageDesignerProperties _settings;
        /// <summary>
        /// True only while the Settings setter loads values; the enum and clip combo handlers then
        /// ignore selection changes.
        /// </summary>
        private bool _init;
        /// <summary>
        /// True while the code itself selects a combo item or writes the size box; the pen, brush,
        /// colour, font and size handlers then skip their own processing.
        /// </summary>
        private bool _changed;
        /// <summary>
        /// True from entering an editable combo until its value is committed; while true,
        /// CheckValidity keeps OK disabled.
        /// </summary>
        private bool _comboEntered;
        /// <summary>
        /// Sticky flag behind ValueChanged; handlers only ever set it, and only the Settings setter
        /// clears it.
        /// </summary>
        private bool _valueChanged;
        /// <summary>
        /// The combos and boxes that handlers read after construction; the labels and buttons are
        /// not kept.
        /// </summary>
        private System.Windows.Forms.ComboBox fontCombo;
        private System.Windows.Forms.ComboBox textColCombo;
        private System.Windows.Forms.ComboBox penCombo;
        private System.Windows.Forms.ComboBox brushCombo;
        private System.Windows.Forms.ComboBox alignCombo;
        private System.Windows.Forms.ComboBox clipCombo;
        private System.Windows.Forms.ComboBox borderCombo;
        private System.Windows.Forms.ComboBox imAlignCombo;
        private System.Windows.Forms.ComboBox numberCombo;
        private System.Windows.Forms.ComboBox unitCombo;
        private System.Windows.Forms.ComboBox prefixCombo;
        private System.Windows.Forms.TextBox fsizeBox;
        private System.Windows.Forms.TextBox bordRadBox;
        private System.Windows.Forms.TextBox digitsBox;
        private System.Windows.Forms.TextBox imScaleBox;
        private System.Windows.Forms.TextBox textStyBox;
        private System.Windows.Forms.TextBox widthBox;
        private System.Windows.Forms.TextBox heightBox;
        private System.Windows.Forms.TextBox leftBox;
        private System.Windows.Forms.TextBox rightBox;
        private System.Windows.Forms.TextBox topBox;
        private System.Windows.Forms.TextBox bottomBox;
        private System.Windows.Forms.TextBox padXBox;
        private System.Windows.Forms.TextBox padYBox;
        private System.Windows.Forms.TextBox colsBox;
        private System.Windows.Forms.TextBox rowsBox;
    }

}
