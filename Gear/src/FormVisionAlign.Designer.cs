namespace RalraNor.Gear
{
    partial class FormVisionAlign
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormVisionAlign));
            this.splitContainerAlignGear = new System.Windows.Forms.SplitContainer();
            this.chkMeasureNow = new System.Windows.Forms.CheckBox();
            this.chkGenerate = new System.Windows.Forms.CheckBox();
            this.grpColor = new System.Windows.Forms.GroupBox();
            this.cboTargetColor = new System.Windows.Forms.ComboBox();
            this.cboNominalColor = new System.Windows.Forms.ComboBox();
            this.lblNominalColor = new System.Windows.Forms.Label();
            this.lblHitTargetColor = new System.Windows.Forms.Label();
            this.grpFeatDefDCC = new System.Windows.Forms.GroupBox();
            this.lblDCCFeatON = new System.Windows.Forms.Label();
            this.chkDCCFeatON = new System.Windows.Forms.CheckBox();
            this.numCirclePointsNum = new System.Windows.Forms.NumericUpDown();
            this.txtCircleEndAngle = new RalraNor.TalroTor.InputTextBox();
            this.txtCircleStartAngle = new RalraNor.TalroTor.InputTextBox();
            this.lblPointsNum = new System.Windows.Forms.Label();
            this.lblStartAngle = new System.Windows.Forms.Label();
            this.lblEndAngle = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.grpMagnification = new System.Windows.Forms.GroupBox();
            this.txtOpticalMagnification = new RalraNor.TalroTor.InputTextBox();
            this.lblMagnification = new System.Windows.Forms.Label();
            this.grpIllumination = new System.Windows.Forms.GroupBox();
            this.trackBarTopLightIntensity = new System.Windows.Forms.TrackBar();
            this.trackBarBottomLightIntensity = new System.Windows.Forms.TrackBar();
            this.trackBarRingLightIntensity = new System.Windows.Forms.TrackBar();
            this.txtRingLightIntensity = new RalraNor.TalroTor.InputTextBox();
            this.txtBottomLightIntensity = new RalraNor.TalroTor.InputTextBox();
            this.txtTopLightIntensity = new RalraNor.TalroTor.InputTextBox();
            this.lblRingLightIntensity = new System.Windows.Forms.Label();
            this.lblBottomLightIntensity = new System.Windows.Forms.Label();
            this.lblTopLightIntensity = new System.Windows.Forms.Label();
            this.chkRingLight = new System.Windows.Forms.CheckBox();
            this.chkBottomLight = new System.Windows.Forms.CheckBox();
            this.chkTopLight = new System.Windows.Forms.CheckBox();
            this.grpAlignment = new System.Windows.Forms.GroupBox();
            this.lblAlignFile = new System.Windows.Forms.Label();
            this.btnAlignBrowse = new System.Windows.Forms.Button();
            this.txtAlignmentFile = new System.Windows.Forms.TextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.grpProbe = new System.Windows.Forms.GroupBox();
            this.btnProbeBrowse = new System.Windows.Forms.Button();
            this.txtProbeFile = new System.Windows.Forms.TextBox();
            this.lblProbeFile = new System.Windows.Forms.Label();
            this.grpPartProgram = new System.Windows.Forms.GroupBox();
            this.btnPartProgBrowse = new System.Windows.Forms.Button();
            this.txtPartProgramName = new System.Windows.Forms.TextBox();
            this.lblPartProgram = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAlignGear)).BeginInit();
            this.splitContainerAlignGear.Panel1.SuspendLayout();
            this.splitContainerAlignGear.Panel2.SuspendLayout();
            this.splitContainerAlignGear.SuspendLayout();
            this.grpColor.SuspendLayout();
            this.grpFeatDefDCC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCirclePointsNum)).BeginInit();
            this.grpMagnification.SuspendLayout();
            this.grpIllumination.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTopLightIntensity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBottomLightIntensity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRingLightIntensity)).BeginInit();
            this.grpAlignment.SuspendLayout();
            this.grpProbe.SuspendLayout();
            this.grpPartProgram.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerAlignGear
            // 
            resources.ApplyResources(this.splitContainerAlignGear, "splitContainerAlignGear");
            this.splitContainerAlignGear.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerAlignGear.Name = "splitContainerAlignGear";
            // 
            // splitContainerAlignGear.Panel1
            // 
            resources.ApplyResources(this.splitContainerAlignGear.Panel1, "splitContainerAlignGear.Panel1");
            this.splitContainerAlignGear.Panel1.Controls.Add(this.chkMeasureNow);
            this.splitContainerAlignGear.Panel1.Controls.Add(this.chkGenerate);
            this.splitContainerAlignGear.Panel1.Controls.Add(this.grpColor);
            this.splitContainerAlignGear.Panel1.Controls.Add(this.grpFeatDefDCC);
            this.splitContainerAlignGear.Panel1.Controls.Add(this.grpMagnification);
            this.splitContainerAlignGear.Panel1.Controls.Add(this.grpIllumination);
            this.splitContainerAlignGear.Panel1.Controls.Add(this.grpAlignment);
            this.splitContainerAlignGear.Panel1.Controls.Add(this.lblTitle);
            this.splitContainerAlignGear.Panel1.Controls.Add(this.grpProbe);
            this.splitContainerAlignGear.Panel1.Controls.Add(this.grpPartProgram);
            // 
            // splitContainerAlignGear.Panel2
            // 
            resources.ApplyResources(this.splitContainerAlignGear.Panel2, "splitContainerAlignGear.Panel2");
            this.splitContainerAlignGear.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainerAlignGear.Panel2.Controls.Add(this.label10);
            // 
            // chkMeasureNow
            // 
            resources.ApplyResources(this.chkMeasureNow, "chkMeasureNow");
            this.chkMeasureNow.Name = "chkMeasureNow";
            this.chkMeasureNow.CheckedChanged += new System.EventHandler(this.chkMeasureNow_CheckedChanged);
            // 
            // chkGenerate
            // 
            resources.ApplyResources(this.chkGenerate, "chkGenerate");
            this.chkGenerate.Name = "chkGenerate";
            this.chkGenerate.UseVisualStyleBackColor = true;
            this.chkGenerate.CheckedChanged += new System.EventHandler(this.chkGenerate_CheckedChanged);
            // 
            // grpColor
            // 
            resources.ApplyResources(this.grpColor, "grpColor");
            this.grpColor.Controls.Add(this.cboTargetColor);
            this.grpColor.Controls.Add(this.cboNominalColor);
            this.grpColor.Controls.Add(this.lblNominalColor);
            this.grpColor.Controls.Add(this.lblHitTargetColor);
            this.grpColor.Name = "grpColor";
            this.grpColor.TabStop = false;
            // 
            // cboTargetColor
            // 
            resources.ApplyResources(this.cboTargetColor, "cboTargetColor");
            this.cboTargetColor.BackColor = System.Drawing.SystemColors.Window;
            this.cboTargetColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboTargetColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTargetColor.FormattingEnabled = true;
            this.cboTargetColor.Items.AddRange(new object[] {
            resources.GetString("cboTargetColor.Items"),
            resources.GetString("cboTargetColor.Items1"),
            resources.GetString("cboTargetColor.Items2"),
            resources.GetString("cboTargetColor.Items3"),
            resources.GetString("cboTargetColor.Items4"),
            resources.GetString("cboTargetColor.Items5"),
            resources.GetString("cboTargetColor.Items6"),
            resources.GetString("cboTargetColor.Items7"),
            resources.GetString("cboTargetColor.Items8"),
            resources.GetString("cboTargetColor.Items9")});
            this.cboTargetColor.Name = "cboTargetColor";
            this.cboTargetColor.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboColor_DrawItem);
            this.cboTargetColor.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.cboColor_MeasureItem);
            this.cboTargetColor.SelectedIndexChanged += new System.EventHandler(this.cboColor_SelectedIndexChanged);
            // 
            // cboNominalColor
            // 
            resources.ApplyResources(this.cboNominalColor, "cboNominalColor");
            this.cboNominalColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboNominalColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNominalColor.FormattingEnabled = true;
            this.cboNominalColor.Items.AddRange(new object[] {
            resources.GetString("cboNominalColor.Items"),
            resources.GetString("cboNominalColor.Items1"),
            resources.GetString("cboNominalColor.Items2"),
            resources.GetString("cboNominalColor.Items3"),
            resources.GetString("cboNominalColor.Items4"),
            resources.GetString("cboNominalColor.Items5"),
            resources.GetString("cboNominalColor.Items6"),
            resources.GetString("cboNominalColor.Items7"),
            resources.GetString("cboNominalColor.Items8"),
            resources.GetString("cboNominalColor.Items9")});
            this.cboNominalColor.Name = "cboNominalColor";
            this.cboNominalColor.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboColor_DrawItem);
            this.cboNominalColor.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.cboColor_MeasureItem);
            this.cboNominalColor.SelectedIndexChanged += new System.EventHandler(this.cboColor_SelectedIndexChanged);
            // 
            // lblNominalColor
            // 
            resources.ApplyResources(this.lblNominalColor, "lblNominalColor");
            this.lblNominalColor.Name = "lblNominalColor";
            // 
            // lblHitTargetColor
            // 
            resources.ApplyResources(this.lblHitTargetColor, "lblHitTargetColor");
            this.lblHitTargetColor.Name = "lblHitTargetColor";
            // 
            // grpFeatDefDCC
            // 
            resources.ApplyResources(this.grpFeatDefDCC, "grpFeatDefDCC");
            this.grpFeatDefDCC.Controls.Add(this.lblDCCFeatON);
            this.grpFeatDefDCC.Controls.Add(this.chkDCCFeatON);
            this.grpFeatDefDCC.Controls.Add(this.numCirclePointsNum);
            this.grpFeatDefDCC.Controls.Add(this.txtCircleEndAngle);
            this.grpFeatDefDCC.Controls.Add(this.txtCircleStartAngle);
            this.grpFeatDefDCC.Controls.Add(this.lblPointsNum);
            this.grpFeatDefDCC.Controls.Add(this.lblStartAngle);
            this.grpFeatDefDCC.Controls.Add(this.lblEndAngle);
            this.grpFeatDefDCC.Controls.Add(this.label4);
            this.grpFeatDefDCC.Name = "grpFeatDefDCC";
            this.grpFeatDefDCC.TabStop = false;
            // 
            // lblDCCFeatON
            // 
            resources.ApplyResources(this.lblDCCFeatON, "lblDCCFeatON");
            this.lblDCCFeatON.Name = "lblDCCFeatON";
            // 
            // chkDCCFeatON
            // 
            resources.ApplyResources(this.chkDCCFeatON, "chkDCCFeatON");
            this.chkDCCFeatON.Checked = true;
            this.chkDCCFeatON.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDCCFeatON.Name = "chkDCCFeatON";
            this.chkDCCFeatON.UseVisualStyleBackColor = true;
            this.chkDCCFeatON.CheckedChanged += new System.EventHandler(this.chkDCCFeatON_CheckedChanged);
            // 
            // numCirclePointsNum
            // 
            resources.ApplyResources(this.numCirclePointsNum, "numCirclePointsNum");
            this.numCirclePointsNum.Name = "numCirclePointsNum";
            this.numCirclePointsNum.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numCirclePointsNum.ValueChanged += new System.EventHandler(this.numCirclePointsNum_ValueChanged);
            // 
            // txtCircleEndAngle
            // 
            resources.ApplyResources(this.txtCircleEndAngle, "txtCircleEndAngle");
            this.txtCircleEndAngle.InputType = RalraNor.TalroTor.InputTypeEnum.Real;
            this.txtCircleEndAngle.Name = "txtCircleEndAngle";
            this.txtCircleEndAngle.Tag = true;
            this.txtCircleEndAngle.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // txtCircleStartAngle
            // 
            resources.ApplyResources(this.txtCircleStartAngle, "txtCircleStartAngle");
            this.txtCircleStartAngle.InputType = RalraNor.TalroTor.InputTypeEnum.Real;
            this.txtCircleStartAngle.Name = "txtCircleStartAngle";
            this.txtCircleStartAngle.Tag = true;
            this.txtCircleStartAngle.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblPointsNum
            // 
            resources.ApplyResources(this.lblPointsNum, "lblPointsNum");
            this.lblPointsNum.Name = "lblPointsNum";
            // 
            // lblStartAngle
            // 
            resources.ApplyResources(this.lblStartAngle, "lblStartAngle");
            this.lblStartAngle.Name = "lblStartAngle";
            // 
            // lblEndAngle
            // 
            resources.ApplyResources(this.lblEndAngle, "lblEndAngle");
            this.lblEndAngle.Name = "lblEndAngle";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // grpMagnification
            // 
            resources.ApplyResources(this.grpMagnification, "grpMagnification");
            this.grpMagnification.Controls.Add(this.txtOpticalMagnification);
            this.grpMagnification.Controls.Add(this.lblMagnification);
            this.grpMagnification.Name = "grpMagnification";
            this.grpMagnification.TabStop = false;
            // 
            // txtOpticalMagnification
            // 
            resources.ApplyResources(this.txtOpticalMagnification, "txtOpticalMagnification");
            this.txtOpticalMagnification.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtOpticalMagnification.Name = "txtOpticalMagnification";
            this.txtOpticalMagnification.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblMagnification
            // 
            resources.ApplyResources(this.lblMagnification, "lblMagnification");
            this.lblMagnification.Name = "lblMagnification";
            // 
            // grpIllumination
            // 
            resources.ApplyResources(this.grpIllumination, "grpIllumination");
            this.grpIllumination.Controls.Add(this.trackBarTopLightIntensity);
            this.grpIllumination.Controls.Add(this.trackBarBottomLightIntensity);
            this.grpIllumination.Controls.Add(this.trackBarRingLightIntensity);
            this.grpIllumination.Controls.Add(this.txtRingLightIntensity);
            this.grpIllumination.Controls.Add(this.txtBottomLightIntensity);
            this.grpIllumination.Controls.Add(this.txtTopLightIntensity);
            this.grpIllumination.Controls.Add(this.lblRingLightIntensity);
            this.grpIllumination.Controls.Add(this.lblBottomLightIntensity);
            this.grpIllumination.Controls.Add(this.lblTopLightIntensity);
            this.grpIllumination.Controls.Add(this.chkRingLight);
            this.grpIllumination.Controls.Add(this.chkBottomLight);
            this.grpIllumination.Controls.Add(this.chkTopLight);
            this.grpIllumination.Name = "grpIllumination";
            this.grpIllumination.TabStop = false;
            // 
            // trackBarTopLightIntensity
            // 
            resources.ApplyResources(this.trackBarTopLightIntensity, "trackBarTopLightIntensity");
            this.trackBarTopLightIntensity.Maximum = 100;
            this.trackBarTopLightIntensity.Name = "trackBarTopLightIntensity";
            this.trackBarTopLightIntensity.TickFrequency = 5;
            this.trackBarTopLightIntensity.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarTopLightIntensity.Scroll += new System.EventHandler(this.trackBarTopLightIntensity_Scroll);
            // 
            // trackBarBottomLightIntensity
            // 
            resources.ApplyResources(this.trackBarBottomLightIntensity, "trackBarBottomLightIntensity");
            this.trackBarBottomLightIntensity.Maximum = 100;
            this.trackBarBottomLightIntensity.Name = "trackBarBottomLightIntensity";
            this.trackBarBottomLightIntensity.TickFrequency = 5;
            this.trackBarBottomLightIntensity.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarBottomLightIntensity.Scroll += new System.EventHandler(this.trackBarBottomLightIntensity_Scroll);
            // 
            // trackBarRingLightIntensity
            // 
            resources.ApplyResources(this.trackBarRingLightIntensity, "trackBarRingLightIntensity");
            this.trackBarRingLightIntensity.Maximum = 100;
            this.trackBarRingLightIntensity.Name = "trackBarRingLightIntensity";
            this.trackBarRingLightIntensity.TickFrequency = 5;
            this.trackBarRingLightIntensity.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarRingLightIntensity.Scroll += new System.EventHandler(this.trackBarRingLightIntensity_Scroll);
            // 
            // txtRingLightIntensity
            // 
            resources.ApplyResources(this.txtRingLightIntensity, "txtRingLightIntensity");
            this.txtRingLightIntensity.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtRingLightIntensity.Name = "txtRingLightIntensity";
            this.txtRingLightIntensity.TextChanged += new System.EventHandler(this.txtRingLightIntensity_TextChanged);
            // 
            // txtBottomLightIntensity
            // 
            resources.ApplyResources(this.txtBottomLightIntensity, "txtBottomLightIntensity");
            this.txtBottomLightIntensity.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtBottomLightIntensity.Name = "txtBottomLightIntensity";
            this.txtBottomLightIntensity.TextChanged += new System.EventHandler(this.txtBottomLightIntensity_TextChanged);
            // 
            // txtTopLightIntensity
            // 
            resources.ApplyResources(this.txtTopLightIntensity, "txtTopLightIntensity");
            this.txtTopLightIntensity.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtTopLightIntensity.Name = "txtTopLightIntensity";
            this.txtTopLightIntensity.TextChanged += new System.EventHandler(this.txtTopLightIntensity_TextChanged);
            // 
            // lblRingLightIntensity
            // 
            resources.ApplyResources(this.lblRingLightIntensity, "lblRingLightIntensity");
            this.lblRingLightIntensity.Name = "lblRingLightIntensity";
            // 
            // lblBottomLightIntensity
            // 
            resources.ApplyResources(this.lblBottomLightIntensity, "lblBottomLightIntensity");
            this.lblBottomLightIntensity.Name = "lblBottomLightIntensity";
            // 
            // lblTopLightIntensity
            // 
            resources.ApplyResources(this.lblTopLightIntensity, "lblTopLightIntensity");
            this.lblTopLightIntensity.Name = "lblTopLightIntensity";
            // 
            // chkRingLight
            // 
            resources.ApplyResources(this.chkRingLight, "chkRingLight");
            this.chkRingLight.Checked = true;
            this.chkRingLight.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRingLight.Name = "chkRingLight";
            this.chkRingLight.UseVisualStyleBackColor = true;
            this.chkRingLight.CheckedChanged += new System.EventHandler(this.chkRingLight_CheckedChanged);
            // 
            // chkBottomLight
            // 
            resources.ApplyResources(this.chkBottomLight, "chkBottomLight");
            this.chkBottomLight.Checked = true;
            this.chkBottomLight.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBottomLight.Name = "chkBottomLight";
            this.chkBottomLight.UseVisualStyleBackColor = true;
            this.chkBottomLight.CheckedChanged += new System.EventHandler(this.chkBottomLight_CheckedChanged);
            // 
            // chkTopLight
            // 
            resources.ApplyResources(this.chkTopLight, "chkTopLight");
            this.chkTopLight.Checked = true;
            this.chkTopLight.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTopLight.Name = "chkTopLight";
            this.chkTopLight.UseVisualStyleBackColor = true;
            this.chkTopLight.CheckedChanged += new System.EventHandler(this.chkTopLight_CheckedChanged);
            // 
            // grpAlignment
            // 
            resources.ApplyResources(this.grpAlignment, "grpAlignment");
            this.grpAlignment.Controls.Add(this.lblAlignFile);
            this.grpAlignment.Controls.Add(this.btnAlignBrowse);
            this.grpAlignment.Controls.Add(this.txtAlignmentFile);
            this.grpAlignment.Name = "grpAlignment";
            this.grpAlignment.TabStop = false;
            // 
            // lblAlignFile
            // 
            resources.ApplyResources(this.lblAlignFile, "lblAlignFile");
            this.lblAlignFile.Name = "lblAlignFile";
            // 
            // btnAlignBrowse
            // 
            resources.ApplyResources(this.btnAlignBrowse, "btnAlignBrowse");
            this.btnAlignBrowse.Name = "btnAlignBrowse";
            this.btnAlignBrowse.Click += new System.EventHandler(this.btnAlignBrowse_Click);
            // 
            // txtAlignmentFile
            // 
            resources.ApplyResources(this.txtAlignmentFile, "txtAlignmentFile");
            this.txtAlignmentFile.Name = "txtAlignmentFile";
            this.txtAlignmentFile.Tag = false;
            this.txtAlignmentFile.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            this.txtAlignmentFile.Leave += new System.EventHandler(this.txtAlignmentFile_Leave);
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.LightBlue;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTitle.Name = "lblTitle";
            // 
            // grpProbe
            // 
            resources.ApplyResources(this.grpProbe, "grpProbe");
            this.grpProbe.Controls.Add(this.btnProbeBrowse);
            this.grpProbe.Controls.Add(this.txtProbeFile);
            this.grpProbe.Controls.Add(this.lblProbeFile);
            this.grpProbe.Name = "grpProbe";
            this.grpProbe.TabStop = false;
            // 
            // btnProbeBrowse
            // 
            resources.ApplyResources(this.btnProbeBrowse, "btnProbeBrowse");
            this.btnProbeBrowse.Name = "btnProbeBrowse";
            this.btnProbeBrowse.Click += new System.EventHandler(this.btnProbeBrowse_Click);
            // 
            // txtProbeFile
            // 
            resources.ApplyResources(this.txtProbeFile, "txtProbeFile");
            this.txtProbeFile.Name = "txtProbeFile";
            this.txtProbeFile.Tag = false;
            this.txtProbeFile.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            this.txtProbeFile.Leave += new System.EventHandler(this.txtProbeFile_Leave);
            // 
            // lblProbeFile
            // 
            resources.ApplyResources(this.lblProbeFile, "lblProbeFile");
            this.lblProbeFile.Name = "lblProbeFile";
            // 
            // grpPartProgram
            // 
            resources.ApplyResources(this.grpPartProgram, "grpPartProgram");
            this.grpPartProgram.Controls.Add(this.btnPartProgBrowse);
            this.grpPartProgram.Controls.Add(this.txtPartProgramName);
            this.grpPartProgram.Controls.Add(this.lblPartProgram);
            this.grpPartProgram.Name = "grpPartProgram";
            this.grpPartProgram.TabStop = false;
            // 
            // btnPartProgBrowse
            // 
            resources.ApplyResources(this.btnPartProgBrowse, "btnPartProgBrowse");
            this.btnPartProgBrowse.Name = "btnPartProgBrowse";
            this.btnPartProgBrowse.Click += new System.EventHandler(this.btnPartProgBrowse_Click);
            // 
            // txtPartProgramName
            // 
            resources.ApplyResources(this.txtPartProgramName, "txtPartProgramName");
            this.txtPartProgramName.Name = "txtPartProgramName";
            this.txtPartProgramName.Tag = false;
            this.txtPartProgramName.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            this.txtPartProgramName.Leave += new System.EventHandler(this.txtPartProgramName_Leave);
            // 
            // lblPartProgram
            // 
            resources.ApplyResources(this.lblPartProgram, "lblPartProgram");
            this.lblPartProgram.Name = "lblPartProgram";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnApply, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnClose, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label10.Name = "label10";
            // 
            // FormVisionAlign
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainerAlignGear);
            this.MinimizeBox = false;
            this.Name = "FormVisionAlign";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormVisionAlign_FormClosed);
            this.Load += new System.EventHandler(this.FormVisionAlign_Load);
            this.splitContainerAlignGear.Panel1.ResumeLayout(false);
            this.splitContainerAlignGear.Panel1.PerformLayout();
            this.splitContainerAlignGear.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAlignGear)).EndInit();
            this.splitContainerAlignGear.ResumeLayout(false);
            this.grpColor.ResumeLayout(false);
            this.grpColor.PerformLayout();
            this.grpFeatDefDCC.ResumeLayout(false);
            this.grpFeatDefDCC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCirclePointsNum)).EndInit();
            this.grpMagnification.ResumeLayout(false);
            this.grpMagnification.PerformLayout();
            this.grpIllumination.ResumeLayout(false);
            this.grpIllumination.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTopLightIntensity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBottomLightIntensity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRingLightIntensity)).EndInit();
            this.grpAlignment.ResumeLayout(false);
            this.grpAlignment.PerformLayout();
            this.grpProbe.ResumeLayout(false);
            this.grpProbe.PerformLayout();
            this.grpPartProgram.ResumeLayout(false);
            this.grpPartProgram.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainerAlignGear;
        public System.Windows.Forms.CheckBox chkGenerate;
        public System.Windows.Forms.CheckBox chkMeasureNow;
        private System.Windows.Forms.GroupBox grpAlignment;
        private System.Windows.Forms.Label lblAlignFile;
        private System.Windows.Forms.Button btnAlignBrowse;
        public System.Windows.Forms.TextBox txtAlignmentFile;
        public System.Windows.Forms.GroupBox grpProbe;
        private System.Windows.Forms.Button btnProbeBrowse;
        public System.Windows.Forms.TextBox txtProbeFile;
        private System.Windows.Forms.Label lblProbeFile;
        private System.Windows.Forms.GroupBox grpPartProgram;
        private System.Windows.Forms.Button btnPartProgBrowse;
        public System.Windows.Forms.TextBox txtPartProgramName;
        private System.Windows.Forms.Label lblPartProgram;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.GroupBox grpMagnification;
        private System.Windows.Forms.Label lblMagnification;
        public System.Windows.Forms.GroupBox grpIllumination;
        public System.Windows.Forms.TrackBar trackBarTopLightIntensity;
        public System.Windows.Forms.TrackBar trackBarBottomLightIntensity;
        public System.Windows.Forms.TrackBar trackBarRingLightIntensity;
        public System.Windows.Forms.Label lblRingLightIntensity;
        public System.Windows.Forms.Label lblBottomLightIntensity;
        public System.Windows.Forms.Label lblTopLightIntensity;
        public System.Windows.Forms.CheckBox chkRingLight;
        public System.Windows.Forms.CheckBox chkBottomLight;
        public System.Windows.Forms.CheckBox chkTopLight;
        public System.Windows.Forms.GroupBox grpFeatDefDCC;
        public System.Windows.Forms.NumericUpDown numCirclePointsNum;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblDCCFeatON;
        public System.Windows.Forms.Label lblPointsNum;
        public System.Windows.Forms.Label lblStartAngle;
        public System.Windows.Forms.Label lblEndAngle;
        public System.Windows.Forms.CheckBox chkDCCFeatON;
        private System.Windows.Forms.GroupBox grpColor;
        public System.Windows.Forms.ComboBox cboTargetColor;
        public System.Windows.Forms.ComboBox cboNominalColor;
        private System.Windows.Forms.Label lblNominalColor;
        private System.Windows.Forms.Label lblHitTargetColor;
        public System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        public RalraNor.TalroTor.InputTextBox txtRingLightIntensity;
        public RalraNor.TalroTor.InputTextBox txtBottomLightIntensity;
        public RalraNor.TalroTor.InputTextBox txtTopLightIntensity;
        public RalraNor.TalroTor.InputTextBox txtOpticalMagnification;
        public RalraNor.TalroTor.InputTextBox txtCircleEndAngle;
        public RalraNor.TalroTor.InputTextBox txtCircleStartAngle;
    }
}
