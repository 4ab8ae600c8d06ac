using System;
using System.Windows.Forms;

namespace RalraNor.Gear
{
	partial class FormKChartProfile
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormKChartProfile));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panelModifiedKChartReducedAtPitchDiam = new System.Windows.Forms.Panel();
            this.grpDataTypeModified2 = new System.Windows.Forms.GroupBox();
            this.rdoModifiedReducedPitchRollLength = new System.Windows.Forms.RadioButton();
            this.rdoModifiedReducedPitchDiam = new System.Windows.Forms.RadioButton();
            this.cboModifiedTypeReducedPitchDEGRAD = new System.Windows.Forms.ComboBox();
            this.rdoModifiedReducedPitchRollAng = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblModifiedReducedPitchT2 = new System.Windows.Forms.Label();
            this.txtModifiedReducedPitchT2 = new System.Windows.Forms.TextBox();
            this.lblModifiedReducedPitchVal3 = new System.Windows.Forms.Label();
            this.txtModifiedReducedPitchVal3 = new System.Windows.Forms.TextBox();
            this.lblModifiedReducedPitchVal2 = new System.Windows.Forms.Label();
            this.txtModifiedReducedPitchVal2 = new System.Windows.Forms.TextBox();
            this.lblModifiedReducedPitchVal1 = new System.Windows.Forms.Label();
            this.txtModifiedReducedPitchVal1 = new System.Windows.Forms.TextBox();
            this.lblModifiedReducedPitchT1 = new System.Windows.Forms.Label();
            this.txtModifiedReducedPitchT1 = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelModifiedKChartWithTipRootRelief = new System.Windows.Forms.Panel();
            this.grpDataTypeModified1 = new System.Windows.Forms.GroupBox();
            this.rdoModifiedTipRootReliefRollLength = new System.Windows.Forms.RadioButton();
            this.rdoModifiedTipRootReliefDiam = new System.Windows.Forms.RadioButton();
            this.cboModifiedTipRootReliefDEGRAD = new System.Windows.Forms.ComboBox();
            this.rdoModifiedTipRootReliefRollAng = new System.Windows.Forms.RadioButton();
            this.grpModifiedWithTipRootRelief = new System.Windows.Forms.GroupBox();
            this.lblModifiedWithTipRootReliefT5 = new System.Windows.Forms.Label();
            this.txtModifiedWithTipRootReliefT5 = new System.Windows.Forms.TextBox();
            this.lblModifiedWithTipRootReliefT4 = new System.Windows.Forms.Label();
            this.txtModifiedWithTipRootReliefT4 = new System.Windows.Forms.TextBox();
            this.lblModifiedWithTipRootReliefT2 = new System.Windows.Forms.Label();
            this.txtModifiedWithTipRootReliefT2 = new System.Windows.Forms.TextBox();
            this.lblModifiedWithTipRootReliefT3 = new System.Windows.Forms.Label();
            this.txtModifiedWithTipRootReliefT3 = new System.Windows.Forms.TextBox();
            this.lblModifiedWithTipRootReliefT1 = new System.Windows.Forms.Label();
            this.txtModifiedWithTipRootReliefT1 = new System.Windows.Forms.TextBox();
            this.lblModifiedWithTipRootRelief5 = new System.Windows.Forms.Label();
            this.txtModifiedWithTipRootRelief5 = new System.Windows.Forms.TextBox();
            this.lblModifiedWithTipRootRelief4 = new System.Windows.Forms.Label();
            this.txtModifiedWithTipRootRelief4 = new System.Windows.Forms.TextBox();
            this.lblModifiedWithTipRootRelief3 = new System.Windows.Forms.Label();
            this.txtModifiedWithTipRootRelief3 = new System.Windows.Forms.TextBox();
            this.lblModifiedWithTipRootRelief2 = new System.Windows.Forms.Label();
            this.txtModifiedWithTipRootRelief2 = new System.Windows.Forms.TextBox();
            this.lblModifiedWithTipRootRelief1 = new System.Windows.Forms.Label();
            this.txtModifiedWithTipRootRelief1 = new System.Windows.Forms.TextBox();
            this.picModifiedWithTipRootRelief = new System.Windows.Forms.PictureBox();
            this.panelStandardKChart = new System.Windows.Forms.Panel();
            this.grpDataTypeStandard = new System.Windows.Forms.GroupBox();
            this.rdoStandardTypeRollLength = new System.Windows.Forms.RadioButton();
            this.rdoStandardTypeDiam = new System.Windows.Forms.RadioButton();
            this.cboStandardTypeDEGRAD = new System.Windows.Forms.ComboBox();
            this.rdoStandardTypeRollAng = new System.Windows.Forms.RadioButton();
            this.grpStandardKChartDef = new System.Windows.Forms.GroupBox();
            this.lblStandardTypeVal3 = new System.Windows.Forms.Label();
            this.txtStandardTypeVal3 = new System.Windows.Forms.TextBox();
            this.lblStandardTypeVal2 = new System.Windows.Forms.Label();
            this.txtStandardTypeVal2 = new System.Windows.Forms.TextBox();
            this.lblStandardTypeVal1 = new System.Windows.Forms.Label();
            this.txtStandardTypeVal1 = new System.Windows.Forms.TextBox();
            this.lblStandardTypeT1 = new System.Windows.Forms.Label();
            this.txtStandardTypeT1 = new System.Windows.Forms.TextBox();
            this.picProfileStandardKChart = new System.Windows.Forms.PictureBox();
            this.panelCustomKChartType1 = new System.Windows.Forms.Panel();
            this.grpDataTypeCustom1 = new System.Windows.Forms.GroupBox();
            this.rdoCustomTypeDiam = new System.Windows.Forms.RadioButton();
            this.rdoCustomTypeRollAng = new System.Windows.Forms.RadioButton();
            this.cboCustomType1DEGRAD = new System.Windows.Forms.ComboBox();
            this.rdoCustomTypeRollLength = new System.Windows.Forms.RadioButton();
            this.grpCustomKChartType1 = new System.Windows.Forms.GroupBox();
            this.lblCustomType1T7 = new System.Windows.Forms.Label();
            this.txtCustomType1T7 = new System.Windows.Forms.TextBox();
            this.lblCustomType1T6 = new System.Windows.Forms.Label();
            this.txtCustomType1T6 = new System.Windows.Forms.TextBox();
            this.lblCustomType1D7 = new System.Windows.Forms.Label();
            this.txtCustomType1D7 = new System.Windows.Forms.TextBox();
            this.lblCustomType1D6 = new System.Windows.Forms.Label();
            this.txtCustomType1D6 = new System.Windows.Forms.TextBox();
            this.lblCustomType1T5 = new System.Windows.Forms.Label();
            this.txtCustomType1T5 = new System.Windows.Forms.TextBox();
            this.lblCustomType1T4 = new System.Windows.Forms.Label();
            this.txtCustomType1T4 = new System.Windows.Forms.TextBox();
            this.lblCustomType1T2 = new System.Windows.Forms.Label();
            this.txtCustomType1T2 = new System.Windows.Forms.TextBox();
            this.lblCustomType1T3 = new System.Windows.Forms.Label();
            this.txtCustomType1T3 = new System.Windows.Forms.TextBox();
            this.lblCustomType1T1 = new System.Windows.Forms.Label();
            this.txtCustomType1T1 = new System.Windows.Forms.TextBox();
            this.lblCustomType1D5 = new System.Windows.Forms.Label();
            this.txtCustomType1D5 = new System.Windows.Forms.TextBox();
            this.lblCustomType1D4 = new System.Windows.Forms.Label();
            this.txtCustomType1D4 = new System.Windows.Forms.TextBox();
            this.lblCustomType1D3 = new System.Windows.Forms.Label();
            this.txtCustomType1D3 = new System.Windows.Forms.TextBox();
            this.lblCustomType1D2 = new System.Windows.Forms.Label();
            this.txtCustomType1D2 = new System.Windows.Forms.TextBox();
            this.lblCustomType1D1 = new System.Windows.Forms.Label();
            this.txtCustomType1D1 = new System.Windows.Forms.TextBox();
            this.picCustomKChartType1 = new System.Windows.Forms.PictureBox();
            this.panelCustomKChartType2 = new System.Windows.Forms.Panel();
            this.grpDataTypeCustom2 = new System.Windows.Forms.GroupBox();
            this.rdoCustomType2RollLength = new System.Windows.Forms.RadioButton();
            this.rdoCustomType2Diam = new System.Windows.Forms.RadioButton();
            this.cboCustomType2DEGRAD = new System.Windows.Forms.ComboBox();
            this.rdoCustomType2RollAng = new System.Windows.Forms.RadioButton();
            this.grpCustomKChartType2 = new System.Windows.Forms.GroupBox();
            this.lblCustomType2T5 = new System.Windows.Forms.Label();
            this.txtCustomType2T5 = new System.Windows.Forms.TextBox();
            this.lblCustomType2T4 = new System.Windows.Forms.Label();
            this.txtCustomType2T4 = new System.Windows.Forms.TextBox();
            this.lblCustomType2T2 = new System.Windows.Forms.Label();
            this.txtCustomType2T2 = new System.Windows.Forms.TextBox();
            this.lblCustomType2T3 = new System.Windows.Forms.Label();
            this.txtCustomType2T3 = new System.Windows.Forms.TextBox();
            this.lblCustomType2T1 = new System.Windows.Forms.Label();
            this.txtCustomType2T1 = new System.Windows.Forms.TextBox();
            this.lblCustomType2D5 = new System.Windows.Forms.Label();
            this.txtCustomType2D5 = new System.Windows.Forms.TextBox();
            this.lblCustomType2D4 = new System.Windows.Forms.Label();
            this.txtCustomType2D4 = new System.Windows.Forms.TextBox();
            this.lblCustomType2D3 = new System.Windows.Forms.Label();
            this.txtCustomType2D3 = new System.Windows.Forms.TextBox();
            this.lblCustomType2D2 = new System.Windows.Forms.Label();
            this.txtCustomType2D2 = new System.Windows.Forms.TextBox();
            this.lblCustomType2D1 = new System.Windows.Forms.Label();
            this.txtCustomType2D1 = new System.Windows.Forms.TextBox();
            this.picCustomKChartType2 = new System.Windows.Forms.PictureBox();
            this.cboCustomKChartType = new System.Windows.Forms.ComboBox();
            this.lblKChartType = new System.Windows.Forms.Label();
            this.cboKChartType = new System.Windows.Forms.ComboBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelModifiedKChartReducedAtPitchDiam.SuspendLayout();
            this.grpDataTypeModified2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelModifiedKChartWithTipRootRelief.SuspendLayout();
            this.grpDataTypeModified1.SuspendLayout();
            this.grpModifiedWithTipRootRelief.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picModifiedWithTipRootRelief)).BeginInit();
            this.panelStandardKChart.SuspendLayout();
            this.grpDataTypeStandard.SuspendLayout();
            this.grpStandardKChartDef.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProfileStandardKChart)).BeginInit();
            this.panelCustomKChartType1.SuspendLayout();
            this.grpDataTypeCustom1.SuspendLayout();
            this.grpCustomKChartType1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCustomKChartType1)).BeginInit();
            this.panelCustomKChartType2.SuspendLayout();
            this.grpDataTypeCustom2.SuspendLayout();
            this.grpCustomKChartType2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCustomKChartType2)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.errorProvider1.SetError(this.splitContainer1, resources.GetString("splitContainer1.Error"));
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.errorProvider1.SetIconAlignment(this.splitContainer1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("splitContainer1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.splitContainer1, ((int)(resources.GetObject("splitContainer1.IconPadding"))));
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.panelModifiedKChartReducedAtPitchDiam);
            this.splitContainer1.Panel1.Controls.Add(this.panelModifiedKChartWithTipRootRelief);
            this.splitContainer1.Panel1.Controls.Add(this.panelStandardKChart);
            this.splitContainer1.Panel1.Controls.Add(this.panelCustomKChartType1);
            this.splitContainer1.Panel1.Controls.Add(this.panelCustomKChartType2);
            this.splitContainer1.Panel1.Controls.Add(this.cboCustomKChartType);
            this.splitContainer1.Panel1.Controls.Add(this.lblKChartType);
            this.splitContainer1.Panel1.Controls.Add(this.cboKChartType);
            this.splitContainer1.Panel1.Controls.Add(this.lblTitle);
            this.errorProvider1.SetError(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.Error"));
            this.errorProvider1.SetIconAlignment(this.splitContainer1.Panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("splitContainer1.Panel1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.splitContainer1.Panel1, ((int)(resources.GetObject("splitContainer1.Panel1.IconPadding"))));
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Panel2.Controls.Add(this.label10);
            this.errorProvider1.SetError(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.Error"));
            this.errorProvider1.SetIconAlignment(this.splitContainer1.Panel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("splitContainer1.Panel2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.splitContainer1.Panel2, ((int)(resources.GetObject("splitContainer1.Panel2.IconPadding"))));
            // 
            // panelModifiedKChartReducedAtPitchDiam
            // 
            resources.ApplyResources(this.panelModifiedKChartReducedAtPitchDiam, "panelModifiedKChartReducedAtPitchDiam");
            this.panelModifiedKChartReducedAtPitchDiam.Controls.Add(this.grpDataTypeModified2);
            this.panelModifiedKChartReducedAtPitchDiam.Controls.Add(this.groupBox1);
            this.panelModifiedKChartReducedAtPitchDiam.Controls.Add(this.pictureBox1);
            this.errorProvider1.SetError(this.panelModifiedKChartReducedAtPitchDiam, resources.GetString("panelModifiedKChartReducedAtPitchDiam.Error"));
            this.errorProvider1.SetIconAlignment(this.panelModifiedKChartReducedAtPitchDiam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelModifiedKChartReducedAtPitchDiam.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.panelModifiedKChartReducedAtPitchDiam, ((int)(resources.GetObject("panelModifiedKChartReducedAtPitchDiam.IconPadding"))));
            this.panelModifiedKChartReducedAtPitchDiam.Name = "panelModifiedKChartReducedAtPitchDiam";
            // 
            // grpDataTypeModified2
            // 
            resources.ApplyResources(this.grpDataTypeModified2, "grpDataTypeModified2");
            this.grpDataTypeModified2.Controls.Add(this.rdoModifiedReducedPitchRollLength);
            this.grpDataTypeModified2.Controls.Add(this.rdoModifiedReducedPitchDiam);
            this.grpDataTypeModified2.Controls.Add(this.cboModifiedTypeReducedPitchDEGRAD);
            this.grpDataTypeModified2.Controls.Add(this.rdoModifiedReducedPitchRollAng);
            this.errorProvider1.SetError(this.grpDataTypeModified2, resources.GetString("grpDataTypeModified2.Error"));
            this.errorProvider1.SetIconAlignment(this.grpDataTypeModified2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpDataTypeModified2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.grpDataTypeModified2, ((int)(resources.GetObject("grpDataTypeModified2.IconPadding"))));
            this.grpDataTypeModified2.Name = "grpDataTypeModified2";
            this.grpDataTypeModified2.TabStop = false;
            // 
            // rdoModifiedReducedPitchRollLength
            // 
            resources.ApplyResources(this.rdoModifiedReducedPitchRollLength, "rdoModifiedReducedPitchRollLength");
            this.errorProvider1.SetError(this.rdoModifiedReducedPitchRollLength, resources.GetString("rdoModifiedReducedPitchRollLength.Error"));
            this.errorProvider1.SetIconAlignment(this.rdoModifiedReducedPitchRollLength, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoModifiedReducedPitchRollLength.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.rdoModifiedReducedPitchRollLength, ((int)(resources.GetObject("rdoModifiedReducedPitchRollLength.IconPadding"))));
            this.rdoModifiedReducedPitchRollLength.Name = "rdoModifiedReducedPitchRollLength";
            this.rdoModifiedReducedPitchRollLength.TabStop = true;
            this.rdoModifiedReducedPitchRollLength.UseVisualStyleBackColor = true;
            this.rdoModifiedReducedPitchRollLength.CheckedChanged += new System.EventHandler(this.rdoModifiedReducedPitchRollLength_CheckedChanged);
            // 
            // rdoModifiedReducedPitchDiam
            // 
            resources.ApplyResources(this.rdoModifiedReducedPitchDiam, "rdoModifiedReducedPitchDiam");
            this.rdoModifiedReducedPitchDiam.Checked = true;
            this.errorProvider1.SetError(this.rdoModifiedReducedPitchDiam, resources.GetString("rdoModifiedReducedPitchDiam.Error"));
            this.errorProvider1.SetIconAlignment(this.rdoModifiedReducedPitchDiam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoModifiedReducedPitchDiam.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.rdoModifiedReducedPitchDiam, ((int)(resources.GetObject("rdoModifiedReducedPitchDiam.IconPadding"))));
            this.rdoModifiedReducedPitchDiam.Name = "rdoModifiedReducedPitchDiam";
            this.rdoModifiedReducedPitchDiam.TabStop = true;
            this.rdoModifiedReducedPitchDiam.UseVisualStyleBackColor = true;
            this.rdoModifiedReducedPitchDiam.CheckedChanged += new System.EventHandler(this.rdoModifiedReducedPitchDiam_CheckedChanged);
            // 
            // cboModifiedTypeReducedPitchDEGRAD
            // 
            resources.ApplyResources(this.cboModifiedTypeReducedPitchDEGRAD, "cboModifiedTypeReducedPitchDEGRAD");
            this.cboModifiedTypeReducedPitchDEGRAD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.cboModifiedTypeReducedPitchDEGRAD, resources.GetString("cboModifiedTypeReducedPitchDEGRAD.Error"));
            this.cboModifiedTypeReducedPitchDEGRAD.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.cboModifiedTypeReducedPitchDEGRAD, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboModifiedTypeReducedPitchDEGRAD.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cboModifiedTypeReducedPitchDEGRAD, ((int)(resources.GetObject("cboModifiedTypeReducedPitchDEGRAD.IconPadding"))));
            this.cboModifiedTypeReducedPitchDEGRAD.Items.AddRange(new object[] {
            resources.GetString("cboModifiedTypeReducedPitchDEGRAD.Items"),
            resources.GetString("cboModifiedTypeReducedPitchDEGRAD.Items1")});
            this.cboModifiedTypeReducedPitchDEGRAD.Name = "cboModifiedTypeReducedPitchDEGRAD";
            // 
            // rdoModifiedReducedPitchRollAng
            // 
            resources.ApplyResources(this.rdoModifiedReducedPitchRollAng, "rdoModifiedReducedPitchRollAng");
            this.errorProvider1.SetError(this.rdoModifiedReducedPitchRollAng, resources.GetString("rdoModifiedReducedPitchRollAng.Error"));
            this.errorProvider1.SetIconAlignment(this.rdoModifiedReducedPitchRollAng, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoModifiedReducedPitchRollAng.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.rdoModifiedReducedPitchRollAng, ((int)(resources.GetObject("rdoModifiedReducedPitchRollAng.IconPadding"))));
            this.rdoModifiedReducedPitchRollAng.Name = "rdoModifiedReducedPitchRollAng";
            this.rdoModifiedReducedPitchRollAng.UseVisualStyleBackColor = true;
            this.rdoModifiedReducedPitchRollAng.CheckedChanged += new System.EventHandler(this.rdoModifiedReducedPitchRollAng_CheckedChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.lblModifiedReducedPitchT2);
            this.groupBox1.Controls.Add(this.txtModifiedReducedPitchT2);
            this.groupBox1.Controls.Add(this.lblModifiedReducedPitchVal3);
            this.groupBox1.Controls.Add(this.txtModifiedReducedPitchVal3);
            this.groupBox1.Controls.Add(this.lblModifiedReducedPitchVal2);
            this.groupBox1.Controls.Add(this.txtModifiedReducedPitchVal2);
            this.groupBox1.Controls.Add(this.lblModifiedReducedPitchVal1);
            this.groupBox1.Controls.Add(this.txtModifiedReducedPitchVal1);
            this.groupBox1.Controls.Add(this.lblModifiedReducedPitchT1);
            this.groupBox1.Controls.Add(this.txtModifiedReducedPitchT1);
            this.errorProvider1.SetError(this.groupBox1, resources.GetString("groupBox1.Error"));
            this.errorProvider1.SetIconAlignment(this.groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.groupBox1, ((int)(resources.GetObject("groupBox1.IconPadding"))));
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblModifiedReducedPitchT2
            // 
            resources.ApplyResources(this.lblModifiedReducedPitchT2, "lblModifiedReducedPitchT2");
            this.errorProvider1.SetError(this.lblModifiedReducedPitchT2, resources.GetString("lblModifiedReducedPitchT2.Error"));
            this.errorProvider1.SetIconAlignment(this.lblModifiedReducedPitchT2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblModifiedReducedPitchT2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblModifiedReducedPitchT2, ((int)(resources.GetObject("lblModifiedReducedPitchT2.IconPadding"))));
            this.lblModifiedReducedPitchT2.Name = "lblModifiedReducedPitchT2";
            // 
            // txtModifiedReducedPitchT2
            // 
            resources.ApplyResources(this.txtModifiedReducedPitchT2, "txtModifiedReducedPitchT2");
            this.errorProvider1.SetError(this.txtModifiedReducedPitchT2, resources.GetString("txtModifiedReducedPitchT2.Error"));
            this.errorProvider1.SetIconAlignment(this.txtModifiedReducedPitchT2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtModifiedReducedPitchT2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtModifiedReducedPitchT2, ((int)(resources.GetObject("txtModifiedReducedPitchT2.IconPadding"))));
            this.txtModifiedReducedPitchT2.Name = "txtModifiedReducedPitchT2";
            this.txtModifiedReducedPitchT2.Leave += new System.EventHandler(this.txtDoubleTypeCheck_Leave);
            // 
            // lblModifiedReducedPitchVal3
            // 
            resources.ApplyResources(this.lblModifiedReducedPitchVal3, "lblModifiedReducedPitchVal3");
            this.errorProvider1.SetError(this.lblModifiedReducedPitchVal3, resources.GetString("lblModifiedReducedPitchVal3.Error"));
            this.errorProvider1.SetIconAlignment(this.lblModifiedReducedPitchVal3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblModifiedReducedPitchVal3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblModifiedReducedPitchVal3, ((int)(resources.GetObject("lblModifiedReducedPitchVal3.IconPadding"))));
            this.lblModifiedReducedPitchVal3.Name = "lblModifiedReducedPitchVal3";
            // 
            // txtModifiedReducedPitchVal3
            // 
            resources.ApplyResources(this.txtModifiedReducedPitchVal3, "txtModifiedReducedPitchVal3");
            this.errorProvider1.SetError(this.txtModifiedReducedPitchVal3, resources.GetString("txtModifiedReducedPitchVal3.Error"));
            this.errorProvider1.SetIconAlignment(this.txtModifiedReducedPitchVal3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtModifiedReducedPitchVal3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtModifiedReducedPitchVal3, ((int)(resources.GetObject("txtModifiedReducedPitchVal3.IconPadding"))));
            this.txtModifiedReducedPitchVal3.Name = "txtModifiedReducedPitchVal3";
            this.txtModifiedReducedPitchVal3.Leave += new System.EventHandler(this.txtRollAngle_Leave);
            // 
            // lblModifiedReducedPitchVal2
            // 
            resources.ApplyResources(this.lblModifiedReducedPitchVal2, "lblModifiedReducedPitchVal2");
            this.errorProvider1.SetError(this.lblModifiedReducedPitchVal2, resources.GetString("lblModifiedReducedPitchVal2.Error"));
            this.errorProvider1.SetIconAlignment(this.lblModifiedReducedPitchVal2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblModifiedReducedPitchVal2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblModifiedReducedPitchVal2, ((int)(resources.GetObject("lblModifiedReducedPitchVal2.IconPadding"))));
            this.lblModifiedReducedPitchVal2.Name = "lblModifiedReducedPitchVal2";
            // 
            // txtModifiedReducedPitchVal2
            // 
            resources.ApplyResources(this.txtModifiedReducedPitchVal2, "txtModifiedReducedPitchVal2");
            this.errorProvider1.SetError(this.txtModifiedReducedPitchVal2, resources.GetString("txtModifiedReducedPitchVal2.Error"));
            this.errorProvider1.SetIconAlignment(this.txtModifiedReducedPitchVal2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtModifiedReducedPitchVal2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtModifiedReducedPitchVal2, ((int)(resources.GetObject("txtModifiedReducedPitchVal2.IconPadding"))));
            this.txtModifiedReducedPitchVal2.Name = "txtModifiedReducedPitchVal2";
            this.txtModifiedReducedPitchVal2.Leave += new System.EventHandler(this.txtRollAngle_Leave);
            // 
            // lblModifiedReducedPitchVal1
            // 
            resources.ApplyResources(this.lblModifiedReducedPitchVal1, "lblModifiedReducedPitchVal1");
            this.errorProvider1.SetError(this.lblModifiedReducedPitchVal1, resources.GetString("lblModifiedReducedPitchVal1.Error"));
            this.errorProvider1.SetIconAlignment(this.lblModifiedReducedPitchVal1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblModifiedReducedPitchVal1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblModifiedReducedPitchVal1, ((int)(resources.GetObject("lblModifiedReducedPitchVal1.IconPadding"))));
            this.lblModifiedReducedPitchVal1.Name = "lblModifiedReducedPitchVal1";
            // 
            // txtModifiedReducedPitchVal1
            // 
            resources.ApplyResources(this.txtModifiedReducedPitchVal1, "txtModifiedReducedPitchVal1");
            this.errorProvider1.SetError(this.txtModifiedReducedPitchVal1, resources.GetString("txtModifiedReducedPitchVal1.Error"));
            this.errorProvider1.SetIconAlignment(this.txtModifiedReducedPitchVal1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtModifiedReducedPitchVal1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtModifiedReducedPitchVal1, ((int)(resources.GetObject("txtModifiedReducedPitchVal1.IconPadding"))));
            this.txtModifiedReducedPitchVal1.Name = "txtModifiedReducedPitchVal1";
            this.txtModifiedReducedPitchVal1.Leave += new System.EventHandler(this.txtRollAngle_Leave);
            // 
            // lblModifiedReducedPitchT1
            // 
            resources.ApplyResources(this.lblModifiedReducedPitchT1, "lblModifiedReducedPitchT1");
            this.errorProvider1.SetError(this.lblModifiedReducedPitchT1, resources.GetString("lblModifiedReducedPitchT1.Error"));
            this.errorProvider1.SetIconAlignment(this.lblModifiedReducedPitchT1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblModifiedReducedPitchT1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblModifiedReducedPitchT1, ((int)(resources.GetObject("lblModifiedReducedPitchT1.IconPadding"))));
            this.lblModifiedReducedPitchT1.Name = "lblModifiedReducedPitchT1";
            // 
            // txtModifiedReducedPitchT1
            // 
            resources.ApplyResources(this.txtModifiedReducedPitchT1, "txtModifiedReducedPitchT1");
            this.errorProvider1.SetError(this.txtModifiedReducedPitchT1, resources.GetString("txtModifiedReducedPitchT1.Error"));
            this.errorProvider1.SetIconAlignment(this.txtModifiedReducedPitchT1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtModifiedReducedPitchT1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtModifiedReducedPitchT1, ((int)(resources.GetObject("txtModifiedReducedPitchT1.IconPadding"))));
            this.txtModifiedReducedPitchT1.Name = "txtModifiedReducedPitchT1";
            this.txtModifiedReducedPitchT1.Leave += new System.EventHandler(this.txtDoubleTypeCheck_Leave);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.errorProvider1.SetError(this.pictureBox1, resources.GetString("pictureBox1.Error"));
            this.errorProvider1.SetIconAlignment(this.pictureBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pictureBox1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.pictureBox1, ((int)(resources.GetObject("pictureBox1.IconPadding"))));
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // panelModifiedKChartWithTipRootRelief
            // 
            resources.ApplyResources(this.panelModifiedKChartWithTipRootRelief, "panelModifiedKChartWithTipRootRelief");
            this.panelModifiedKChartWithTipRootRelief.Controls.Add(this.grpDataTypeModified1);
            this.panelModifiedKChartWithTipRootRelief.Controls.Add(this.grpModifiedWithTipRootRelief);
            this.panelModifiedKChartWithTipRootRelief.Controls.Add(this.picModifiedWithTipRootRelief);
            this.errorProvider1.SetError(this.panelModifiedKChartWithTipRootRelief, resources.GetString("panelModifiedKChartWithTipRootRelief.Error"));
            this.errorProvider1.SetIconAlignment(this.panelModifiedKChartWithTipRootRelief, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelModifiedKChartWithTipRootRelief.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.panelModifiedKChartWithTipRootRelief, ((int)(resources.GetObject("panelModifiedKChartWithTipRootRelief.IconPadding"))));
            this.panelModifiedKChartWithTipRootRelief.Name = "panelModifiedKChartWithTipRootRelief";
            // 
            // grpDataTypeModified1
            // 
            resources.ApplyResources(this.grpDataTypeModified1, "grpDataTypeModified1");
            this.grpDataTypeModified1.Controls.Add(this.rdoModifiedTipRootReliefRollLength);
            this.grpDataTypeModified1.Controls.Add(this.rdoModifiedTipRootReliefDiam);
            this.grpDataTypeModified1.Controls.Add(this.cboModifiedTipRootReliefDEGRAD);
            this.grpDataTypeModified1.Controls.Add(this.rdoModifiedTipRootReliefRollAng);
            this.errorProvider1.SetError(this.grpDataTypeModified1, resources.GetString("grpDataTypeModified1.Error"));
            this.errorProvider1.SetIconAlignment(this.grpDataTypeModified1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpDataTypeModified1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.grpDataTypeModified1, ((int)(resources.GetObject("grpDataTypeModified1.IconPadding"))));
            this.grpDataTypeModified1.Name = "grpDataTypeModified1";
            this.grpDataTypeModified1.TabStop = false;
            // 
            // rdoModifiedTipRootReliefRollLength
            // 
            resources.ApplyResources(this.rdoModifiedTipRootReliefRollLength, "rdoModifiedTipRootReliefRollLength");
            this.errorProvider1.SetError(this.rdoModifiedTipRootReliefRollLength, resources.GetString("rdoModifiedTipRootReliefRollLength.Error"));
            this.errorProvider1.SetIconAlignment(this.rdoModifiedTipRootReliefRollLength, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoModifiedTipRootReliefRollLength.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.rdoModifiedTipRootReliefRollLength, ((int)(resources.GetObject("rdoModifiedTipRootReliefRollLength.IconPadding"))));
            this.rdoModifiedTipRootReliefRollLength.Name = "rdoModifiedTipRootReliefRollLength";
            this.rdoModifiedTipRootReliefRollLength.TabStop = true;
            this.rdoModifiedTipRootReliefRollLength.UseVisualStyleBackColor = true;
            this.rdoModifiedTipRootReliefRollLength.CheckedChanged += new System.EventHandler(this.rdoModifiedTipRootReliefRollLength_CheckedChanged);
            // 
            // rdoModifiedTipRootReliefDiam
            // 
            resources.ApplyResources(this.rdoModifiedTipRootReliefDiam, "rdoModifiedTipRootReliefDiam");
            this.rdoModifiedTipRootReliefDiam.Checked = true;
            this.errorProvider1.SetError(this.rdoModifiedTipRootReliefDiam, resources.GetString("rdoModifiedTipRootReliefDiam.Error"));
            this.errorProvider1.SetIconAlignment(this.rdoModifiedTipRootReliefDiam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoModifiedTipRootReliefDiam.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.rdoModifiedTipRootReliefDiam, ((int)(resources.GetObject("rdoModifiedTipRootReliefDiam.IconPadding"))));
            this.rdoModifiedTipRootReliefDiam.Name = "rdoModifiedTipRootReliefDiam";
            this.rdoModifiedTipRootReliefDiam.TabStop = true;
            this.rdoModifiedTipRootReliefDiam.UseVisualStyleBackColor = true;
            this.rdoModifiedTipRootReliefDiam.CheckedChanged += new System.EventHandler(this.rdoModifiedTipRootReliefDiam_CheckedChanged);
            // 
            // cboModifiedTipRootReliefDEGRAD
            // 
            resources.ApplyResources(this.cboModifiedTipRootReliefDEGRAD, "cboModifiedTipRootReliefDEGRAD");
            this.cboModifiedTipRootReliefDEGRAD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.cboModifiedTipRootReliefDEGRAD, resources.GetString("cboModifiedTipRootReliefDEGRAD.Error"));
            this.cboModifiedTipRootReliefDEGRAD.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.cboModifiedTipRootReliefDEGRAD, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboModifiedTipRootReliefDEGRAD.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cboModifiedTipRootReliefDEGRAD, ((int)(resources.GetObject("cboModifiedTipRootReliefDEGRAD.IconPadding"))));
            this.cboModifiedTipRootReliefDEGRAD.Items.AddRange(new object[] {
            resources.GetString("cboModifiedTipRootReliefDEGRAD.Items"),
            resources.GetString("cboModifiedTipRootReliefDEGRAD.Items1")});
            this.cboModifiedTipRootReliefDEGRAD.Name = "cboModifiedTipRootReliefDEGRAD";
            // 
            // rdoModifiedTipRootReliefRollAng
            // 
            resources.ApplyResources(this.rdoModifiedTipRootReliefRollAng, "rdoModifiedTipRootReliefRollAng");
            this.errorProvider1.SetError(this.rdoModifiedTipRootReliefRollAng, resources.GetString("rdoModifiedTipRootReliefRollAng.Error"));
            this.errorProvider1.SetIconAlignment(this.rdoModifiedTipRootReliefRollAng, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoModifiedTipRootReliefRollAng.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.rdoModifiedTipRootReliefRollAng, ((int)(resources.GetObject("rdoModifiedTipRootReliefRollAng.IconPadding"))));
            this.rdoModifiedTipRootReliefRollAng.Name = "rdoModifiedTipRootReliefRollAng";
            this.rdoModifiedTipRootReliefRollAng.UseVisualStyleBackColor = true;
            this.rdoModifiedTipRootReliefRollAng.CheckedChanged += new System.EventHandler(this.rdoModifiedTipRootReliefRollAng_CheckedChanged);
            // 
            // grpModifiedWithTipRootRelief
            // 
            resources.ApplyResources(this.grpModifiedWithTipRootRelief, "grpModifiedWithTipRootRelief");
            this.grpModifiedWithTipRootRelief.Controls.Add(this.lblModifiedWithTipRootReliefT5);
            this.grpModifiedWithTipRootRelief.Controls.Add(this.txtModifiedWithTipRootReliefT5);
            this.grpModifiedWithTipRootRelief.Controls.Add(this.lblModifiedWithTipRootReliefT4);
            this.grpModifiedWithTipRootRelief.Controls.Add(this.txtModifiedWithTipRootReliefT4);
            this.grpModifiedWithTipRootRelief.Controls.Add(this.lblModifiedWithTipRootReliefT2);
            this.grpModifiedWithTipRootRelief.Controls.Add(this.txtModifiedWithTipRootReliefT2);
            this.grpModifiedWithTipRootRelief.Controls.Add(this.lblModifiedWithTipRootReliefT3);
            this.grpModifiedWithTipRootRelief.Controls.Add(this.txtModifiedWithTipRootReliefT3);
            this.grpModifiedWithTipRootRelief.Controls.Add(this.lblModifiedWithTipRootReliefT1);
            this.grpModifiedWithTipRootRelief.Controls.Add(this.txtModifiedWithTipRootReliefT1);
            this.grpModifiedWithTipRootRelief.Controls.Add(this.lblModifiedWithTipRootRelief5);
            this.grpModifiedWithTipRootRelief.Controls.Add(this.txtModifiedWithTipRootRelief5);
            this.grpModifiedWithTipRootRelief.Controls.Add(this.lblModifiedWithTipRootRelief4);
            this.grpModifiedWithTipRootRelief.Controls.Add(this.txtModifiedWithTipRootRelief4);
            this.grpModifiedWithTipRootRelief.Controls.Add(this.lblModifiedWithTipRootRelief3);
            this.grpModifiedWithTipRootRelief.Controls.Add(this.txtModifiedWithTipRootRelief3);
            this.grpModifiedWithTipRootRelief.Controls.Add(this.lblModifiedWithTipRootRelief2);
            this.grpModifiedWithTipRootRelief.Controls.Add(this.txtModifiedWithTipRootRelief2);
            this.grpModifiedWithTipRootRelief.Controls.Add(this.lblModifiedWithTipRootRelief1);
            this.grpModifiedWithTipRootRelief.Controls.Add(this.txtModifiedWithTipRootRelief1);
            this.errorProvider1.SetError(this.grpModifiedWithTipRootRelief, resources.GetString("grpModifiedWithTipRootRelief.Error"));
            this.errorProvider1.SetIconAlignment(this.grpModifiedWithTipRootRelief, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpModifiedWithTipRootRelief.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.grpModifiedWithTipRootRelief, ((int)(resources.GetObject("grpModifiedWithTipRootRelief.IconPadding"))));
            this.grpModifiedWithTipRootRelief.Name = "grpModifiedWithTipRootRelief";
            this.grpModifiedWithTipRootRelief.TabStop = false;
            // 
            // lblModifiedWithTipRootReliefT5
            // 
            resources.ApplyResources(this.lblModifiedWithTipRootReliefT5, "lblModifiedWithTipRootReliefT5");
            this.errorProvider1.SetError(this.lblModifiedWithTipRootReliefT5, resources.GetString("lblModifiedWithTipRootReliefT5.Error"));
            this.errorProvider1.SetIconAlignment(this.lblModifiedWithTipRootReliefT5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblModifiedWithTipRootReliefT5.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblModifiedWithTipRootReliefT5, ((int)(resources.GetObject("lblModifiedWithTipRootReliefT5.IconPadding"))));
            this.lblModifiedWithTipRootReliefT5.Name = "lblModifiedWithTipRootReliefT5";
            // 
            // txtModifiedWithTipRootReliefT5
            // 
            resources.ApplyResources(this.txtModifiedWithTipRootReliefT5, "txtModifiedWithTipRootReliefT5");
            this.errorProvider1.SetError(this.txtModifiedWithTipRootReliefT5, resources.GetString("txtModifiedWithTipRootReliefT5.Error"));
            this.errorProvider1.SetIconAlignment(this.txtModifiedWithTipRootReliefT5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtModifiedWithTipRootReliefT5.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtModifiedWithTipRootReliefT5, ((int)(resources.GetObject("txtModifiedWithTipRootReliefT5.IconPadding"))));
            this.txtModifiedWithTipRootReliefT5.Name = "txtModifiedWithTipRootReliefT5";
            this.txtModifiedWithTipRootReliefT5.Leave += new System.EventHandler(this.txtDoubleTypeCheck_Leave);
            // 
            // lblModifiedWithTipRootReliefT4
            // 
            resources.ApplyResources(this.lblModifiedWithTipRootReliefT4, "lblModifiedWithTipRootReliefT4");
            this.errorProvider1.SetError(this.lblModifiedWithTipRootReliefT4, resources.GetString("lblModifiedWithTipRootReliefT4.Error"));
            this.errorProvider1.SetIconAlignment(this.lblModifiedWithTipRootReliefT4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblModifiedWithTipRootReliefT4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblModifiedWithTipRootReliefT4, ((int)(resources.GetObject("lblModifiedWithTipRootReliefT4.IconPadding"))));
            this.lblModifiedWithTipRootReliefT4.Name = "lblModifiedWithTipRootReliefT4";
            // 
            // txtModifiedWithTipRootReliefT4
            // 
            resources.ApplyResources(this.txtModifiedWithTipRootReliefT4, "txtModifiedWithTipRootReliefT4");
            this.errorProvider1.SetError(this.txtModifiedWithTipRootReliefT4, resources.GetString("txtModifiedWithTipRootReliefT4.Error"));
            this.errorProvider1.SetIconAlignment(this.txtModifiedWithTipRootReliefT4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtModifiedWithTipRootReliefT4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtModifiedWithTipRootReliefT4, ((int)(resources.GetObject("txtModifiedWithTipRootReliefT4.IconPadding"))));
            this.txtModifiedWithTipRootReliefT4.Name = "txtModifiedWithTipRootReliefT4";
            this.txtModifiedWithTipRootReliefT4.Leave += new System.EventHandler(this.txtDoubleTypeCheck_Leave);
            // 
            // lblModifiedWithTipRootReliefT2
            // 
            resources.ApplyResources(this.lblModifiedWithTipRootReliefT2, "lblModifiedWithTipRootReliefT2");
            this.errorProvider1.SetError(this.lblModifiedWithTipRootReliefT2, resources.GetString("lblModifiedWithTipRootReliefT2.Error"));
            this.errorProvider1.SetIconAlignment(this.lblModifiedWithTipRootReliefT2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblModifiedWithTipRootReliefT2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblModifiedWithTipRootReliefT2, ((int)(resources.GetObject("lblModifiedWithTipRootReliefT2.IconPadding"))));
            this.lblModifiedWithTipRootReliefT2.Name = "lblModifiedWithTipRootReliefT2";
            // 
            // txtModifiedWithTipRootReliefT2
            // 
            resources.ApplyResources(this.txtModifiedWithTipRootReliefT2, "txtModifiedWithTipRootReliefT2");
            this.errorProvider1.SetError(this.txtModifiedWithTipRootReliefT2, resources.GetString("txtModifiedWithTipRootReliefT2.Error"));
            this.errorProvider1.SetIconAlignment(this.txtModifiedWithTipRootReliefT2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtModifiedWithTipRootReliefT2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtModifiedWithTipRootReliefT2, ((int)(resources.GetObject("txtModifiedWithTipRootReliefT2.IconPadding"))));
            this.txtModifiedWithTipRootReliefT2.Name = "txtModifiedWithTipRootReliefT2";
            this.txtModifiedWithTipRootReliefT2.Leave += new System.EventHandler(this.txtDoubleTypeCheck_Leave);
            // 
            // lblModifiedWithTipRootReliefT3
            // 
            resources.ApplyResources(this.lblModifiedWithTipRootReliefT3, "lblModifiedWithTipRootReliefT3");
            this.errorProvider1.SetError(this.lblModifiedWithTipRootReliefT3, resources.GetString("lblModifiedWithTipRootReliefT3.Error"));
            this.errorProvider1.SetIconAlignment(this.lblModifiedWithTipRootReliefT3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblModifiedWithTipRootReliefT3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblModifiedWithTipRootReliefT3, ((int)(resources.GetObject("lblModifiedWithTipRootReliefT3.IconPadding"))));
            this.lblModifiedWithTipRootReliefT3.Name = "lblModifiedWithTipRootReliefT3";
            // 
            // txtModifiedWithTipRootReliefT3
            // 
            resources.ApplyResources(this.txtModifiedWithTipRootReliefT3, "txtModifiedWithTipRootReliefT3");
            this.errorProvider1.SetError(this.txtModifiedWithTipRootReliefT3, resources.GetString("txtModifiedWithTipRootReliefT3.Error"));
            this.errorProvider1.SetIconAlignment(this.txtModifiedWithTipRootReliefT3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtModifiedWithTipRootReliefT3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtModifiedWithTipRootReliefT3, ((int)(resources.GetObject("txtModifiedWithTipRootReliefT3.IconPadding"))));
            this.txtModifiedWithTipRootReliefT3.Name = "txtModifiedWithTipRootReliefT3";
            this.txtModifiedWithTipRootReliefT3.Leave += new System.EventHandler(this.txtDoubleTypeCheck_Leave);
            // 
            // lblModifiedWithTipRootReliefT1
            // 
            resources.ApplyResources(this.lblModifiedWithTipRootReliefT1, "lblModifiedWithTipRootReliefT1");
            this.errorProvider1.SetError(this.lblModifiedWithTipRootReliefT1, resources.GetString("lblModifiedWithTipRootReliefT1.Error"));
            this.errorProvider1.SetIconAlignment(this.lblModifiedWithTipRootReliefT1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblModifiedWithTipRootReliefT1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblModifiedWithTipRootReliefT1, ((int)(resources.GetObject("lblModifiedWithTipRootReliefT1.IconPadding"))));
            this.lblModifiedWithTipRootReliefT1.Name = "lblModifiedWithTipRootReliefT1";
            // 
            // txtModifiedWithTipRootReliefT1
            // 
            resources.ApplyResources(this.txtModifiedWithTipRootReliefT1, "txtModifiedWithTipRootReliefT1");
            this.errorProvider1.SetError(this.txtModifiedWithTipRootReliefT1, resources.GetString("txtModifiedWithTipRootReliefT1.Error"));
            this.errorProvider1.SetIconAlignment(this.txtModifiedWithTipRootReliefT1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtModifiedWithTipRootReliefT1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtModifiedWithTipRootReliefT1, ((int)(resources.GetObject("txtModifiedWithTipRootReliefT1.IconPadding"))));
            this.txtModifiedWithTipRootReliefT1.Name = "txtModifiedWithTipRootReliefT1";
            this.txtModifiedWithTipRootReliefT1.Leave += new System.EventHandler(this.txtDoubleTypeCheck_Leave);
            // 
            // lblModifiedWithTipRootRelief5
            // 
            resources.ApplyResources(this.lblModifiedWithTipRootRelief5, "lblModifiedWithTipRootRelief5");
            this.errorProvider1.SetError(this.lblModifiedWithTipRootRelief5, resources.GetString("lblModifiedWithTipRootRelief5.Error"));
            this.errorProvider1.SetIconAlignment(this.lblModifiedWithTipRootRelief5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblModifiedWithTipRootRelief5.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblModifiedWithTipRootRelief5, ((int)(resources.GetObject("lblModifiedWithTipRootRelief5.IconPadding"))));
            this.lblModifiedWithTipRootRelief5.Name = "lblModifiedWithTipRootRelief5";
            // 
            // txtModifiedWithTipRootRelief5
            // 
            resources.ApplyResources(this.txtModifiedWithTipRootRelief5, "txtModifiedWithTipRootRelief5");
            this.errorProvider1.SetError(this.txtModifiedWithTipRootRelief5, resources.GetString("txtModifiedWithTipRootRelief5.Error"));
            this.errorProvider1.SetIconAlignment(this.txtModifiedWithTipRootRelief5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtModifiedWithTipRootRelief5.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtModifiedWithTipRootRelief5, ((int)(resources.GetObject("txtModifiedWithTipRootRelief5.IconPadding"))));
            this.txtModifiedWithTipRootRelief5.Name = "txtModifiedWithTipRootRelief5";
            this.txtModifiedWithTipRootRelief5.Leave += new System.EventHandler(this.txtRollAngle_Leave);
            // 
            // lblModifiedWithTipRootRelief4
            // 
            resources.ApplyResources(this.lblModifiedWithTipRootRelief4, "lblModifiedWithTipRootRelief4");
            this.errorProvider1.SetError(this.lblModifiedWithTipRootRelief4, resources.GetString("lblModifiedWithTipRootRelief4.Error"));
            this.errorProvider1.SetIconAlignment(this.lblModifiedWithTipRootRelief4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblModifiedWithTipRootRelief4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblModifiedWithTipRootRelief4, ((int)(resources.GetObject("lblModifiedWithTipRootRelief4.IconPadding"))));
            this.lblModifiedWithTipRootRelief4.Name = "lblModifiedWithTipRootRelief4";
            // 
            // txtModifiedWithTipRootRelief4
            // 
            resources.ApplyResources(this.txtModifiedWithTipRootRelief4, "txtModifiedWithTipRootRelief4");
            this.errorProvider1.SetError(this.txtModifiedWithTipRootRelief4, resources.GetString("txtModifiedWithTipRootRelief4.Error"));
            this.errorProvider1.SetIconAlignment(this.txtModifiedWithTipRootRelief4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtModifiedWithTipRootRelief4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtModifiedWithTipRootRelief4, ((int)(resources.GetObject("txtModifiedWithTipRootRelief4.IconPadding"))));
            this.txtModifiedWithTipRootRelief4.Name = "txtModifiedWithTipRootRelief4";
            this.txtModifiedWithTipRootRelief4.Leave += new System.EventHandler(this.txtRollAngle_Leave);
            // 
            // lblModifiedWithTipRootRelief3
            // 
            resources.ApplyResources(this.lblModifiedWithTipRootRelief3, "lblModifiedWithTipRootRelief3");
            this.errorProvider1.SetError(this.lblModifiedWithTipRootRelief3, resources.GetString("lblModifiedWithTipRootRelief3.Error"));
            this.errorProvider1.SetIconAlignment(this.lblModifiedWithTipRootRelief3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblModifiedWithTipRootRelief3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblModifiedWithTipRootRelief3, ((int)(resources.GetObject("lblModifiedWithTipRootRelief3.IconPadding"))));
            this.lblModifiedWithTipRootRelief3.Name = "lblModifiedWithTipRootRelief3";
            // 
            // txtModifiedWithTipRootRelief3
            // 
            resources.ApplyResources(this.txtModifiedWithTipRootRelief3, "txtModifiedWithTipRootRelief3");
            this.errorProvider1.SetError(this.txtModifiedWithTipRootRelief3, resources.GetString("txtModifiedWithTipRootRelief3.Error"));
            this.errorProvider1.SetIconAlignment(this.txtModifiedWithTipRootRelief3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtModifiedWithTipRootRelief3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtModifiedWithTipRootRelief3, ((int)(resources.GetObject("txtModifiedWithTipRootRelief3.IconPadding"))));
            this.txtModifiedWithTipRootRelief3.Name = "txtModifiedWithTipRootRelief3";
            this.txtModifiedWithTipRootRelief3.Leave += new System.EventHandler(this.txtRollAngle_Leave);
            // 
            // lblModifiedWithTipRootRelief2
            // 
            resources.ApplyResources(this.lblModifiedWithTipRootRelief2, "lblModifiedWithTipRootRelief2");
            this.errorProvider1.SetError(this.lblModifiedWithTipRootRelief2, resources.GetString("lblModifiedWithTipRootRelief2.Error"));
            this.errorProvider1.SetIconAlignment(this.lblModifiedWithTipRootRelief2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblModifiedWithTipRootRelief2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblModifiedWithTipRootRelief2, ((int)(resources.GetObject("lblModifiedWithTipRootRelief2.IconPadding"))));
            this.lblModifiedWithTipRootRelief2.Name = "lblModifiedWithTipRootRelief2";
            // 
            // txtModifiedWithTipRootRelief2
            // 
            resources.ApplyResources(this.txtModifiedWithTipRootRelief2, "txtModifiedWithTipRootRelief2");
            this.errorProvider1.SetError(this.txtModifiedWithTipRootRelief2, resources.GetString("txtModifiedWithTipRootRelief2.Error"));
            this.errorProvider1.SetIconAlignment(this.txtModifiedWithTipRootRelief2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtModifiedWithTipRootRelief2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtModifiedWithTipRootRelief2, ((int)(resources.GetObject("txtModifiedWithTipRootRelief2.IconPadding"))));
            this.txtModifiedWithTipRootRelief2.Name = "txtModifiedWithTipRootRelief2";
            this.txtModifiedWithTipRootRelief2.Leave += new System.EventHandler(this.txtRollAngle_Leave);
            // 
            // lblModifiedWithTipRootRelief1
            // 
            resources.ApplyResources(this.lblModifiedWithTipRootRelief1, "lblModifiedWithTipRootRelief1");
            this.errorProvider1.SetError(this.lblModifiedWithTipRootRelief1, resources.GetString("lblModifiedWithTipRootRelief1.Error"));
            this.errorProvider1.SetIconAlignment(this.lblModifiedWithTipRootRelief1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblModifiedWithTipRootRelief1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblModifiedWithTipRootRelief1, ((int)(resources.GetObject("lblModifiedWithTipRootRelief1.IconPadding"))));
            this.lblModifiedWithTipRootRelief1.Name = "lblModifiedWithTipRootRelief1";
            // 
            // txtModifiedWithTipRootRelief1
            // 
            resources.ApplyResources(this.txtModifiedWithTipRootRelief1, "txtModifiedWithTipRootRelief1");
            this.errorProvider1.SetError(this.txtModifiedWithTipRootRelief1, resources.GetString("txtModifiedWithTipRootRelief1.Error"));
            this.errorProvider1.SetIconAlignment(this.txtModifiedWithTipRootRelief1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtModifiedWithTipRootRelief1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtModifiedWithTipRootRelief1, ((int)(resources.GetObject("txtModifiedWithTipRootRelief1.IconPadding"))));
            this.txtModifiedWithTipRootRelief1.Name = "txtModifiedWithTipRootRelief1";
            this.txtModifiedWithTipRootRelief1.Leave += new System.EventHandler(this.txtRollAngle_Leave);
            // 
            // picModifiedWithTipRootRelief
            // 
            resources.ApplyResources(this.picModifiedWithTipRootRelief, "picModifiedWithTipRootRelief");
            this.picModifiedWithTipRootRelief.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.errorProvider1.SetError(this.picModifiedWithTipRootRelief, resources.GetString("picModifiedWithTipRootRelief.Error"));
            this.errorProvider1.SetIconAlignment(this.picModifiedWithTipRootRelief, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picModifiedWithTipRootRelief.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.picModifiedWithTipRootRelief, ((int)(resources.GetObject("picModifiedWithTipRootRelief.IconPadding"))));
            this.picModifiedWithTipRootRelief.Name = "picModifiedWithTipRootRelief";
            this.picModifiedWithTipRootRelief.TabStop = false;
            // 
            // panelStandardKChart
            // 
            resources.ApplyResources(this.panelStandardKChart, "panelStandardKChart");
            this.panelStandardKChart.Controls.Add(this.grpDataTypeStandard);
            this.panelStandardKChart.Controls.Add(this.grpStandardKChartDef);
            this.panelStandardKChart.Controls.Add(this.picProfileStandardKChart);
            this.errorProvider1.SetError(this.panelStandardKChart, resources.GetString("panelStandardKChart.Error"));
            this.errorProvider1.SetIconAlignment(this.panelStandardKChart, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelStandardKChart.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.panelStandardKChart, ((int)(resources.GetObject("panelStandardKChart.IconPadding"))));
            this.panelStandardKChart.Name = "panelStandardKChart";
            // 
            // grpDataTypeStandard
            // 
            resources.ApplyResources(this.grpDataTypeStandard, "grpDataTypeStandard");
            this.grpDataTypeStandard.Controls.Add(this.rdoStandardTypeRollLength);
            this.grpDataTypeStandard.Controls.Add(this.rdoStandardTypeDiam);
            this.grpDataTypeStandard.Controls.Add(this.cboStandardTypeDEGRAD);
            this.grpDataTypeStandard.Controls.Add(this.rdoStandardTypeRollAng);
            this.errorProvider1.SetError(this.grpDataTypeStandard, resources.GetString("grpDataTypeStandard.Error"));
            this.errorProvider1.SetIconAlignment(this.grpDataTypeStandard, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpDataTypeStandard.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.grpDataTypeStandard, ((int)(resources.GetObject("grpDataTypeStandard.IconPadding"))));
            this.grpDataTypeStandard.Name = "grpDataTypeStandard";
            this.grpDataTypeStandard.TabStop = false;
            // 
            // rdoStandardTypeRollLength
            // 
            resources.ApplyResources(this.rdoStandardTypeRollLength, "rdoStandardTypeRollLength");
            this.errorProvider1.SetError(this.rdoStandardTypeRollLength, resources.GetString("rdoStandardTypeRollLength.Error"));
            this.errorProvider1.SetIconAlignment(this.rdoStandardTypeRollLength, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoStandardTypeRollLength.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.rdoStandardTypeRollLength, ((int)(resources.GetObject("rdoStandardTypeRollLength.IconPadding"))));
            this.rdoStandardTypeRollLength.Name = "rdoStandardTypeRollLength";
            this.rdoStandardTypeRollLength.TabStop = true;
            this.rdoStandardTypeRollLength.UseVisualStyleBackColor = true;
            this.rdoStandardTypeRollLength.CheckedChanged += new System.EventHandler(this.rdoStandardTypeRollLength_CheckedChanged);
            // 
            // rdoStandardTypeDiam
            // 
            resources.ApplyResources(this.rdoStandardTypeDiam, "rdoStandardTypeDiam");
            this.rdoStandardTypeDiam.Checked = true;
            this.errorProvider1.SetError(this.rdoStandardTypeDiam, resources.GetString("rdoStandardTypeDiam.Error"));
            this.errorProvider1.SetIconAlignment(this.rdoStandardTypeDiam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoStandardTypeDiam.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.rdoStandardTypeDiam, ((int)(resources.GetObject("rdoStandardTypeDiam.IconPadding"))));
            this.rdoStandardTypeDiam.Name = "rdoStandardTypeDiam";
            this.rdoStandardTypeDiam.TabStop = true;
            this.rdoStandardTypeDiam.UseVisualStyleBackColor = true;
            this.rdoStandardTypeDiam.CheckedChanged += new System.EventHandler(this.rdoStandardTypeDiam_CheckedChanged);
            // 
            // cboStandardTypeDEGRAD
            // 
            resources.ApplyResources(this.cboStandardTypeDEGRAD, "cboStandardTypeDEGRAD");
            this.cboStandardTypeDEGRAD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.cboStandardTypeDEGRAD, resources.GetString("cboStandardTypeDEGRAD.Error"));
            this.cboStandardTypeDEGRAD.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.cboStandardTypeDEGRAD, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboStandardTypeDEGRAD.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cboStandardTypeDEGRAD, ((int)(resources.GetObject("cboStandardTypeDEGRAD.IconPadding"))));
            this.cboStandardTypeDEGRAD.Items.AddRange(new object[] {
            resources.GetString("cboStandardTypeDEGRAD.Items"),
            resources.GetString("cboStandardTypeDEGRAD.Items1")});
            this.cboStandardTypeDEGRAD.Name = "cboStandardTypeDEGRAD";
            this.cboStandardTypeDEGRAD.SelectedIndexChanged += new System.EventHandler(this.cboSwitchDEGRAD_SelectedIndexChanged);
            // 
            // rdoStandardTypeRollAng
            // 
            resources.ApplyResources(this.rdoStandardTypeRollAng, "rdoStandardTypeRollAng");
            this.errorProvider1.SetError(this.rdoStandardTypeRollAng, resources.GetString("rdoStandardTypeRollAng.Error"));
            this.errorProvider1.SetIconAlignment(this.rdoStandardTypeRollAng, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoStandardTypeRollAng.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.rdoStandardTypeRollAng, ((int)(resources.GetObject("rdoStandardTypeRollAng.IconPadding"))));
            this.rdoStandardTypeRollAng.Name = "rdoStandardTypeRollAng";
            this.rdoStandardTypeRollAng.UseVisualStyleBackColor = true;
            this.rdoStandardTypeRollAng.CheckedChanged += new System.EventHandler(this.rdoStandardTypeRollAng_CheckedChanged);
            // 
            // grpStandardKChartDef
            // 
            resources.ApplyResources(this.grpStandardKChartDef, "grpStandardKChartDef");
            this.grpStandardKChartDef.Controls.Add(this.lblStandardTypeVal3);
            this.grpStandardKChartDef.Controls.Add(this.txtStandardTypeVal3);
            this.grpStandardKChartDef.Controls.Add(this.lblStandardTypeVal2);
            this.grpStandardKChartDef.Controls.Add(this.txtStandardTypeVal2);
            this.grpStandardKChartDef.Controls.Add(this.lblStandardTypeVal1);
            this.grpStandardKChartDef.Controls.Add(this.txtStandardTypeVal1);
            this.grpStandardKChartDef.Controls.Add(this.lblStandardTypeT1);
            this.grpStandardKChartDef.Controls.Add(this.txtStandardTypeT1);
            this.errorProvider1.SetError(this.grpStandardKChartDef, resources.GetString("grpStandardKChartDef.Error"));
            this.errorProvider1.SetIconAlignment(this.grpStandardKChartDef, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpStandardKChartDef.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.grpStandardKChartDef, ((int)(resources.GetObject("grpStandardKChartDef.IconPadding"))));
            this.grpStandardKChartDef.Name = "grpStandardKChartDef";
            this.grpStandardKChartDef.TabStop = false;
            // 
            // lblStandardTypeVal3
            // 
            resources.ApplyResources(this.lblStandardTypeVal3, "lblStandardTypeVal3");
            this.errorProvider1.SetError(this.lblStandardTypeVal3, resources.GetString("lblStandardTypeVal3.Error"));
            this.errorProvider1.SetIconAlignment(this.lblStandardTypeVal3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblStandardTypeVal3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblStandardTypeVal3, ((int)(resources.GetObject("lblStandardTypeVal3.IconPadding"))));
            this.lblStandardTypeVal3.Name = "lblStandardTypeVal3";
            // 
            // txtStandardTypeVal3
            // 
            resources.ApplyResources(this.txtStandardTypeVal3, "txtStandardTypeVal3");
            this.errorProvider1.SetError(this.txtStandardTypeVal3, resources.GetString("txtStandardTypeVal3.Error"));
            this.errorProvider1.SetIconAlignment(this.txtStandardTypeVal3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtStandardTypeVal3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtStandardTypeVal3, ((int)(resources.GetObject("txtStandardTypeVal3.IconPadding"))));
            this.txtStandardTypeVal3.Name = "txtStandardTypeVal3";
            this.txtStandardTypeVal3.Leave += new System.EventHandler(this.txtRollAngle_Leave);
            // 
            // lblStandardTypeVal2
            // 
            resources.ApplyResources(this.lblStandardTypeVal2, "lblStandardTypeVal2");
            this.errorProvider1.SetError(this.lblStandardTypeVal2, resources.GetString("lblStandardTypeVal2.Error"));
            this.errorProvider1.SetIconAlignment(this.lblStandardTypeVal2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblStandardTypeVal2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblStandardTypeVal2, ((int)(resources.GetObject("lblStandardTypeVal2.IconPadding"))));
            this.lblStandardTypeVal2.Name = "lblStandardTypeVal2";
            // 
            // txtStandardTypeVal2
            // 
            resources.ApplyResources(this.txtStandardTypeVal2, "txtStandardTypeVal2");
            this.errorProvider1.SetError(this.txtStandardTypeVal2, resources.GetString("txtStandardTypeVal2.Error"));
            this.errorProvider1.SetIconAlignment(this.txtStandardTypeVal2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtStandardTypeVal2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtStandardTypeVal2, ((int)(resources.GetObject("txtStandardTypeVal2.IconPadding"))));
            this.txtStandardTypeVal2.Name = "txtStandardTypeVal2";
            this.txtStandardTypeVal2.Leave += new System.EventHandler(this.txtRollAngle_Leave);
            // 
            // lblStandardTypeVal1
            // 
            resources.ApplyResources(this.lblStandardTypeVal1, "lblStandardTypeVal1");
            this.errorProvider1.SetError(this.lblStandardTypeVal1, resources.GetString("lblStandardTypeVal1.Error"));
            this.errorProvider1.SetIconAlignment(this.lblStandardTypeVal1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblStandardTypeVal1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblStandardTypeVal1, ((int)(resources.GetObject("lblStandardTypeVal1.IconPadding"))));
            this.lblStandardTypeVal1.Name = "lblStandardTypeVal1";
            // 
            // txtStandardTypeVal1
            // 
            this.txtStandardTypeVal1.AcceptsReturn = true;
            resources.ApplyResources(this.txtStandardTypeVal1, "txtStandardTypeVal1");
            this.errorProvider1.SetError(this.txtStandardTypeVal1, resources.GetString("txtStandardTypeVal1.Error"));
            this.errorProvider1.SetIconAlignment(this.txtStandardTypeVal1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtStandardTypeVal1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtStandardTypeVal1, ((int)(resources.GetObject("txtStandardTypeVal1.IconPadding"))));
            this.txtStandardTypeVal1.Name = "txtStandardTypeVal1";
            this.txtStandardTypeVal1.Leave += new System.EventHandler(this.txtRollAngle_Leave);
            // 
            // lblStandardTypeT1
            // 
            resources.ApplyResources(this.lblStandardTypeT1, "lblStandardTypeT1");
            this.errorProvider1.SetError(this.lblStandardTypeT1, resources.GetString("lblStandardTypeT1.Error"));
            this.errorProvider1.SetIconAlignment(this.lblStandardTypeT1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblStandardTypeT1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblStandardTypeT1, ((int)(resources.GetObject("lblStandardTypeT1.IconPadding"))));
            this.lblStandardTypeT1.Name = "lblStandardTypeT1";
            // 
            // txtStandardTypeT1
            // 
            resources.ApplyResources(this.txtStandardTypeT1, "txtStandardTypeT1");
            this.errorProvider1.SetError(this.txtStandardTypeT1, resources.GetString("txtStandardTypeT1.Error"));
            this.errorProvider1.SetIconAlignment(this.txtStandardTypeT1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtStandardTypeT1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtStandardTypeT1, ((int)(resources.GetObject("txtStandardTypeT1.IconPadding"))));
            this.txtStandardTypeT1.Name = "txtStandardTypeT1";
            this.txtStandardTypeT1.Leave += new System.EventHandler(this.txtDoubleTypeCheck_Leave);
            // 
            // picProfileStandardKChart
            // 
            resources.ApplyResources(this.picProfileStandardKChart, "picProfileStandardKChart");
            this.picProfileStandardKChart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.errorProvider1.SetError(this.picProfileStandardKChart, resources.GetString("picProfileStandardKChart.Error"));
            this.errorProvider1.SetIconAlignment(this.picProfileStandardKChart, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picProfileStandardKChart.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.picProfileStandardKChart, ((int)(resources.GetObject("picProfileStandardKChart.IconPadding"))));
            this.picProfileStandardKChart.Name = "picProfileStandardKChart";
            this.picProfileStandardKChart.TabStop = false;
            // 
            // panelCustomKChartType1
            // 
            resources.ApplyResources(this.panelCustomKChartType1, "panelCustomKChartType1");
            this.panelCustomKChartType1.Controls.Add(this.grpDataTypeCustom1);
            this.panelCustomKChartType1.Controls.Add(this.grpCustomKChartType1);
            this.panelCustomKChartType1.Controls.Add(this.picCustomKChartType1);
            this.errorProvider1.SetError(this.panelCustomKChartType1, resources.GetString("panelCustomKChartType1.Error"));
            this.errorProvider1.SetIconAlignment(this.panelCustomKChartType1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelCustomKChartType1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.panelCustomKChartType1, ((int)(resources.GetObject("panelCustomKChartType1.IconPadding"))));
            this.panelCustomKChartType1.Name = "panelCustomKChartType1";
            // 
            // grpDataTypeCustom1
            // 
            resources.ApplyResources(this.grpDataTypeCustom1, "grpDataTypeCustom1");
            this.grpDataTypeCustom1.Controls.Add(this.rdoCustomTypeDiam);
            this.grpDataTypeCustom1.Controls.Add(this.rdoCustomTypeRollAng);
            this.grpDataTypeCustom1.Controls.Add(this.cboCustomType1DEGRAD);
            this.grpDataTypeCustom1.Controls.Add(this.rdoCustomTypeRollLength);
            this.errorProvider1.SetError(this.grpDataTypeCustom1, resources.GetString("grpDataTypeCustom1.Error"));
            this.errorProvider1.SetIconAlignment(this.grpDataTypeCustom1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpDataTypeCustom1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.grpDataTypeCustom1, ((int)(resources.GetObject("grpDataTypeCustom1.IconPadding"))));
            this.grpDataTypeCustom1.Name = "grpDataTypeCustom1";
            this.grpDataTypeCustom1.TabStop = false;
            // 
            // rdoCustomTypeDiam
            // 
            resources.ApplyResources(this.rdoCustomTypeDiam, "rdoCustomTypeDiam");
            this.rdoCustomTypeDiam.Checked = true;
            this.errorProvider1.SetError(this.rdoCustomTypeDiam, resources.GetString("rdoCustomTypeDiam.Error"));
            this.errorProvider1.SetIconAlignment(this.rdoCustomTypeDiam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoCustomTypeDiam.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.rdoCustomTypeDiam, ((int)(resources.GetObject("rdoCustomTypeDiam.IconPadding"))));
            this.rdoCustomTypeDiam.Name = "rdoCustomTypeDiam";
            this.rdoCustomTypeDiam.TabStop = true;
            this.rdoCustomTypeDiam.UseVisualStyleBackColor = true;
            this.rdoCustomTypeDiam.CheckedChanged += new System.EventHandler(this.rdoCustomTypeDiam_CheckedChanged);
            // 
            // rdoCustomTypeRollAng
            // 
            resources.ApplyResources(this.rdoCustomTypeRollAng, "rdoCustomTypeRollAng");
            this.errorProvider1.SetError(this.rdoCustomTypeRollAng, resources.GetString("rdoCustomTypeRollAng.Error"));
            this.errorProvider1.SetIconAlignment(this.rdoCustomTypeRollAng, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoCustomTypeRollAng.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.rdoCustomTypeRollAng, ((int)(resources.GetObject("rdoCustomTypeRollAng.IconPadding"))));
            this.rdoCustomTypeRollAng.Name = "rdoCustomTypeRollAng";
            this.rdoCustomTypeRollAng.UseVisualStyleBackColor = true;
            this.rdoCustomTypeRollAng.CheckedChanged += new System.EventHandler(this.rdoCustomTypeRollAng_CheckedChanged);
            // 
            // cboCustomType1DEGRAD
            // 
            resources.ApplyResources(this.cboCustomType1DEGRAD, "cboCustomType1DEGRAD");
            this.cboCustomType1DEGRAD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.cboCustomType1DEGRAD, resources.GetString("cboCustomType1DEGRAD.Error"));
            this.cboCustomType1DEGRAD.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.cboCustomType1DEGRAD, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboCustomType1DEGRAD.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cboCustomType1DEGRAD, ((int)(resources.GetObject("cboCustomType1DEGRAD.IconPadding"))));
            this.cboCustomType1DEGRAD.Items.AddRange(new object[] {
            resources.GetString("cboCustomType1DEGRAD.Items"),
            resources.GetString("cboCustomType1DEGRAD.Items1")});
            this.cboCustomType1DEGRAD.Name = "cboCustomType1DEGRAD";
            // 
            // rdoCustomTypeRollLength
            // 
            resources.ApplyResources(this.rdoCustomTypeRollLength, "rdoCustomTypeRollLength");
            this.errorProvider1.SetError(this.rdoCustomTypeRollLength, resources.GetString("rdoCustomTypeRollLength.Error"));
            this.errorProvider1.SetIconAlignment(this.rdoCustomTypeRollLength, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoCustomTypeRollLength.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.rdoCustomTypeRollLength, ((int)(resources.GetObject("rdoCustomTypeRollLength.IconPadding"))));
            this.rdoCustomTypeRollLength.Name = "rdoCustomTypeRollLength";
            this.rdoCustomTypeRollLength.TabStop = true;
            this.rdoCustomTypeRollLength.UseVisualStyleBackColor = true;
            this.rdoCustomTypeRollLength.CheckedChanged += new System.EventHandler(this.rdoCustomTypeRollLength_CheckedChanged);
            // 
            // grpCustomKChartType1
            // 
            resources.ApplyResources(this.grpCustomKChartType1, "grpCustomKChartType1");
            this.grpCustomKChartType1.Controls.Add(this.lblCustomType1T7);
            this.grpCustomKChartType1.Controls.Add(this.txtCustomType1T7);
            this.grpCustomKChartType1.Controls.Add(this.lblCustomType1T6);
            this.grpCustomKChartType1.Controls.Add(this.txtCustomType1T6);
            this.grpCustomKChartType1.Controls.Add(this.lblCustomType1D7);
            this.grpCustomKChartType1.Controls.Add(this.txtCustomType1D7);
            this.grpCustomKChartType1.Controls.Add(this.lblCustomType1D6);
            this.grpCustomKChartType1.Controls.Add(this.txtCustomType1D6);
            this.grpCustomKChartType1.Controls.Add(this.lblCustomType1T5);
            this.grpCustomKChartType1.Controls.Add(this.txtCustomType1T5);
            this.grpCustomKChartType1.Controls.Add(this.lblCustomType1T4);
            this.grpCustomKChartType1.Controls.Add(this.txtCustomType1T4);
            this.grpCustomKChartType1.Controls.Add(this.lblCustomType1T2);
            this.grpCustomKChartType1.Controls.Add(this.txtCustomType1T2);
            this.grpCustomKChartType1.Controls.Add(this.lblCustomType1T3);
            this.grpCustomKChartType1.Controls.Add(this.txtCustomType1T3);
            this.grpCustomKChartType1.Controls.Add(this.lblCustomType1T1);
            this.grpCustomKChartType1.Controls.Add(this.txtCustomType1T1);
            this.grpCustomKChartType1.Controls.Add(this.lblCustomType1D5);
            this.grpCustomKChartType1.Controls.Add(this.txtCustomType1D5);
            this.grpCustomKChartType1.Controls.Add(this.lblCustomType1D4);
            this.grpCustomKChartType1.Controls.Add(this.txtCustomType1D4);
            this.grpCustomKChartType1.Controls.Add(this.lblCustomType1D3);
            this.grpCustomKChartType1.Controls.Add(this.txtCustomType1D3);
            this.grpCustomKChartType1.Controls.Add(this.lblCustomType1D2);
            this.grpCustomKChartType1.Controls.Add(this.txtCustomType1D2);
            this.grpCustomKChartType1.Controls.Add(this.lblCustomType1D1);
            this.grpCustomKChartType1.Controls.Add(this.txtCustomType1D1);
            this.errorProvider1.SetError(this.grpCustomKChartType1, resources.GetString("grpCustomKChartType1.Error"));
            this.errorProvider1.SetIconAlignment(this.grpCustomKChartType1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpCustomKChartType1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.grpCustomKChartType1, ((int)(resources.GetObject("grpCustomKChartType1.IconPadding"))));
            this.grpCustomKChartType1.Name = "grpCustomKChartType1";
            this.grpCustomKChartType1.TabStop = false;
            // 
            // lblCustomType1T7
            // 
            resources.ApplyResources(this.lblCustomType1T7, "lblCustomType1T7");
            this.errorProvider1.SetError(this.lblCustomType1T7, resources.GetString("lblCustomType1T7.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType1T7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType1T7.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType1T7, ((int)(resources.GetObject("lblCustomType1T7.IconPadding"))));
            this.lblCustomType1T7.Name = "lblCustomType1T7";
            // 
            // txtCustomType1T7
            // 
            resources.ApplyResources(this.txtCustomType1T7, "txtCustomType1T7");
            this.errorProvider1.SetError(this.txtCustomType1T7, resources.GetString("txtCustomType1T7.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType1T7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType1T7.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType1T7, ((int)(resources.GetObject("txtCustomType1T7.IconPadding"))));
            this.txtCustomType1T7.Name = "txtCustomType1T7";
            // 
            // lblCustomType1T6
            // 
            resources.ApplyResources(this.lblCustomType1T6, "lblCustomType1T6");
            this.errorProvider1.SetError(this.lblCustomType1T6, resources.GetString("lblCustomType1T6.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType1T6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType1T6.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType1T6, ((int)(resources.GetObject("lblCustomType1T6.IconPadding"))));
            this.lblCustomType1T6.Name = "lblCustomType1T6";
            // 
            // txtCustomType1T6
            // 
            resources.ApplyResources(this.txtCustomType1T6, "txtCustomType1T6");
            this.errorProvider1.SetError(this.txtCustomType1T6, resources.GetString("txtCustomType1T6.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType1T6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType1T6.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType1T6, ((int)(resources.GetObject("txtCustomType1T6.IconPadding"))));
            this.txtCustomType1T6.Name = "txtCustomType1T6";
            // 
            // lblCustomType1D7
            // 
            resources.ApplyResources(this.lblCustomType1D7, "lblCustomType1D7");
            this.errorProvider1.SetError(this.lblCustomType1D7, resources.GetString("lblCustomType1D7.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType1D7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType1D7.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType1D7, ((int)(resources.GetObject("lblCustomType1D7.IconPadding"))));
            this.lblCustomType1D7.Name = "lblCustomType1D7";
            // 
            // txtCustomType1D7
            // 
            resources.ApplyResources(this.txtCustomType1D7, "txtCustomType1D7");
            this.errorProvider1.SetError(this.txtCustomType1D7, resources.GetString("txtCustomType1D7.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType1D7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType1D7.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType1D7, ((int)(resources.GetObject("txtCustomType1D7.IconPadding"))));
            this.txtCustomType1D7.Name = "txtCustomType1D7";
            // 
            // lblCustomType1D6
            // 
            resources.ApplyResources(this.lblCustomType1D6, "lblCustomType1D6");
            this.errorProvider1.SetError(this.lblCustomType1D6, resources.GetString("lblCustomType1D6.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType1D6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType1D6.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType1D6, ((int)(resources.GetObject("lblCustomType1D6.IconPadding"))));
            this.lblCustomType1D6.Name = "lblCustomType1D6";
            // 
            // txtCustomType1D6
            // 
            resources.ApplyResources(this.txtCustomType1D6, "txtCustomType1D6");
            this.errorProvider1.SetError(this.txtCustomType1D6, resources.GetString("txtCustomType1D6.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType1D6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType1D6.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType1D6, ((int)(resources.GetObject("txtCustomType1D6.IconPadding"))));
            this.txtCustomType1D6.Name = "txtCustomType1D6";
            // 
            // lblCustomType1T5
            // 
            resources.ApplyResources(this.lblCustomType1T5, "lblCustomType1T5");
            this.errorProvider1.SetError(this.lblCustomType1T5, resources.GetString("lblCustomType1T5.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType1T5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType1T5.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType1T5, ((int)(resources.GetObject("lblCustomType1T5.IconPadding"))));
            this.lblCustomType1T5.Name = "lblCustomType1T5";
            // 
            // txtCustomType1T5
            // 
            resources.ApplyResources(this.txtCustomType1T5, "txtCustomType1T5");
            this.errorProvider1.SetError(this.txtCustomType1T5, resources.GetString("txtCustomType1T5.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType1T5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType1T5.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType1T5, ((int)(resources.GetObject("txtCustomType1T5.IconPadding"))));
            this.txtCustomType1T5.Name = "txtCustomType1T5";
            this.txtCustomType1T5.Leave += new System.EventHandler(this.txtDoubleTypeCheck_Leave);
            // 
            // lblCustomType1T4
            // 
            resources.ApplyResources(this.lblCustomType1T4, "lblCustomType1T4");
            this.errorProvider1.SetError(this.lblCustomType1T4, resources.GetString("lblCustomType1T4.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType1T4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType1T4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType1T4, ((int)(resources.GetObject("lblCustomType1T4.IconPadding"))));
            this.lblCustomType1T4.Name = "lblCustomType1T4";
            // 
            // txtCustomType1T4
            // 
            resources.ApplyResources(this.txtCustomType1T4, "txtCustomType1T4");
            this.errorProvider1.SetError(this.txtCustomType1T4, resources.GetString("txtCustomType1T4.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType1T4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType1T4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType1T4, ((int)(resources.GetObject("txtCustomType1T4.IconPadding"))));
            this.txtCustomType1T4.Name = "txtCustomType1T4";
            this.txtCustomType1T4.Leave += new System.EventHandler(this.txtDoubleTypeCheck_Leave);
            // 
            // lblCustomType1T2
            // 
            resources.ApplyResources(this.lblCustomType1T2, "lblCustomType1T2");
            this.errorProvider1.SetError(this.lblCustomType1T2, resources.GetString("lblCustomType1T2.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType1T2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType1T2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType1T2, ((int)(resources.GetObject("lblCustomType1T2.IconPadding"))));
            this.lblCustomType1T2.Name = "lblCustomType1T2";
            // 
            // txtCustomType1T2
            // 
            resources.ApplyResources(this.txtCustomType1T2, "txtCustomType1T2");
            this.errorProvider1.SetError(this.txtCustomType1T2, resources.GetString("txtCustomType1T2.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType1T2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType1T2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType1T2, ((int)(resources.GetObject("txtCustomType1T2.IconPadding"))));
            this.txtCustomType1T2.Name = "txtCustomType1T2";
            this.txtCustomType1T2.Leave += new System.EventHandler(this.txtDoubleTypeCheck_Leave);
            // 
            // lblCustomType1T3
            // 
            resources.ApplyResources(this.lblCustomType1T3, "lblCustomType1T3");
            this.errorProvider1.SetError(this.lblCustomType1T3, resources.GetString("lblCustomType1T3.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType1T3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType1T3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType1T3, ((int)(resources.GetObject("lblCustomType1T3.IconPadding"))));
            this.lblCustomType1T3.Name = "lblCustomType1T3";
            // 
            // txtCustomType1T3
            // 
            resources.ApplyResources(this.txtCustomType1T3, "txtCustomType1T3");
            this.errorProvider1.SetError(this.txtCustomType1T3, resources.GetString("txtCustomType1T3.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType1T3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType1T3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType1T3, ((int)(resources.GetObject("txtCustomType1T3.IconPadding"))));
            this.txtCustomType1T3.Name = "txtCustomType1T3";
            this.txtCustomType1T3.Leave += new System.EventHandler(this.txtDoubleTypeCheck_Leave);
            // 
            // lblCustomType1T1
            // 
            resources.ApplyResources(this.lblCustomType1T1, "lblCustomType1T1");
            this.errorProvider1.SetError(this.lblCustomType1T1, resources.GetString("lblCustomType1T1.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType1T1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType1T1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType1T1, ((int)(resources.GetObject("lblCustomType1T1.IconPadding"))));
            this.lblCustomType1T1.Name = "lblCustomType1T1";
            // 
            // txtCustomType1T1
            // 
            resources.ApplyResources(this.txtCustomType1T1, "txtCustomType1T1");
            this.errorProvider1.SetError(this.txtCustomType1T1, resources.GetString("txtCustomType1T1.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType1T1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType1T1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType1T1, ((int)(resources.GetObject("txtCustomType1T1.IconPadding"))));
            this.txtCustomType1T1.Name = "txtCustomType1T1";
            this.txtCustomType1T1.Leave += new System.EventHandler(this.txtDoubleTypeCheck_Leave);
            // 
            // lblCustomType1D5
            // 
            resources.ApplyResources(this.lblCustomType1D5, "lblCustomType1D5");
            this.errorProvider1.SetError(this.lblCustomType1D5, resources.GetString("lblCustomType1D5.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType1D5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType1D5.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType1D5, ((int)(resources.GetObject("lblCustomType1D5.IconPadding"))));
            this.lblCustomType1D5.Name = "lblCustomType1D5";
            // 
            // txtCustomType1D5
            // 
            resources.ApplyResources(this.txtCustomType1D5, "txtCustomType1D5");
            this.errorProvider1.SetError(this.txtCustomType1D5, resources.GetString("txtCustomType1D5.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType1D5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType1D5.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType1D5, ((int)(resources.GetObject("txtCustomType1D5.IconPadding"))));
            this.txtCustomType1D5.Name = "txtCustomType1D5";
            this.txtCustomType1D5.Leave += new System.EventHandler(this.txtRollAngle_Leave);
            // 
            // lblCustomType1D4
            // 
            resources.ApplyResources(this.lblCustomType1D4, "lblCustomType1D4");
            this.errorProvider1.SetError(this.lblCustomType1D4, resources.GetString("lblCustomType1D4.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType1D4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType1D4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType1D4, ((int)(resources.GetObject("lblCustomType1D4.IconPadding"))));
            this.lblCustomType1D4.Name = "lblCustomType1D4";
            // 
            // txtCustomType1D4
            // 
            resources.ApplyResources(this.txtCustomType1D4, "txtCustomType1D4");
            this.errorProvider1.SetError(this.txtCustomType1D4, resources.GetString("txtCustomType1D4.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType1D4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType1D4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType1D4, ((int)(resources.GetObject("txtCustomType1D4.IconPadding"))));
            this.txtCustomType1D4.Name = "txtCustomType1D4";
            this.txtCustomType1D4.Leave += new System.EventHandler(this.txtRollAngle_Leave);
            // 
            // lblCustomType1D3
            // 
            resources.ApplyResources(this.lblCustomType1D3, "lblCustomType1D3");
            this.errorProvider1.SetError(this.lblCustomType1D3, resources.GetString("lblCustomType1D3.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType1D3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType1D3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType1D3, ((int)(resources.GetObject("lblCustomType1D3.IconPadding"))));
            this.lblCustomType1D3.Name = "lblCustomType1D3";
            // 
            // txtCustomType1D3
            // 
            resources.ApplyResources(this.txtCustomType1D3, "txtCustomType1D3");
            this.errorProvider1.SetError(this.txtCustomType1D3, resources.GetString("txtCustomType1D3.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType1D3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType1D3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType1D3, ((int)(resources.GetObject("txtCustomType1D3.IconPadding"))));
            this.txtCustomType1D3.Name = "txtCustomType1D3";
            this.txtCustomType1D3.Leave += new System.EventHandler(this.txtRollAngle_Leave);
            // 
            // lblCustomType1D2
            // 
            resources.ApplyResources(this.lblCustomType1D2, "lblCustomType1D2");
            this.errorProvider1.SetError(this.lblCustomType1D2, resources.GetString("lblCustomType1D2.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType1D2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType1D2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType1D2, ((int)(resources.GetObject("lblCustomType1D2.IconPadding"))));
            this.lblCustomType1D2.Name = "lblCustomType1D2";
            // 
            // txtCustomType1D2
            // 
            resources.ApplyResources(this.txtCustomType1D2, "txtCustomType1D2");
            this.errorProvider1.SetError(this.txtCustomType1D2, resources.GetString("txtCustomType1D2.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType1D2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType1D2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType1D2, ((int)(resources.GetObject("txtCustomType1D2.IconPadding"))));
            this.txtCustomType1D2.Name = "txtCustomType1D2";
            this.txtCustomType1D2.Leave += new System.EventHandler(this.txtRollAngle_Leave);
            // 
            // lblCustomType1D1
            // 
            resources.ApplyResources(this.lblCustomType1D1, "lblCustomType1D1");
            this.errorProvider1.SetError(this.lblCustomType1D1, resources.GetString("lblCustomType1D1.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType1D1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType1D1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType1D1, ((int)(resources.GetObject("lblCustomType1D1.IconPadding"))));
            this.lblCustomType1D1.Name = "lblCustomType1D1";
            // 
            // txtCustomType1D1
            // 
            resources.ApplyResources(this.txtCustomType1D1, "txtCustomType1D1");
            this.errorProvider1.SetError(this.txtCustomType1D1, resources.GetString("txtCustomType1D1.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType1D1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType1D1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType1D1, ((int)(resources.GetObject("txtCustomType1D1.IconPadding"))));
            this.txtCustomType1D1.Name = "txtCustomType1D1";
            this.txtCustomType1D1.Leave += new System.EventHandler(this.txtRollAngle_Leave);
            // 
            // picCustomKChartType1
            // 
            resources.ApplyResources(this.picCustomKChartType1, "picCustomKChartType1");
            this.picCustomKChartType1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.errorProvider1.SetError(this.picCustomKChartType1, resources.GetString("picCustomKChartType1.Error"));
            this.errorProvider1.SetIconAlignment(this.picCustomKChartType1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picCustomKChartType1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.picCustomKChartType1, ((int)(resources.GetObject("picCustomKChartType1.IconPadding"))));
            this.picCustomKChartType1.Name = "picCustomKChartType1";
            this.picCustomKChartType1.TabStop = false;
            // 
            // panelCustomKChartType2
            // 
            resources.ApplyResources(this.panelCustomKChartType2, "panelCustomKChartType2");
            this.panelCustomKChartType2.Controls.Add(this.grpDataTypeCustom2);
            this.panelCustomKChartType2.Controls.Add(this.grpCustomKChartType2);
            this.panelCustomKChartType2.Controls.Add(this.picCustomKChartType2);
            this.errorProvider1.SetError(this.panelCustomKChartType2, resources.GetString("panelCustomKChartType2.Error"));
            this.errorProvider1.SetIconAlignment(this.panelCustomKChartType2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelCustomKChartType2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.panelCustomKChartType2, ((int)(resources.GetObject("panelCustomKChartType2.IconPadding"))));
            this.panelCustomKChartType2.Name = "panelCustomKChartType2";
            // 
            // grpDataTypeCustom2
            // 
            resources.ApplyResources(this.grpDataTypeCustom2, "grpDataTypeCustom2");
            this.grpDataTypeCustom2.Controls.Add(this.rdoCustomType2RollLength);
            this.grpDataTypeCustom2.Controls.Add(this.rdoCustomType2Diam);
            this.grpDataTypeCustom2.Controls.Add(this.cboCustomType2DEGRAD);
            this.grpDataTypeCustom2.Controls.Add(this.rdoCustomType2RollAng);
            this.errorProvider1.SetError(this.grpDataTypeCustom2, resources.GetString("grpDataTypeCustom2.Error"));
            this.errorProvider1.SetIconAlignment(this.grpDataTypeCustom2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpDataTypeCustom2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.grpDataTypeCustom2, ((int)(resources.GetObject("grpDataTypeCustom2.IconPadding"))));
            this.grpDataTypeCustom2.Name = "grpDataTypeCustom2";
            this.grpDataTypeCustom2.TabStop = false;
            // 
            // rdoCustomType2RollLength
            // 
            resources.ApplyResources(this.rdoCustomType2RollLength, "rdoCustomType2RollLength");
            this.errorProvider1.SetError(this.rdoCustomType2RollLength, resources.GetString("rdoCustomType2RollLength.Error"));
            this.errorProvider1.SetIconAlignment(this.rdoCustomType2RollLength, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoCustomType2RollLength.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.rdoCustomType2RollLength, ((int)(resources.GetObject("rdoCustomType2RollLength.IconPadding"))));
            this.rdoCustomType2RollLength.Name = "rdoCustomType2RollLength";
            this.rdoCustomType2RollLength.TabStop = true;
            this.rdoCustomType2RollLength.UseVisualStyleBackColor = true;
            this.rdoCustomType2RollLength.CheckedChanged += new System.EventHandler(this.rdoCustomType2RollLength_CheckedChanged);
            // 
            // rdoCustomType2Diam
            // 
            resources.ApplyResources(this.rdoCustomType2Diam, "rdoCustomType2Diam");
            this.rdoCustomType2Diam.Checked = true;
            this.errorProvider1.SetError(this.rdoCustomType2Diam, resources.GetString("rdoCustomType2Diam.Error"));
            this.errorProvider1.SetIconAlignment(this.rdoCustomType2Diam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoCustomType2Diam.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.rdoCustomType2Diam, ((int)(resources.GetObject("rdoCustomType2Diam.IconPadding"))));
            this.rdoCustomType2Diam.Name = "rdoCustomType2Diam";
            this.rdoCustomType2Diam.TabStop = true;
            this.rdoCustomType2Diam.UseVisualStyleBackColor = true;
            this.rdoCustomType2Diam.CheckedChanged += new System.EventHandler(this.rdoCustomType2Diam_CheckedChanged);
            // 
            // cboCustomType2DEGRAD
            // 
            resources.ApplyResources(this.cboCustomType2DEGRAD, "cboCustomType2DEGRAD");
            this.cboCustomType2DEGRAD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.cboCustomType2DEGRAD, resources.GetString("cboCustomType2DEGRAD.Error"));
            this.cboCustomType2DEGRAD.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.cboCustomType2DEGRAD, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboCustomType2DEGRAD.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cboCustomType2DEGRAD, ((int)(resources.GetObject("cboCustomType2DEGRAD.IconPadding"))));
            this.cboCustomType2DEGRAD.Items.AddRange(new object[] {
            resources.GetString("cboCustomType2DEGRAD.Items"),
            resources.GetString("cboCustomType2DEGRAD.Items1")});
            this.cboCustomType2DEGRAD.Name = "cboCustomType2DEGRAD";
            // 
            // rdoCustomType2RollAng
            // 
            resources.ApplyResources(this.rdoCustomType2RollAng, "rdoCustomType2RollAng");
            this.errorProvider1.SetError(this.rdoCustomType2RollAng, resources.GetString("rdoCustomType2RollAng.Error"));
            this.errorProvider1.SetIconAlignment(this.rdoCustomType2RollAng, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoCustomType2RollAng.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.rdoCustomType2RollAng, ((int)(resources.GetObject("rdoCustomType2RollAng.IconPadding"))));
            this.rdoCustomType2RollAng.Name = "rdoCustomType2RollAng";
            this.rdoCustomType2RollAng.UseVisualStyleBackColor = true;
            this.rdoCustomType2RollAng.CheckedChanged += new System.EventHandler(this.rdoCustomType2RollAng_CheckedChanged);
            // 
            // grpCustomKChartType2
            // 
            resources.ApplyResources(this.grpCustomKChartType2, "grpCustomKChartType2");
            this.grpCustomKChartType2.Controls.Add(this.lblCustomType2T5);
            this.grpCustomKChartType2.Controls.Add(this.txtCustomType2T5);
            this.grpCustomKChartType2.Controls.Add(this.lblCustomType2T4);
            this.grpCustomKChartType2.Controls.Add(this.txtCustomType2T4);
            this.grpCustomKChartType2.Controls.Add(this.lblCustomType2T2);
            this.grpCustomKChartType2.Controls.Add(this.txtCustomType2T2);
            this.grpCustomKChartType2.Controls.Add(this.lblCustomType2T3);
            this.grpCustomKChartType2.Controls.Add(this.txtCustomType2T3);
            this.grpCustomKChartType2.Controls.Add(this.lblCustomType2T1);
            this.grpCustomKChartType2.Controls.Add(this.txtCustomType2T1);
            this.grpCustomKChartType2.Controls.Add(this.lblCustomType2D5);
            this.grpCustomKChartType2.Controls.Add(this.txtCustomType2D5);
            this.grpCustomKChartType2.Controls.Add(this.lblCustomType2D4);
            this.grpCustomKChartType2.Controls.Add(this.txtCustomType2D4);
            this.grpCustomKChartType2.Controls.Add(this.lblCustomType2D3);
            this.grpCustomKChartType2.Controls.Add(this.txtCustomType2D3);
            this.grpCustomKChartType2.Controls.Add(this.lblCustomType2D2);
            this.grpCustomKChartType2.Controls.Add(this.txtCustomType2D2);
            this.grpCustomKChartType2.Controls.Add(this.lblCustomType2D1);
            this.grpCustomKChartType2.Controls.Add(this.txtCustomType2D1);
            this.errorProvider1.SetError(this.grpCustomKChartType2, resources.GetString("grpCustomKChartType2.Error"));
            this.errorProvider1.SetIconAlignment(this.grpCustomKChartType2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpCustomKChartType2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.grpCustomKChartType2, ((int)(resources.GetObject("grpCustomKChartType2.IconPadding"))));
            this.grpCustomKChartType2.Name = "grpCustomKChartType2";
            this.grpCustomKChartType2.TabStop = false;
            // 
            // lblCustomType2T5
            // 
            resources.ApplyResources(this.lblCustomType2T5, "lblCustomType2T5");
            this.errorProvider1.SetError(this.lblCustomType2T5, resources.GetString("lblCustomType2T5.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType2T5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType2T5.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType2T5, ((int)(resources.GetObject("lblCustomType2T5.IconPadding"))));
            this.lblCustomType2T5.Name = "lblCustomType2T5";
            // 
            // txtCustomType2T5
            // 
            resources.ApplyResources(this.txtCustomType2T5, "txtCustomType2T5");
            this.errorProvider1.SetError(this.txtCustomType2T5, resources.GetString("txtCustomType2T5.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType2T5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType2T5.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType2T5, ((int)(resources.GetObject("txtCustomType2T5.IconPadding"))));
            this.txtCustomType2T5.Name = "txtCustomType2T5";
            this.txtCustomType2T5.Leave += new System.EventHandler(this.txtDoubleTypeCheck_Leave);
            // 
            // lblCustomType2T4
            // 
            resources.ApplyResources(this.lblCustomType2T4, "lblCustomType2T4");
            this.errorProvider1.SetError(this.lblCustomType2T4, resources.GetString("lblCustomType2T4.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType2T4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType2T4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType2T4, ((int)(resources.GetObject("lblCustomType2T4.IconPadding"))));
            this.lblCustomType2T4.Name = "lblCustomType2T4";
            // 
            // txtCustomType2T4
            // 
            this.txtCustomType2T4.AcceptsReturn = true;
            resources.ApplyResources(this.txtCustomType2T4, "txtCustomType2T4");
            this.errorProvider1.SetError(this.txtCustomType2T4, resources.GetString("txtCustomType2T4.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType2T4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType2T4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType2T4, ((int)(resources.GetObject("txtCustomType2T4.IconPadding"))));
            this.txtCustomType2T4.Name = "txtCustomType2T4";
            this.txtCustomType2T4.Leave += new System.EventHandler(this.txtDoubleTypeCheck_Leave);
            // 
            // lblCustomType2T2
            // 
            resources.ApplyResources(this.lblCustomType2T2, "lblCustomType2T2");
            this.errorProvider1.SetError(this.lblCustomType2T2, resources.GetString("lblCustomType2T2.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType2T2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType2T2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType2T2, ((int)(resources.GetObject("lblCustomType2T2.IconPadding"))));
            this.lblCustomType2T2.Name = "lblCustomType2T2";
            // 
            // txtCustomType2T2
            // 
            this.txtCustomType2T2.AcceptsReturn = true;
            resources.ApplyResources(this.txtCustomType2T2, "txtCustomType2T2");
            this.errorProvider1.SetError(this.txtCustomType2T2, resources.GetString("txtCustomType2T2.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType2T2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType2T2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType2T2, ((int)(resources.GetObject("txtCustomType2T2.IconPadding"))));
            this.txtCustomType2T2.Name = "txtCustomType2T2";
            this.txtCustomType2T2.Leave += new System.EventHandler(this.txtDoubleTypeCheck_Leave);
            // 
            // lblCustomType2T3
            // 
            resources.ApplyResources(this.lblCustomType2T3, "lblCustomType2T3");
            this.errorProvider1.SetError(this.lblCustomType2T3, resources.GetString("lblCustomType2T3.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType2T3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType2T3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType2T3, ((int)(resources.GetObject("lblCustomType2T3.IconPadding"))));
            this.lblCustomType2T3.Name = "lblCustomType2T3";
            // 
            // txtCustomType2T3
            // 
            resources.ApplyResources(this.txtCustomType2T3, "txtCustomType2T3");
            this.errorProvider1.SetError(this.txtCustomType2T3, resources.GetString("txtCustomType2T3.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType2T3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType2T3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType2T3, ((int)(resources.GetObject("txtCustomType2T3.IconPadding"))));
            this.txtCustomType2T3.Name = "txtCustomType2T3";
            this.txtCustomType2T3.Leave += new System.EventHandler(this.txtDoubleTypeCheck_Leave);
            // 
            // lblCustomType2T1
            // 
            resources.ApplyResources(this.lblCustomType2T1, "lblCustomType2T1");
            this.errorProvider1.SetError(this.lblCustomType2T1, resources.GetString("lblCustomType2T1.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType2T1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType2T1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType2T1, ((int)(resources.GetObject("lblCustomType2T1.IconPadding"))));
            this.lblCustomType2T1.Name = "lblCustomType2T1";
            // 
            // txtCustomType2T1
            // 
            resources.ApplyResources(this.txtCustomType2T1, "txtCustomType2T1");
            this.errorProvider1.SetError(this.txtCustomType2T1, resources.GetString("txtCustomType2T1.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType2T1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType2T1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType2T1, ((int)(resources.GetObject("txtCustomType2T1.IconPadding"))));
            this.txtCustomType2T1.Name = "txtCustomType2T1";
            this.txtCustomType2T1.Leave += new System.EventHandler(this.txtDoubleTypeCheck_Leave);
            // 
            // lblCustomType2D5
            // 
            resources.ApplyResources(this.lblCustomType2D5, "lblCustomType2D5");
            this.errorProvider1.SetError(this.lblCustomType2D5, resources.GetString("lblCustomType2D5.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType2D5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType2D5.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType2D5, ((int)(resources.GetObject("lblCustomType2D5.IconPadding"))));
            this.lblCustomType2D5.Name = "lblCustomType2D5";
            // 
            // txtCustomType2D5
            // 
            resources.ApplyResources(this.txtCustomType2D5, "txtCustomType2D5");
            this.errorProvider1.SetError(this.txtCustomType2D5, resources.GetString("txtCustomType2D5.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType2D5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType2D5.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType2D5, ((int)(resources.GetObject("txtCustomType2D5.IconPadding"))));
            this.txtCustomType2D5.Name = "txtCustomType2D5";
            this.txtCustomType2D5.Leave += new System.EventHandler(this.txtRollAngle_Leave);
            // 
            // lblCustomType2D4
            // 
            resources.ApplyResources(this.lblCustomType2D4, "lblCustomType2D4");
            this.errorProvider1.SetError(this.lblCustomType2D4, resources.GetString("lblCustomType2D4.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType2D4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType2D4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType2D4, ((int)(resources.GetObject("lblCustomType2D4.IconPadding"))));
            this.lblCustomType2D4.Name = "lblCustomType2D4";
            // 
            // txtCustomType2D4
            // 
            resources.ApplyResources(this.txtCustomType2D4, "txtCustomType2D4");
            this.errorProvider1.SetError(this.txtCustomType2D4, resources.GetString("txtCustomType2D4.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType2D4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType2D4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType2D4, ((int)(resources.GetObject("txtCustomType2D4.IconPadding"))));
            this.txtCustomType2D4.Name = "txtCustomType2D4";
            this.txtCustomType2D4.Leave += new System.EventHandler(this.txtRollAngle_Leave);
            // 
            // lblCustomType2D3
            // 
            resources.ApplyResources(this.lblCustomType2D3, "lblCustomType2D3");
            this.errorProvider1.SetError(this.lblCustomType2D3, resources.GetString("lblCustomType2D3.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType2D3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType2D3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType2D3, ((int)(resources.GetObject("lblCustomType2D3.IconPadding"))));
            this.lblCustomType2D3.Name = "lblCustomType2D3";
            // 
            // txtCustomType2D3
            // 
            resources.ApplyResources(this.txtCustomType2D3, "txtCustomType2D3");
            this.errorProvider1.SetError(this.txtCustomType2D3, resources.GetString("txtCustomType2D3.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType2D3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType2D3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType2D3, ((int)(resources.GetObject("txtCustomType2D3.IconPadding"))));
            this.txtCustomType2D3.Name = "txtCustomType2D3";
            this.txtCustomType2D3.Leave += new System.EventHandler(this.txtRollAngle_Leave);
            // 
            // lblCustomType2D2
            // 
            resources.ApplyResources(this.lblCustomType2D2, "lblCustomType2D2");
            this.errorProvider1.SetError(this.lblCustomType2D2, resources.GetString("lblCustomType2D2.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType2D2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType2D2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType2D2, ((int)(resources.GetObject("lblCustomType2D2.IconPadding"))));
            this.lblCustomType2D2.Name = "lblCustomType2D2";
            // 
            // txtCustomType2D2
            // 
            resources.ApplyResources(this.txtCustomType2D2, "txtCustomType2D2");
            this.errorProvider1.SetError(this.txtCustomType2D2, resources.GetString("txtCustomType2D2.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType2D2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType2D2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType2D2, ((int)(resources.GetObject("txtCustomType2D2.IconPadding"))));
            this.txtCustomType2D2.Name = "txtCustomType2D2";
            this.txtCustomType2D2.Leave += new System.EventHandler(this.txtRollAngle_Leave);
            // 
            // lblCustomType2D1
            // 
            resources.ApplyResources(this.lblCustomType2D1, "lblCustomType2D1");
            this.errorProvider1.SetError(this.lblCustomType2D1, resources.GetString("lblCustomType2D1.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomType2D1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomType2D1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomType2D1, ((int)(resources.GetObject("lblCustomType2D1.IconPadding"))));
            this.lblCustomType2D1.Name = "lblCustomType2D1";
            // 
            // txtCustomType2D1
            // 
            resources.ApplyResources(this.txtCustomType2D1, "txtCustomType2D1");
            this.errorProvider1.SetError(this.txtCustomType2D1, resources.GetString("txtCustomType2D1.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCustomType2D1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCustomType2D1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCustomType2D1, ((int)(resources.GetObject("txtCustomType2D1.IconPadding"))));
            this.txtCustomType2D1.Name = "txtCustomType2D1";
            this.txtCustomType2D1.Leave += new System.EventHandler(this.txtRollAngle_Leave);
            // 
            // picCustomKChartType2
            // 
            resources.ApplyResources(this.picCustomKChartType2, "picCustomKChartType2");
            this.picCustomKChartType2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.errorProvider1.SetError(this.picCustomKChartType2, resources.GetString("picCustomKChartType2.Error"));
            this.errorProvider1.SetIconAlignment(this.picCustomKChartType2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picCustomKChartType2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.picCustomKChartType2, ((int)(resources.GetObject("picCustomKChartType2.IconPadding"))));
            this.picCustomKChartType2.Name = "picCustomKChartType2";
            this.picCustomKChartType2.TabStop = false;
            // 
            // cboCustomKChartType
            // 
            resources.ApplyResources(this.cboCustomKChartType, "cboCustomKChartType");
            this.cboCustomKChartType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.cboCustomKChartType, resources.GetString("cboCustomKChartType.Error"));
            this.cboCustomKChartType.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.cboCustomKChartType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboCustomKChartType.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cboCustomKChartType, ((int)(resources.GetObject("cboCustomKChartType.IconPadding"))));
            this.cboCustomKChartType.Items.AddRange(new object[] {
            resources.GetString("cboCustomKChartType.Items")});
            this.cboCustomKChartType.Name = "cboCustomKChartType";
            // 
            // lblKChartType
            // 
            resources.ApplyResources(this.lblKChartType, "lblKChartType");
            this.errorProvider1.SetError(this.lblKChartType, resources.GetString("lblKChartType.Error"));
            this.errorProvider1.SetIconAlignment(this.lblKChartType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblKChartType.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblKChartType, ((int)(resources.GetObject("lblKChartType.IconPadding"))));
            this.lblKChartType.Name = "lblKChartType";
            // 
            // cboKChartType
            // 
            resources.ApplyResources(this.cboKChartType, "cboKChartType");
            this.cboKChartType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.cboKChartType, resources.GetString("cboKChartType.Error"));
            this.cboKChartType.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.cboKChartType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboKChartType.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cboKChartType, ((int)(resources.GetObject("cboKChartType.IconPadding"))));
            this.cboKChartType.Items.AddRange(new object[] {
            resources.GetString("cboKChartType.Items"),
            resources.GetString("cboKChartType.Items1"),
            resources.GetString("cboKChartType.Items2"),
            resources.GetString("cboKChartType.Items3"),
            resources.GetString("cboKChartType.Items4")});
            this.cboKChartType.Name = "cboKChartType";
            this.cboKChartType.SelectedIndexChanged += new System.EventHandler(this.cboKChartType_SelectedIndexChanged);
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.LightSeaGreen;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.errorProvider1.SetError(this.lblTitle, resources.GetString("lblTitle.Error"));
            this.errorProvider1.SetIconAlignment(this.lblTitle, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblTitle.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblTitle, ((int)(resources.GetObject("lblTitle.IconPadding"))));
            this.lblTitle.Name = "lblTitle";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 0, 1);
            this.errorProvider1.SetError(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.Error"));
            this.errorProvider1.SetIconAlignment(this.tableLayoutPanel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tableLayoutPanel1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.tableLayoutPanel1, ((int)(resources.GetObject("tableLayoutPanel1.IconPadding"))));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.errorProvider1.SetError(this.btnOK, resources.GetString("btnOK.Error"));
            this.errorProvider1.SetIconAlignment(this.btnOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnOK.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.btnOK, ((int)(resources.GetObject("btnOK.IconPadding"))));
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.errorProvider1.SetError(this.btnCancel, resources.GetString("btnCancel.Error"));
            this.errorProvider1.SetIconAlignment(this.btnCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnCancel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.btnCancel, ((int)(resources.GetObject("btnCancel.IconPadding"))));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.errorProvider1.SetError(this.label10, resources.GetString("label10.Error"));
            this.errorProvider1.SetIconAlignment(this.label10, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label10.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label10, ((int)(resources.GetObject("label10.IconPadding"))));
            this.label10.Name = "label10";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.errorProvider1.SetError(this.textBox1, resources.GetString("textBox1.Error"));
            this.errorProvider1.SetIconAlignment(this.textBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBox1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBox1, ((int)(resources.GetObject("textBox1.IconPadding"))));
            this.textBox1.Name = "textBox1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider1.SetError(this.label1, resources.GetString("label1.Error"));
            this.errorProvider1.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.errorProvider1.SetError(this.label2, resources.GetString("label2.Error"));
            this.errorProvider1.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.label2.Name = "label2";
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.errorProvider1.SetError(this.textBox2, resources.GetString("textBox2.Error"));
            this.errorProvider1.SetIconAlignment(this.textBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBox2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBox2, ((int)(resources.GetObject("textBox2.IconPadding"))));
            this.textBox2.Name = "textBox2";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // FormKChartProfile
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainer1);
            this.Name = "FormKChartProfile";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormKChartProfile_FormClosed);
            this.Load += new System.EventHandler(this.FormKChartProfile_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panelModifiedKChartReducedAtPitchDiam.ResumeLayout(false);
            this.grpDataTypeModified2.ResumeLayout(false);
            this.grpDataTypeModified2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelModifiedKChartWithTipRootRelief.ResumeLayout(false);
            this.grpDataTypeModified1.ResumeLayout(false);
            this.grpDataTypeModified1.PerformLayout();
            this.grpModifiedWithTipRootRelief.ResumeLayout(false);
            this.grpModifiedWithTipRootRelief.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picModifiedWithTipRootRelief)).EndInit();
            this.panelStandardKChart.ResumeLayout(false);
            this.grpDataTypeStandard.ResumeLayout(false);
            this.grpDataTypeStandard.PerformLayout();
            this.grpStandardKChartDef.ResumeLayout(false);
            this.grpStandardKChartDef.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picProfileStandardKChart)).EndInit();
            this.panelCustomKChartType1.ResumeLayout(false);
            this.grpDataTypeCustom1.ResumeLayout(false);
            this.grpDataTypeCustom1.PerformLayout();
            this.grpCustomKChartType1.ResumeLayout(false);
            this.grpCustomKChartType1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCustomKChartType1)).EndInit();
            this.panelCustomKChartType2.ResumeLayout(false);
            this.grpDataTypeCustom2.ResumeLayout(false);
            this.grpDataTypeCustom2.PerformLayout();
            this.grpCustomKChartType2.ResumeLayout(false);
            this.grpCustomKChartType2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCustomKChartType2)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        public FormKChartProfile(FormMain main)
        {
            InitializeComponent();

            this.MdiParent = (Form)main;
        }

        private void FormKChartProfile_Load(object sender, EventArgs e)
        {


        }

		#region Variables

		/// <summary>
		/// The Splitcontainer that displays drawing and messages.
		/// </summary>
		private System.Windows.Forms.SplitContainer splitContainer1;
		/// <summary>
		/// The Title label.
		/// </summary>
		public System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        private System.Windows.Forms.GroupBox grpStandardKChartDef;
        private System.Windows.Forms.Label lblStandardTypeT1;
        private System.Windows.Forms.PictureBox picProfileStandardKChart;
		private System.Windows.Forms.GroupBox grpCustomKChartType1;
		private System.Windows.Forms.Label lblCustomType1D1;
        private System.Windows.Forms.PictureBox picCustomKChartType1;
        private System.Windows.Forms.Label lblKChartType;
        public System.Windows.Forms.ComboBox cboKChartType;
        public System.Windows.Forms.ComboBox cboCustomKChartType;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblModifiedReducedPitchT1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.GroupBox grpModifiedWithTipRootRelief;
        private System.Windows.Forms.PictureBox picModifiedWithTipRootRelief;
        private System.Windows.Forms.Label lblCustomType1T1;
        private System.Windows.Forms.Label lblCustomType1D5;
        private System.Windows.Forms.Label lblCustomType1D4;
        private System.Windows.Forms.Label lblCustomType1D3;
        private System.Windows.Forms.Label lblCustomType1D2;
        private System.Windows.Forms.Label lblCustomType1T5;
        private System.Windows.Forms.Label lblCustomType1T4;
        private System.Windows.Forms.Label lblCustomType1T2;
        private System.Windows.Forms.Label lblCustomType1T3;
        private System.Windows.Forms.Label lblModifiedWithTipRootReliefT4;
        private System.Windows.Forms.Label lblModifiedWithTipRootReliefT2;
        private System.Windows.Forms.Label lblModifiedWithTipRootReliefT3;
        private System.Windows.Forms.Label lblModifiedWithTipRootReliefT1;
        private System.Windows.Forms.Label lblModifiedWithTipRootRelief5;
        private System.Windows.Forms.Label lblModifiedWithTipRootRelief4;
        private System.Windows.Forms.Label lblModifiedWithTipRootRelief3;
        private System.Windows.Forms.Label lblModifiedWithTipRootRelief2;
        private System.Windows.Forms.Label lblModifiedWithTipRootRelief1;
        /// <summary>
        /// Label for D1, contains "Diameter at (1)"/"Roll Length at (1)"/"Roll Angle at (1)"
        /// </summary>
        private System.Windows.Forms.Label lblStandardTypeVal1;
        /// <summary>
        /// Label for D3, contains "Diameter at (3)"/"Roll Length at (3)"/"Roll Angle at (3)"
        /// </summary>
        private System.Windows.Forms.Label lblStandardTypeVal3;
        /// <summary>
        /// Label for D2, contains "Diameter at (2)"/"Roll Length at (2)"/"Roll Angle at (2)"
        /// </summary>
        private System.Windows.Forms.Label lblStandardTypeVal2;
        /// <summary>
        /// Label for D3, contains "Diameter at (3)"/"Roll Length at (3)"/"Roll Angle at (3)"
        /// </summary>
        private System.Windows.Forms.Label lblModifiedReducedPitchVal3;
        /// <summary>
        /// Label for D2, contains "Diameter at (2)"/"Roll Length at (2)"/"Roll Angle at (2)"
        /// </summary>
        private System.Windows.Forms.Label lblModifiedReducedPitchVal2;
        /// <summary>
        /// Label for D1, contains "Diameter at (1)"/"Roll Length at (1)"/"Roll Angle at (1)"
        /// </summary>
        private System.Windows.Forms.Label lblModifiedReducedPitchVal1;
        /// <summary>
        /// Contains the panel for standard K-Chart.
        /// </summary>
        private System.Windows.Forms.Panel panelStandardKChart;
        /// <summary>
        /// Contains the panel for custom type1 K-Chart.
        /// </summary>
        private System.Windows.Forms.Panel panelCustomKChartType1;
        /// <summary>
        /// Contains the panel for modified with tip and root relief K-Chart.
        /// </summary>
        private System.Windows.Forms.Panel panelModifiedKChartWithTipRootRelief;
        /// <summary>
        /// Contains the panel for modified with reduced at pitch diam K-Chart.
        /// </summary>
        private System.Windows.Forms.Panel panelModifiedKChartReducedAtPitchDiam;
        /// <summary>
        /// A text box whose type is double.
        /// </summary>
        public System.Windows.Forms.TextBox txtStandardTypeT1;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblStandardTypeVal1"
        /// </summary>
        public System.Windows.Forms.TextBox txtStandardTypeVal1;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblStandardTypeVal3"
        /// </summary>
        public System.Windows.Forms.TextBox txtStandardTypeVal3;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblStandardTypeVal2"
        /// </summary>
        public System.Windows.Forms.TextBox txtStandardTypeVal2;
        /// <summary>
        /// A text box whose type is double.
        /// </summary>
        public System.Windows.Forms.TextBox txtModifiedReducedPitchT1;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblModifiedReducedPitchVal3"
        /// </summary>
        public System.Windows.Forms.TextBox txtModifiedReducedPitchVal3;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblModifiedReducedPitchVal2"
        /// </summary>
        public System.Windows.Forms.TextBox txtModifiedReducedPitchVal2;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblModifiedReducedPitchVal1"
        /// </summary>
        public System.Windows.Forms.TextBox txtModifiedReducedPitchVal1;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblModifiedWithTipRootReliefT4"
        /// </summary>
        public System.Windows.Forms.TextBox txtModifiedWithTipRootReliefT4;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblModifiedWithTipRootReliefT2"
        /// </summary>
        public System.Windows.Forms.TextBox txtModifiedWithTipRootReliefT2;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblModifiedWithTipRootReliefT3"
        /// </summary>
        public System.Windows.Forms.TextBox txtModifiedWithTipRootReliefT3;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblModifiedWithTipRootReliefT1"
        /// </summary>
        public System.Windows.Forms.TextBox txtModifiedWithTipRootReliefT1;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblModifiedWithTipRootRelief5"
        /// </summary>
        public System.Windows.Forms.TextBox txtModifiedWithTipRootRelief5;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblModifiedWithTipRootRelief4"
        /// </summary>
        public System.Windows.Forms.TextBox txtModifiedWithTipRootRelief4;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblModifiedWithTipRootRelief3"
        /// </summary>
        public System.Windows.Forms.TextBox txtModifiedWithTipRootRelief3;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblModifiedWithTipRootRelief2"
        /// </summary>
        public System.Windows.Forms.TextBox txtModifiedWithTipRootRelief2;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblModifiedWithTipRootRelief1"
        /// </summary>
        public System.Windows.Forms.TextBox txtModifiedWithTipRootRelief1;
        public System.Windows.Forms.TextBox txtCustomType1D1;
        public System.Windows.Forms.TextBox txtCustomType1T1;
        public System.Windows.Forms.TextBox txtCustomType1D5;
        public System.Windows.Forms.TextBox txtCustomType1D4;
        public System.Windows.Forms.TextBox txtCustomType1D3;
        public System.Windows.Forms.TextBox txtCustomType1D2;
        public System.Windows.Forms.TextBox txtCustomType1T5;
        public System.Windows.Forms.TextBox txtCustomType1T4;
        public System.Windows.Forms.TextBox txtCustomType1T2;
        public System.Windows.Forms.TextBox txtCustomType1T3;
        private System.Windows.Forms.Label lblModifiedReducedPitchT2;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblModifiedReducedPitchT2"
        /// </summary>
        public System.Windows.Forms.TextBox txtModifiedReducedPitchT2;
        private System.Windows.Forms.Label lblModifiedWithTipRootReliefT5;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblModifiedWithTipRootReliefT5"
        /// </summary>
        public System.Windows.Forms.TextBox txtModifiedWithTipRootReliefT5;
        public System.Windows.Forms.RadioButton rdoModifiedTipRootReliefDiam;
        public System.Windows.Forms.RadioButton rdoModifiedTipRootReliefRollAng;
        public System.Windows.Forms.RadioButton rdoStandardTypeDiam;
        public System.Windows.Forms.RadioButton rdoStandardTypeRollAng;
        public System.Windows.Forms.RadioButton rdoModifiedReducedPitchDiam;
        public System.Windows.Forms.RadioButton rdoModifiedReducedPitchRollAng;
        public System.Windows.Forms.RadioButton rdoCustomTypeDiam;
        public System.Windows.Forms.RadioButton rdoCustomTypeRollAng;
        public System.Windows.Forms.ComboBox cboStandardTypeDEGRAD;
        public System.Windows.Forms.ComboBox cboModifiedTipRootReliefDEGRAD;
        public System.Windows.Forms.ComboBox cboCustomType1DEGRAD;
        public System.Windows.Forms.ComboBox cboModifiedTypeReducedPitchDEGRAD;

        /// <summary>
        /// The default error provider of the dialog.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider1;
        public System.Windows.Forms.RadioButton rdoStandardTypeRollLength;
        public System.Windows.Forms.RadioButton rdoModifiedReducedPitchRollLength;
        public System.Windows.Forms.RadioButton rdoModifiedTipRootReliefRollLength;
        public System.Windows.Forms.RadioButton rdoCustomTypeRollLength;

        public bool IsDirty = false;
        public RalraNor.Gear.CylinderGear.Lib.CYGKChartProfile KChartSetting = null;
        private System.Windows.Forms.Label lblCustomType1D7;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblCustomType1D7"
        /// </summary>
        public System.Windows.Forms.TextBox txtCustomType1D7;
        private System.Windows.Forms.Label lblCustomType1D6;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblCustomType1D6"
        /// </summary>
        public System.Windows.Forms.TextBox txtCustomType1D6;
        private System.Windows.Forms.Label lblCustomType1T7;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblCustomType1T7"
        /// </summary>
        public System.Windows.Forms.TextBox txtCustomType1T7;
        private System.Windows.Forms.Label lblCustomType1T6;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblCustomType1T6"
        /// </summary>
        public System.Windows.Forms.TextBox txtCustomType1T6;
        /// <summary>
        /// The number of errors.
        /// </summary>
        public int ErrorCount = 0;
        private System.Windows.Forms.Panel panelCustomKChartType2;
        private System.Windows.Forms.GroupBox grpCustomKChartType2;
        public System.Windows.Forms.RadioButton rdoCustomType2RollLength;
        /// <summary>
        /// Drop down combo box for radio button selection of angle DEG or RAD.
        /// </summary>
        public System.Windows.Forms.ComboBox cboCustomType2DEGRAD;
        public System.Windows.Forms.RadioButton rdoCustomType2Diam;
        public System.Windows.Forms.RadioButton rdoCustomType2RollAng;
        private System.Windows.Forms.Label lblCustomType2T5;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblCustomType2T5"
        /// </summary>
        public System.Windows.Forms.TextBox txtCustomType2T5;
        private System.Windows.Forms.Label lblCustomType2T4;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblCustomType2T4"
        /// </summary>
        public System.Windows.Forms.TextBox txtCustomType2T4;
        private System.Windows.Forms.Label lblCustomType2T2;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblCustomType2T2"
        /// </summary>
        public System.Windows.Forms.TextBox txtCustomType2T2;
        private System.Windows.Forms.Label lblCustomType2T3;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblCustomType2T3"
        /// </summary>
        public System.Windows.Forms.TextBox txtCustomType2T3;
        private System.Windows.Forms.Label lblCustomType2T1;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblCustomType2T1"
        /// </summary>
        public System.Windows.Forms.TextBox txtCustomType2T1;
        private System.Windows.Forms.Label lblCustomType2D5;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblCustomType2D5"
        /// </summary>
        public System.Windows.Forms.TextBox txtCustomType2D5;
        private System.Windows.Forms.Label lblCustomType2D4;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblCustomType2D4"
        /// </summary>
        public System.Windows.Forms.TextBox txtCustomType2D4;
        private System.Windows.Forms.Label lblCustomType2D3;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblCustomType2D3"
        /// </summary>
        public System.Windows.Forms.TextBox txtCustomType2D3;
        private System.Windows.Forms.Label lblCustomType2D2;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblCustomType2D2"
        /// </summary>
        public System.Windows.Forms.TextBox txtCustomType2D2;
        private System.Windows.Forms.Label lblCustomType2D1;
        /// <summary>
        /// A text box whose type is double, corresponding to "lblCustomType2D1"
        /// </summary>
        public System.Windows.Forms.TextBox txtCustomType2D1;
        private System.Windows.Forms.PictureBox picCustomKChartType2;
        private System.Windows.Forms.GroupBox grpDataTypeCustom1;
        private System.Windows.Forms.GroupBox grpDataTypeCustom2;
        private System.Windows.Forms.GroupBox grpDataTypeStandard;
        private System.Windows.Forms.GroupBox grpDataTypeModified2;
        private System.Windows.Forms.GroupBox grpDataTypeModified1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

		#endregion
	}
}
