/*
 * A settings-dialog tab for choosing a paper format and orientation, entering page size and
 * margins in millimetres, and setting a scale factor with either a track bar or a percentage text
 * box. The PaperInfo and ScaleFactor properties load values into the controls and read them back.
 * Their setters raise the _changeFormat or _changeScale guard flag so that the change events fired
 * by their own writes are ignored. User edits go through UpdateMargins, which colours bad fields
 * red and sets the parent dialog's EnableOk. UpdateScale keeps the track bar and text box in step,
 * and its mode argument names the control the change came from.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Drareno.Drawing;
using Drareno.Util;

namespace Drareno.Controls.Tab
{
  /// <summary>
  /// Page format tab for a settings dialog.
  /// </summary>
	public class PageFormatTab : TabPage
	{
    /// <summary>
    /// Initializes the page format tab.
    /// </summary>
    /// <param name="parent">Owning settings dialog</param>
    public PageFormatTab(ISettingsDialog parent)
		{
      // The parent is needed from the end of this constructor on, because the ScaleFactor
      // assignment below reaches UpdateMargins, which writes _parent.EnableOk.
      _parent = parent;
      _scale = Scaling.ScreenScale;
      GroupBox paperBox = new GroupBox();
      Label formatLabel = new Label();
      formatCombo = new FlatComboBox();
      orientCombo = new FlatComboBox();
      Label sizeLabel = new Label();
      Label widthLabel = new Label();
      widthBox = new FlatTextBox();
      Label heightLabel = new Label();
      heightBox = new FlatTextBox();
      Label marginLabel = new Label();
      Label leftLabel = new Label();
      leftBox = new FlatTextBox();
      Label rightLabel = new Label();
      rightBox = new FlatTextBox();
      Label topLabel = new Label();
      topBox = new FlatTextBox();
      Label bottomLabel = new Label();
      bottomBox = new FlatTextBox();
      Panel panel = new Panel();
      GroupBox sfBox = new GroupBox();
      Label sfLabel = new Label();
      scaleTrack = new TrackBar();
      scaleBox = new FlatTextBox();
      Label pcentLabel = new Label();
      ((System.ComponentModel.ISupportInitialize)(this.scaleTrack)).BeginInit();
      panel.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel
      // 
      panel.Controls.Add(paperBox);
      panel.Controls.Add(sfBox);
      // The panel is anchored only to Top, so it keeps a centred horizontal position as the tab is
      // resized, whatever its starting X.
      panel.Location = new System.Drawing.Point(-120, 0);
      panel.Size = new System.Drawing.Size(440, 249);
      panel.Anchor = AnchorStyles.Top;
      panel.Name = "panel";
      // 
      // paperBox
      // 
      paperBox.Controls.Add(formatLabel);
      paperBox.Controls.Add(formatCombo);
      paperBox.Controls.Add(orientCombo);
      paperBox.Controls.Add(sizeLabel);
      paperBox.Controls.Add(widthLabel);
      paperBox.Controls.Add(widthBox);
      paperBox.Controls.Add(heightLabel);
      paperBox.Controls.Add(heightBox);
      paperBox.Controls.Add(marginLabel);
      paperBox.Controls.Add(leftLabel);
      paperBox.Controls.Add(leftBox);
      paperBox.Controls.Add(rightLabel);
      paperBox.Controls.Add(rightBox);
      paperBox.Controls.Add(topLabel);
      paperBox.Controls.Add(topBox);
      paperBox.Controls.Add(bottomLabel);
      paperBox.Controls.Add(bottomBox);
      // paperBox fills whatever space is left by the bottom-docked sfBox.
      paperBox.Dock = System.Windows.Forms.DockStyle.Fill;
      paperBox.Location = new System.Drawing.Point(0, 104);
      paperBox.Size = new System.Drawing.Size(514, 145);
      paperBox.TabStop = false;
      paperBox.Name = "pGroup";
      // 
      // formatLabel
      // 
      formatLabel.Location = new System.Drawing.Point(16, 24);
      formatLabel.Size = new System.Drawing.Size(112, 24);
      formatLabel.Name = "formatLabel";
      formatLabel.Text = "Paper Format:";
      formatLabel.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // formatCombo
      // 
      formatCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      formatCombo.Location = new System.Drawing.Point(144, 24);
      formatCombo.Size = new System.Drawing.Size(120, 24);
      // Names are added in enum value order, and the getter and setter cast SelectedIndex straight
      // to PaperFormat. That only holds while the enum values run 0, 1, 2 and so on without gaps.
      foreach (string format in Enum.GetNames(typeof(PaperFormat)))
        formatCombo.Items.Add(format);
      // The handler is attached only after this default is set, so this selection does not run
      // UpdateSize. The size fields are filled later, when the PaperInfo setter runs at the end of
      // the constructor.
      formatCombo.SelectedItem = PaperFormat.A4.ToString();
      formatCombo.SelectedIndexChanged += new EventHandler(OnFormatChanged);
      // 
      // orientCombo
      // 
      orientCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      orientCombo.Location = new System.Drawing.Point(304, 24);
      orientCombo.Size = new System.Drawing.Size(120, 24);
      // Portrait must be added first and Landscape second, because the index is cast to
      // PageOrientation.
      orientCombo.Items.Add(PageOrientation.Portrait.ToString());
      orientCombo.Items.Add(PageOrientation.Landscape.ToString());
      orientCombo.SelectedIndex = 0;
      orientCombo.SelectedIndexChanged += new EventHandler(OnOrientationChanged);
      // 
      // sizeLabel
      // 
      sizeLabel.Location = new System.Drawing.Point(16, 64);
      sizeLabel.Size = new System.Drawing.Size(128, 24);
      sizeLabel.Name = "sizeLabel";
      sizeLabel.Text = "Paper Size (mm):";
      sizeLabel.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // widthLabel
      // 
      widthLabel.Location = new System.Drawing.Point(144, 64);
      widthLabel.Size = new System.Drawing.Size(56, 24);
      widthLabel.Name = "widthLabel";
      widthLabel.Text = "Width:";
      widthLabel.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // widthBox
      // 
      widthBox.Location = new System.Drawing.Point(200, 64);
      widthBox.Size = new System.Drawing.Size(64, 22);
      widthBox.Text = "";
      widthBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      widthBox.TextChanged += new EventHandler(OnTextChanged);
      // 
      // heightLabel
      // 
      heightLabel.Location = new System.Drawing.Point(304, 64);
      heightLabel.Size = new System.Drawing.Size(56, 24);
      heightLabel.Name = "heightLabel";
      heightLabel.Text = "Height:";
      heightLabel.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // heightBox
      // 
      heightBox.Location = new System.Drawing.Point(360, 64);
      heightBox.Size = new System.Drawing.Size(64, 22);
      heightBox.Text = "";
      heightBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      heightBox.TextChanged += new EventHandler(OnTextChanged);
      // 
      // marginLabel
      // 
      marginLabel.Location = new System.Drawing.Point(16, 104);
      marginLabel.Size = new System.Drawing.Size(128, 24);
      marginLabel.Name = "marginLabel";
      marginLabel.Text = "Margins (mm):";
      marginLabel.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // leftLabel
      // 
      leftLabel.Location = new System.Drawing.Point(120, 104);
      leftLabel.Size = new System.Drawing.Size(16, 24);
      leftLabel.Name = "leftLabel";
      leftLabel.Text = "L";
      leftLabel.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // leftBox
      // 
      leftBox.Location = new System.Drawing.Point(144, 104);
      leftBox.Size = new System.Drawing.Size(40, 22);
      leftBox.Text = "";
      leftBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      leftBox.TextChanged += new EventHandler(OnTextChanged);
      // 
      // rightLabel
      // 
      rightLabel.Location = new System.Drawing.Point(200, 104);
      rightLabel.Size = new System.Drawing.Size(16, 24);
      rightLabel.Name = "rightLabel";
      rightLabel.Text = "R";
      rightLabel.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // rightBox
      // 
      rightBox.Location = new System.Drawing.Point(224, 104);
      rightBox.Size = new System.Drawing.Size(40, 22);
      rightBox.Text = "";
      rightBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      rightBox.TextChanged += new EventHandler(OnTextChanged);
      // 
      // topLabel
      // 
      topLabel.Location = new System.Drawing.Point(280, 104);
      topLabel.Size = new System.Drawing.Size(16, 24);
      topLabel.Name = "topLabel";
      topLabel.Text = "T";
      topLabel.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // topBox
      // 
      topBox.Location = new System.Drawing.Point(304, 104);
      topBox.Size = new System.Drawing.Size(40, 22);
      topBox.Text = "";
      topBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      topBox.TextChanged += new EventHandler(OnTextChanged);
      // 
      // bottomLabel
      // 
      bottomLabel.Location = new System.Drawing.Point(360, 104);
      bottomLabel.Size = new System.Drawing.Size(16, 24);
      bottomLabel.Name = "bottomLabel";
      bottomLabel.Text = "B";
      bottomLabel.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // bottomBox
      // 
      bottomBox.Location = new System.Drawing.Point(384, 104);
      bottomBox.Size = new System.Drawing.Size(40, 22);
      bottomBox.Text = "";
      bottomBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      bottomBox.TextChanged += new EventHandler(OnTextChanged);
      // 
      // sfBox
      // 
      sfBox.Controls.Add(sfLabel);
      sfBox.Controls.Add(scaleTrack);
      sfBox.Controls.Add(scaleBox);
      sfBox.Controls.Add(pcentLabel);
      sfBox.Dock = System.Windows.Forms.DockStyle.Bottom;
      sfBox.Location = new System.Drawing.Point(0, 0);
      sfBox.Size = new System.Drawing.Size(514, 104);
      sfBox.TabStop = false;
      sfBox.Name = "sGroup";
      // 
      // sfLabel
      // 
      sfLabel.Location = new System.Drawing.Point(16, 16);
      sfLabel.Size = new System.Drawing.Size(128, 24);
      sfLabel.Name = "scaleLabel";
      sfLabel.Text = "Scale Factor:";
      sfLabel.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // scaleTrack
      // 
      scaleTrack.AutoSize = false;
      scaleTrack.LargeChange = 4;
      // The track uses 25 steps per factor of the square root of 2, so 50 steps double the scale.
      // The range of -150 to 150 therefore covers scales from 0.125 to 8. A tick every 25 steps
      // marks each factor of the square root of 2.
      scaleTrack.Minimum = -150;
      scaleTrack.Maximum = 150;
      scaleTrack.Location = new System.Drawing.Point(16, 48);
      scaleTrack.Size = new System.Drawing.Size(408, 40);
      scaleTrack.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
      scaleTrack.TickFrequency = 25;
      scaleTrack.ValueChanged += new EventHandler(OnScaleChanged);
      // 
      // scaleBox
      // 
      scaleBox.Location = new System.Drawing.Point(144, 16);
      scaleBox.Size = new System.Drawing.Size(64, 24);
      scaleBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      scaleBox.TextChanged += new EventHandler(OnScaleTextChanged);
      // 
      // pcentLabel
      // 
      pcentLabel.Location = new System.Drawing.Point(208, 16);
      pcentLabel.Size = new System.Drawing.Size(24, 24);
      pcentLabel.Text = "%";
      pcentLabel.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // PageFormatTab
      // 
      this.Controls.Add(panel);
      this.DockPadding.All = 4;
      this.Location = new System.Drawing.Point(4, 25);
      this.Name = "scalePage";
      this.Text = "Page Size";
      ((System.ComponentModel.ISupportInitialize)(this.scaleTrack)).EndInit();
      panel.ResumeLayout(false);
      this.ResumeLayout(false);
      // The PaperInfo setter fills the size and margin fields from a default PaperInfo. The
      // ScaleFactor setter then fills the scale box and positions the track.
      PaperInfo=new PaperInfo();
      ScaleFactor=1.0;
    }
    /// <summary>
    /// Cleans up tab contents.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // _parent doubles as a once-only flag: the first call detaches the handlers and clears the
      // fields, and later calls skip straight to the base.
      if (_parent!=null)
      {
        _parent=null;
        // Removing with a new delegate works because delegates compare equal by target and method.
        formatCombo.SelectedIndexChanged-=new EventHandler(OnFormatChanged);
        formatCombo=null;
        orientCombo.SelectedIndexChanged-=new EventHandler(OnOrientationChanged);
        orientCombo=null;
        leftBox.TextChanged-=new EventHandler(OnTextChanged);
        leftBox=null;
        rightBox.TextChanged-=new EventHandler(OnTextChanged);
        rightBox=null;
        topBox.TextChanged-=new EventHandler(OnTextChanged);
        topBox=null;
        bottomBox.TextChanged-=new EventHandler(OnTextChanged);
        bottomBox=null;
        widthBox.TextChanged-=new EventHandler(OnTextChanged);
        widthBox=null;
        heightBox.TextChanged-=new EventHandler(OnTextChanged);
        heightBox=null;
        scaleTrack.ValueChanged-=new EventHandler(OnScaleChanged);
        scaleTrack=null;
        scaleBox.TextChanged-=new EventHandler(OnScaleTextChanged);
        scaleBox=null;
      }
      base.Dispose(disposing);
    }
    /// <summary>
    /// Paper info format, orientation and margins.
    /// </summary>
    public PaperInfo PaperInfo
    {
      get
      {
        PaperInfo info=new PaperInfo();
        // Both casts depend on the combo item order set up in the constructor.
        info.PaperFormat=(PaperFormat)formatCombo.SelectedIndex;
        info.Orientation=(PageOrientation)orientCombo.SelectedIndex;
        // Width and height are read from the text boxes only for a user-defined format. Otherwise
        // they keep whatever new PaperInfo() gives them.
        if (info.PaperFormat==PaperFormat.Userdef)
        {
          info.Width=Strings.ParseFloat(widthBox.Text);
          info.Height=Strings.ParseFloat(heightBox.Text);
        }
        // Margins are parsed without the range check that ParseText applies.
        info.LeftMargin=Strings.ParseFloat(leftBox.Text);
        info.RightMargin=Strings.ParseFloat(rightBox.Text);
        info.TopMargin=Strings.ParseFloat(topBox.Text);
        info.BottomMargin=Strings.ParseFloat(bottomBox.Text);
        return info;
      }
      set
      {
        // The flag makes OnFormatChanged, OnOrientationChanged and OnTextChanged ignore the writes
        // below. UpdateSize then runs once, after both combos hold their final values, so the size
        // fields match the new format and orientation together. Margins are not revalidated here,
        // and EnableOk is left as it was.
        _changeFormat=true;
        formatCombo.SelectedIndex=(int)value.PaperFormat;
        orientCombo.SelectedIndex=(int)value.Orientation;
        UpdateSize();
        leftBox.Text=Strings.Format(value.LeftMargin);
        rightBox.Text=Strings.Format(value.RightMargin);
        topBox.Text=Strings.Format(value.TopMargin);
        bottomBox.Text=Strings.Format(value.BottomMargin);
        _changeFormat=false;
      }
    }
    /// <summary>
    /// Scale factor. 
    /// </summary>
    public double ScaleFactor
    {
      get { return this._scale; }
      set
      {
        _changeScale=true;
        // The value is first mapped into the allowed scale range. UpdateScale(0) then rewrites
        // both the text box and the track.
        _scale=Scaling.MapToScaleRange(value);
        UpdateScale(0);
        _changeScale=false;
      }
    }
    // Update size fields when paper size changes.
    private void UpdateSize()
    {
      PaperFormat format=(PaperFormat)formatCombo.SelectedIndex;
      PageOrientation orient=(PageOrientation)orientCombo.SelectedIndex;
      bool userdef=(format==PaperFormat.Userdef);
      // Size fields are editable only for the user-defined format. Predefined formats take their
      // dimensions from PaperInfo(format, orient).
      widthBox.ReadOnly=heightBox.ReadOnly=!userdef;
      // For a user-defined format the existing width and height text is left as it is.
      if (!userdef)
      {
        PaperInfo pinfo=new PaperInfo(format,orient);
        widthBox.Text=Strings.Format(pinfo.Width);
        heightBox.Text=Strings.Format(pinfo.Height);
      }
    }
    // Update margin field contents.
    private void UpdateMargins()
    {
      // Each field is ANDed into flag. A failed parse returns -1, which clears flag. Every box is
      // parsed even after one fails, so each bad box gets coloured. For example, "abc" in the left
      // margin box turns that box red and disables OK.
      bool flag=true;
      float temp=0;
      // Enabled, not ReadOnly, gates these checks, so read-only size boxes are still validated.
      if (widthBox.Enabled)
      {
        temp=ParseText(widthBox);
        flag&=(temp>=0);
      }
      if (heightBox.Enabled)
      {
        temp=ParseText(heightBox);
        flag&=(temp>=0);
      }
      temp=ParseText(leftBox);
      flag&=(temp>=0);
      temp=ParseText(rightBox);
      flag&=(temp>=0);
      temp=ParseText(topBox);
      flag&=(temp>=0);
      temp=ParseText(bottomBox);
      flag&=(temp>=0);
      _parent.EnableOk=flag;
    }
    // Check text content of margin fields.
    private float ParseText(TextBox box)
    {
      // Zero is accepted. NaN and negative values return the -1 sentinel that UpdateMargins tests
      // for.
      float value=Strings.ParseFloat(box.Text);
      if (!float.IsNaN(value) && value>=0)
      {
        box.ForeColor=SystemColors.WindowText;
        return value;
      }
      else
      {
        box.ForeColor=Color.Red;
        return -1;
      }
    }
    // Handle text change events for margin fields.
    private void OnTextChanged(object sender, EventArgs e)
    {
      // Skipped while a property setter or a format handler is writing the fields.
      if (!_changeFormat)
        UpdateMargins();
    }
    // Handle paper format change events.
    private void OnFormatChanged(object sender, EventArgs e)
    {
      if (!_changeFormat)
      {
        // The flag keeps the width and height writes in UpdateSize from running UpdateMargins.
        _changeFormat=true;
        UpdateSize();
        _changeFormat=false;
      }
    }
    // Handle paper orientation change events.
    private void OnOrientationChanged(object sender, EventArgs e)
    {
      if (!_changeFormat)
      {
        _changeFormat=true;
        UpdateSize();
        _changeFormat=false;
      }
    }
    // Update scaling fields.
    private void UpdateScale(int mode)
    {
      // The flag stops the writes to scaleBox and scaleTrack below from re-entering
      // OnScaleTextChanged and OnScaleChanged. Mode 0 writes both controls. Mode 1 comes from the
      // text box and leaves its text alone. Mode 2 comes from the track and leaves the track
      // alone.
      _changeScale=true;
      // A scale write through here reenables OK only if the size and margin fields are valid too.
      UpdateMargins();
      // Clears the red colour left by an earlier invalid entry.
      scaleBox.ForeColor=Color.Black;
      if (mode!=1)
      {
        // Shown as a percentage: _scale 1.5 is written as 150.
        scaleBox.Text=Strings.Format(_scale*100);
        // The whole text is selected, so typing replaces the old value.
        scaleBox.SelectionStart=0;
        scaleBox.SelectionLength=scaleBox.Text.Length;
      }
      if (mode!=2)
      {
        // This is the inverse of OnScaleChanged. Track position = 25 × log base √2 of the scale.
        // For _scale 0.5 this gives log(0.5)/log(1.414) = -2, times 25, which is -50.
        // TrackBar.Value throws outside -150..150, so _scale must stay within about 0.125 to 8.
        int value=(int)System.Math.Round(25*System.Math.Log(_scale)/System.Math.Log(SQRT_2));
        scaleTrack.Value=value;
      }
      _changeScale=false;
    }
    // Handle change events for scale track.
    private void OnScaleChanged(object sender, EventArgs e)
    {
      if (!_changeScale)
      {
        // A track value of 25 gives √2 to the power 1, about 1.414. A value of 50 gives 2.0.
        _scale=System.Math.Pow(SQRT_2,scaleTrack.Value/25.0);
        UpdateScale(2);
      }
    }
    // Handle text change events for scale text box.
    private void OnScaleTextChanged(object sender, EventArgs e)
    {
      // Empty text is ignored, so clearing the box to type a new value neither flags an error nor
      // changes the OK state.
      if (!_changeScale && scaleBox.Text.Length>0)
      {
        // Converts the percentage to a fraction: "80" gives 0.8.
        float value=Strings.ParseFloat(scaleBox.Text)/100;
        if (!float.IsNaN(value) && Scaling.InScaleRange(value))
        {
          _scale=value;
          UpdateScale(1);
        }
        else
        {
          // _scale keeps its last valid value, so ScaleFactor still returns it while the box is
          // red.
          _parent.EnableOk=false;
          scaleBox.ForeColor=Color.Red;
        }
      }
    }
    private ComboBox formatCombo;
    private ComboBox orientCombo;
    private TextBox leftBox;
    private TextBox rightBox;
    private TextBox topBox;
    private TextBox bottomBox;
    private TextBox widthBox;
    private TextBox heightBox;
    private TrackBar scaleTrack;
    private TextBox scaleBox;
    /// <summary>
    /// Scale as a fraction, where 1.0 is shown as 100 %.
    /// </summary>
    private double _scale;
    /// <summary>
    /// Set while paper fields are written from code, so the format, orientation and text handlers
    /// do nothing.
    /// </summary>
    private bool _changeFormat;
    /// <summary>
    /// Set while scale controls are written from code, so OnScaleChanged and OnScaleTextChanged do
    /// nothing.
    /// </summary>
    private bool _changeScale;
    private ISettingsDialog _parent;
    
    /// <summary>
    /// Base of the logarithmic track mapping: one factor of √2 per 25 track steps.
    /// </summary>
    private static readonly double SQRT_2=System.Math.Sqrt(2);
  }
}
