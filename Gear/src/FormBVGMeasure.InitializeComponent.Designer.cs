namespace RalraNor.Gear {
    partial class FormBVGMeasure : System.Windows.Forms.Form {
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBVGMeasure));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.chkAutoEval = new System.Windows.Forms.CheckBox();
            this.chkMeasure = new System.Windows.Forms.CheckBox();
            this.chkGenerate = new System.Windows.Forms.CheckBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.grpProbe = new System.Windows.Forms.GroupBox();
            this.chkProbeHasWrist = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lblTopoProbeFile = new System.Windows.Forms.Label();
            this.btnBrowseAlternateProbe = new System.Windows.Forms.Button();
            this.txtUseDiffPrfForTopo = new System.Windows.Forms.TextBox();
            this.chkUseAnotherPrbForTopo = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkAnalogProbe = new System.Windows.Forms.CheckBox();
            this.chkUseMultipleTips = new System.Windows.Forms.CheckBox();
            this.txtAngleA = new RalraNor.TalroTor.InputTextBox();
            this.lblAngleA = new System.Windows.Forms.Label();
            this.btnBrowsePrb = new System.Windows.Forms.Button();
            this.txtProbeFile = new System.Windows.Forms.TextBox();
            this.lblProbeFile = new System.Windows.Forms.Label();
            this.grpProgFile = new System.Windows.Forms.GroupBox();
            this.btnBrowsePitchFile = new System.Windows.Forms.Button();
            this.txtPitchFile = new System.Windows.Forms.TextBox();
            this.lblPitchFile = new System.Windows.Forms.Label();
            this.btnBrowseTopoFile = new System.Windows.Forms.Button();
            this.txtTopoFile = new System.Windows.Forms.TextBox();
            this.lblTopoFile = new System.Windows.Forms.Label();
            this.grpMotion = new System.Windows.Forms.GroupBox();
            this.btnScanSetting = new System.Windows.Forms.Button();
            this.txtCheckDist = new RalraNor.TalroTor.InputTextBox();
            this.lblCheckDist = new System.Windows.Forms.Label();
            this.lblCheckDistUnit = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtClearanceDist = new RalraNor.TalroTor.InputTextBox();
            this.lblFlyRad = new System.Windows.Forms.Label();
            this.lblFlyRadUnit = new System.Windows.Forms.Label();
            this.txtFlyRad = new RalraNor.TalroTor.InputTextBox();
            this.lblPercentMoveSpeed = new System.Windows.Forms.Label();
            this.lblPercentTouchSpeed = new System.Windows.Forms.Label();
            this.lblPrehitUnit = new System.Windows.Forms.Label();
            this.txtMoveSpeed = new RalraNor.TalroTor.InputTextBox();
            this.lblScanMode = new System.Windows.Forms.Label();
            this.cboScanMode = new System.Windows.Forms.ComboBox();
            this.txtTouchSpeed = new RalraNor.TalroTor.InputTextBox();
            this.chkMoveOut = new System.Windows.Forms.CheckBox();
            this.lblMovementSpeed = new System.Windows.Forms.Label();
            this.lblMeasurementSpeed = new System.Windows.Forms.Label();
            this.txtRetractDist = new RalraNor.TalroTor.InputTextBox();
            this.txtPrehitDist = new RalraNor.TalroTor.InputTextBox();
            this.lblRetractDist = new System.Windows.Forms.Label();
            this.lblPrehitDist = new System.Windows.Forms.Label();
            this.chkFlyMode = new System.Windows.Forms.CheckBox();
            this.lblChangeProbeHeight = new System.Windows.Forms.Label();
            this.lblRetractUnit = new System.Windows.Forms.Label();
            this.txtChangeProbeHeight = new RalraNor.TalroTor.InputTextBox();
            this.lblChangePrbHeight = new System.Windows.Forms.Label();
            this.lblClearanceDist = new System.Windows.Forms.Label();
            this.lblSafeHeight = new System.Windows.Forms.Label();
            this.grpAlignment = new System.Windows.Forms.GroupBox();
            this.btnBrowseAln = new System.Windows.Forms.Button();
            this.txtAlignmentFile = new System.Windows.Forms.TextBox();
            this.lblAlignmentFile = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.openFileDlgProbe = new System.Windows.Forms.OpenFileDialog();
            this.openFileDlgAlignment = new System.Windows.Forms.OpenFileDialog();
            this.openProgFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.grpProbe.SuspendLayout();
            this.grpProgFile.SuspendLayout();
            this.grpMotion.SuspendLayout();
            this.grpAlignment.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.chkAutoEval);
            this.splitContainer1.Panel1.Controls.Add(this.chkMeasure);
            this.splitContainer1.Panel1.Controls.Add(this.chkGenerate);
            this.splitContainer1.Panel1.Controls.Add(this.lblTitle);
            this.splitContainer1.Panel1.Controls.Add(this.grpProbe);
            this.splitContainer1.Panel1.Controls.Add(this.grpProgFile);
            this.splitContainer1.Panel1.Controls.Add(this.grpMotion);
            this.splitContainer1.Panel1.Controls.Add(this.grpAlignment);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Panel2.Controls.Add(this.label6);
            // 
            // chkAutoEval
            // 
            resources.ApplyResources(this.chkAutoEval, "chkAutoEval");
            this.chkAutoEval.Name = "chkAutoEval";
            this.chkAutoEval.CheckedChanged += new System.EventHandler(this.chkAutoEval_CheckedChanged);
            // 
            // chkMeasure
            // 
            resources.ApplyResources(this.chkMeasure, "chkMeasure");
            this.chkMeasure.Name = "chkMeasure";
            this.chkMeasure.TabStop = false;
            this.chkMeasure.UseVisualStyleBackColor = true;
            this.chkMeasure.CheckedChanged += new System.EventHandler(this.chkMeasure_CheckedChanged);
            // 
            // chkGenerate
            // 
            resources.ApplyResources(this.chkGenerate, "chkGenerate");
            this.chkGenerate.Name = "chkGenerate";
            this.chkGenerate.UseVisualStyleBackColor = true;
            this.chkGenerate.CheckedChanged += new System.EventHandler(this.chkGenerate_CheckedChanged);
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTitle.Name = "lblTitle";
            // 
            // grpProbe
            // 
            resources.ApplyResources(this.grpProbe, "grpProbe");
            this.grpProbe.Controls.Add(this.chkProbeHasWrist);
            this.grpProbe.Controls.Add(this.label7);
            this.grpProbe.Controls.Add(this.lblTopoProbeFile);
            this.grpProbe.Controls.Add(this.btnBrowseAlternateProbe);
            this.grpProbe.Controls.Add(this.txtUseDiffPrfForTopo);
            this.grpProbe.Controls.Add(this.chkUseAnotherPrbForTopo);
            this.grpProbe.Controls.Add(this.label3);
            this.grpProbe.Controls.Add(this.chkAnalogProbe);
            this.grpProbe.Controls.Add(this.chkUseMultipleTips);
            this.grpProbe.Controls.Add(this.txtAngleA);
            this.grpProbe.Controls.Add(this.lblAngleA);
            this.grpProbe.Controls.Add(this.btnBrowsePrb);
            this.grpProbe.Controls.Add(this.txtProbeFile);
            this.grpProbe.Controls.Add(this.lblProbeFile);
            this.grpProbe.Name = "grpProbe";
            this.grpProbe.TabStop = false;
            // 
            // chkProbeHasWrist
            // 
            resources.ApplyResources(this.chkProbeHasWrist, "chkProbeHasWrist");
            this.chkProbeHasWrist.Name = "chkProbeHasWrist";
            this.chkProbeHasWrist.CheckedChanged += new System.EventHandler(this.chkProbeHasWrist_CheckedChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label7.Name = "label7";
            // 
            // lblTopoProbeFile
            // 
            resources.ApplyResources(this.lblTopoProbeFile, "lblTopoProbeFile");
            this.lblTopoProbeFile.Name = "lblTopoProbeFile";
            // 
            // btnBrowseAlternateProbe
            // 
            resources.ApplyResources(this.btnBrowseAlternateProbe, "btnBrowseAlternateProbe");
            this.btnBrowseAlternateProbe.Name = "btnBrowseAlternateProbe";
            this.btnBrowseAlternateProbe.Click += new System.EventHandler(this.btnBrowseAlternateProbe_Click);
            // 
            // txtUseDiffPrfForTopo
            // 
            resources.ApplyResources(this.txtUseDiffPrfForTopo, "txtUseDiffPrfForTopo");
            this.txtUseDiffPrfForTopo.AllowDrop = true;
            this.txtUseDiffPrfForTopo.Name = "txtUseDiffPrfForTopo";
            this.txtUseDiffPrfForTopo.Tag = false;
            this.txtUseDiffPrfForTopo.Leave += new System.EventHandler(this.txtUseDiffPrfForTopo_Leave);
            // 
            // chkUseAnotherPrbForTopo
            // 
            resources.ApplyResources(this.chkUseAnotherPrbForTopo, "chkUseAnotherPrbForTopo");
            this.chkUseAnotherPrbForTopo.Name = "chkUseAnotherPrbForTopo";
            this.chkUseAnotherPrbForTopo.CheckedChanged += new System.EventHandler(this.chkUseAnotherPrbForTopo_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Name = "label3";
            // 
            // chkAnalogProbe
            // 
            resources.ApplyResources(this.chkAnalogProbe, "chkAnalogProbe");
            this.chkAnalogProbe.Name = "chkAnalogProbe";
            this.chkAnalogProbe.CheckedChanged += new System.EventHandler(this.chkAnalogProbe_CheckedChanged);
            // 
            // chkUseMultipleTips
            // 
            resources.ApplyResources(this.chkUseMultipleTips, "chkUseMultipleTips");
            this.chkUseMultipleTips.Name = "chkUseMultipleTips";
            this.chkUseMultipleTips.CheckedChanged += new System.EventHandler(this.chkUseMultipleTips_CheckedChanged);
            // 
            // txtAngleA
            // 
            resources.ApplyResources(this.txtAngleA, "txtAngleA");
            this.txtAngleA.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtAngleA.Name = "txtAngleA";
            this.txtAngleA.Tag = true;
            this.txtAngleA.TextChanged += new System.EventHandler(this.txtMeasParams_TextChanged);
            // 
            // lblAngleA
            // 
            resources.ApplyResources(this.lblAngleA, "lblAngleA");
            this.lblAngleA.Name = "lblAngleA";
            // 
            // btnBrowsePrb
            // 
            resources.ApplyResources(this.btnBrowsePrb, "btnBrowsePrb");
            this.btnBrowsePrb.Name = "btnBrowsePrb";
            this.btnBrowsePrb.Click += new System.EventHandler(this.btnBrowsePrb_Click);
            // 
            // txtProbeFile
            // 
            resources.ApplyResources(this.txtProbeFile, "txtProbeFile");
            this.txtProbeFile.AllowDrop = true;
            this.txtProbeFile.Name = "txtProbeFile";
            this.txtProbeFile.Tag = false;
            this.txtProbeFile.TextChanged += new System.EventHandler(this.txtMeasParams_TextChanged);
            this.txtProbeFile.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtProbeFile_DragEnter);
            this.txtProbeFile.Leave += new System.EventHandler(this.txtProbeFile_Leave);
            // 
            // lblProbeFile
            // 
            resources.ApplyResources(this.lblProbeFile, "lblProbeFile");
            this.lblProbeFile.Name = "lblProbeFile";
            // 
            // grpProgFile
            // 
            resources.ApplyResources(this.grpProgFile, "grpProgFile");
            this.grpProgFile.Controls.Add(this.btnBrowsePitchFile);
            this.grpProgFile.Controls.Add(this.txtPitchFile);
            this.grpProgFile.Controls.Add(this.lblPitchFile);
            this.grpProgFile.Controls.Add(this.btnBrowseTopoFile);
            this.grpProgFile.Controls.Add(this.txtTopoFile);
            this.grpProgFile.Controls.Add(this.lblTopoFile);
            this.grpProgFile.Name = "grpProgFile";
            this.grpProgFile.TabStop = false;
            // 
            // btnBrowsePitchFile
            // 
            resources.ApplyResources(this.btnBrowsePitchFile, "btnBrowsePitchFile");
            this.btnBrowsePitchFile.Name = "btnBrowsePitchFile";
            this.btnBrowsePitchFile.Click += new System.EventHandler(this.btnBrowsePitchFile_Click);
            // 
            // txtPitchFile
            // 
            resources.ApplyResources(this.txtPitchFile, "txtPitchFile");
            this.txtPitchFile.AllowDrop = true;
            this.txtPitchFile.Name = "txtPitchFile";
            this.txtPitchFile.Tag = false;
            this.txtPitchFile.TextChanged += new System.EventHandler(this.txtMeasParams_TextChanged);
            this.txtPitchFile.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtPitchFile_DragEnter);
            this.txtPitchFile.Leave += new System.EventHandler(this.txtPitchFile_Leave);
            // 
            // lblPitchFile
            // 
            resources.ApplyResources(this.lblPitchFile, "lblPitchFile");
            this.lblPitchFile.Name = "lblPitchFile";
            // 
            // btnBrowseTopoFile
            // 
            resources.ApplyResources(this.btnBrowseTopoFile, "btnBrowseTopoFile");
            this.btnBrowseTopoFile.Name = "btnBrowseTopoFile";
            this.btnBrowseTopoFile.Click += new System.EventHandler(this.btnBrowseTopoFile_Click);
            // 
            // txtTopoFile
            // 
            resources.ApplyResources(this.txtTopoFile, "txtTopoFile");
            this.txtTopoFile.AllowDrop = true;
            this.txtTopoFile.Name = "txtTopoFile";
            this.txtTopoFile.Tag = false;
            this.txtTopoFile.TextChanged += new System.EventHandler(this.txtMeasParams_TextChanged);
            this.txtTopoFile.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtTopoFile_DragEnter);
            this.txtTopoFile.Leave += new System.EventHandler(this.txtTopoFile_Leave);
            // 
            // lblTopoFile
            // 
            resources.ApplyResources(this.lblTopoFile, "lblTopoFile");
            this.lblTopoFile.Name = "lblTopoFile";
            // 
            // grpMotion
            // 
            resources.ApplyResources(this.grpMotion, "grpMotion");
            this.grpMotion.Controls.Add(this.btnScanSetting);
            this.grpMotion.Controls.Add(this.txtCheckDist);
            this.grpMotion.Controls.Add(this.lblCheckDist);
            this.grpMotion.Controls.Add(this.lblCheckDistUnit);
            this.grpMotion.Controls.Add(this.label8);
            this.grpMotion.Controls.Add(this.label5);
            this.grpMotion.Controls.Add(this.label4);
            this.grpMotion.Controls.Add(this.txtClearanceDist);
            this.grpMotion.Controls.Add(this.lblFlyRad);
            this.grpMotion.Controls.Add(this.lblFlyRadUnit);
            this.grpMotion.Controls.Add(this.txtFlyRad);
            this.grpMotion.Controls.Add(this.lblPercentMoveSpeed);
            this.grpMotion.Controls.Add(this.lblPercentTouchSpeed);
            this.grpMotion.Controls.Add(this.lblPrehitUnit);
            this.grpMotion.Controls.Add(this.txtMoveSpeed);
            this.grpMotion.Controls.Add(this.lblScanMode);
            this.grpMotion.Controls.Add(this.cboScanMode);
            this.grpMotion.Controls.Add(this.txtTouchSpeed);
            this.grpMotion.Controls.Add(this.chkMoveOut);
            this.grpMotion.Controls.Add(this.lblMovementSpeed);
            this.grpMotion.Controls.Add(this.lblMeasurementSpeed);
            this.grpMotion.Controls.Add(this.txtRetractDist);
            this.grpMotion.Controls.Add(this.txtPrehitDist);
            this.grpMotion.Controls.Add(this.lblRetractDist);
            this.grpMotion.Controls.Add(this.lblPrehitDist);
            this.grpMotion.Controls.Add(this.chkFlyMode);
            this.grpMotion.Controls.Add(this.lblChangeProbeHeight);
            this.grpMotion.Controls.Add(this.lblRetractUnit);
            this.grpMotion.Controls.Add(this.txtChangeProbeHeight);
            this.grpMotion.Controls.Add(this.lblChangePrbHeight);
            this.grpMotion.Controls.Add(this.lblClearanceDist);
            this.grpMotion.Controls.Add(this.lblSafeHeight);
            this.grpMotion.Name = "grpMotion";
            this.grpMotion.TabStop = false;
            // 
            // btnScanSetting
            // 
            resources.ApplyResources(this.btnScanSetting, "btnScanSetting");
            this.btnScanSetting.Name = "btnScanSetting";
            this.btnScanSetting.Click += new System.EventHandler(this.btnScanSetting_Click);
            // 
            // txtCheckDist
            // 
            resources.ApplyResources(this.txtCheckDist, "txtCheckDist");
            this.txtCheckDist.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCheckDist.Name = "txtCheckDist";
            this.txtCheckDist.Tag = true;
            this.txtCheckDist.TextChanged += new System.EventHandler(this.txtMeasParams_TextChanged);
            this.txtCheckDist.Validating += new System.ComponentModel.CancelEventHandler(this.txtMeasParams_Validating);
            // 
            // lblCheckDist
            // 
            resources.ApplyResources(this.lblCheckDist, "lblCheckDist");
            this.lblCheckDist.Name = "lblCheckDist";
            // 
            // lblCheckDistUnit
            // 
            resources.ApplyResources(this.lblCheckDistUnit, "lblCheckDistUnit");
            this.lblCheckDistUnit.Name = "lblCheckDistUnit";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label8.Name = "label8";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Name = "label4";
            // 
            // txtClearanceDist
            // 
            resources.ApplyResources(this.txtClearanceDist, "txtClearanceDist");
            this.txtClearanceDist.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtClearanceDist.Name = "txtClearanceDist";
            this.txtClearanceDist.Tag = true;
            this.txtClearanceDist.TextChanged += new System.EventHandler(this.txtMeasParams_TextChanged);
            this.txtClearanceDist.Validating += new System.ComponentModel.CancelEventHandler(this.txtMeasParams_Validating);
            // 
            // lblFlyRad
            // 
            resources.ApplyResources(this.lblFlyRad, "lblFlyRad");
            this.lblFlyRad.Name = "lblFlyRad";
            // 
            // lblFlyRadUnit
            // 
            resources.ApplyResources(this.lblFlyRadUnit, "lblFlyRadUnit");
            this.lblFlyRadUnit.Name = "lblFlyRadUnit";
            // 
            // txtFlyRad
            // 
            resources.ApplyResources(this.txtFlyRad, "txtFlyRad");
            this.txtFlyRad.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtFlyRad.Name = "txtFlyRad";
            this.txtFlyRad.Tag = true;
            this.txtFlyRad.TextChanged += new System.EventHandler(this.txtMeasParams_TextChanged);
            this.txtFlyRad.Validating += new System.ComponentModel.CancelEventHandler(this.txtMeasParams_Validating);
            // 
            // lblPercentMoveSpeed
            // 
            resources.ApplyResources(this.lblPercentMoveSpeed, "lblPercentMoveSpeed");
            this.lblPercentMoveSpeed.Name = "lblPercentMoveSpeed";
            // 
            // lblPercentTouchSpeed
            // 
            resources.ApplyResources(this.lblPercentTouchSpeed, "lblPercentTouchSpeed");
            this.lblPercentTouchSpeed.Name = "lblPercentTouchSpeed";
            // 
            // lblPrehitUnit
            // 
            resources.ApplyResources(this.lblPrehitUnit, "lblPrehitUnit");
            this.lblPrehitUnit.Name = "lblPrehitUnit";
            // 
            // txtMoveSpeed
            // 
            resources.ApplyResources(this.txtMoveSpeed, "txtMoveSpeed");
            this.txtMoveSpeed.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtMoveSpeed.Name = "txtMoveSpeed";
            this.txtMoveSpeed.Tag = true;
            this.txtMoveSpeed.TextChanged += new System.EventHandler(this.txtMeasParams_TextChanged);
            this.txtMoveSpeed.Validating += new System.ComponentModel.CancelEventHandler(this.txtMeasParams_Validating);
            // 
            // lblScanMode
            // 
            resources.ApplyResources(this.lblScanMode, "lblScanMode");
            this.lblScanMode.Name = "lblScanMode";
            // 
            // cboScanMode
            // 
            resources.ApplyResources(this.cboScanMode, "cboScanMode");
            this.cboScanMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboScanMode.Items.AddRange(new object[] {
            resources.GetString("cboScanMode.Items")});
            this.cboScanMode.Name = "cboScanMode";
            this.cboScanMode.SelectedIndexChanged += new System.EventHandler(this.cboScanMode_SelectedIndexChanged);
            // 
            // txtTouchSpeed
            // 
            resources.ApplyResources(this.txtTouchSpeed, "txtTouchSpeed");
            this.txtTouchSpeed.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtTouchSpeed.Name = "txtTouchSpeed";
            this.txtTouchSpeed.Tag = true;
            this.txtTouchSpeed.TextChanged += new System.EventHandler(this.txtMeasParams_TextChanged);
            this.txtTouchSpeed.Validating += new System.ComponentModel.CancelEventHandler(this.txtMeasParams_Validating);
            // 
            // chkMoveOut
            // 
            resources.ApplyResources(this.chkMoveOut, "chkMoveOut");
            this.chkMoveOut.Checked = true;
            this.chkMoveOut.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMoveOut.Name = "chkMoveOut";
            this.chkMoveOut.CheckedChanged += new System.EventHandler(this.chkMoveOut_CheckedChanged);
            // 
            // lblMovementSpeed
            // 
            resources.ApplyResources(this.lblMovementSpeed, "lblMovementSpeed");
            this.lblMovementSpeed.Name = "lblMovementSpeed";
            // 
            // lblMeasurementSpeed
            // 
            resources.ApplyResources(this.lblMeasurementSpeed, "lblMeasurementSpeed");
            this.lblMeasurementSpeed.Name = "lblMeasurementSpeed";
            // 
            // txtRetractDist
            // 
            resources.ApplyResources(this.txtRetractDist, "txtRetractDist");
            this.txtRetractDist.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtRetractDist.Name = "txtRetractDist";
            this.txtRetractDist.Tag = true;
            this.txtRetractDist.TextChanged += new System.EventHandler(this.txtMeasParams_TextChanged);
            this.txtRetractDist.Validating += new System.ComponentModel.CancelEventHandler(this.txtMeasParams_Validating);
            // 
            // txtPrehitDist
            // 
            resources.ApplyResources(this.txtPrehitDist, "txtPrehitDist");
            this.txtPrehitDist.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtPrehitDist.Name = "txtPrehitDist";
            this.txtPrehitDist.Tag = true;
            this.txtPrehitDist.TextChanged += new System.EventHandler(this.txtMeasParams_TextChanged);
            this.txtPrehitDist.Validating += new System.ComponentModel.CancelEventHandler(this.txtMeasParams_Validating);
            // 
            // lblRetractDist
            // 
            resources.ApplyResources(this.lblRetractDist, "lblRetractDist");
            this.lblRetractDist.Name = "lblRetractDist";
            // 
            // lblPrehitDist
            // 
            resources.ApplyResources(this.lblPrehitDist, "lblPrehitDist");
            this.lblPrehitDist.Name = "lblPrehitDist";
            // 
            // chkFlyMode
            // 
            resources.ApplyResources(this.chkFlyMode, "chkFlyMode");
            this.chkFlyMode.Checked = true;
            this.chkFlyMode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFlyMode.Name = "chkFlyMode";
            this.chkFlyMode.CheckedChanged += new System.EventHandler(this.chkFlyMode_CheckedChanged);
            // 
            // lblChangeProbeHeight
            // 
            resources.ApplyResources(this.lblChangeProbeHeight, "lblChangeProbeHeight");
            this.lblChangeProbeHeight.Name = "lblChangeProbeHeight";
            // 
            // lblRetractUnit
            // 
            resources.ApplyResources(this.lblRetractUnit, "lblRetractUnit");
            this.lblRetractUnit.Name = "lblRetractUnit";
            // 
            // txtChangeProbeHeight
            // 
            resources.ApplyResources(this.txtChangeProbeHeight, "txtChangeProbeHeight");
            this.txtChangeProbeHeight.InputType = RalraNor.TalroTor.InputTypeEnum.Real;
            this.txtChangeProbeHeight.Name = "txtChangeProbeHeight";
            this.txtChangeProbeHeight.Tag = true;
            this.txtChangeProbeHeight.TextChanged += new System.EventHandler(this.txtMeasParams_TextChanged);
            this.txtChangeProbeHeight.Validating += new System.ComponentModel.CancelEventHandler(this.txtMeasParams_Validating);
            // 
            // lblChangePrbHeight
            // 
            resources.ApplyResources(this.lblChangePrbHeight, "lblChangePrbHeight");
            this.lblChangePrbHeight.Name = "lblChangePrbHeight";
            // 
            // lblClearanceDist
            // 
            resources.ApplyResources(this.lblClearanceDist, "lblClearanceDist");
            this.lblClearanceDist.Name = "lblClearanceDist";
            // 
            // lblSafeHeight
            // 
            resources.ApplyResources(this.lblSafeHeight, "lblSafeHeight");
            this.lblSafeHeight.Name = "lblSafeHeight";
            // 
            // grpAlignment
            // 
            resources.ApplyResources(this.grpAlignment, "grpAlignment");
            this.grpAlignment.Controls.Add(this.btnBrowseAln);
            this.grpAlignment.Controls.Add(this.txtAlignmentFile);
            this.grpAlignment.Controls.Add(this.lblAlignmentFile);
            this.grpAlignment.Name = "grpAlignment";
            this.grpAlignment.TabStop = false;
            // 
            // btnBrowseAln
            // 
            resources.ApplyResources(this.btnBrowseAln, "btnBrowseAln");
            this.btnBrowseAln.Name = "btnBrowseAln";
            this.btnBrowseAln.Click += new System.EventHandler(this.btnBrowseAln_Click);
            // 
            // txtAlignmentFile
            // 
            resources.ApplyResources(this.txtAlignmentFile, "txtAlignmentFile");
            this.txtAlignmentFile.AllowDrop = true;
            this.txtAlignmentFile.Name = "txtAlignmentFile";
            this.txtAlignmentFile.Tag = false;
            this.txtAlignmentFile.TextChanged += new System.EventHandler(this.txtMeasParams_TextChanged);
            this.txtAlignmentFile.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtAlignmentFile_DragEnter);
            this.txtAlignmentFile.Leave += new System.EventHandler(this.txtAlignmentFile_Leave);
            // 
            // lblAlignmentFile
            // 
            resources.ApplyResources(this.lblAlignmentFile, "lblAlignmentFile");
            this.lblAlignmentFile.Name = "lblAlignmentFile";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnApply, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 0, 2);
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
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label6.Name = "label6";
            // 
            // openFileDlgProbe
            // 
            resources.ApplyResources(this.openFileDlgProbe, "openFileDlgProbe");
            // 
            // openFileDlgAlignment
            // 
            resources.ApplyResources(this.openFileDlgAlignment, "openFileDlgAlignment");
            // 
            // openProgFileDialog
            // 
            resources.ApplyResources(this.openProgFileDialog, "openProgFileDialog");
            // 
            // FormBVGMeasure
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainer1);
            this.MinimizeBox = false;
            this.Name = "FormBVGMeasure";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMeasure_FormClosed);
            this.Load += new System.EventHandler(this.FormMeasure_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.grpProbe.ResumeLayout(false);
            this.grpProbe.PerformLayout();
            this.grpProgFile.ResumeLayout(false);
            this.grpProgFile.PerformLayout();
            this.grpMotion.ResumeLayout(false);
            this.grpMotion.PerformLayout();
            this.grpAlignment.ResumeLayout(false);
            this.grpAlignment.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public static double DEG2RAD = 0.017453292519943295;
        public static double RAD2DEG = 57.29577951308232;
    }
}
