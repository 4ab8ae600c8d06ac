using RalraNor.TalroTor;
namespace RalraNor.Gear
{
    partial class FormCYGAlign
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCYGAlign));
            this.splitContainerAlignGear = new System.Windows.Forms.SplitContainer();
            this.grpAlignType = new System.Windows.Forms.GroupBox();
            this.lblGearType = new System.Windows.Forms.Label();
            this.cboGearType = new System.Windows.Forms.ComboBox();
            this.grpShaft = new System.Windows.Forms.GroupBox();
            this.lblNumOfPoint = new System.Windows.Forms.Label();
            this.lblEndAng = new System.Windows.Forms.Label();
            this.lblStartAng = new System.Windows.Forms.Label();
            this.numCylinderPointsNum = new System.Windows.Forms.NumericUpDown();
            this.txtAAngleCyl = new RalraNor.TalroTor.InputTextBox();
            this.cboCylinderType = new System.Windows.Forms.ComboBox();
            this.txtAAngleZPoint = new RalraNor.TalroTor.InputTextBox();
            this.lblAAngleZPoint = new System.Windows.Forms.Label();
            this.txtCylinderEndAngle = new RalraNor.TalroTor.InputTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblAAngleCyl = new System.Windows.Forms.Label();
            this.txtCylinderStartAngle = new RalraNor.TalroTor.InputTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.chkUseMultipleTipsOuterCyl = new System.Windows.Forms.CheckBox();
            this.chkUseMultipleTipsZPoint = new System.Windows.Forms.CheckBox();
            this.grpInitialAlignment = new System.Windows.Forms.GroupBox();
            this.lblFirstAlignFileName = new System.Windows.Forms.Label();
            this.txtFirstAlignFileName = new System.Windows.Forms.TextBox();
            this.btnBrowseInitAlnFile = new System.Windows.Forms.Button();
            this.grpFeatDefDCC = new System.Windows.Forms.GroupBox();
            this.txtPlanDist = new RalraNor.TalroTor.InputTextBox();
            this.txtCirDist = new RalraNor.TalroTor.InputTextBox();
            this.lblDist = new System.Windows.Forms.Label();
            this.chkFeatMoveCircular = new System.Windows.Forms.CheckBox();
            this.lblFeatType = new System.Windows.Forms.Label();
            this.numCirclePointsNum = new System.Windows.Forms.NumericUpDown();
            this.numPlanePointsNum = new System.Windows.Forms.NumericUpDown();
            this.cboCircleType = new System.Windows.Forms.ComboBox();
            this.chkFeatMoveClrPlane = new System.Windows.Forms.CheckBox();
            this.txtPlaneEndAngle = new RalraNor.TalroTor.InputTextBox();
            this.txtCircleEndAngle = new RalraNor.TalroTor.InputTextBox();
            this.lblFeatMove = new System.Windows.Forms.Label();
            this.txtPlaneStartAngle = new RalraNor.TalroTor.InputTextBox();
            this.txtCircleStartAngle = new RalraNor.TalroTor.InputTextBox();
            this.lblPointsNum = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblStartAngle = new System.Windows.Forms.Label();
            this.lblEndAngle = new System.Windows.Forms.Label();
            this.chkMeasure = new System.Windows.Forms.CheckBox();
            this.chkGenerate = new System.Windows.Forms.CheckBox();
            this.grpAlignment = new System.Windows.Forms.GroupBox();
            this.lblAlignFile = new System.Windows.Forms.Label();
            this.btnAlignBrowse = new System.Windows.Forms.Button();
            this.txtAlignmentFile = new System.Windows.Forms.TextBox();
            this.grpClockingPnts = new System.Windows.Forms.GroupBox();
            this.lblClockingPntsPrehitUnit = new System.Windows.Forms.Label();
            this.lblClockingPntsRetractUnit = new System.Windows.Forms.Label();
            this.txtClockingPntsPrehitDist = new RalraNor.TalroTor.InputTextBox();
            this.txtClockingPntsRetractDist = new RalraNor.TalroTor.InputTextBox();
            this.lblClockingPntsRetractDist = new System.Windows.Forms.Label();
            this.lblClockingPntsPrehitDist = new System.Windows.Forms.Label();
            this.chkDiffPrehitDist = new System.Windows.Forms.CheckBox();
            this.lblRotClockingPnt = new System.Windows.Forms.Label();
            this.cboRotClockingPnt = new System.Windows.Forms.ComboBox();
            this.txtAAngle = new RalraNor.TalroTor.InputTextBox();
            this.chkUseMultipleTips = new System.Windows.Forms.CheckBox();
            this.lblAAngle = new System.Windows.Forms.Label();
            this.chkImportInitialAlign = new System.Windows.Forms.CheckBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.grpProbe = new System.Windows.Forms.GroupBox();
            this.btnProbeBrowse = new System.Windows.Forms.Button();
            this.txtProbeFile = new System.Windows.Forms.TextBox();
            this.lblProbeFile = new System.Windows.Forms.Label();
            this.chkProbeHasWrist = new System.Windows.Forms.CheckBox();
            this.grpExecutionControl = new System.Windows.Forms.GroupBox();
            this.lblCheckDistUnit = new System.Windows.Forms.Label();
            this.txtCheckDist = new RalraNor.TalroTor.InputTextBox();
            this.lblCheckDistance = new System.Windows.Forms.Label();
            this.lblClearDistUnit = new System.Windows.Forms.Label();
            this.txtClearDist = new RalraNor.TalroTor.InputTextBox();
            this.lblFlyRadUnit = new System.Windows.Forms.Label();
            this.lblClearHeightUnit = new System.Windows.Forms.Label();
            this.lblPrehitUnit = new System.Windows.Forms.Label();
            this.lblRetractUnit = new System.Windows.Forms.Label();
            this.lblMoveSpeedUnit = new System.Windows.Forms.Label();
            this.lblTouchSpeedUnit = new System.Windows.Forms.Label();
            this.txtFlyRad = new RalraNor.TalroTor.InputTextBox();
            this.chkFlyMode = new System.Windows.Forms.CheckBox();
            this.txtClearHeight = new RalraNor.TalroTor.InputTextBox();
            this.txtPrehitDist = new RalraNor.TalroTor.InputTextBox();
            this.txtRetractDist = new RalraNor.TalroTor.InputTextBox();
            this.txtTouchSpeed = new RalraNor.TalroTor.InputTextBox();
            this.lblTouchSpeed = new System.Windows.Forms.Label();
            this.txtMoveSpeed = new RalraNor.TalroTor.InputTextBox();
            this.lblMoveSpeed = new System.Windows.Forms.Label();
            this.lblFlyRad = new System.Windows.Forms.Label();
            this.lblClearDist = new System.Windows.Forms.Label();
            this.lblClearHeight = new System.Windows.Forms.Label();
            this.lblRetractDistance = new System.Windows.Forms.Label();
            this.lblPrehitDistance = new System.Windows.Forms.Label();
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
            this.grpAlignType.SuspendLayout();
            this.grpShaft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCylinderPointsNum)).BeginInit();
            this.grpInitialAlignment.SuspendLayout();
            this.grpFeatDefDCC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCirclePointsNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPlanePointsNum)).BeginInit();
            this.grpAlignment.SuspendLayout();
            this.grpClockingPnts.SuspendLayout();
            this.grpProbe.SuspendLayout();
            this.grpExecutionControl.SuspendLayout();
            this.grpPartProgram.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerAlignGear
            // 
            resources.ApplyResources(this.splitContainerAlignGear, "splitContainerAlignGear");
            this.splitContainerAlignGear.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerAlignGear.Name = "splitContainerAlignGear";
            resources.ApplyResources(this.splitContainerAlignGear.Panel1, "splitContainerAlignGear.Panel1");
            this.splitContainerAlignGear.Panel1.Controls.Add(this.grpAlignType);
            this.splitContainerAlignGear.Panel1.Controls.Add(this.grpShaft);
            this.splitContainerAlignGear.Panel1.Controls.Add(this.grpInitialAlignment);
            this.splitContainerAlignGear.Panel1.Controls.Add(this.grpFeatDefDCC);
            this.splitContainerAlignGear.Panel1.Controls.Add(this.chkMeasure);
            this.splitContainerAlignGear.Panel1.Controls.Add(this.chkGenerate);
            this.splitContainerAlignGear.Panel1.Controls.Add(this.grpAlignment);
            this.splitContainerAlignGear.Panel1.Controls.Add(this.grpClockingPnts);
            this.splitContainerAlignGear.Panel1.Controls.Add(this.chkImportInitialAlign);
            this.splitContainerAlignGear.Panel1.Controls.Add(this.lblTitle);
            this.splitContainerAlignGear.Panel1.Controls.Add(this.grpProbe);
            this.splitContainerAlignGear.Panel1.Controls.Add(this.grpExecutionControl);
            this.splitContainerAlignGear.Panel1.Controls.Add(this.grpPartProgram);
            this.splitContainerAlignGear.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainerAlignGear.Panel2.Controls.Add(this.label10);
            // 
            // grpAlignType
            // 
            this.grpAlignType.Controls.Add(this.lblGearType);
            this.grpAlignType.Controls.Add(this.cboGearType);
            resources.ApplyResources(this.grpAlignType, "grpAlignType");
            this.grpAlignType.Name = "grpAlignType";
            this.grpAlignType.TabStop = false;
            // 
            // lblGearType
            // 
            resources.ApplyResources(this.lblGearType, "lblGearType");
            this.lblGearType.Name = "lblGearType";
            // 
            // cboGearType
            // 
            this.cboGearType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboGearType, "cboGearType");
            this.cboGearType.Items.AddRange(new object[] {
            resources.GetString("cboGearType.Items"),
            resources.GetString("cboGearType.Items1"),
            resources.GetString("cboGearType.Items2")});
            this.cboGearType.Name = "cboGearType";
            this.cboGearType.SelectedIndexChanged += new System.EventHandler(this.cboGearType_SelectedIndexChanged);
            // 
            // grpShaft
            // 
            this.grpShaft.Controls.Add(this.lblNumOfPoint);
            this.grpShaft.Controls.Add(this.lblEndAng);
            this.grpShaft.Controls.Add(this.lblStartAng);
            this.grpShaft.Controls.Add(this.numCylinderPointsNum);
            this.grpShaft.Controls.Add(this.txtAAngleCyl);
            this.grpShaft.Controls.Add(this.cboCylinderType);
            this.grpShaft.Controls.Add(this.txtAAngleZPoint);
            this.grpShaft.Controls.Add(this.lblAAngleZPoint);
            this.grpShaft.Controls.Add(this.txtCylinderEndAngle);
            this.grpShaft.Controls.Add(this.label2);
            this.grpShaft.Controls.Add(this.lblAAngleCyl);
            this.grpShaft.Controls.Add(this.txtCylinderStartAngle);
            this.grpShaft.Controls.Add(this.label8);
            this.grpShaft.Controls.Add(this.chkUseMultipleTipsOuterCyl);
            this.grpShaft.Controls.Add(this.chkUseMultipleTipsZPoint);
            resources.ApplyResources(this.grpShaft, "grpShaft");
            this.grpShaft.Name = "grpShaft";
            this.grpShaft.TabStop = false;
            // 
            // lblNumOfPoint
            // 
            resources.ApplyResources(this.lblNumOfPoint, "lblNumOfPoint");
            this.lblNumOfPoint.Name = "lblNumOfPoint";
            // 
            // lblEndAng
            // 
            resources.ApplyResources(this.lblEndAng, "lblEndAng");
            this.lblEndAng.Name = "lblEndAng";
            // 
            // lblStartAng
            // 
            resources.ApplyResources(this.lblStartAng, "lblStartAng");
            this.lblStartAng.Name = "lblStartAng";
            // 
            // numCylinderPointsNum
            // 
            resources.ApplyResources(this.numCylinderPointsNum, "numCylinderPointsNum");
            this.numCylinderPointsNum.Name = "numCylinderPointsNum";
            // 
            // txtAAngleCyl
            // 
            this.txtAAngleCyl.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            resources.ApplyResources(this.txtAAngleCyl, "txtAAngleCyl");
            this.txtAAngleCyl.Name = "txtAAngleCyl";
            this.txtAAngleCyl.Tag = true;
            this.txtAAngleCyl.TextChanged += new System.EventHandler(this.txtAAngleCyl_TextChanged);
            // 
            // cboCylinderType
            // 
            this.cboCylinderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboCylinderType, "cboCylinderType");
            this.cboCylinderType.Items.AddRange(new object[] {
            resources.GetString("cboCylinderType.Items"),
            resources.GetString("cboCylinderType.Items1")});
            this.cboCylinderType.Name = "cboCylinderType";
            // 
            // txtAAngleZPoint
            // 
            this.txtAAngleZPoint.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            resources.ApplyResources(this.txtAAngleZPoint, "txtAAngleZPoint");
            this.txtAAngleZPoint.Name = "txtAAngleZPoint";
            this.txtAAngleZPoint.Tag = true;
            this.txtAAngleZPoint.TextChanged += new System.EventHandler(this.txtAAngleZPoint_TextChanged);
            // 
            // lblAAngleZPoint
            // 
            resources.ApplyResources(this.lblAAngleZPoint, "lblAAngleZPoint");
            this.lblAAngleZPoint.Name = "lblAAngleZPoint";
            // 
            // txtCylinderEndAngle
            // 
            this.txtCylinderEndAngle.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            resources.ApplyResources(this.txtCylinderEndAngle, "txtCylinderEndAngle");
            this.txtCylinderEndAngle.Name = "txtCylinderEndAngle";
            this.txtCylinderEndAngle.Tag = true;
            this.txtCylinderEndAngle.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblAAngleCyl
            // 
            resources.ApplyResources(this.lblAAngleCyl, "lblAAngleCyl");
            this.lblAAngleCyl.Name = "lblAAngleCyl";
            // 
            // txtCylinderStartAngle
            // 
            this.txtCylinderStartAngle.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            resources.ApplyResources(this.txtCylinderStartAngle, "txtCylinderStartAngle");
            this.txtCylinderStartAngle.Name = "txtCylinderStartAngle";
            this.txtCylinderStartAngle.Tag = true;
            this.txtCylinderStartAngle.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // chkUseMultipleTipsOuterCyl
            // 
            resources.ApplyResources(this.chkUseMultipleTipsOuterCyl, "chkUseMultipleTipsOuterCyl");
            this.chkUseMultipleTipsOuterCyl.Name = "chkUseMultipleTipsOuterCyl";
            this.chkUseMultipleTipsOuterCyl.CheckedChanged += new System.EventHandler(this.chkUseMultipleTipsOuterCyl_CheckedChanged);
            // 
            // chkUseMultipleTipsZPoint
            // 
            resources.ApplyResources(this.chkUseMultipleTipsZPoint, "chkUseMultipleTipsZPoint");
            this.chkUseMultipleTipsZPoint.Name = "chkUseMultipleTipsZPoint";
            this.chkUseMultipleTipsZPoint.CheckedChanged += new System.EventHandler(this.chkUseMultipleTipsZPoint_CheckedChanged);
            // 
            // grpInitialAlignment
            // 
            this.grpInitialAlignment.Controls.Add(this.lblFirstAlignFileName);
            this.grpInitialAlignment.Controls.Add(this.txtFirstAlignFileName);
            this.grpInitialAlignment.Controls.Add(this.btnBrowseInitAlnFile);
            resources.ApplyResources(this.grpInitialAlignment, "grpInitialAlignment");
            this.grpInitialAlignment.Name = "grpInitialAlignment";
            this.grpInitialAlignment.TabStop = false;
            // 
            // lblFirstAlignFileName
            // 
            resources.ApplyResources(this.lblFirstAlignFileName, "lblFirstAlignFileName");
            this.lblFirstAlignFileName.Name = "lblFirstAlignFileName";
            // 
            // txtFirstAlignFileName
            // 
            resources.ApplyResources(this.txtFirstAlignFileName, "txtFirstAlignFileName");
            this.txtFirstAlignFileName.Name = "txtFirstAlignFileName";
            // 
            // btnBrowseInitAlnFile
            // 
            resources.ApplyResources(this.btnBrowseInitAlnFile, "btnBrowseInitAlnFile");
            this.btnBrowseInitAlnFile.Name = "btnBrowseInitAlnFile";
            this.btnBrowseInitAlnFile.Click += new System.EventHandler(this.btnBrowseInitAlnFile_Click);
            // 
            // grpFeatDefDCC
            // 
            this.grpFeatDefDCC.Controls.Add(this.txtPlanDist);
            this.grpFeatDefDCC.Controls.Add(this.txtCirDist);
            this.grpFeatDefDCC.Controls.Add(this.lblDist);
            this.grpFeatDefDCC.Controls.Add(this.chkFeatMoveCircular);
            this.grpFeatDefDCC.Controls.Add(this.lblFeatType);
            this.grpFeatDefDCC.Controls.Add(this.numCirclePointsNum);
            this.grpFeatDefDCC.Controls.Add(this.numPlanePointsNum);
            this.grpFeatDefDCC.Controls.Add(this.cboCircleType);
            this.grpFeatDefDCC.Controls.Add(this.chkFeatMoveClrPlane);
            this.grpFeatDefDCC.Controls.Add(this.txtPlaneEndAngle);
            this.grpFeatDefDCC.Controls.Add(this.txtCircleEndAngle);
            this.grpFeatDefDCC.Controls.Add(this.lblFeatMove);
            this.grpFeatDefDCC.Controls.Add(this.txtPlaneStartAngle);
            this.grpFeatDefDCC.Controls.Add(this.txtCircleStartAngle);
            this.grpFeatDefDCC.Controls.Add(this.lblPointsNum);
            this.grpFeatDefDCC.Controls.Add(this.label3);
            this.grpFeatDefDCC.Controls.Add(this.label4);
            this.grpFeatDefDCC.Controls.Add(this.lblStartAngle);
            this.grpFeatDefDCC.Controls.Add(this.lblEndAngle);
            resources.ApplyResources(this.grpFeatDefDCC, "grpFeatDefDCC");
            this.grpFeatDefDCC.Name = "grpFeatDefDCC";
            this.grpFeatDefDCC.TabStop = false;
            // 
            // txtPlanDist
            // 
            this.txtPlanDist.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            resources.ApplyResources(this.txtPlanDist, "txtPlanDist");
            this.txtPlanDist.Name = "txtPlanDist";
            this.txtPlanDist.Tag = true;
            this.txtPlanDist.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // txtCirDist
            // 
            this.txtCirDist.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            resources.ApplyResources(this.txtCirDist, "txtCirDist");
            this.txtCirDist.Name = "txtCirDist";
            this.txtCirDist.Tag = true;
            this.txtCirDist.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblDist
            // 
            resources.ApplyResources(this.lblDist, "lblDist");
            this.lblDist.Name = "lblDist";
            // 
            // chkFeatMoveCircular
            // 
            resources.ApplyResources(this.chkFeatMoveCircular, "chkFeatMoveCircular");
            this.chkFeatMoveCircular.Name = "chkFeatMoveCircular";
            this.chkFeatMoveCircular.UseVisualStyleBackColor = true;
            // 
            // lblFeatType
            // 
            resources.ApplyResources(this.lblFeatType, "lblFeatType");
            this.lblFeatType.Name = "lblFeatType";
            // 
            // numCirclePointsNum
            // 
            resources.ApplyResources(this.numCirclePointsNum, "numCirclePointsNum");
            this.numCirclePointsNum.Name = "numCirclePointsNum";
            // 
            // numPlanePointsNum
            // 
            resources.ApplyResources(this.numPlanePointsNum, "numPlanePointsNum");
            this.numPlanePointsNum.Name = "numPlanePointsNum";
            // 
            // cboCircleType
            // 
            this.cboCircleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboCircleType, "cboCircleType");
            this.cboCircleType.Items.AddRange(new object[] {
            resources.GetString("cboCircleType.Items"),
            resources.GetString("cboCircleType.Items1")});
            this.cboCircleType.Name = "cboCircleType";
            // 
            // chkFeatMoveClrPlane
            // 
            resources.ApplyResources(this.chkFeatMoveClrPlane, "chkFeatMoveClrPlane");
            this.chkFeatMoveClrPlane.Name = "chkFeatMoveClrPlane";
            this.chkFeatMoveClrPlane.UseVisualStyleBackColor = true;
            // 
            // txtPlaneEndAngle
            // 
            this.txtPlaneEndAngle.InputType = RalraNor.TalroTor.InputTypeEnum.Real;
            resources.ApplyResources(this.txtPlaneEndAngle, "txtPlaneEndAngle");
            this.txtPlaneEndAngle.Name = "txtPlaneEndAngle";
            this.txtPlaneEndAngle.Tag = true;
            this.txtPlaneEndAngle.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // txtCircleEndAngle
            // 
            this.txtCircleEndAngle.InputType = RalraNor.TalroTor.InputTypeEnum.Real;
            resources.ApplyResources(this.txtCircleEndAngle, "txtCircleEndAngle");
            this.txtCircleEndAngle.Name = "txtCircleEndAngle";
            this.txtCircleEndAngle.Tag = true;
            this.txtCircleEndAngle.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblFeatMove
            // 
            resources.ApplyResources(this.lblFeatMove, "lblFeatMove");
            this.lblFeatMove.Name = "lblFeatMove";
            // 
            // txtPlaneStartAngle
            // 
            this.txtPlaneStartAngle.InputType = RalraNor.TalroTor.InputTypeEnum.Real;
            resources.ApplyResources(this.txtPlaneStartAngle, "txtPlaneStartAngle");
            this.txtPlaneStartAngle.Name = "txtPlaneStartAngle";
            this.txtPlaneStartAngle.Tag = true;
            this.txtPlaneStartAngle.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // txtCircleStartAngle
            // 
            this.txtCircleStartAngle.InputType = RalraNor.TalroTor.InputTypeEnum.Real;
            resources.ApplyResources(this.txtCircleStartAngle, "txtCircleStartAngle");
            this.txtCircleStartAngle.Name = "txtCircleStartAngle";
            this.txtCircleStartAngle.Tag = true;
            this.txtCircleStartAngle.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblPointsNum
            // 
            resources.ApplyResources(this.lblPointsNum, "lblPointsNum");
            this.lblPointsNum.Name = "lblPointsNum";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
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
            // chkMeasure
            // 
            resources.ApplyResources(this.chkMeasure, "chkMeasure");
            this.chkMeasure.Name = "chkMeasure";
            this.chkMeasure.CheckedChanged += new System.EventHandler(this.chkMeasureNow_CheckedChanged);
            // 
            // chkGenerate
            // 
            resources.ApplyResources(this.chkGenerate, "chkGenerate");
            this.chkGenerate.Name = "chkGenerate";
            this.chkGenerate.UseVisualStyleBackColor = true;
            this.chkGenerate.CheckedChanged += new System.EventHandler(this.chkGenerate_CheckedChanged);
            // 
            // grpAlignment
            // 
            this.grpAlignment.Controls.Add(this.lblAlignFile);
            this.grpAlignment.Controls.Add(this.btnAlignBrowse);
            this.grpAlignment.Controls.Add(this.txtAlignmentFile);
            resources.ApplyResources(this.grpAlignment, "grpAlignment");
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
            // grpClockingPnts
            // 
            this.grpClockingPnts.Controls.Add(this.lblClockingPntsPrehitUnit);
            this.grpClockingPnts.Controls.Add(this.lblClockingPntsRetractUnit);
            this.grpClockingPnts.Controls.Add(this.txtClockingPntsPrehitDist);
            this.grpClockingPnts.Controls.Add(this.txtClockingPntsRetractDist);
            this.grpClockingPnts.Controls.Add(this.lblClockingPntsRetractDist);
            this.grpClockingPnts.Controls.Add(this.lblClockingPntsPrehitDist);
            this.grpClockingPnts.Controls.Add(this.chkDiffPrehitDist);
            this.grpClockingPnts.Controls.Add(this.lblRotClockingPnt);
            this.grpClockingPnts.Controls.Add(this.cboRotClockingPnt);
            this.grpClockingPnts.Controls.Add(this.txtAAngle);
            this.grpClockingPnts.Controls.Add(this.chkUseMultipleTips);
            this.grpClockingPnts.Controls.Add(this.lblAAngle);
            resources.ApplyResources(this.grpClockingPnts, "grpClockingPnts");
            this.grpClockingPnts.Name = "grpClockingPnts";
            this.grpClockingPnts.TabStop = false;
            // 
            // lblClockingPntsPrehitUnit
            // 
            resources.ApplyResources(this.lblClockingPntsPrehitUnit, "lblClockingPntsPrehitUnit");
            this.lblClockingPntsPrehitUnit.Name = "lblClockingPntsPrehitUnit";
            // 
            // lblClockingPntsRetractUnit
            // 
            resources.ApplyResources(this.lblClockingPntsRetractUnit, "lblClockingPntsRetractUnit");
            this.lblClockingPntsRetractUnit.Name = "lblClockingPntsRetractUnit";
            // 
            // txtClockingPntsPrehitDist
            // 
            this.txtClockingPntsPrehitDist.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            resources.ApplyResources(this.txtClockingPntsPrehitDist, "txtClockingPntsPrehitDist");
            this.txtClockingPntsPrehitDist.Name = "txtClockingPntsPrehitDist";
            this.txtClockingPntsPrehitDist.Tag = true;
            // 
            // txtClockingPntsRetractDist
            // 
            this.txtClockingPntsRetractDist.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            resources.ApplyResources(this.txtClockingPntsRetractDist, "txtClockingPntsRetractDist");
            this.txtClockingPntsRetractDist.Name = "txtClockingPntsRetractDist";
            this.txtClockingPntsRetractDist.Tag = true;
            // 
            // lblClockingPntsRetractDist
            // 
            resources.ApplyResources(this.lblClockingPntsRetractDist, "lblClockingPntsRetractDist");
            this.lblClockingPntsRetractDist.Name = "lblClockingPntsRetractDist";
            // 
            // lblClockingPntsPrehitDist
            // 
            resources.ApplyResources(this.lblClockingPntsPrehitDist, "lblClockingPntsPrehitDist");
            this.lblClockingPntsPrehitDist.Name = "lblClockingPntsPrehitDist";
            // 
            // chkDiffPrehitDist
            // 
            resources.ApplyResources(this.chkDiffPrehitDist, "chkDiffPrehitDist");
            this.chkDiffPrehitDist.Name = "chkDiffPrehitDist";
            this.chkDiffPrehitDist.UseVisualStyleBackColor = true;
            this.chkDiffPrehitDist.CheckedChanged += new System.EventHandler(this.chkDiffPrehitDist_CheckedChanged);
            // 
            // lblRotClockingPnt
            // 
            resources.ApplyResources(this.lblRotClockingPnt, "lblRotClockingPnt");
            this.lblRotClockingPnt.Name = "lblRotClockingPnt";
            // 
            // cboRotClockingPnt
            // 
            this.cboRotClockingPnt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRotClockingPnt.FormattingEnabled = true;
            this.cboRotClockingPnt.Items.AddRange(new object[] {
            resources.GetString("cboRotClockingPnt.Items"),
            resources.GetString("cboRotClockingPnt.Items1"),
            resources.GetString("cboRotClockingPnt.Items2"),
            resources.GetString("cboRotClockingPnt.Items3")});
            resources.ApplyResources(this.cboRotClockingPnt, "cboRotClockingPnt");
            this.cboRotClockingPnt.Name = "cboRotClockingPnt";
            // 
            // txtAAngle
            // 
            this.txtAAngle.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            resources.ApplyResources(this.txtAAngle, "txtAAngle");
            this.txtAAngle.Name = "txtAAngle";
            this.txtAAngle.Tag = true;
            // 
            // chkUseMultipleTips
            // 
            resources.ApplyResources(this.chkUseMultipleTips, "chkUseMultipleTips");
            this.chkUseMultipleTips.Name = "chkUseMultipleTips";
            this.chkUseMultipleTips.CheckedChanged += new System.EventHandler(this.chkUseMultipleTips_CheckedChanged);
            // 
            // lblAAngle
            // 
            resources.ApplyResources(this.lblAAngle, "lblAAngle");
            this.lblAAngle.Name = "lblAAngle";
            // 
            // chkImportInitialAlign
            // 
            resources.ApplyResources(this.chkImportInitialAlign, "chkImportInitialAlign");
            this.chkImportInitialAlign.Name = "chkImportInitialAlign";
            this.chkImportInitialAlign.UseVisualStyleBackColor = true;
            this.chkImportInitialAlign.CheckedChanged += new System.EventHandler(this.chkImportInitialAlign_CheckedChanged);
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.LightSeaGreen;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTitle.Name = "lblTitle";
            // 
            // grpProbe
            // 
            this.grpProbe.Controls.Add(this.btnProbeBrowse);
            this.grpProbe.Controls.Add(this.txtProbeFile);
            this.grpProbe.Controls.Add(this.lblProbeFile);
            this.grpProbe.Controls.Add(this.chkProbeHasWrist);
            resources.ApplyResources(this.grpProbe, "grpProbe");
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
            // chkProbeHasWrist
            // 
            resources.ApplyResources(this.chkProbeHasWrist, "chkProbeHasWrist");
            this.chkProbeHasWrist.Checked = true;
            this.chkProbeHasWrist.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkProbeHasWrist.Name = "chkProbeHasWrist";
            this.chkProbeHasWrist.CheckedChanged += new System.EventHandler(this.chkProbeHasWrist_CheckedChanged);
            // 
            // grpExecutionControl
            // 
            this.grpExecutionControl.Controls.Add(this.lblCheckDistUnit);
            this.grpExecutionControl.Controls.Add(this.txtCheckDist);
            this.grpExecutionControl.Controls.Add(this.lblCheckDistance);
            this.grpExecutionControl.Controls.Add(this.lblClearDistUnit);
            this.grpExecutionControl.Controls.Add(this.txtClearDist);
            this.grpExecutionControl.Controls.Add(this.lblFlyRadUnit);
            this.grpExecutionControl.Controls.Add(this.lblClearHeightUnit);
            this.grpExecutionControl.Controls.Add(this.lblPrehitUnit);
            this.grpExecutionControl.Controls.Add(this.lblRetractUnit);
            this.grpExecutionControl.Controls.Add(this.lblMoveSpeedUnit);
            this.grpExecutionControl.Controls.Add(this.lblTouchSpeedUnit);
            this.grpExecutionControl.Controls.Add(this.txtFlyRad);
            this.grpExecutionControl.Controls.Add(this.chkFlyMode);
            this.grpExecutionControl.Controls.Add(this.txtClearHeight);
            this.grpExecutionControl.Controls.Add(this.txtPrehitDist);
            this.grpExecutionControl.Controls.Add(this.txtRetractDist);
            this.grpExecutionControl.Controls.Add(this.txtTouchSpeed);
            this.grpExecutionControl.Controls.Add(this.lblTouchSpeed);
            this.grpExecutionControl.Controls.Add(this.txtMoveSpeed);
            this.grpExecutionControl.Controls.Add(this.lblMoveSpeed);
            this.grpExecutionControl.Controls.Add(this.lblFlyRad);
            this.grpExecutionControl.Controls.Add(this.lblClearDist);
            this.grpExecutionControl.Controls.Add(this.lblClearHeight);
            this.grpExecutionControl.Controls.Add(this.lblRetractDistance);
            this.grpExecutionControl.Controls.Add(this.lblPrehitDistance);
            resources.ApplyResources(this.grpExecutionControl, "grpExecutionControl");
            this.grpExecutionControl.Name = "grpExecutionControl";
            this.grpExecutionControl.TabStop = false;
            // 
            // lblCheckDistUnit
            // 
            resources.ApplyResources(this.lblCheckDistUnit, "lblCheckDistUnit");
            this.lblCheckDistUnit.Name = "lblCheckDistUnit";
            // 
            // txtCheckDist
            // 
            this.txtCheckDist.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            resources.ApplyResources(this.txtCheckDist, "txtCheckDist");
            this.txtCheckDist.Name = "txtCheckDist";
            this.txtCheckDist.Tag = true;
            this.txtCheckDist.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCheckDistance
            // 
            resources.ApplyResources(this.lblCheckDistance, "lblCheckDistance");
            this.lblCheckDistance.Name = "lblCheckDistance";
            // 
            // lblClearDistUnit
            // 
            resources.ApplyResources(this.lblClearDistUnit, "lblClearDistUnit");
            this.lblClearDistUnit.Name = "lblClearDistUnit";
            // 
            // txtClearDist
            // 
            this.txtClearDist.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            resources.ApplyResources(this.txtClearDist, "txtClearDist");
            this.txtClearDist.Name = "txtClearDist";
            this.txtClearDist.Tag = true;
            this.txtClearDist.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblFlyRadUnit
            // 
            resources.ApplyResources(this.lblFlyRadUnit, "lblFlyRadUnit");
            this.lblFlyRadUnit.Name = "lblFlyRadUnit";
            // 
            // lblClearHeightUnit
            // 
            resources.ApplyResources(this.lblClearHeightUnit, "lblClearHeightUnit");
            this.lblClearHeightUnit.Name = "lblClearHeightUnit";
            // 
            // lblPrehitUnit
            // 
            resources.ApplyResources(this.lblPrehitUnit, "lblPrehitUnit");
            this.lblPrehitUnit.Name = "lblPrehitUnit";
            // 
            // lblRetractUnit
            // 
            resources.ApplyResources(this.lblRetractUnit, "lblRetractUnit");
            this.lblRetractUnit.Name = "lblRetractUnit";
            // 
            // lblMoveSpeedUnit
            // 
            resources.ApplyResources(this.lblMoveSpeedUnit, "lblMoveSpeedUnit");
            this.lblMoveSpeedUnit.Name = "lblMoveSpeedUnit";
            // 
            // lblTouchSpeedUnit
            // 
            resources.ApplyResources(this.lblTouchSpeedUnit, "lblTouchSpeedUnit");
            this.lblTouchSpeedUnit.Name = "lblTouchSpeedUnit";
            // 
            // txtFlyRad
            // 
            this.txtFlyRad.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            resources.ApplyResources(this.txtFlyRad, "txtFlyRad");
            this.txtFlyRad.Name = "txtFlyRad";
            this.txtFlyRad.Tag = true;
            // 
            // chkFlyMode
            // 
            resources.ApplyResources(this.chkFlyMode, "chkFlyMode");
            this.chkFlyMode.Name = "chkFlyMode";
            this.chkFlyMode.CheckedChanged += new System.EventHandler(this.chkFlyMode_CheckedChanged);
            // 
            // txtClearHeight
            // 
            this.txtClearHeight.InputType = RalraNor.TalroTor.InputTypeEnum.Real;
            resources.ApplyResources(this.txtClearHeight, "txtClearHeight");
            this.txtClearHeight.Name = "txtClearHeight";
            this.txtClearHeight.Tag = true;
            this.txtClearHeight.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // txtPrehitDist
            // 
            this.txtPrehitDist.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            resources.ApplyResources(this.txtPrehitDist, "txtPrehitDist");
            this.txtPrehitDist.Name = "txtPrehitDist";
            this.txtPrehitDist.Tag = true;
            this.txtPrehitDist.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // txtRetractDist
            // 
            this.txtRetractDist.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            resources.ApplyResources(this.txtRetractDist, "txtRetractDist");
            this.txtRetractDist.Name = "txtRetractDist";
            this.txtRetractDist.Tag = true;
            this.txtRetractDist.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // txtTouchSpeed
            // 
            this.txtTouchSpeed.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            resources.ApplyResources(this.txtTouchSpeed, "txtTouchSpeed");
            this.txtTouchSpeed.Name = "txtTouchSpeed";
            this.txtTouchSpeed.Tag = true;
            this.txtTouchSpeed.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblTouchSpeed
            // 
            resources.ApplyResources(this.lblTouchSpeed, "lblTouchSpeed");
            this.lblTouchSpeed.Name = "lblTouchSpeed";
            // 
            // txtMoveSpeed
            // 
            this.txtMoveSpeed.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            resources.ApplyResources(this.txtMoveSpeed, "txtMoveSpeed");
            this.txtMoveSpeed.Name = "txtMoveSpeed";
            this.txtMoveSpeed.Tag = true;
            this.txtMoveSpeed.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblMoveSpeed
            // 
            resources.ApplyResources(this.lblMoveSpeed, "lblMoveSpeed");
            this.lblMoveSpeed.Name = "lblMoveSpeed";
            // 
            // lblFlyRad
            // 
            resources.ApplyResources(this.lblFlyRad, "lblFlyRad");
            this.lblFlyRad.Name = "lblFlyRad";
            // 
            // lblClearDist
            // 
            resources.ApplyResources(this.lblClearDist, "lblClearDist");
            this.lblClearDist.Name = "lblClearDist";
            // 
            // lblClearHeight
            // 
            resources.ApplyResources(this.lblClearHeight, "lblClearHeight");
            this.lblClearHeight.Name = "lblClearHeight";
            // 
            // lblRetractDistance
            // 
            resources.ApplyResources(this.lblRetractDistance, "lblRetractDistance");
            this.lblRetractDistance.Name = "lblRetractDistance";
            // 
            // lblPrehitDistance
            // 
            resources.ApplyResources(this.lblPrehitDistance, "lblPrehitDistance");
            this.lblPrehitDistance.Name = "lblPrehitDistance";
            // 
            // grpPartProgram
            // 
            this.grpPartProgram.Controls.Add(this.btnPartProgBrowse);
            this.grpPartProgram.Controls.Add(this.txtPartProgramName);
            this.grpPartProgram.Controls.Add(this.lblPartProgram);
            resources.ApplyResources(this.grpPartProgram, "grpPartProgram");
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
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // FormCYGAlign
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainerAlignGear);
            this.MinimizeBox = false;
            this.Name = "FormCYGAlign";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormCYGAlign_FormClosed);
            this.Load += new System.EventHandler(this.FormCYGAlign_Load);
            this.splitContainerAlignGear.Panel1.ResumeLayout(false);
            this.splitContainerAlignGear.Panel1.PerformLayout();
            this.splitContainerAlignGear.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAlignGear)).EndInit();
            this.splitContainerAlignGear.ResumeLayout(false);
            this.grpAlignType.ResumeLayout(false);
            this.grpAlignType.PerformLayout();
            this.grpShaft.ResumeLayout(false);
            this.grpShaft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCylinderPointsNum)).EndInit();
            this.grpInitialAlignment.ResumeLayout(false);
            this.grpInitialAlignment.PerformLayout();
            this.grpFeatDefDCC.ResumeLayout(false);
            this.grpFeatDefDCC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCirclePointsNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPlanePointsNum)).EndInit();
            this.grpAlignment.ResumeLayout(false);
            this.grpAlignment.PerformLayout();
            this.grpClockingPnts.ResumeLayout(false);
            this.grpClockingPnts.PerformLayout();
            this.grpProbe.ResumeLayout(false);
            this.grpProbe.PerformLayout();
            this.grpExecutionControl.ResumeLayout(false);
            this.grpExecutionControl.PerformLayout();
            this.grpPartProgram.ResumeLayout(false);
            this.grpPartProgram.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
