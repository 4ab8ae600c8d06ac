/*
 * Creates the form's tab pages and controls, applies resource settings and event handlers, then
 * runs InitializeComponentPart2 through InitializeComponentPart6 in order.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using RalraNor.TalroTor;

namespace RalraNor.Gear
{
	public partial class FormCYGDefine : System.Windows.Forms.Form
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCYGDefine));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.tabCtrlParams = new System.Windows.Forms.TabControl();
			this.tabPageParams = new System.Windows.Forms.TabPage();
			this.picCYGParams = new System.Windows.Forms.PictureBox();
			this.picCYGParamsIn = new System.Windows.Forms.PictureBox();
			this.grpQualStandard = new System.Windows.Forms.GroupBox();
			this.picJIS = new System.Windows.Forms.PictureBox();
			this.picISO = new System.Windows.Forms.PictureBox();
			this.picAGMA = new System.Windows.Forms.PictureBox();
			this.picDIN = new System.Windows.Forms.PictureBox();
			this.lblGrade = new System.Windows.Forms.Label();
			this.txtGrade = new InputTextBox();
			this.rdoJIS = new System.Windows.Forms.RadioButton();
			this.rdoISO = new System.Windows.Forms.RadioButton();
			this.rdoDIN = new System.Windows.Forms.RadioButton();
			this.rdoAGMA = new System.Windows.Forms.RadioButton();
			this.grpCompleteGear = new System.Windows.Forms.GroupBox();
			this.rdoCompleteGearNo = new System.Windows.Forms.RadioButton();
			this.rdoCompleteGearYes = new System.Windows.Forms.RadioButton();
			this.grpHelixAng = new System.Windows.Forms.GroupBox();
			this.txtHelixAngle = new InputTextBox();
			this.lblHelixAng = new System.Windows.Forms.Label();
			this.grpBasicParams = new System.Windows.Forms.GroupBox();
			this.lblCYGFaceWidth = new System.Windows.Forms.Label();
			this.txtCYGFaceWidth = new InputTextBox();
			this.lblCYGTeethNumber = new System.Windows.Forms.Label();
			this.lblCYGPressAngle = new System.Windows.Forms.Label();
			this.txtCYGTeethNumber = new InputTextBox();
			this.lblCYGNormModule = new System.Windows.Forms.Label();
			this.txtCYGPressAngle = new InputTextBox();
			this.txtCYGNormModule = new InputTextBox();
			this.lblCYGAddenModifier = new System.Windows.Forms.Label();
			this.txtCYGAddenModifier = new InputTextBox();
			this.grpSegSetting = new System.Windows.Forms.GroupBox();
			this.txtPartialTeethRange = new InputTextBox();
			this.btnEditIntervals = new System.Windows.Forms.Button();
			this.lblSegmentRange = new System.Windows.Forms.Label();
			this.grpOrientation = new System.Windows.Forms.GroupBox();
			this.rdoIntGear = new System.Windows.Forms.RadioButton();
			this.rdoExtGear = new System.Windows.Forms.RadioButton();
			this.grpUnit = new System.Windows.Forms.GroupBox();
			this.rdoMM = new System.Windows.Forms.RadioButton();
			this.rdoInch = new System.Windows.Forms.RadioButton();
			this.grpHelixDirection = new System.Windows.Forms.GroupBox();
			this.rdoRightHelix = new System.Windows.Forms.RadioButton();
			this.rdoLeftHelix = new System.Windows.Forms.RadioButton();
			this.rdoSpur = new System.Windows.Forms.RadioButton();
			this.tabPagePitch = new System.Windows.Forms.TabPage();
			this.btnDefParamsPitch = new System.Windows.Forms.Button();
			this.picCYGPitch = new System.Windows.Forms.PictureBox();
			this.grpPitchReportSetting = new System.Windows.Forms.GroupBox();
			this.chkPitchDrawGridLine = new System.Windows.Forms.CheckBox();
			this.grpCYGPitchEval = new System.Windows.Forms.GroupBox();
			this.lblFrLower = new System.Windows.Forms.Label();
			this.lblFrUpper = new System.Windows.Forms.Label();
			this.lblfuLower = new System.Windows.Forms.Label();
			this.lblfuUpper = new System.Windows.Forms.Label();
			this.lblfptLower = new System.Windows.Forms.Label();
			this.lblfptUpper = new System.Windows.Forms.Label();
			this.lblFpkLower = new System.Windows.Forms.Label();
			this.lblFpkUpper = new System.Windows.Forms.Label();
			this.lblFpLower = new System.Windows.Forms.Label();
			this.lblFpUpper = new System.Windows.Forms.Label();
			this.numCYGPitchEvalKValue = new System.Windows.Forms.NumericUpDown();
			this.btnPitchCalcTol = new System.Windows.Forms.Button();
			this.txtCYGPitchEvalTolCumKTeethPitchError = new InputTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.grpSpanOverTeeth = new System.Windows.Forms.GroupBox();
			this.numCYGPitchEvalNumberSpanOverTeeth = new System.Windows.Forms.NumericUpDown();
			this.lblSpanTeeth = new System.Windows.Forms.Label();
			this.lblSpanMax = new System.Windows.Forms.Label();
			this.txtCYGPitchEvalMaxSpanOverTeeth = new InputTextBox();
			this.txtCYGPitchEvalMinSpanOverTeeth = new InputTextBox();
			this.lblSpanMin = new System.Windows.Forms.Label();
			this.grpThicknessSpaceWidth = new System.Windows.Forms.GroupBox();
			this.lblCYGPitchEvalThickNominal = new System.Windows.Forms.Label();
			this.txtCYGPitchEvalThickNominal = new InputTextBox();
			this.lblCYGPitchEvalThickMax = new System.Windows.Forms.Label();
			this.txtCYGPitchEvalThickMin = new InputTextBox();
			this.txtCYGPitchEvalThickMax = new InputTextBox();
			this.lblCYGPitchEvalThickMin = new System.Windows.Forms.Label();
			this.chkCYGPitchEvalThickSpaceWidth = new System.Windows.Forms.CheckBox();
			this.grpDimOverBalls = new System.Windows.Forms.GroupBox();
			this.lblCYGPitchEvalBallSize = new System.Windows.Forms.Label();
			this.txtCYGPitchEvalBallSize = new InputTextBox();
			this.lblCYGPitchEvalMinDimOverBall = new System.Windows.Forms.Label();
			this.txtCYGPitchEvalMinDimOverBall = new InputTextBox();
			this.txtCYGPitchEvalMaxDimOverBall = new InputTextBox();
			this.lblCYGPitchEvalMaxDimOverBall = new System.Windows.Forms.Label();
			this.chkCYGPitchEvalSpanOverTeeth = new System.Windows.Forms.CheckBox();
			this.chkCYGPitchEvalDimOverBalls = new System.Windows.Forms.CheckBox();
			this.txtCYGPitchEvalTolRunout = new InputTextBox();
			this.lblCYGPitchEvalTolRunout = new System.Windows.Forms.Label();
			this.txtCYGPitchEvalTolAdjError = new InputTextBox();
			this.lblCYGPitchEvalTolAdjError = new System.Windows.Forms.Label();
			this.txtCYGPitchEvalTolIndError = new InputTextBox();
			this.lblCYGPitchEvalTolIndError = new System.Windows.Forms.Label();
			this.txtCYGPitchEvalTolCumError = new InputTextBox();
			this.lblCYGPitchEvalTolCumError = new System.Windows.Forms.Label();
			this.txtCYGPlotMagnRunoutErr = new InputTextBox();
			this.lblCYGPlotMagnRunoutErr = new System.Windows.Forms.Label();
			this.txtCYGPlotMagnPitchErr = new InputTextBox();
			this.lblCYGPlotMagnPitchErr = new System.Windows.Forms.Label();
			this.chkCYGPitchMeasureNow = new System.Windows.Forms.CheckBox();
			this.grpCYGPitchMeas = new System.Windows.Forms.GroupBox();
			this.lblCYGPitchMeasDiam = new System.Windows.Forms.Label();
			this.txtCYGPitchMeasZCoord = new InputTextBox();
			this.txtCYGPitchMeasDiam = new InputTextBox();
			this.lblCYGPitchMeasZCoord = new System.Windows.Forms.Label();
			this.picCYGPitchInner = new System.Windows.Forms.PictureBox();
			this.tabPageProfile = new System.Windows.Forms.TabPage();
			this.btnDefParamsProfile = new System.Windows.Forms.Button();
			this.picCYGProfile = new System.Windows.Forms.PictureBox();
			this.picCYGProfileInner = new System.Windows.Forms.PictureBox();
			this.grpProfReportSettingg = new System.Windows.Forms.GroupBox();
			this.btnKChartProfile = new System.Windows.Forms.Button();
			this.chkProfDrawGridLine = new System.Windows.Forms.CheckBox();
			this.chkProfileDrawKChart = new System.Windows.Forms.CheckBox();
			this.grpCYGProfileEval = new System.Windows.Forms.GroupBox();
			this.lblCYGProfileOnlyAGMA = new System.Windows.Forms.Label();
			this.lblVphiLower = new System.Windows.Forms.Label();
			this.lblVphiUpper = new System.Windows.Forms.Label();
			this.lblffaLower = new System.Windows.Forms.Label();
			this.lblffaUpper = new System.Windows.Forms.Label();
			this.lblFaLower = new System.Windows.Forms.Label();
			this.lblFaUpper = new System.Windows.Forms.Label();
			this.lblfHaLower = new System.Windows.Forms.Label();
			this.lblfHaUpper = new System.Windows.Forms.Label();
			this.lblProfileSep1 = new System.Windows.Forms.Label();
			this.txtCYGProfileEvalTolProfError = new InputTextBox();
			this.btnProfileCalcTol = new System.Windows.Forms.Button();
			this.lblCYGProfileEvalTolProfError = new System.Windows.Forms.Label();
			this.chkCYGProfileEvalCrown = new System.Windows.Forms.CheckBox();
			this.txtCYGProfileEvalMinCrown = new InputTextBox();
			this.lblCYGProfileEvalMinCrown = new System.Windows.Forms.Label();
			this.txtCYGProfileEvalMaxCrown = new InputTextBox();
			this.lblCYGProfileEvalMaxCrown = new System.Windows.Forms.Label();
			this.txtCYGProfileEvalTolFormDev = new InputTextBox();
			this.lblCYGProfileEvalTolFormDev = new System.Windows.Forms.Label();
			this.txtCYGProfileEvalTolTotalDev = new InputTextBox();
			this.lblCYGProfileEvalTolTotalDev = new System.Windows.Forms.Label();
			this.txtCYGProfileEvalTolAngDev = new InputTextBox();
			this.lblCYGProfileEvalTolAngDev = new System.Windows.Forms.Label();
			this.txtCYGProfileEvalMagnRange = new InputTextBox();
			this.lblCYGProfileEvalMagnRange = new System.Windows.Forms.Label();
			this.txtCYGProfileEvalMagnDev = new InputTextBox();
			this.lblCYGProfileEvalMagnDev = new System.Windows.Forms.Label();
			this.txtCYGProfileEvalEndRange = new InputTextBox();
			this.lblCYGProfileEvalEndRange = new System.Windows.Forms.Label();
			this.txtCYGProfileEvalStartRange = new InputTextBox();
			this.lblCYGProfileEvalStartRange = new System.Windows.Forms.Label();
			this.grpCYGProfileMeas = new System.Windows.Forms.GroupBox();
			this.txtCYGProfileTeethList = new InputTextBox();
			this.cboCYGProfileTeethNumber = new System.Windows.Forms.ComboBox();
			this.lblCYGProfileFlanks = new System.Windows.Forms.Label();
			this.cboCYGProfileFlanks = new System.Windows.Forms.ComboBox();
			this.txtCYGProfileMeasZCoord = new InputTextBox();
			this.lblCYGProfileMeasZCoord = new System.Windows.Forms.Label();
			this.txtCYGProfileMeasEndDiam = new InputTextBox();
			this.lblCYGProfileMeasEndDiam = new System.Windows.Forms.Label();
			this.lblCYGProfileMeasTeethNumber = new System.Windows.Forms.Label();
			this.txtCYGProfileMeasStartDiam = new InputTextBox();
			this.lblCYGProfileMeasStartDiam = new System.Windows.Forms.Label();
			this.chkCYGProfileMeasureNow = new System.Windows.Forms.CheckBox();
			this.tabPageHelix = new System.Windows.Forms.TabPage();
			this.btnDefParamsHelix = new System.Windows.Forms.Button();
			this.picCYGLead = new System.Windows.Forms.PictureBox();
			this.picCYGLeadInner = new System.Windows.Forms.PictureBox();
			this.grpHelixReportSetting = new System.Windows.Forms.GroupBox();
			this.btnKChartLead = new System.Windows.Forms.Button();
			this.chkHelixDrawGridLine = new System.Windows.Forms.CheckBox();
			this.chkHelixDrawKChart = new System.Windows.Forms.CheckBox();
			this.grpCYGHelixEval = new System.Windows.Forms.GroupBox();
			this.lblCYGHelixAGMAOnly = new System.Windows.Forms.Label();
			this.lblVpsiLower = new System.Windows.Forms.Label();
			this.lblVpsiUpper = new System.Windows.Forms.Label();
			this.lblffBLower = new System.Windows.Forms.Label();
			this.lblffBUpper = new System.Windows.Forms.Label();
			this.lblFBLower = new System.Windows.Forms.Label();
			this.lblFBUpper = new System.Windows.Forms.Label();
			this.lblfHBLower = new System.Windows.Forms.Label();
			this.lblfHBUpper = new System.Windows.Forms.Label();
			this.lblHelixSep1 = new System.Windows.Forms.Label();
			this.txtCYGHelixEvalTolLeadError = new InputTextBox();
			this.btnHelixCalcTol = new System.Windows.Forms.Button();
			this.lblCYGHelixEvalTolLeadError = new System.Windows.Forms.Label();
			this.chkCYGHelixEvalCrown = new System.Windows.Forms.CheckBox();
			this.txtCYGHelixEvalMaxCrown = new InputTextBox();
			this.lblCYGHelixEvalMaxCrown = new System.Windows.Forms.Label();
			this.txtCYGHelixEvalMinCrown = new InputTextBox();
			this.lblCYGHelixEvalMinCrown = new System.Windows.Forms.Label();
			this.txtCYGHelixEvalTolFormDev = new InputTextBox();
			this.lblCYGHelixEvalTolFormDev = new System.Windows.Forms.Label();
			this.txtCYGHelixEvalTolTotalDev = new InputTextBox();
			this.lblCYGHelixEvalTolTotalDev = new System.Windows.Forms.Label();
			this.txtCYGHelixEvalTolAngDev = new InputTextBox();
			this.lblCYGHelixEvalTolAngDev = new System.Windows.Forms.Label();
			this.txtCYGHelixEvalMagnRange = new InputTextBox();
			this.lblCYGHelixEvalMagnRange = new System.Windows.Forms.Label();
			this.txtCYGHelixEvalMagnDev = new InputTextBox();
			this.lblCYGHelixEvalMagnDev = new System.Windows.Forms.Label();
			this.txtCYGHelixEvalEndRange = new InputTextBox();
			this.lblCYGHelixEvalEndRange = new System.Windows.Forms.Label();
			this.txtCYGHelixEvalStartRange = new InputTextBox();
			this.lblCYGHelixEvalStartRange = new System.Windows.Forms.Label();
			this.grpCYGHelixMeas = new System.Windows.Forms.GroupBox();
			this.txtCYGHelixTeethList = new InputTextBox();
			this.cboCYGHelixTeethNumber = new System.Windows.Forms.ComboBox();
			this.lblCYGHelixFlanks = new System.Windows.Forms.Label();
			this.cboCYGHelixFlanks = new System.Windows.Forms.ComboBox();
			this.txtCYGHelixMeasDiam = new InputTextBox();
			this.lblCYGHelixMeasDiam = new System.Windows.Forms.Label();
			this.txtCYGHelixMeasEndZCoord = new InputTextBox();
			this.lblCYGHelixMeasEndZCoord = new System.Windows.Forms.Label();
			this.lblCYGHelixMeasTeethNumber = new System.Windows.Forms.Label();
			this.txtCYGHelixMeasStartZCoord = new InputTextBox();
			this.lblCYGHelixMeasStartZCoord = new System.Windows.Forms.Label();
			this.chkCYGHelixMeasureNow = new System.Windows.Forms.CheckBox();
			this.tabPageTipRoot = new System.Windows.Forms.TabPage();
			this.btnDefParamsTipRootCir = new System.Windows.Forms.Button();
			this.picCYGTipRootCircleInner = new System.Windows.Forms.PictureBox();
			this.picCYGTipRootCircle = new System.Windows.Forms.PictureBox();
			this.chkCYGTipRootMeasureNow = new System.Windows.Forms.CheckBox();
			this.grpCYGRootCircleMeasParams = new System.Windows.Forms.GroupBox();
			this.txtCYGRootTeethList = new InputTextBox();
			this.cboCYGRootTeethNumber = new System.Windows.Forms.ComboBox();
			this.txtCYGRootLowerTol = new InputTextBox();
			this.lblCYGRootLowerTol = new System.Windows.Forms.Label();
			this.txtCYGRootUpperTol = new InputTextBox();
			this.lblCYGRootUpperTol = new System.Windows.Forms.Label();
			this.txtCYGRootDiam = new InputTextBox();
			this.lblCYGRootDiam = new System.Windows.Forms.Label();
			this.lblCYGRootTeethNumber = new System.Windows.Forms.Label();
			this.txtCYGRootZCoord = new InputTextBox();
			this.lblCYGRootZCoord = new System.Windows.Forms.Label();
			this.grpCYGTipCircleMeasParams = new System.Windows.Forms.GroupBox();
			this.txtCYGTipTeethList = new InputTextBox();
			this.cboCYGTipTeethNumber = new System.Windows.Forms.ComboBox();
			this.txtCYGTipLowerTol = new InputTextBox();
			this.lblCYGTipLowerTol = new System.Windows.Forms.Label();
			this.txtCYGTipUpperTol = new InputTextBox();
			this.lblCYGTipUpperTol = new System.Windows.Forms.Label();
			this.txtCYGTipDiam = new InputTextBox();
			this.lblCYGTipDiam = new System.Windows.Forms.Label();
			this.lblCYGTipTeethNumber = new System.Windows.Forms.Label();
			this.txtCYGTipZCoord = new InputTextBox();
			this.lblCYGTipZCoord = new System.Windows.Forms.Label();
			this.tabPageAnalysisSetup = new System.Windows.Forms.TabPage();
			this.picCYGReport = new System.Windows.Forms.PictureBox();
			this.grpPlotInformation = new System.Windows.Forms.GroupBox();
			this.txtPartMachineNo = new InputTextBox();
			this.lblPartMachineNo = new System.Windows.Forms.Label();
			this.txtDrawingNo = new InputTextBox();
			this.lblDrawingNo = new System.Windows.Forms.Label();
			this.txtDateTime = new InputTextBox();
			this.lblDateTime = new System.Windows.Forms.Label();
			this.txtMachineID = new InputTextBox();
			this.lblMachineID = new System.Windows.Forms.Label();
			this.txtInspector = new InputTextBox();
			this.lblInspector = new System.Windows.Forms.Label();
			this.txtSerialNumber = new InputTextBox();
			this.txtNotation = new InputTextBox();
			this.lblNotation = new System.Windows.Forms.Label();
			this.txtPartNumber = new InputTextBox();
			this.lblProgNo = new System.Windows.Forms.Label();
			this.lblSerialNumber = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.btnExport = new System.Windows.Forms.Button();
			this.btnImport = new System.Windows.Forms.Button();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.tabCtrlParams.SuspendLayout();
			this.tabPageParams.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCYGParams)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCYGParamsIn)).BeginInit();
			this.grpQualStandard.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picJIS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picISO)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picAGMA)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picDIN)).BeginInit();
			this.grpCompleteGear.SuspendLayout();
			this.grpHelixAng.SuspendLayout();
			this.grpBasicParams.SuspendLayout();
			this.grpSegSetting.SuspendLayout();
			this.grpOrientation.SuspendLayout();
			this.grpUnit.SuspendLayout();
			this.grpHelixDirection.SuspendLayout();
			this.tabPagePitch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCYGPitch)).BeginInit();
			this.grpPitchReportSetting.SuspendLayout();
			this.grpCYGPitchEval.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numCYGPitchEvalKValue)).BeginInit();
			this.grpSpanOverTeeth.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numCYGPitchEvalNumberSpanOverTeeth)).BeginInit();
			this.grpThicknessSpaceWidth.SuspendLayout();
			this.grpDimOverBalls.SuspendLayout();
			this.grpCYGPitchMeas.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCYGPitchInner)).BeginInit();
			this.tabPageProfile.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCYGProfile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCYGProfileInner)).BeginInit();
			this.grpProfReportSettingg.SuspendLayout();
			this.grpCYGProfileEval.SuspendLayout();
			this.grpCYGProfileMeas.SuspendLayout();
			this.tabPageHelix.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCYGLead)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCYGLeadInner)).BeginInit();
			this.grpHelixReportSetting.SuspendLayout();
			this.grpCYGHelixEval.SuspendLayout();
			this.grpCYGHelixMeas.SuspendLayout();
			this.tabPageTipRoot.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCYGTipRootCircleInner)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCYGTipRootCircle)).BeginInit();
			this.grpCYGRootCircleMeasParams.SuspendLayout();
			this.grpCYGTipCircleMeasParams.SuspendLayout();
			this.tabPageAnalysisSetup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCYGReport)).BeginInit();
			this.grpPlotInformation.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.errorProvider.SetError(this.splitContainer1, resources.GetString("splitContainer1.Error"));
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.errorProvider.SetIconAlignment(this.splitContainer1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("splitContainer1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.splitContainer1, ((int)(resources.GetObject("splitContainer1.IconPadding"))));
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
			this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer1.Panel1.Controls.Add(this.tabCtrlParams);
			this.splitContainer1.Panel1.Controls.Add(this.lblTitle);
			this.errorProvider.SetError(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.Error"));
			this.errorProvider.SetIconAlignment(this.splitContainer1.Panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("splitContainer1.Panel1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.splitContainer1.Panel1, ((int)(resources.GetObject("splitContainer1.Panel1.IconPadding"))));
			this.toolTip.SetToolTip(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.ToolTip"));
			// 
			// splitContainer1.Panel2
			// 
			resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
			this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel2);
			this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
			this.splitContainer1.Panel2.Controls.Add(this.label5);
			this.errorProvider.SetError(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.Error"));
			this.errorProvider.SetIconAlignment(this.splitContainer1.Panel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("splitContainer1.Panel2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.splitContainer1.Panel2, ((int)(resources.GetObject("splitContainer1.Panel2.IconPadding"))));
			this.toolTip.SetToolTip(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.ToolTip"));
			this.toolTip.SetToolTip(this.splitContainer1, resources.GetString("splitContainer1.ToolTip"));
			// 
			// tabCtrlParams
			// 
			resources.ApplyResources(this.tabCtrlParams, "tabCtrlParams");
			this.tabCtrlParams.Controls.Add(this.tabPageParams);
			this.tabCtrlParams.Controls.Add(this.tabPagePitch);
			this.tabCtrlParams.Controls.Add(this.tabPageProfile);
			this.tabCtrlParams.Controls.Add(this.tabPageHelix);
			this.tabCtrlParams.Controls.Add(this.tabPageTipRoot);
			this.tabCtrlParams.Controls.Add(this.tabPageAnalysisSetup);
			this.errorProvider.SetError(this.tabCtrlParams, resources.GetString("tabCtrlParams.Error"));
			this.errorProvider.SetIconAlignment(this.tabCtrlParams, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabCtrlParams.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.tabCtrlParams, ((int)(resources.GetObject("tabCtrlParams.IconPadding"))));
			this.tabCtrlParams.Multiline = true;
			this.tabCtrlParams.Name = "tabCtrlParams";
			this.tabCtrlParams.SelectedIndex = 0;
			this.toolTip.SetToolTip(this.tabCtrlParams, resources.GetString("tabCtrlParams.ToolTip"));
			this.tabCtrlParams.SelectedIndexChanged += new System.EventHandler(this.tabCtrlGearDef_SelectedIndexChanged);
			// 
			// tabPageParams
			// 
			resources.ApplyResources(this.tabPageParams, "tabPageParams");
			this.tabPageParams.Controls.Add(this.picCYGParams);
			this.tabPageParams.Controls.Add(this.picCYGParamsIn);
			this.tabPageParams.Controls.Add(this.grpQualStandard);
			this.tabPageParams.Controls.Add(this.grpCompleteGear);
			this.tabPageParams.Controls.Add(this.grpHelixAng);
			this.tabPageParams.Controls.Add(this.grpBasicParams);
			this.tabPageParams.Controls.Add(this.grpSegSetting);
			this.tabPageParams.Controls.Add(this.grpOrientation);
			this.tabPageParams.Controls.Add(this.grpUnit);
			this.tabPageParams.Controls.Add(this.grpHelixDirection);
			// The tab pages get no error provider: on Mono its icon window would be added to the TabControl, which takes only tab pages.
			this.tabPageParams.Name = "tabPageParams";
			this.toolTip.SetToolTip(this.tabPageParams, resources.GetString("tabPageParams.ToolTip"));
			this.tabPageParams.UseVisualStyleBackColor = true;
			// 
			// picCYGParams
			// 
			resources.ApplyResources(this.picCYGParams, "picCYGParams");
			this.picCYGParams.BackColor = System.Drawing.Color.White;
			this.picCYGParams.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.errorProvider.SetError(this.picCYGParams, resources.GetString("picCYGParams.Error"));
			this.errorProvider.SetIconAlignment(this.picCYGParams, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picCYGParams.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.picCYGParams, ((int)(resources.GetObject("picCYGParams.IconPadding"))));
			this.picCYGParams.Name = "picCYGParams";
			this.picCYGParams.TabStop = false;
			this.toolTip.SetToolTip(this.picCYGParams, resources.GetString("picCYGParams.ToolTip"));
			// 
			// picCYGParamsIn
			// 
			resources.ApplyResources(this.picCYGParamsIn, "picCYGParamsIn");
			this.picCYGParamsIn.BackColor = System.Drawing.Color.White;
			this.picCYGParamsIn.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.errorProvider.SetError(this.picCYGParamsIn, resources.GetString("picCYGParamsIn.Error"));
			this.errorProvider.SetIconAlignment(this.picCYGParamsIn, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picCYGParamsIn.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.picCYGParamsIn, ((int)(resources.GetObject("picCYGParamsIn.IconPadding"))));
			this.picCYGParamsIn.Name = "picCYGParamsIn";
			this.picCYGParamsIn.TabStop = false;
			this.toolTip.SetToolTip(this.picCYGParamsIn, resources.GetString("picCYGParamsIn.ToolTip"));
			// 
			// grpQualStandard
			// 
			resources.ApplyResources(this.grpQualStandard, "grpQualStandard");
			this.grpQualStandard.Controls.Add(this.picJIS);
			this.grpQualStandard.Controls.Add(this.picISO);
			this.grpQualStandard.Controls.Add(this.picAGMA);
			this.grpQualStandard.Controls.Add(this.picDIN);
			this.grpQualStandard.Controls.Add(this.lblGrade);
			this.grpQualStandard.Controls.Add(this.txtGrade);
			this.grpQualStandard.Controls.Add(this.rdoJIS);
			this.grpQualStandard.Controls.Add(this.rdoISO);
			this.grpQualStandard.Controls.Add(this.rdoDIN);
			this.grpQualStandard.Controls.Add(this.rdoAGMA);
			this.errorProvider.SetError(this.grpQualStandard, resources.GetString("grpQualStandard.Error"));
			this.errorProvider.SetIconAlignment(this.grpQualStandard, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpQualStandard.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.grpQualStandard, ((int)(resources.GetObject("grpQualStandard.IconPadding"))));
			this.grpQualStandard.Name = "grpQualStandard";
			this.grpQualStandard.TabStop = false;
			this.toolTip.SetToolTip(this.grpQualStandard, resources.GetString("grpQualStandard.ToolTip"));
			// 
			// picJIS
			// 
			resources.ApplyResources(this.picJIS, "picJIS");
			this.picJIS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.errorProvider.SetError(this.picJIS, resources.GetString("picJIS.Error"));
			this.errorProvider.SetIconAlignment(this.picJIS, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picJIS.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.picJIS, ((int)(resources.GetObject("picJIS.IconPadding"))));
			this.picJIS.Name = "picJIS";
			this.picJIS.TabStop = false;
			this.toolTip.SetToolTip(this.picJIS, resources.GetString("picJIS.ToolTip"));
			// 
			// picISO
			// 
			resources.ApplyResources(this.picISO, "picISO");
			this.picISO.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.errorProvider.SetError(this.picISO, resources.GetString("picISO.Error"));
			this.errorProvider.SetIconAlignment(this.picISO, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picISO.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.picISO, ((int)(resources.GetObject("picISO.IconPadding"))));
			this.picISO.Name = "picISO";
			this.picISO.TabStop = false;
			this.toolTip.SetToolTip(this.picISO, resources.GetString("picISO.ToolTip"));
			// 
			// picAGMA
			// 
			resources.ApplyResources(this.picAGMA, "picAGMA");
			this.picAGMA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.errorProvider.SetError(this.picAGMA, resources.GetString("picAGMA.Error"));
			this.errorProvider.SetIconAlignment(this.picAGMA, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picAGMA.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.picAGMA, ((int)(resources.GetObject("picAGMA.IconPadding"))));
			this.picAGMA.Name = "picAGMA";
			this.picAGMA.TabStop = false;
			this.toolTip.SetToolTip(this.picAGMA, resources.GetString("picAGMA.ToolTip"));
			// 
			// picDIN
			// 
			resources.ApplyResources(this.picDIN, "picDIN");
			this.picDIN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.errorProvider.SetError(this.picDIN, resources.GetString("picDIN.Error"));
			this.errorProvider.SetIconAlignment(this.picDIN, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picDIN.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.picDIN, ((int)(resources.GetObject("picDIN.IconPadding"))));
			this.picDIN.Name = "picDIN";
			this.picDIN.TabStop = false;
			this.toolTip.SetToolTip(this.picDIN, resources.GetString("picDIN.ToolTip"));
			// 
			// lblGrade
			// 
			resources.ApplyResources(this.lblGrade, "lblGrade");
			this.errorProvider.SetError(this.lblGrade, resources.GetString("lblGrade.Error"));
			this.errorProvider.SetIconAlignment(this.lblGrade, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblGrade.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lblGrade, ((int)(resources.GetObject("lblGrade.IconPadding"))));
			this.lblGrade.Name = "lblGrade";
			this.toolTip.SetToolTip(this.lblGrade, resources.GetString("lblGrade.ToolTip"));
			// 
			// txtGrade
			// 
			resources.ApplyResources(this.txtGrade, "txtGrade");
			this.errorProvider.SetError(this.txtGrade, resources.GetString("txtGrade.Error"));
			this.errorProvider.SetIconAlignment(this.txtGrade, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtGrade.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.txtGrade, ((int)(resources.GetObject("txtGrade.IconPadding"))));
			this.txtGrade.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedInteger;
			this.txtGrade.Name = "txtGrade";
			this.txtGrade.Tag = true;
			this.toolTip.SetToolTip(this.txtGrade, resources.GetString("txtGrade.ToolTip"));
			this.txtGrade.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
			// 
			// rdoJIS
			// 
			resources.ApplyResources(this.rdoJIS, "rdoJIS");
			this.errorProvider.SetError(this.rdoJIS, resources.GetString("rdoJIS.Error"));
			this.errorProvider.SetIconAlignment(this.rdoJIS, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoJIS.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.rdoJIS, ((int)(resources.GetObject("rdoJIS.IconPadding"))));
			this.rdoJIS.Name = "rdoJIS";
			this.toolTip.SetToolTip(this.rdoJIS, resources.GetString("rdoJIS.ToolTip"));
			this.rdoJIS.CheckedChanged += new System.EventHandler(this.rdoJIS_CheckedChanged);
			// 
			// rdoISO
			// 
			resources.ApplyResources(this.rdoISO, "rdoISO");
			this.errorProvider.SetError(this.rdoISO, resources.GetString("rdoISO.Error"));
			this.errorProvider.SetIconAlignment(this.rdoISO, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoISO.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.rdoISO, ((int)(resources.GetObject("rdoISO.IconPadding"))));
			this.rdoISO.Name = "rdoISO";
			this.toolTip.SetToolTip(this.rdoISO, resources.GetString("rdoISO.ToolTip"));
			this.rdoISO.CheckedChanged += new System.EventHandler(this.rdoISO_CheckedChanged);
			// 
			// rdoDIN
			// 
			resources.ApplyResources(this.rdoDIN, "rdoDIN");
			this.rdoDIN.Checked = true;
			this.errorProvider.SetError(this.rdoDIN, resources.GetString("rdoDIN.Error"));
			this.errorProvider.SetIconAlignment(this.rdoDIN, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoDIN.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.rdoDIN, ((int)(resources.GetObject("rdoDIN.IconPadding"))));
			this.rdoDIN.Name = "rdoDIN";
			this.rdoDIN.TabStop = true;
			this.toolTip.SetToolTip(this.rdoDIN, resources.GetString("rdoDIN.ToolTip"));
			this.rdoDIN.CheckedChanged += new System.EventHandler(this.rdoDIN_CheckedChanged);
			// 
			// rdoAGMA
			// 
			resources.ApplyResources(this.rdoAGMA, "rdoAGMA");
			this.errorProvider.SetError(this.rdoAGMA, resources.GetString("rdoAGMA.Error"));
			this.errorProvider.SetIconAlignment(this.rdoAGMA, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoAGMA.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.rdoAGMA, ((int)(resources.GetObject("rdoAGMA.IconPadding"))));
			this.rdoAGMA.Name = "rdoAGMA";
			this.toolTip.SetToolTip(this.rdoAGMA, resources.GetString("rdoAGMA.ToolTip"));
			this.rdoAGMA.CheckedChanged += new System.EventHandler(this.rdoAGMA_CheckedChanged);
			// 
			// grpCompleteGear
			// 
			resources.ApplyResources(this.grpCompleteGear, "grpCompleteGear");
			this.grpCompleteGear.Controls.Add(this.rdoCompleteGearNo);
			this.grpCompleteGear.Controls.Add(this.rdoCompleteGearYes);
			this.errorProvider.SetError(this.grpCompleteGear, resources.GetString("grpCompleteGear.Error"));
			this.errorProvider.SetIconAlignment(this.grpCompleteGear, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpCompleteGear.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.grpCompleteGear, ((int)(resources.GetObject("grpCompleteGear.IconPadding"))));
			this.grpCompleteGear.Name = "grpCompleteGear";
			this.grpCompleteGear.TabStop = false;
			this.toolTip.SetToolTip(this.grpCompleteGear, resources.GetString("grpCompleteGear.ToolTip"));
			// 
			// rdoCompleteGearNo
			// 
			resources.ApplyResources(this.rdoCompleteGearNo, "rdoCompleteGearNo");
			this.errorProvider.SetError(this.rdoCompleteGearNo, resources.GetString("rdoCompleteGearNo.Error"));
			this.errorProvider.SetIconAlignment(this.rdoCompleteGearNo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoCompleteGearNo.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.rdoCompleteGearNo, ((int)(resources.GetObject("rdoCompleteGearNo.IconPadding"))));
			this.rdoCompleteGearNo.Name = "rdoCompleteGearNo";
			this.toolTip.SetToolTip(this.rdoCompleteGearNo, resources.GetString("rdoCompleteGearNo.ToolTip"));
			this.rdoCompleteGearNo.UseVisualStyleBackColor = true;
			this.rdoCompleteGearNo.CheckedChanged += new System.EventHandler(this.rdoCompleteGearNo_CheckedChanged);
			// 
			// rdoCompleteGearYes
			// 
			resources.ApplyResources(this.rdoCompleteGearYes, "rdoCompleteGearYes");
			this.rdoCompleteGearYes.Checked = true;
			this.errorProvider.SetError(this.rdoCompleteGearYes, resources.GetString("rdoCompleteGearYes.Error"));
			this.errorProvider.SetIconAlignment(this.rdoCompleteGearYes, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoCompleteGearYes.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.rdoCompleteGearYes, ((int)(resources.GetObject("rdoCompleteGearYes.IconPadding"))));
			this.rdoCompleteGearYes.Name = "rdoCompleteGearYes";
			this.rdoCompleteGearYes.TabStop = true;
			this.toolTip.SetToolTip(this.rdoCompleteGearYes, resources.GetString("rdoCompleteGearYes.ToolTip"));
			this.rdoCompleteGearYes.UseVisualStyleBackColor = true;
			this.rdoCompleteGearYes.CheckedChanged += new System.EventHandler(this.rdoCompleteGearYes_CheckedChanged);
			// 
			// grpHelixAng
			// 
			resources.ApplyResources(this.grpHelixAng, "grpHelixAng");
			this.grpHelixAng.Controls.Add(this.txtHelixAngle);
			this.grpHelixAng.Controls.Add(this.lblHelixAng);
			this.errorProvider.SetError(this.grpHelixAng, resources.GetString("grpHelixAng.Error"));
			this.errorProvider.SetIconAlignment(this.grpHelixAng, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpHelixAng.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.grpHelixAng, ((int)(resources.GetObject("grpHelixAng.IconPadding"))));
			this.grpHelixAng.Name = "grpHelixAng";
			this.grpHelixAng.TabStop = false;
			this.toolTip.SetToolTip(this.grpHelixAng, resources.GetString("grpHelixAng.ToolTip"));
			// 
			// txtHelixAngle
			// 
			resources.ApplyResources(this.txtHelixAngle, "txtHelixAngle");
			this.errorProvider.SetError(this.txtHelixAngle, resources.GetString("txtHelixAngle.Error"));
			this.errorProvider.SetIconAlignment(this.txtHelixAngle, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtHelixAngle.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.txtHelixAngle, ((int)(resources.GetObject("txtHelixAngle.IconPadding"))));
			this.txtHelixAngle.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
			this.txtHelixAngle.Name = "txtHelixAngle";
			this.txtHelixAngle.Tag = true;
			this.toolTip.SetToolTip(this.txtHelixAngle, resources.GetString("txtHelixAngle.ToolTip"));
			this.txtHelixAngle.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
			// 
			// lblHelixAng
			// 
			resources.ApplyResources(this.lblHelixAng, "lblHelixAng");
			this.errorProvider.SetError(this.lblHelixAng, resources.GetString("lblHelixAng.Error"));
			this.errorProvider.SetIconAlignment(this.lblHelixAng, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblHelixAng.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lblHelixAng, ((int)(resources.GetObject("lblHelixAng.IconPadding"))));
			this.lblHelixAng.Name = "lblHelixAng";
			this.toolTip.SetToolTip(this.lblHelixAng, resources.GetString("lblHelixAng.ToolTip"));
			// 
			// grpBasicParams
			// 
			resources.ApplyResources(this.grpBasicParams, "grpBasicParams");
			this.grpBasicParams.Controls.Add(this.lblCYGFaceWidth);
			this.grpBasicParams.Controls.Add(this.txtCYGFaceWidth);
			this.grpBasicParams.Controls.Add(this.lblCYGTeethNumber);
			this.grpBasicParams.Controls.Add(this.lblCYGPressAngle);
			this.grpBasicParams.Controls.Add(this.txtCYGTeethNumber);
			this.grpBasicParams.Controls.Add(this.lblCYGNormModule);
			this.grpBasicParams.Controls.Add(this.txtCYGPressAngle);
			this.grpBasicParams.Controls.Add(this.txtCYGNormModule);
			this.grpBasicParams.Controls.Add(this.lblCYGAddenModifier);
			this.grpBasicParams.Controls.Add(this.txtCYGAddenModifier);
			this.errorProvider.SetError(this.grpBasicParams, resources.GetString("grpBasicParams.Error"));
			this.errorProvider.SetIconAlignment(this.grpBasicParams, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpBasicParams.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.grpBasicParams, ((int)(resources.GetObject("grpBasicParams.IconPadding"))));
			this.grpBasicParams.Name = "grpBasicParams";
			this.grpBasicParams.TabStop = false;
			this.toolTip.SetToolTip(this.grpBasicParams, resources.GetString("grpBasicParams.ToolTip"));
			// 
			// lblCYGFaceWidth
			// 
			resources.ApplyResources(this.lblCYGFaceWidth, "lblCYGFaceWidth");
			this.errorProvider.SetError(this.lblCYGFaceWidth, resources.GetString("lblCYGFaceWidth.Error"));
			this.errorProvider.SetIconAlignment(this.lblCYGFaceWidth, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGFaceWidth.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lblCYGFaceWidth, ((int)(resources.GetObject("lblCYGFaceWidth.IconPadding"))));
			this.lblCYGFaceWidth.Name = "lblCYGFaceWidth";
			this.toolTip.SetToolTip(this.lblCYGFaceWidth, resources.GetString("lblCYGFaceWidth.ToolTip"));
			// 
			// txtCYGFaceWidth
			// 
			resources.ApplyResources(this.txtCYGFaceWidth, "txtCYGFaceWidth");
			this.errorProvider.SetError(this.txtCYGFaceWidth, resources.GetString("txtCYGFaceWidth.Error"));
			this.errorProvider.SetIconAlignment(this.txtCYGFaceWidth, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGFaceWidth.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.txtCYGFaceWidth, ((int)(resources.GetObject("txtCYGFaceWidth.IconPadding"))));
			this.txtCYGFaceWidth.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
			this.txtCYGFaceWidth.Name = "txtCYGFaceWidth";
			this.txtCYGFaceWidth.Tag = true;
			this.toolTip.SetToolTip(this.txtCYGFaceWidth, resources.GetString("txtCYGFaceWidth.ToolTip"));
			this.txtCYGFaceWidth.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
			// 
			// lblCYGTeethNumber
			// 
			resources.ApplyResources(this.lblCYGTeethNumber, "lblCYGTeethNumber");
			this.errorProvider.SetError(this.lblCYGTeethNumber, resources.GetString("lblCYGTeethNumber.Error"));
			this.errorProvider.SetIconAlignment(this.lblCYGTeethNumber, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGTeethNumber.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lblCYGTeethNumber, ((int)(resources.GetObject("lblCYGTeethNumber.IconPadding"))));
			this.lblCYGTeethNumber.Name = "lblCYGTeethNumber";
			this.toolTip.SetToolTip(this.lblCYGTeethNumber, resources.GetString("lblCYGTeethNumber.ToolTip"));
			// 
			// lblCYGPressAngle
			// 
			resources.ApplyResources(this.lblCYGPressAngle, "lblCYGPressAngle");
			this.errorProvider.SetError(this.lblCYGPressAngle, resources.GetString("lblCYGPressAngle.Error"));
			this.errorProvider.SetIconAlignment(this.lblCYGPressAngle, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGPressAngle.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lblCYGPressAngle, ((int)(resources.GetObject("lblCYGPressAngle.IconPadding"))));
			this.lblCYGPressAngle.Name = "lblCYGPressAngle";
			this.toolTip.SetToolTip(this.lblCYGPressAngle, resources.GetString("lblCYGPressAngle.ToolTip"));
			// 
			// txtCYGTeethNumber
			// 
			resources.ApplyResources(this.txtCYGTeethNumber, "txtCYGTeethNumber");
			this.errorProvider.SetError(this.txtCYGTeethNumber, resources.GetString("txtCYGTeethNumber.Error"));
			this.errorProvider.SetIconAlignment(this.txtCYGTeethNumber, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGTeethNumber.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.txtCYGTeethNumber, ((int)(resources.GetObject("txtCYGTeethNumber.IconPadding"))));
			this.txtCYGTeethNumber.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedInteger;
			this.txtCYGTeethNumber.Name = "txtCYGTeethNumber";
			this.txtCYGTeethNumber.Tag = true;
			this.toolTip.SetToolTip(this.txtCYGTeethNumber, resources.GetString("txtCYGTeethNumber.ToolTip"));
			this.txtCYGTeethNumber.TextChanged += new System.EventHandler(this.txtCYGTeethNumber_TextChanged);
			// 
			// lblCYGNormModule
			// 
			resources.ApplyResources(this.lblCYGNormModule, "lblCYGNormModule");
			this.errorProvider.SetError(this.lblCYGNormModule, resources.GetString("lblCYGNormModule.Error"));
			this.errorProvider.SetIconAlignment(this.lblCYGNormModule, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGNormModule.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lblCYGNormModule, ((int)(resources.GetObject("lblCYGNormModule.IconPadding"))));
			this.lblCYGNormModule.Name = "lblCYGNormModule";
			this.toolTip.SetToolTip(this.lblCYGNormModule, resources.GetString("lblCYGNormModule.ToolTip"));
			// 
			// txtCYGPressAngle
			// 
			resources.ApplyResources(this.txtCYGPressAngle, "txtCYGPressAngle");
			this.errorProvider.SetError(this.txtCYGPressAngle, resources.GetString("txtCYGPressAngle.Error"));
			this.errorProvider.SetIconAlignment(this.txtCYGPressAngle, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGPressAngle.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.txtCYGPressAngle, ((int)(resources.GetObject("txtCYGPressAngle.IconPadding"))));
			this.txtCYGPressAngle.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
			this.txtCYGPressAngle.Name = "txtCYGPressAngle";
			this.txtCYGPressAngle.Tag = true;
			this.toolTip.SetToolTip(this.txtCYGPressAngle, resources.GetString("txtCYGPressAngle.ToolTip"));
			this.txtCYGPressAngle.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
			// 
			// txtCYGNormModule
			// 
			resources.ApplyResources(this.txtCYGNormModule, "txtCYGNormModule");
			this.errorProvider.SetError(this.txtCYGNormModule, resources.GetString("txtCYGNormModule.Error"));
			this.errorProvider.SetIconAlignment(this.txtCYGNormModule, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGNormModule.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.txtCYGNormModule, ((int)(resources.GetObject("txtCYGNormModule.IconPadding"))));
			this.txtCYGNormModule.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
			this.txtCYGNormModule.Name = "txtCYGNormModule";
			this.txtCYGNormModule.Tag = true;
			this.toolTip.SetToolTip(this.txtCYGNormModule, resources.GetString("txtCYGNormModule.ToolTip"));
			this.txtCYGNormModule.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
			// 
			// lblCYGAddenModifier
			// 
			resources.ApplyResources(this.lblCYGAddenModifier, "lblCYGAddenModifier");
			this.errorProvider.SetError(this.lblCYGAddenModifier, resources.GetString("lblCYGAddenModifier.Error"));
			this.errorProvider.SetIconAlignment(this.lblCYGAddenModifier, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGAddenModifier.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lblCYGAddenModifier, ((int)(resources.GetObject("lblCYGAddenModifier.IconPadding"))));
			this.lblCYGAddenModifier.Name = "lblCYGAddenModifier";
			this.toolTip.SetToolTip(this.lblCYGAddenModifier, resources.GetString("lblCYGAddenModifier.ToolTip"));
			// 
			// txtCYGAddenModifier
			// 
			resources.ApplyResources(this.txtCYGAddenModifier, "txtCYGAddenModifier");
			this.errorProvider.SetError(this.txtCYGAddenModifier, resources.GetString("txtCYGAddenModifier.Error"));
			this.errorProvider.SetIconAlignment(this.txtCYGAddenModifier, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGAddenModifier.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.txtCYGAddenModifier, ((int)(resources.GetObject("txtCYGAddenModifier.IconPadding"))));
			this.txtCYGAddenModifier.InputType = RalraNor.TalroTor.InputTypeEnum.Real;
			this.txtCYGAddenModifier.Name = "txtCYGAddenModifier";
			this.txtCYGAddenModifier.Tag = true;
			this.toolTip.SetToolTip(this.txtCYGAddenModifier, resources.GetString("txtCYGAddenModifier.ToolTip"));
			this.txtCYGAddenModifier.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
			// 
			// grpSegSetting
			// 
			resources.ApplyResources(this.grpSegSetting, "grpSegSetting");
			this.grpSegSetting.Controls.Add(this.txtPartialTeethRange);
			this.grpSegSetting.Controls.Add(this.btnEditIntervals);
			this.grpSegSetting.Controls.Add(this.lblSegmentRange);
			this.errorProvider.SetError(this.grpSegSetting, resources.GetString("grpSegSetting.Error"));
			this.errorProvider.SetIconAlignment(this.grpSegSetting, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpSegSetting.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.grpSegSetting, ((int)(resources.GetObject("grpSegSetting.IconPadding"))));
			this.grpSegSetting.Name = "grpSegSetting";
			this.grpSegSetting.TabStop = false;
			this.toolTip.SetToolTip(this.grpSegSetting, resources.GetString("grpSegSetting.ToolTip"));
			// 
			// txtPartialTeethRange
			// 
			resources.ApplyResources(this.txtPartialTeethRange, "txtPartialTeethRange");
			this.errorProvider.SetError(this.txtPartialTeethRange, resources.GetString("txtPartialTeethRange.Error"));
			this.errorProvider.SetIconAlignment(this.txtPartialTeethRange, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtPartialTeethRange.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.txtPartialTeethRange, ((int)(resources.GetObject("txtPartialTeethRange.IconPadding"))));
			this.txtPartialTeethRange.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedIntegerSequence;
			this.txtPartialTeethRange.Name = "txtPartialTeethRange";
			this.txtPartialTeethRange.Tag = true;
			this.toolTip.SetToolTip(this.txtPartialTeethRange, resources.GetString("txtPartialTeethRange.ToolTip"));
			this.txtPartialTeethRange.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
			this.txtPartialTeethRange.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIntervalNo_KeyDown);
			this.txtPartialTeethRange.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValidInput_KeyPress);
			this.txtPartialTeethRange.Leave += new System.EventHandler(this.txtIntervalNo_Leave);
			// 
			// btnEditIntervals
			// 
			resources.ApplyResources(this.btnEditIntervals, "btnEditIntervals");
			this.errorProvider.SetError(this.btnEditIntervals, resources.GetString("btnEditIntervals.Error"));
			this.errorProvider.SetIconAlignment(this.btnEditIntervals, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnEditIntervals.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.btnEditIntervals, ((int)(resources.GetObject("btnEditIntervals.IconPadding"))));
			this.btnEditIntervals.Name = "btnEditIntervals";
			this.toolTip.SetToolTip(this.btnEditIntervals, resources.GetString("btnEditIntervals.ToolTip"));
			this.btnEditIntervals.Click += new System.EventHandler(this.btnEditIntervals_Click);
			// 
			// lblSegmentRange
			// 
			resources.ApplyResources(this.lblSegmentRange, "lblSegmentRange");
			this.errorProvider.SetError(this.lblSegmentRange, resources.GetString("lblSegmentRange.Error"));
			this.errorProvider.SetIconAlignment(this.lblSegmentRange, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblSegmentRange.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lblSegmentRange, ((int)(resources.GetObject("lblSegmentRange.IconPadding"))));
			this.InitializeComponentPart2();
			this.InitializeComponentPart3();
			this.InitializeComponentPart4();
			this.InitializeComponentPart5();
			this.InitializeComponentPart6();
		}
	}
}
