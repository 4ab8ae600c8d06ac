/*
 * A modal dialog that collects face and root cone parameters: distances, a clearance, a
 * teeth-number choice, a tooth height and a move-origin flag. Each input box keeps a bool in its
 * Tag that says whether it holds text. Every change handler ends in ValidateAll, which enables OK
 * only when the required boxes and the currently relevant optional boxes are non-empty. Ticking
 * the move-origin box also writes that flag into faceRootCone, so the caller must assign
 * faceRootCone before the box can change.
 */
namespace RalraNor.Gear
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Resources;
  using System.Windows.Forms;

  using RalraNor.Gear.SpiralBevelGear.Lib;

  /// <summary>
  /// 输入创成平面齿顶和齿根锥参数的对话框
  /// </summary>
  public class FormFaceRootConeParams : Form
  {
    /// <summary>
    /// 取消按钮
    /// </summary>
    private Button btnFRCancle;

    /// <summary>
    /// 确定按钮
    /// </summary>
    private Button btnFROK;

    /// <summary>
    /// 分隔线
    /// </summary>
    private Label label3;

    public Label labelFRDist;

    public Label labelFRZDist;

    public Label labelFRTeethNum;

    public Label labelFRClearDist;

    public ComboBox comboFaceRoot;

    public Label labelFaceRoot;

    public Label labelToothHeight;

    public CheckBox checkIfMoveOrigin;

    /// <summary>
    /// Holds four items loaded from resources; ValidateAll never reads it, so it has no effect on
    /// whether OK is enabled.
    /// </summary>
    public ComboBox cboFaceRootTeethNumber;

    /// <summary>
    /// TextFRZDist and textToothHeight use InputType Real, while TextFRDist and TextFRClearDist use
    /// UnsignedReal.
    /// </summary>
    public TalroTor.InputTextBox TextFRClearDist;

    public TalroTor.InputTextBox TextFRDist;

    public TalroTor.InputTextBox TextFRZDist;

    public TalroTor.InputTextBox textToothHeight;

    /// <summary>
    /// 平面齿根锥对象
    /// </summary>
    public FaceRootCone faceRootCone;

    /// <summary>
    /// Dispose releases this container only when it is not null.
    /// </summary>
    private IContainer components;

    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      // When disposing is false, the call comes from finalization, so managed components are left
      // alone.
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// 初始化界面控件
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(FormFaceRootConeParams));
      this.labelFRDist = new Label();
      this.labelFRZDist = new Label();
      this.labelFRTeethNum = new Label();
      this.btnFRCancle = new Button();
      this.btnFROK = new Button();
      this.labelFRClearDist = new Label();
      this.comboFaceRoot = new ComboBox();
      this.labelFaceRoot = new Label();
      this.labelToothHeight = new Label();
      this.checkIfMoveOrigin = new CheckBox();
      this.label3 = new Label();
      this.cboFaceRootTeethNumber = new ComboBox();
      this.TextFRZDist = new TalroTor.InputTextBox();
      this.TextFRDist = new TalroTor.InputTextBox();
      this.TextFRClearDist = new TalroTor.InputTextBox();
      this.textToothHeight = new TalroTor.InputTextBox();
      this.SuspendLayout();

      //// labelFRDist
      resources.ApplyResources(this.labelFRDist, "labelFRDist");
      this.labelFRDist.Name = "labelFRDist";

      //// labelFRZDist
      resources.ApplyResources(this.labelFRZDist, "labelFRZDist");
      this.labelFRZDist.Name = "labelFRZDist";

      //// labelFRTeethNum
      resources.ApplyResources(this.labelFRTeethNum, "labelFRTeethNum");
      this.labelFRTeethNum.Name = "labelFRTeethNum";

      //// btnFRCancle
      resources.ApplyResources(this.btnFRCancle, "btnFRCancle");
      this.btnFRCancle.DialogResult = DialogResult.Cancel;
      this.btnFRCancle.Name = "btnFRCancle";

      //// btnFROK
      resources.ApplyResources(this.btnFROK, "btnFROK");
      this.btnFROK.DialogResult = DialogResult.OK;
      this.btnFROK.Name = "btnFROK";

      //// labelFRClearDist
      resources.ApplyResources(this.labelFRClearDist, "labelFRClearDist");
      this.labelFRClearDist.Name = "labelFRClearDist";

      //// comboFaceRoot
      resources.ApplyResources(this.comboFaceRoot, "comboFaceRoot");
      this.comboFaceRoot.DropDownStyle = ComboBoxStyle.DropDownList;
      this.comboFaceRoot.Items.AddRange(new object[]
      {
        resources.GetString("comboFaceRoot.Items"),
        resources.GetString("comboFaceRoot.Items1")
      });
      this.comboFaceRoot.Name = "comboFaceRoot";
      this.comboFaceRoot.SelectedIndexChanged += new EventHandler(this.comboFaceRoot_SelectedIndexChanged);

      //// labelFaceRoot
      resources.ApplyResources(this.labelFaceRoot, "labelFaceRoot");
      this.labelFaceRoot.Name = "labelFaceRoot";

      //// labelToothHeight
      resources.ApplyResources(this.labelToothHeight, "labelToothHeight");
      this.labelToothHeight.Name = "labelToothHeight";

      //// checkIfMoveOrigin
      resources.ApplyResources(this.checkIfMoveOrigin, "checkIfMoveOrigin");
      this.checkIfMoveOrigin.Name = "checkIfMoveOrigin";
      this.checkIfMoveOrigin.CheckedChanged += new EventHandler(this.checkIfMoveOrigin_CheckedChanged);

      //// label3
      resources.ApplyResources(this.label3, "label3");
      this.label3.BorderStyle = BorderStyle.Fixed3D;
      this.label3.Name = "label3";

      //// cboFaceRootTeethNumber
      resources.ApplyResources(this.cboFaceRootTeethNumber, "cboFaceRootTeethNumber");
      this.cboFaceRootTeethNumber.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cboFaceRootTeethNumber.FormattingEnabled = true;
      this.cboFaceRootTeethNumber.Items.AddRange(new object[]
      {
        resources.GetString("cboFaceRootTeethNumber.Items"),
        resources.GetString("cboFaceRootTeethNumber.Items1"),
        resources.GetString("cboFaceRootTeethNumber.Items2"),
        resources.GetString("cboFaceRootTeethNumber.Items3")
      });
      this.cboFaceRootTeethNumber.Name = "cboFaceRootTeethNumber";

      //// TextFRZDist
      resources.ApplyResources(this.TextFRZDist, "TextFRZDist");
      this.TextFRZDist.InputType = TalroTor.InputTypeEnum.Real;
      this.TextFRZDist.Name = "TextFRZDist";
      this.TextFRZDist.Tag = true;
      this.TextFRZDist.TextChanged += new EventHandler(this.textAlignText_TextChanged);

      //// TextFRDist
      resources.ApplyResources(this.TextFRDist, "TextFRDist");
      this.TextFRDist.InputType = TalroTor.InputTypeEnum.UnsignedReal;
      this.TextFRDist.Name = "TextFRDist";
      this.TextFRDist.Tag = true;
      this.TextFRDist.TextChanged += new EventHandler(this.textAlignText_TextChanged);

      //// TextFRClearDist
      resources.ApplyResources(this.TextFRClearDist, "TextFRClearDist");
      this.TextFRClearDist.InputType = TalroTor.InputTypeEnum.UnsignedReal;
      this.TextFRClearDist.Name = "TextFRClearDist";
      this.TextFRClearDist.Tag = true;
      this.TextFRClearDist.TextChanged += new EventHandler(this.textAlignText_TextChanged);

      //// textToothHeight
      resources.ApplyResources(this.textToothHeight, "textToothHeight");
      this.textToothHeight.InputType = TalroTor.InputTypeEnum.Real;
      this.textToothHeight.Name = "textToothHeight";
      this.textToothHeight.Tag = true;
      this.textToothHeight.TextChanged += new EventHandler(this.textAlignText_TextChanged);

      //// FormFaceRootConeParams
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.cboFaceRootTeethNumber);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.checkIfMoveOrigin);
      this.Controls.Add(this.textToothHeight);
      this.Controls.Add(this.labelToothHeight);
      this.Controls.Add(this.labelFaceRoot);
      this.Controls.Add(this.comboFaceRoot);
      this.Controls.Add(this.btnFROK);
      this.Controls.Add(this.btnFRCancle);
      this.Controls.Add(this.TextFRZDist);
      this.Controls.Add(this.TextFRClearDist);
      this.Controls.Add(this.TextFRDist);
      this.Controls.Add(this.labelFRDist);
      this.Controls.Add(this.labelFRZDist);
      this.Controls.Add(this.labelFRClearDist);
      this.Controls.Add(this.labelFRTeethNum);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormFaceRootConeParams";
      this.ShowInTaskbar = false;
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #region 非自动生成代码
    /// <summary>
    /// 构造函数
    /// </summary>
    public FormFaceRootConeParams()
    {
      // The constructor leaves faceRootCone null.
      this.InitializeComponent();
    }

    /// <summary>
    /// 齿面改变，重绘界面
    /// </summary>
    /// <param name="sender">UI object</param>
    /// <param name="e">触发函数的事件对象</param>
    private void comboFaceRoot_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Any other index, such as -1 for no selection, leaves the visibility as it was.
      switch (this.comboFaceRoot.SelectedIndex)
      {
        // Index 0 hides the tooth height box, and ValidateAll then stops requiring it.
        case 0:
          this.labelToothHeight.Visible = false;
          this.textToothHeight.Visible = false;
          break;
        case 1:
          this.labelToothHeight.Visible = true;
          this.textToothHeight.Visible = true;
          break;
      }

      this.ValidateAll();
    }

    /// <summary>
    /// 齿顶线是否移动
    /// </summary>
    /// <param name="sender">UI element</param>
    /// <param name="e">触发函数的事件</param>
    private void checkIfMoveOrigin_CheckedChanged(object sender, EventArgs e)
    {
      // faceRootCone must be assigned before this fires, because the model is written below.
      this.TextFRDist.Visible = this.checkIfMoveOrigin.Checked;
      this.labelFRDist.Visible = this.checkIfMoveOrigin.Checked;

      //// data modal
      this.faceRootCone.Ismoveorigin = this.checkIfMoveOrigin.Checked;
      this.ValidateAll();
    }

    /// <summary>
    /// 数据UI文本变化处理
    /// </summary>
    /// <param name="sender">UI element</param>
    /// <param name="e">触发函数的事件</param>
    private void textAlignText_TextChanged(object sender, EventArgs e)
    {
      // Shared by all four InputTextBox fields, so the cast assumes InputTextBox derives from TextBox.
      TextBox textbox = (TextBox)sender;
      // For example, deleting all text in TextFRClearDist turns the box yellow and sets its Tag to
      // false, and ValidateAll then disables OK.
      if (textbox.Text.Length == 0)
      {
        //// 表示此数据无效
        textbox.BackColor = Color.Yellow;
        // Tag carries the field's validity as a bool that ValidateAll reads back.
        // InitializeComponent starts every Tag at true, so an empty field counts as valid until
        // its text first changes.
        textbox.Tag = false;
      }
      else
      {
        //// 数据有效
        textbox.BackColor = Color.White;
        textbox.Tag = true;
      }

      this.btnFROK.Enabled = true;
      // ValidateAll recomputes the enabled state from the Tag values, so the final state of OK
      // comes from it.
      this.ValidateAll();
    }

    /// <summary>
    /// 设置OK按钮的有效/无效状态
    /// </summary>
    private void ValidateAll()
    {
      //// 必填文本框都有效时，OK按钮才有效
      this.btnFROK.Enabled = (bool)this.TextFRZDist.Tag && (bool)this.TextFRClearDist.Tag;

      //// 可选文本框
      if (this.checkIfMoveOrigin.Checked)
      {
        // A hidden optional field is not checked, so an empty one never blocks OK.
        this.btnFROK.Enabled &= (bool)this.TextFRDist.Tag;
      }

      // For example, with index 1 selected and textToothHeight emptied, its Tag is false and OK
      // stays disabled even when the other boxes are filled.
      if (this.comboFaceRoot.SelectedIndex == 1)
      {
        // Tooth height is only required while the second face/root option is selected.
        this.btnFROK.Enabled &= (bool)this.textToothHeight.Tag;
      }
    }
    #endregion
  }
}
