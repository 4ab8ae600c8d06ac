using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using RalraNor;
using RalraNor.TalroTor;

namespace RalraNor.Gear
{
    public partial class FormCYGDefine : Form
    {
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCYGDefine));
            this.lblSegmentRange.Name = "lblSegmentRange";
            this.toolTip.SetToolTip(this.lblSegmentRange, resources.GetString("lblSegmentRange.ToolTip"));
            resources.ApplyResources(this.grpOrientation, "grpOrientation");
            this.grpOrientation.Controls.Add(this.rdoIntGear);
            this.grpOrientation.Controls.Add(this.rdoExtGear);
            this.errorProvider.SetError(this.grpOrientation, resources.GetString("grpOrientation.Error"));
            this.errorProvider.SetIconAlignment(this.grpOrientation, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpOrientation.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpOrientation, ((int)(resources.GetObject("grpOrientation.IconPadding"))));
            this.grpOrientation.Name = "grpOrientation";
            this.grpOrientation.TabStop = false;
            this.toolTip.SetToolTip(this.grpOrientation, resources.GetString("grpOrientation.ToolTip"));
            // 
            // rdoIntGear
            // 
            resources.ApplyResources(this.rdoIntGear, "rdoIntGear");
            this.errorProvider.SetError(this.rdoIntGear, resources.GetString("rdoIntGear.Error"));
            this.errorProvider.SetIconAlignment(this.rdoIntGear, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoIntGear.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rdoIntGear, ((int)(resources.GetObject("rdoIntGear.IconPadding"))));
            this.rdoIntGear.Name = "rdoIntGear";
            this.toolTip.SetToolTip(this.rdoIntGear, resources.GetString("rdoIntGear.ToolTip"));
            this.rdoIntGear.CheckedChanged += new System.EventHandler(this.rdoIntGear_CheckedChanged);
            // 
            // rdoExtGear
            // 
            resources.ApplyResources(this.rdoExtGear, "rdoExtGear");
            this.rdoExtGear.Checked = true;
            this.errorProvider.SetError(this.rdoExtGear, resources.GetString("rdoExtGear.Error"));
            this.errorProvider.SetIconAlignment(this.rdoExtGear, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoExtGear.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rdoExtGear, ((int)(resources.GetObject("rdoExtGear.IconPadding"))));
            this.rdoExtGear.Name = "rdoExtGear";
            this.rdoExtGear.TabStop = true;
            this.toolTip.SetToolTip(this.rdoExtGear, resources.GetString("rdoExtGear.ToolTip"));
            this.rdoExtGear.CheckedChanged += new System.EventHandler(this.rdoExtGear_CheckedChanged);
            // 
            // grpUnit
            // 
            resources.ApplyResources(this.grpUnit, "grpUnit");
            this.grpUnit.Controls.Add(this.rdoMM);
            this.grpUnit.Controls.Add(this.rdoInch);
            this.errorProvider.SetError(this.grpUnit, resources.GetString("grpUnit.Error"));
            this.errorProvider.SetIconAlignment(this.grpUnit, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpUnit.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpUnit, ((int)(resources.GetObject("grpUnit.IconPadding"))));
            this.grpUnit.Name = "grpUnit";
            this.grpUnit.TabStop = false;
            this.toolTip.SetToolTip(this.grpUnit, resources.GetString("grpUnit.ToolTip"));
            // 
            // rdoMM
            // 
            resources.ApplyResources(this.rdoMM, "rdoMM");
            this.rdoMM.Checked = true;
            this.errorProvider.SetError(this.rdoMM, resources.GetString("rdoMM.Error"));
            this.errorProvider.SetIconAlignment(this.rdoMM, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoMM.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rdoMM, ((int)(resources.GetObject("rdoMM.IconPadding"))));
            this.rdoMM.Name = "rdoMM";
            this.rdoMM.TabStop = true;
            this.toolTip.SetToolTip(this.rdoMM, resources.GetString("rdoMM.ToolTip"));
            this.rdoMM.CheckedChanged += new System.EventHandler(this.rdoMM_CheckedChanged);
            // 
            // rdoInch
            // 
            resources.ApplyResources(this.rdoInch, "rdoInch");
            this.errorProvider.SetError(this.rdoInch, resources.GetString("rdoInch.Error"));
            this.errorProvider.SetIconAlignment(this.rdoInch, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoInch.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rdoInch, ((int)(resources.GetObject("rdoInch.IconPadding"))));
            this.rdoInch.Name = "rdoInch";
            this.toolTip.SetToolTip(this.rdoInch, resources.GetString("rdoInch.ToolTip"));
            this.rdoInch.CheckedChanged += new System.EventHandler(this.rdoInch_CheckedChanged);
            // 
            // grpHelixDirection
            // 
            resources.ApplyResources(this.grpHelixDirection, "grpHelixDirection");
            this.grpHelixDirection.Controls.Add(this.rdoRightHelix);
            this.grpHelixDirection.Controls.Add(this.rdoLeftHelix);
            this.grpHelixDirection.Controls.Add(this.rdoSpur);
            this.errorProvider.SetError(this.grpHelixDirection, resources.GetString("grpHelixDirection.Error"));
            this.errorProvider.SetIconAlignment(this.grpHelixDirection, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpHelixDirection.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpHelixDirection, ((int)(resources.GetObject("grpHelixDirection.IconPadding"))));
            this.grpHelixDirection.Name = "grpHelixDirection";
            this.grpHelixDirection.TabStop = false;
            this.toolTip.SetToolTip(this.grpHelixDirection, resources.GetString("grpHelixDirection.ToolTip"));
            // 
            // rdoRightHelix
            // 
            resources.ApplyResources(this.rdoRightHelix, "rdoRightHelix");
            this.errorProvider.SetError(this.rdoRightHelix, resources.GetString("rdoRightHelix.Error"));
            this.errorProvider.SetIconAlignment(this.rdoRightHelix, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoRightHelix.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rdoRightHelix, ((int)(resources.GetObject("rdoRightHelix.IconPadding"))));
            this.rdoRightHelix.Name = "rdoRightHelix";
            this.toolTip.SetToolTip(this.rdoRightHelix, resources.GetString("rdoRightHelix.ToolTip"));
            this.rdoRightHelix.CheckedChanged += new System.EventHandler(this.rdoRightHelix_CheckedChanged);
            // 
            // rdoLeftHelix
            // 
            resources.ApplyResources(this.rdoLeftHelix, "rdoLeftHelix");
            this.errorProvider.SetError(this.rdoLeftHelix, resources.GetString("rdoLeftHelix.Error"));
            this.errorProvider.SetIconAlignment(this.rdoLeftHelix, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoLeftHelix.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rdoLeftHelix, ((int)(resources.GetObject("rdoLeftHelix.IconPadding"))));
            this.rdoLeftHelix.Name = "rdoLeftHelix";
            this.toolTip.SetToolTip(this.rdoLeftHelix, resources.GetString("rdoLeftHelix.ToolTip"));
            this.rdoLeftHelix.CheckedChanged += new System.EventHandler(this.rdoLeftHelix_CheckedChanged);
            // 
            // rdoSpur
            // 
            resources.ApplyResources(this.rdoSpur, "rdoSpur");
            this.rdoSpur.Checked = true;
            this.errorProvider.SetError(this.rdoSpur, resources.GetString("rdoSpur.Error"));
            this.errorProvider.SetIconAlignment(this.rdoSpur, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdoSpur.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rdoSpur, ((int)(resources.GetObject("rdoSpur.IconPadding"))));
            this.rdoSpur.Name = "rdoSpur";
            this.rdoSpur.TabStop = true;
            this.toolTip.SetToolTip(this.rdoSpur, resources.GetString("rdoSpur.ToolTip"));
            this.rdoSpur.CheckedChanged += new System.EventHandler(this.rdoSpur_CheckedChanged);
            // 
            // tabPagePitch
            // 
            resources.ApplyResources(this.tabPagePitch, "tabPagePitch");
            this.tabPagePitch.Controls.Add(this.btnDefParamsPitch);
            this.tabPagePitch.Controls.Add(this.picCYGPitch);
            this.tabPagePitch.Controls.Add(this.grpPitchReportSetting);
            this.tabPagePitch.Controls.Add(this.grpCYGPitchEval);
            this.tabPagePitch.Controls.Add(this.chkCYGPitchMeasureNow);
            this.tabPagePitch.Controls.Add(this.grpCYGPitchMeas);
            this.tabPagePitch.Controls.Add(this.picCYGPitchInner);
            this.tabPagePitch.Name = "tabPagePitch";
            this.toolTip.SetToolTip(this.tabPagePitch, resources.GetString("tabPagePitch.ToolTip"));
            this.tabPagePitch.UseVisualStyleBackColor = true;
            // 
            // btnDefParamsPitch
            // 
            resources.ApplyResources(this.btnDefParamsPitch, "btnDefParamsPitch");
            this.errorProvider.SetError(this.btnDefParamsPitch, resources.GetString("btnDefParamsPitch.Error"));
            this.errorProvider.SetIconAlignment(this.btnDefParamsPitch, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnDefParamsPitch.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnDefParamsPitch, ((int)(resources.GetObject("btnDefParamsPitch.IconPadding"))));
            this.btnDefParamsPitch.Name = "btnDefParamsPitch";
            this.toolTip.SetToolTip(this.btnDefParamsPitch, resources.GetString("btnDefParamsPitch.ToolTip"));
            this.btnDefParamsPitch.UseVisualStyleBackColor = true;
            this.btnDefParamsPitch.Click += new System.EventHandler(this.btnDefParamsPitch_Click);
            // 
            // picCYGPitch
            // 
            resources.ApplyResources(this.picCYGPitch, "picCYGPitch");
            this.picCYGPitch.BackColor = System.Drawing.Color.White;
            this.picCYGPitch.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.errorProvider.SetError(this.picCYGPitch, resources.GetString("picCYGPitch.Error"));
            this.errorProvider.SetIconAlignment(this.picCYGPitch, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picCYGPitch.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.picCYGPitch, ((int)(resources.GetObject("picCYGPitch.IconPadding"))));
            this.picCYGPitch.Name = "picCYGPitch";
            this.picCYGPitch.TabStop = false;
            this.toolTip.SetToolTip(this.picCYGPitch, resources.GetString("picCYGPitch.ToolTip"));
            // 
            // grpPitchReportSetting
            // 
            resources.ApplyResources(this.grpPitchReportSetting, "grpPitchReportSetting");
            this.grpPitchReportSetting.Controls.Add(this.chkPitchDrawGridLine);
            this.errorProvider.SetError(this.grpPitchReportSetting, resources.GetString("grpPitchReportSetting.Error"));
            this.errorProvider.SetIconAlignment(this.grpPitchReportSetting, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpPitchReportSetting.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpPitchReportSetting, ((int)(resources.GetObject("grpPitchReportSetting.IconPadding"))));
            this.grpPitchReportSetting.Name = "grpPitchReportSetting";
            this.grpPitchReportSetting.TabStop = false;
            this.toolTip.SetToolTip(this.grpPitchReportSetting, resources.GetString("grpPitchReportSetting.ToolTip"));
            // 
            // chkPitchDrawGridLine
            // 
            resources.ApplyResources(this.chkPitchDrawGridLine, "chkPitchDrawGridLine");
            this.errorProvider.SetError(this.chkPitchDrawGridLine, resources.GetString("chkPitchDrawGridLine.Error"));
            this.errorProvider.SetIconAlignment(this.chkPitchDrawGridLine, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkPitchDrawGridLine.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkPitchDrawGridLine, ((int)(resources.GetObject("chkPitchDrawGridLine.IconPadding"))));
            this.chkPitchDrawGridLine.Name = "chkPitchDrawGridLine";
            this.toolTip.SetToolTip(this.chkPitchDrawGridLine, resources.GetString("chkPitchDrawGridLine.ToolTip"));
            this.chkPitchDrawGridLine.UseVisualStyleBackColor = true;
            this.chkPitchDrawGridLine.CheckedChanged += new System.EventHandler(this.chkPitchDrawGridLine_CheckedChanged);
            // 
            // grpCYGPitchEval
            // 
            resources.ApplyResources(this.grpCYGPitchEval, "grpCYGPitchEval");
            this.grpCYGPitchEval.Controls.Add(this.lblFrLower);
            this.grpCYGPitchEval.Controls.Add(this.lblFrUpper);
            this.grpCYGPitchEval.Controls.Add(this.lblfuLower);
            this.grpCYGPitchEval.Controls.Add(this.lblfuUpper);
            this.grpCYGPitchEval.Controls.Add(this.lblfptLower);
            this.grpCYGPitchEval.Controls.Add(this.lblfptUpper);
            this.grpCYGPitchEval.Controls.Add(this.lblFpkLower);
            this.grpCYGPitchEval.Controls.Add(this.lblFpkUpper);
            this.grpCYGPitchEval.Controls.Add(this.lblFpLower);
            this.grpCYGPitchEval.Controls.Add(this.lblFpUpper);
            this.grpCYGPitchEval.Controls.Add(this.numCYGPitchEvalKValue);
            this.grpCYGPitchEval.Controls.Add(this.btnPitchCalcTol);
            this.grpCYGPitchEval.Controls.Add(this.txtCYGPitchEvalTolCumKTeethPitchError);
            this.grpCYGPitchEval.Controls.Add(this.label1);
            this.grpCYGPitchEval.Controls.Add(this.grpSpanOverTeeth);
            this.grpCYGPitchEval.Controls.Add(this.grpThicknessSpaceWidth);
            this.grpCYGPitchEval.Controls.Add(this.chkCYGPitchEvalThickSpaceWidth);
            this.grpCYGPitchEval.Controls.Add(this.grpDimOverBalls);
            this.grpCYGPitchEval.Controls.Add(this.chkCYGPitchEvalSpanOverTeeth);
            this.grpCYGPitchEval.Controls.Add(this.chkCYGPitchEvalDimOverBalls);
            this.grpCYGPitchEval.Controls.Add(this.txtCYGPitchEvalTolRunout);
            this.grpCYGPitchEval.Controls.Add(this.lblCYGPitchEvalTolRunout);
            this.grpCYGPitchEval.Controls.Add(this.txtCYGPitchEvalTolAdjError);
            this.grpCYGPitchEval.Controls.Add(this.lblCYGPitchEvalTolAdjError);
            this.grpCYGPitchEval.Controls.Add(this.txtCYGPitchEvalTolIndError);
            this.grpCYGPitchEval.Controls.Add(this.lblCYGPitchEvalTolIndError);
            this.grpCYGPitchEval.Controls.Add(this.txtCYGPitchEvalTolCumError);
            this.grpCYGPitchEval.Controls.Add(this.lblCYGPitchEvalTolCumError);
            this.grpCYGPitchEval.Controls.Add(this.txtCYGPlotMagnRunoutErr);
            this.grpCYGPitchEval.Controls.Add(this.lblCYGPlotMagnRunoutErr);
            this.grpCYGPitchEval.Controls.Add(this.txtCYGPlotMagnPitchErr);
            this.grpCYGPitchEval.Controls.Add(this.lblCYGPlotMagnPitchErr);
            this.errorProvider.SetError(this.grpCYGPitchEval, resources.GetString("grpCYGPitchEval.Error"));
            this.errorProvider.SetIconAlignment(this.grpCYGPitchEval, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpCYGPitchEval.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpCYGPitchEval, ((int)(resources.GetObject("grpCYGPitchEval.IconPadding"))));
            this.grpCYGPitchEval.Name = "grpCYGPitchEval";
            this.grpCYGPitchEval.TabStop = false;
            this.toolTip.SetToolTip(this.grpCYGPitchEval, resources.GetString("grpCYGPitchEval.ToolTip"));
            // 
            // lblFrLower
            // 
            resources.ApplyResources(this.lblFrLower, "lblFrLower");
            this.errorProvider.SetError(this.lblFrLower, resources.GetString("lblFrLower.Error"));
            this.errorProvider.SetIconAlignment(this.lblFrLower, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblFrLower.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblFrLower, ((int)(resources.GetObject("lblFrLower.IconPadding"))));
            this.lblFrLower.Name = "lblFrLower";
            this.toolTip.SetToolTip(this.lblFrLower, resources.GetString("lblFrLower.ToolTip"));
            // 
            // lblFrUpper
            // 
            resources.ApplyResources(this.lblFrUpper, "lblFrUpper");
            this.errorProvider.SetError(this.lblFrUpper, resources.GetString("lblFrUpper.Error"));
            this.errorProvider.SetIconAlignment(this.lblFrUpper, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblFrUpper.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblFrUpper, ((int)(resources.GetObject("lblFrUpper.IconPadding"))));
            this.lblFrUpper.Name = "lblFrUpper";
            this.toolTip.SetToolTip(this.lblFrUpper, resources.GetString("lblFrUpper.ToolTip"));
            // 
            // lblfuLower
            // 
            resources.ApplyResources(this.lblfuLower, "lblfuLower");
            this.errorProvider.SetError(this.lblfuLower, resources.GetString("lblfuLower.Error"));
            this.errorProvider.SetIconAlignment(this.lblfuLower, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblfuLower.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblfuLower, ((int)(resources.GetObject("lblfuLower.IconPadding"))));
            this.lblfuLower.Name = "lblfuLower";
            this.toolTip.SetToolTip(this.lblfuLower, resources.GetString("lblfuLower.ToolTip"));
            // 
            // lblfuUpper
            // 
            resources.ApplyResources(this.lblfuUpper, "lblfuUpper");
            this.errorProvider.SetError(this.lblfuUpper, resources.GetString("lblfuUpper.Error"));
            this.errorProvider.SetIconAlignment(this.lblfuUpper, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblfuUpper.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblfuUpper, ((int)(resources.GetObject("lblfuUpper.IconPadding"))));
            this.lblfuUpper.Name = "lblfuUpper";
            this.toolTip.SetToolTip(this.lblfuUpper, resources.GetString("lblfuUpper.ToolTip"));
            // 
            // lblfptLower
            // 
            resources.ApplyResources(this.lblfptLower, "lblfptLower");
            this.errorProvider.SetError(this.lblfptLower, resources.GetString("lblfptLower.Error"));
            this.errorProvider.SetIconAlignment(this.lblfptLower, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblfptLower.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblfptLower, ((int)(resources.GetObject("lblfptLower.IconPadding"))));
            this.lblfptLower.Name = "lblfptLower";
            this.toolTip.SetToolTip(this.lblfptLower, resources.GetString("lblfptLower.ToolTip"));
            // 
            // lblfptUpper
            // 
            resources.ApplyResources(this.lblfptUpper, "lblfptUpper");
            this.errorProvider.SetError(this.lblfptUpper, resources.GetString("lblfptUpper.Error"));
            this.errorProvider.SetIconAlignment(this.lblfptUpper, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblfptUpper.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblfptUpper, ((int)(resources.GetObject("lblfptUpper.IconPadding"))));
            this.lblfptUpper.Name = "lblfptUpper";
            this.toolTip.SetToolTip(this.lblfptUpper, resources.GetString("lblfptUpper.ToolTip"));
            // 
            // lblFpkLower
            // 
            resources.ApplyResources(this.lblFpkLower, "lblFpkLower");
            this.errorProvider.SetError(this.lblFpkLower, resources.GetString("lblFpkLower.Error"));
            this.errorProvider.SetIconAlignment(this.lblFpkLower, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblFpkLower.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblFpkLower, ((int)(resources.GetObject("lblFpkLower.IconPadding"))));
            this.lblFpkLower.Name = "lblFpkLower";
            this.toolTip.SetToolTip(this.lblFpkLower, resources.GetString("lblFpkLower.ToolTip"));
            // 
            // lblFpkUpper
            // 
            resources.ApplyResources(this.lblFpkUpper, "lblFpkUpper");
            this.errorProvider.SetError(this.lblFpkUpper, resources.GetString("lblFpkUpper.Error"));
            this.errorProvider.SetIconAlignment(this.lblFpkUpper, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblFpkUpper.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblFpkUpper, ((int)(resources.GetObject("lblFpkUpper.IconPadding"))));
            this.lblFpkUpper.Name = "lblFpkUpper";
            this.toolTip.SetToolTip(this.lblFpkUpper, resources.GetString("lblFpkUpper.ToolTip"));
            // 
            // lblFpLower
            // 
            resources.ApplyResources(this.lblFpLower, "lblFpLower");
            this.errorProvider.SetError(this.lblFpLower, resources.GetString("lblFpLower.Error"));
            this.errorProvider.SetIconAlignment(this.lblFpLower, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblFpLower.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblFpLower, ((int)(resources.GetObject("lblFpLower.IconPadding"))));
            this.lblFpLower.Name = "lblFpLower";
            this.toolTip.SetToolTip(this.lblFpLower, resources.GetString("lblFpLower.ToolTip"));
            // 
            // lblFpUpper
            // 
            resources.ApplyResources(this.lblFpUpper, "lblFpUpper");
            this.errorProvider.SetError(this.lblFpUpper, resources.GetString("lblFpUpper.Error"));
            this.errorProvider.SetIconAlignment(this.lblFpUpper, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblFpUpper.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblFpUpper, ((int)(resources.GetObject("lblFpUpper.IconPadding"))));
            this.lblFpUpper.Name = "lblFpUpper";
            this.toolTip.SetToolTip(this.lblFpUpper, resources.GetString("lblFpUpper.ToolTip"));
            // 
            // numCYGPitchEvalKValue
            // 
            resources.ApplyResources(this.numCYGPitchEvalKValue, "numCYGPitchEvalKValue");
            this.errorProvider.SetError(this.numCYGPitchEvalKValue, resources.GetString("numCYGPitchEvalKValue.Error"));
            this.errorProvider.SetIconAlignment(this.numCYGPitchEvalKValue, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numCYGPitchEvalKValue.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.numCYGPitchEvalKValue, ((int)(resources.GetObject("numCYGPitchEvalKValue.IconPadding"))));
            this.numCYGPitchEvalKValue.Name = "numCYGPitchEvalKValue";
            this.toolTip.SetToolTip(this.numCYGPitchEvalKValue, resources.GetString("numCYGPitchEvalKValue.ToolTip"));
            this.numCYGPitchEvalKValue.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numCYGPitchEvalKValue.ValueChanged += new System.EventHandler(this.numCYGPitchEvalKValue_ValueChanged);
            // 
            // btnPitchCalcTol
            // 
            resources.ApplyResources(this.btnPitchCalcTol, "btnPitchCalcTol");
            this.errorProvider.SetError(this.btnPitchCalcTol, resources.GetString("btnPitchCalcTol.Error"));
            this.errorProvider.SetIconAlignment(this.btnPitchCalcTol, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnPitchCalcTol.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnPitchCalcTol, ((int)(resources.GetObject("btnPitchCalcTol.IconPadding"))));
            this.btnPitchCalcTol.Name = "btnPitchCalcTol";
            this.toolTip.SetToolTip(this.btnPitchCalcTol, resources.GetString("btnPitchCalcTol.ToolTip"));
            this.btnPitchCalcTol.Click += new System.EventHandler(this.btnPitchCalcTol_Click);
            // 
            // txtCYGPitchEvalTolCumKTeethPitchError
            // 
            resources.ApplyResources(this.txtCYGPitchEvalTolCumKTeethPitchError, "txtCYGPitchEvalTolCumKTeethPitchError");
            this.errorProvider.SetError(this.txtCYGPitchEvalTolCumKTeethPitchError, resources.GetString("txtCYGPitchEvalTolCumKTeethPitchError.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGPitchEvalTolCumKTeethPitchError, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGPitchEvalTolCumKTeethPitchError.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGPitchEvalTolCumKTeethPitchError, ((int)(resources.GetObject("txtCYGPitchEvalTolCumKTeethPitchError.IconPadding"))));
            this.txtCYGPitchEvalTolCumKTeethPitchError.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGPitchEvalTolCumKTeethPitchError.Name = "txtCYGPitchEvalTolCumKTeethPitchError";
            this.txtCYGPitchEvalTolCumKTeethPitchError.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGPitchEvalTolCumKTeethPitchError, resources.GetString("txtCYGPitchEvalTolCumKTeethPitchError.ToolTip"));
            this.txtCYGPitchEvalTolCumKTeethPitchError.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // grpSpanOverTeeth
            // 
            resources.ApplyResources(this.grpSpanOverTeeth, "grpSpanOverTeeth");
            this.grpSpanOverTeeth.Controls.Add(this.numCYGPitchEvalNumberSpanOverTeeth);
            this.grpSpanOverTeeth.Controls.Add(this.lblSpanTeeth);
            this.grpSpanOverTeeth.Controls.Add(this.lblSpanMax);
            this.grpSpanOverTeeth.Controls.Add(this.txtCYGPitchEvalMaxSpanOverTeeth);
            this.grpSpanOverTeeth.Controls.Add(this.txtCYGPitchEvalMinSpanOverTeeth);
            this.grpSpanOverTeeth.Controls.Add(this.lblSpanMin);
            this.errorProvider.SetError(this.grpSpanOverTeeth, resources.GetString("grpSpanOverTeeth.Error"));
            this.errorProvider.SetIconAlignment(this.grpSpanOverTeeth, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpSpanOverTeeth.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpSpanOverTeeth, ((int)(resources.GetObject("grpSpanOverTeeth.IconPadding"))));
            this.grpSpanOverTeeth.Name = "grpSpanOverTeeth";
            this.grpSpanOverTeeth.TabStop = false;
            this.toolTip.SetToolTip(this.grpSpanOverTeeth, resources.GetString("grpSpanOverTeeth.ToolTip"));
            // 
            // numCYGPitchEvalNumberSpanOverTeeth
            // 
            resources.ApplyResources(this.numCYGPitchEvalNumberSpanOverTeeth, "numCYGPitchEvalNumberSpanOverTeeth");
            this.errorProvider.SetError(this.numCYGPitchEvalNumberSpanOverTeeth, resources.GetString("numCYGPitchEvalNumberSpanOverTeeth.Error"));
            this.errorProvider.SetIconAlignment(this.numCYGPitchEvalNumberSpanOverTeeth, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numCYGPitchEvalNumberSpanOverTeeth.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.numCYGPitchEvalNumberSpanOverTeeth, ((int)(resources.GetObject("numCYGPitchEvalNumberSpanOverTeeth.IconPadding"))));
            this.numCYGPitchEvalNumberSpanOverTeeth.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numCYGPitchEvalNumberSpanOverTeeth.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numCYGPitchEvalNumberSpanOverTeeth.Name = "numCYGPitchEvalNumberSpanOverTeeth";
            this.toolTip.SetToolTip(this.numCYGPitchEvalNumberSpanOverTeeth, resources.GetString("numCYGPitchEvalNumberSpanOverTeeth.ToolTip"));
            this.numCYGPitchEvalNumberSpanOverTeeth.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numCYGPitchEvalNumberSpanOverTeeth.ValueChanged += new System.EventHandler(this.numCYGPitchEvalNumberSpanOverTeeth_ValueChanged);
            // 
            // lblSpanTeeth
            // 
            resources.ApplyResources(this.lblSpanTeeth, "lblSpanTeeth");
            this.errorProvider.SetError(this.lblSpanTeeth, resources.GetString("lblSpanTeeth.Error"));
            this.errorProvider.SetIconAlignment(this.lblSpanTeeth, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblSpanTeeth.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblSpanTeeth, ((int)(resources.GetObject("lblSpanTeeth.IconPadding"))));
            this.lblSpanTeeth.Name = "lblSpanTeeth";
            this.toolTip.SetToolTip(this.lblSpanTeeth, resources.GetString("lblSpanTeeth.ToolTip"));
            // 
            // lblSpanMax
            // 
            resources.ApplyResources(this.lblSpanMax, "lblSpanMax");
            this.errorProvider.SetError(this.lblSpanMax, resources.GetString("lblSpanMax.Error"));
            this.errorProvider.SetIconAlignment(this.lblSpanMax, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblSpanMax.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblSpanMax, ((int)(resources.GetObject("lblSpanMax.IconPadding"))));
            this.lblSpanMax.Name = "lblSpanMax";
            this.toolTip.SetToolTip(this.lblSpanMax, resources.GetString("lblSpanMax.ToolTip"));
            // 
            // txtCYGPitchEvalMaxSpanOverTeeth
            // 
            resources.ApplyResources(this.txtCYGPitchEvalMaxSpanOverTeeth, "txtCYGPitchEvalMaxSpanOverTeeth");
            this.errorProvider.SetError(this.txtCYGPitchEvalMaxSpanOverTeeth, resources.GetString("txtCYGPitchEvalMaxSpanOverTeeth.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGPitchEvalMaxSpanOverTeeth, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGPitchEvalMaxSpanOverTeeth.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGPitchEvalMaxSpanOverTeeth, ((int)(resources.GetObject("txtCYGPitchEvalMaxSpanOverTeeth.IconPadding"))));
            this.txtCYGPitchEvalMaxSpanOverTeeth.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGPitchEvalMaxSpanOverTeeth.Name = "txtCYGPitchEvalMaxSpanOverTeeth";
            this.txtCYGPitchEvalMaxSpanOverTeeth.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGPitchEvalMaxSpanOverTeeth, resources.GetString("txtCYGPitchEvalMaxSpanOverTeeth.ToolTip"));
            this.txtCYGPitchEvalMaxSpanOverTeeth.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // txtCYGPitchEvalMinSpanOverTeeth
            // 
            resources.ApplyResources(this.txtCYGPitchEvalMinSpanOverTeeth, "txtCYGPitchEvalMinSpanOverTeeth");
            this.errorProvider.SetError(this.txtCYGPitchEvalMinSpanOverTeeth, resources.GetString("txtCYGPitchEvalMinSpanOverTeeth.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGPitchEvalMinSpanOverTeeth, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGPitchEvalMinSpanOverTeeth.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGPitchEvalMinSpanOverTeeth, ((int)(resources.GetObject("txtCYGPitchEvalMinSpanOverTeeth.IconPadding"))));
            this.txtCYGPitchEvalMinSpanOverTeeth.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGPitchEvalMinSpanOverTeeth.Name = "txtCYGPitchEvalMinSpanOverTeeth";
            this.txtCYGPitchEvalMinSpanOverTeeth.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGPitchEvalMinSpanOverTeeth, resources.GetString("txtCYGPitchEvalMinSpanOverTeeth.ToolTip"));
            this.txtCYGPitchEvalMinSpanOverTeeth.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblSpanMin
            // 
            resources.ApplyResources(this.lblSpanMin, "lblSpanMin");
            this.errorProvider.SetError(this.lblSpanMin, resources.GetString("lblSpanMin.Error"));
            this.errorProvider.SetIconAlignment(this.lblSpanMin, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblSpanMin.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblSpanMin, ((int)(resources.GetObject("lblSpanMin.IconPadding"))));
            this.lblSpanMin.Name = "lblSpanMin";
            this.toolTip.SetToolTip(this.lblSpanMin, resources.GetString("lblSpanMin.ToolTip"));
            // 
            // grpThicknessSpaceWidth
            // 
            resources.ApplyResources(this.grpThicknessSpaceWidth, "grpThicknessSpaceWidth");
            this.grpThicknessSpaceWidth.Controls.Add(this.lblCYGPitchEvalThickNominal);
            this.grpThicknessSpaceWidth.Controls.Add(this.txtCYGPitchEvalThickNominal);
            this.grpThicknessSpaceWidth.Controls.Add(this.lblCYGPitchEvalThickMax);
            this.grpThicknessSpaceWidth.Controls.Add(this.txtCYGPitchEvalThickMin);
            this.grpThicknessSpaceWidth.Controls.Add(this.txtCYGPitchEvalThickMax);
            this.grpThicknessSpaceWidth.Controls.Add(this.lblCYGPitchEvalThickMin);
            this.errorProvider.SetError(this.grpThicknessSpaceWidth, resources.GetString("grpThicknessSpaceWidth.Error"));
            this.errorProvider.SetIconAlignment(this.grpThicknessSpaceWidth, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpThicknessSpaceWidth.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpThicknessSpaceWidth, ((int)(resources.GetObject("grpThicknessSpaceWidth.IconPadding"))));
            this.grpThicknessSpaceWidth.Name = "grpThicknessSpaceWidth";
            this.grpThicknessSpaceWidth.TabStop = false;
            this.toolTip.SetToolTip(this.grpThicknessSpaceWidth, resources.GetString("grpThicknessSpaceWidth.ToolTip"));
            // 
            // lblCYGPitchEvalThickNominal
            // 
            resources.ApplyResources(this.lblCYGPitchEvalThickNominal, "lblCYGPitchEvalThickNominal");
            this.errorProvider.SetError(this.lblCYGPitchEvalThickNominal, resources.GetString("lblCYGPitchEvalThickNominal.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGPitchEvalThickNominal, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGPitchEvalThickNominal.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGPitchEvalThickNominal, ((int)(resources.GetObject("lblCYGPitchEvalThickNominal.IconPadding"))));
            this.lblCYGPitchEvalThickNominal.Name = "lblCYGPitchEvalThickNominal";
            this.toolTip.SetToolTip(this.lblCYGPitchEvalThickNominal, resources.GetString("lblCYGPitchEvalThickNominal.ToolTip"));
            // 
            // txtCYGPitchEvalThickNominal
            // 
            resources.ApplyResources(this.txtCYGPitchEvalThickNominal, "txtCYGPitchEvalThickNominal");
            this.errorProvider.SetError(this.txtCYGPitchEvalThickNominal, resources.GetString("txtCYGPitchEvalThickNominal.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGPitchEvalThickNominal, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGPitchEvalThickNominal.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGPitchEvalThickNominal, ((int)(resources.GetObject("txtCYGPitchEvalThickNominal.IconPadding"))));
            this.txtCYGPitchEvalThickNominal.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGPitchEvalThickNominal.Name = "txtCYGPitchEvalThickNominal";
            this.txtCYGPitchEvalThickNominal.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGPitchEvalThickNominal, resources.GetString("txtCYGPitchEvalThickNominal.ToolTip"));
            this.txtCYGPitchEvalThickNominal.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGPitchEvalThickMax
            // 
            resources.ApplyResources(this.lblCYGPitchEvalThickMax, "lblCYGPitchEvalThickMax");
            this.errorProvider.SetError(this.lblCYGPitchEvalThickMax, resources.GetString("lblCYGPitchEvalThickMax.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGPitchEvalThickMax, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGPitchEvalThickMax.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGPitchEvalThickMax, ((int)(resources.GetObject("lblCYGPitchEvalThickMax.IconPadding"))));
            this.lblCYGPitchEvalThickMax.Name = "lblCYGPitchEvalThickMax";
            this.toolTip.SetToolTip(this.lblCYGPitchEvalThickMax, resources.GetString("lblCYGPitchEvalThickMax.ToolTip"));
            // 
            // txtCYGPitchEvalThickMin
            // 
            resources.ApplyResources(this.txtCYGPitchEvalThickMin, "txtCYGPitchEvalThickMin");
            this.errorProvider.SetError(this.txtCYGPitchEvalThickMin, resources.GetString("txtCYGPitchEvalThickMin.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGPitchEvalThickMin, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGPitchEvalThickMin.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGPitchEvalThickMin, ((int)(resources.GetObject("txtCYGPitchEvalThickMin.IconPadding"))));
            this.txtCYGPitchEvalThickMin.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGPitchEvalThickMin.Name = "txtCYGPitchEvalThickMin";
            this.txtCYGPitchEvalThickMin.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGPitchEvalThickMin, resources.GetString("txtCYGPitchEvalThickMin.ToolTip"));
            this.txtCYGPitchEvalThickMin.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // txtCYGPitchEvalThickMax
            // 
            resources.ApplyResources(this.txtCYGPitchEvalThickMax, "txtCYGPitchEvalThickMax");
            this.errorProvider.SetError(this.txtCYGPitchEvalThickMax, resources.GetString("txtCYGPitchEvalThickMax.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGPitchEvalThickMax, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGPitchEvalThickMax.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGPitchEvalThickMax, ((int)(resources.GetObject("txtCYGPitchEvalThickMax.IconPadding"))));
            this.txtCYGPitchEvalThickMax.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGPitchEvalThickMax.Name = "txtCYGPitchEvalThickMax";
            this.txtCYGPitchEvalThickMax.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGPitchEvalThickMax, resources.GetString("txtCYGPitchEvalThickMax.ToolTip"));
            this.txtCYGPitchEvalThickMax.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGPitchEvalThickMin
            // 
            resources.ApplyResources(this.lblCYGPitchEvalThickMin, "lblCYGPitchEvalThickMin");
            this.errorProvider.SetError(this.lblCYGPitchEvalThickMin, resources.GetString("lblCYGPitchEvalThickMin.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGPitchEvalThickMin, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGPitchEvalThickMin.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGPitchEvalThickMin, ((int)(resources.GetObject("lblCYGPitchEvalThickMin.IconPadding"))));
            this.lblCYGPitchEvalThickMin.Name = "lblCYGPitchEvalThickMin";
            this.toolTip.SetToolTip(this.lblCYGPitchEvalThickMin, resources.GetString("lblCYGPitchEvalThickMin.ToolTip"));
            // 
            // chkCYGPitchEvalThickSpaceWidth
            // 
            resources.ApplyResources(this.chkCYGPitchEvalThickSpaceWidth, "chkCYGPitchEvalThickSpaceWidth");
            this.chkCYGPitchEvalThickSpaceWidth.Checked = true;
            this.chkCYGPitchEvalThickSpaceWidth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.errorProvider.SetError(this.chkCYGPitchEvalThickSpaceWidth, resources.GetString("chkCYGPitchEvalThickSpaceWidth.Error"));
            this.errorProvider.SetIconAlignment(this.chkCYGPitchEvalThickSpaceWidth, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkCYGPitchEvalThickSpaceWidth.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkCYGPitchEvalThickSpaceWidth, ((int)(resources.GetObject("chkCYGPitchEvalThickSpaceWidth.IconPadding"))));
            this.chkCYGPitchEvalThickSpaceWidth.Name = "chkCYGPitchEvalThickSpaceWidth";
            this.toolTip.SetToolTip(this.chkCYGPitchEvalThickSpaceWidth, resources.GetString("chkCYGPitchEvalThickSpaceWidth.ToolTip"));
            this.chkCYGPitchEvalThickSpaceWidth.UseVisualStyleBackColor = true;
            this.chkCYGPitchEvalThickSpaceWidth.CheckedChanged += new System.EventHandler(this.chkEvalThichmessWidth_CheckedChanged);
            // 
            // grpDimOverBalls
            // 
            resources.ApplyResources(this.grpDimOverBalls, "grpDimOverBalls");
            this.grpDimOverBalls.Controls.Add(this.lblCYGPitchEvalBallSize);
            this.grpDimOverBalls.Controls.Add(this.txtCYGPitchEvalBallSize);
            this.grpDimOverBalls.Controls.Add(this.lblCYGPitchEvalMinDimOverBall);
            this.grpDimOverBalls.Controls.Add(this.txtCYGPitchEvalMinDimOverBall);
            this.grpDimOverBalls.Controls.Add(this.txtCYGPitchEvalMaxDimOverBall);
            this.grpDimOverBalls.Controls.Add(this.lblCYGPitchEvalMaxDimOverBall);
            this.errorProvider.SetError(this.grpDimOverBalls, resources.GetString("grpDimOverBalls.Error"));
            this.errorProvider.SetIconAlignment(this.grpDimOverBalls, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpDimOverBalls.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpDimOverBalls, ((int)(resources.GetObject("grpDimOverBalls.IconPadding"))));
            this.grpDimOverBalls.Name = "grpDimOverBalls";
            this.grpDimOverBalls.TabStop = false;
            this.toolTip.SetToolTip(this.grpDimOverBalls, resources.GetString("grpDimOverBalls.ToolTip"));
            // 
            // lblCYGPitchEvalBallSize
            // 
            resources.ApplyResources(this.lblCYGPitchEvalBallSize, "lblCYGPitchEvalBallSize");
            this.errorProvider.SetError(this.lblCYGPitchEvalBallSize, resources.GetString("lblCYGPitchEvalBallSize.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGPitchEvalBallSize, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGPitchEvalBallSize.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGPitchEvalBallSize, ((int)(resources.GetObject("lblCYGPitchEvalBallSize.IconPadding"))));
            this.lblCYGPitchEvalBallSize.Name = "lblCYGPitchEvalBallSize";
            this.toolTip.SetToolTip(this.lblCYGPitchEvalBallSize, resources.GetString("lblCYGPitchEvalBallSize.ToolTip"));
            // 
            // txtCYGPitchEvalBallSize
            // 
            resources.ApplyResources(this.txtCYGPitchEvalBallSize, "txtCYGPitchEvalBallSize");
            this.errorProvider.SetError(this.txtCYGPitchEvalBallSize, resources.GetString("txtCYGPitchEvalBallSize.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGPitchEvalBallSize, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGPitchEvalBallSize.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGPitchEvalBallSize, ((int)(resources.GetObject("txtCYGPitchEvalBallSize.IconPadding"))));
            this.txtCYGPitchEvalBallSize.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGPitchEvalBallSize.Name = "txtCYGPitchEvalBallSize";
            this.txtCYGPitchEvalBallSize.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGPitchEvalBallSize, resources.GetString("txtCYGPitchEvalBallSize.ToolTip"));
            this.txtCYGPitchEvalBallSize.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGPitchEvalMinDimOverBall
            // 
            resources.ApplyResources(this.lblCYGPitchEvalMinDimOverBall, "lblCYGPitchEvalMinDimOverBall");
            this.errorProvider.SetError(this.lblCYGPitchEvalMinDimOverBall, resources.GetString("lblCYGPitchEvalMinDimOverBall.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGPitchEvalMinDimOverBall, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGPitchEvalMinDimOverBall.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGPitchEvalMinDimOverBall, ((int)(resources.GetObject("lblCYGPitchEvalMinDimOverBall.IconPadding"))));
            this.lblCYGPitchEvalMinDimOverBall.Name = "lblCYGPitchEvalMinDimOverBall";
            this.toolTip.SetToolTip(this.lblCYGPitchEvalMinDimOverBall, resources.GetString("lblCYGPitchEvalMinDimOverBall.ToolTip"));
            // 
            // txtCYGPitchEvalMinDimOverBall
            // 
            resources.ApplyResources(this.txtCYGPitchEvalMinDimOverBall, "txtCYGPitchEvalMinDimOverBall");
            this.errorProvider.SetError(this.txtCYGPitchEvalMinDimOverBall, resources.GetString("txtCYGPitchEvalMinDimOverBall.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGPitchEvalMinDimOverBall, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGPitchEvalMinDimOverBall.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGPitchEvalMinDimOverBall, ((int)(resources.GetObject("txtCYGPitchEvalMinDimOverBall.IconPadding"))));
            this.txtCYGPitchEvalMinDimOverBall.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGPitchEvalMinDimOverBall.Name = "txtCYGPitchEvalMinDimOverBall";
            this.txtCYGPitchEvalMinDimOverBall.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGPitchEvalMinDimOverBall, resources.GetString("txtCYGPitchEvalMinDimOverBall.ToolTip"));
            this.txtCYGPitchEvalMinDimOverBall.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // txtCYGPitchEvalMaxDimOverBall
            // 
            resources.ApplyResources(this.txtCYGPitchEvalMaxDimOverBall, "txtCYGPitchEvalMaxDimOverBall");
            this.errorProvider.SetError(this.txtCYGPitchEvalMaxDimOverBall, resources.GetString("txtCYGPitchEvalMaxDimOverBall.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGPitchEvalMaxDimOverBall, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGPitchEvalMaxDimOverBall.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGPitchEvalMaxDimOverBall, ((int)(resources.GetObject("txtCYGPitchEvalMaxDimOverBall.IconPadding"))));
            this.txtCYGPitchEvalMaxDimOverBall.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGPitchEvalMaxDimOverBall.Name = "txtCYGPitchEvalMaxDimOverBall";
            this.txtCYGPitchEvalMaxDimOverBall.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGPitchEvalMaxDimOverBall, resources.GetString("txtCYGPitchEvalMaxDimOverBall.ToolTip"));
            this.txtCYGPitchEvalMaxDimOverBall.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGPitchEvalMaxDimOverBall
            // 
            resources.ApplyResources(this.lblCYGPitchEvalMaxDimOverBall, "lblCYGPitchEvalMaxDimOverBall");
            this.errorProvider.SetError(this.lblCYGPitchEvalMaxDimOverBall, resources.GetString("lblCYGPitchEvalMaxDimOverBall.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGPitchEvalMaxDimOverBall, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGPitchEvalMaxDimOverBall.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGPitchEvalMaxDimOverBall, ((int)(resources.GetObject("lblCYGPitchEvalMaxDimOverBall.IconPadding"))));
            this.lblCYGPitchEvalMaxDimOverBall.Name = "lblCYGPitchEvalMaxDimOverBall";
            this.toolTip.SetToolTip(this.lblCYGPitchEvalMaxDimOverBall, resources.GetString("lblCYGPitchEvalMaxDimOverBall.ToolTip"));
            // 
            // chkCYGPitchEvalSpanOverTeeth
            // 
            resources.ApplyResources(this.chkCYGPitchEvalSpanOverTeeth, "chkCYGPitchEvalSpanOverTeeth");
            this.chkCYGPitchEvalSpanOverTeeth.Checked = true;
            this.chkCYGPitchEvalSpanOverTeeth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.errorProvider.SetError(this.chkCYGPitchEvalSpanOverTeeth, resources.GetString("chkCYGPitchEvalSpanOverTeeth.Error"));
            this.errorProvider.SetIconAlignment(this.chkCYGPitchEvalSpanOverTeeth, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkCYGPitchEvalSpanOverTeeth.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkCYGPitchEvalSpanOverTeeth, ((int)(resources.GetObject("chkCYGPitchEvalSpanOverTeeth.IconPadding"))));
            this.chkCYGPitchEvalSpanOverTeeth.Name = "chkCYGPitchEvalSpanOverTeeth";
            this.toolTip.SetToolTip(this.chkCYGPitchEvalSpanOverTeeth, resources.GetString("chkCYGPitchEvalSpanOverTeeth.ToolTip"));
            this.chkCYGPitchEvalSpanOverTeeth.UseVisualStyleBackColor = true;
            this.chkCYGPitchEvalSpanOverTeeth.CheckedChanged += new System.EventHandler(this.chkEvalSpanOverTeeth_CheckedChanged);
            // 
            // chkCYGPitchEvalDimOverBalls
            // 
            resources.ApplyResources(this.chkCYGPitchEvalDimOverBalls, "chkCYGPitchEvalDimOverBalls");
            this.chkCYGPitchEvalDimOverBalls.Checked = true;
            this.chkCYGPitchEvalDimOverBalls.CheckState = System.Windows.Forms.CheckState.Checked;
            this.errorProvider.SetError(this.chkCYGPitchEvalDimOverBalls, resources.GetString("chkCYGPitchEvalDimOverBalls.Error"));
            this.errorProvider.SetIconAlignment(this.chkCYGPitchEvalDimOverBalls, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkCYGPitchEvalDimOverBalls.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkCYGPitchEvalDimOverBalls, ((int)(resources.GetObject("chkCYGPitchEvalDimOverBalls.IconPadding"))));
            this.chkCYGPitchEvalDimOverBalls.Name = "chkCYGPitchEvalDimOverBalls";
            this.toolTip.SetToolTip(this.chkCYGPitchEvalDimOverBalls, resources.GetString("chkCYGPitchEvalDimOverBalls.ToolTip"));
            this.chkCYGPitchEvalDimOverBalls.UseVisualStyleBackColor = true;
            this.chkCYGPitchEvalDimOverBalls.CheckedChanged += new System.EventHandler(this.chkEvalDimOverBalls_CheckedChanged);
            // 
            // txtCYGPitchEvalTolRunout
            // 
            resources.ApplyResources(this.txtCYGPitchEvalTolRunout, "txtCYGPitchEvalTolRunout");
            this.errorProvider.SetError(this.txtCYGPitchEvalTolRunout, resources.GetString("txtCYGPitchEvalTolRunout.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGPitchEvalTolRunout, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGPitchEvalTolRunout.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGPitchEvalTolRunout, ((int)(resources.GetObject("txtCYGPitchEvalTolRunout.IconPadding"))));
            this.txtCYGPitchEvalTolRunout.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGPitchEvalTolRunout.Name = "txtCYGPitchEvalTolRunout";
            this.txtCYGPitchEvalTolRunout.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGPitchEvalTolRunout, resources.GetString("txtCYGPitchEvalTolRunout.ToolTip"));
            this.txtCYGPitchEvalTolRunout.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGPitchEvalTolRunout
            // 
            resources.ApplyResources(this.lblCYGPitchEvalTolRunout, "lblCYGPitchEvalTolRunout");
            this.errorProvider.SetError(this.lblCYGPitchEvalTolRunout, resources.GetString("lblCYGPitchEvalTolRunout.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGPitchEvalTolRunout, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGPitchEvalTolRunout.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGPitchEvalTolRunout, ((int)(resources.GetObject("lblCYGPitchEvalTolRunout.IconPadding"))));
            this.lblCYGPitchEvalTolRunout.Name = "lblCYGPitchEvalTolRunout";
            this.toolTip.SetToolTip(this.lblCYGPitchEvalTolRunout, resources.GetString("lblCYGPitchEvalTolRunout.ToolTip"));
            // 
            // txtCYGPitchEvalTolAdjError
            // 
            resources.ApplyResources(this.txtCYGPitchEvalTolAdjError, "txtCYGPitchEvalTolAdjError");
            this.errorProvider.SetError(this.txtCYGPitchEvalTolAdjError, resources.GetString("txtCYGPitchEvalTolAdjError.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGPitchEvalTolAdjError, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGPitchEvalTolAdjError.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGPitchEvalTolAdjError, ((int)(resources.GetObject("txtCYGPitchEvalTolAdjError.IconPadding"))));
            this.txtCYGPitchEvalTolAdjError.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGPitchEvalTolAdjError.Name = "txtCYGPitchEvalTolAdjError";
            this.txtCYGPitchEvalTolAdjError.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGPitchEvalTolAdjError, resources.GetString("txtCYGPitchEvalTolAdjError.ToolTip"));
            this.txtCYGPitchEvalTolAdjError.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGPitchEvalTolAdjError
            // 
            resources.ApplyResources(this.lblCYGPitchEvalTolAdjError, "lblCYGPitchEvalTolAdjError");
            this.errorProvider.SetError(this.lblCYGPitchEvalTolAdjError, resources.GetString("lblCYGPitchEvalTolAdjError.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGPitchEvalTolAdjError, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGPitchEvalTolAdjError.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGPitchEvalTolAdjError, ((int)(resources.GetObject("lblCYGPitchEvalTolAdjError.IconPadding"))));
            this.lblCYGPitchEvalTolAdjError.Name = "lblCYGPitchEvalTolAdjError";
            this.toolTip.SetToolTip(this.lblCYGPitchEvalTolAdjError, resources.GetString("lblCYGPitchEvalTolAdjError.ToolTip"));
            // 
            // txtCYGPitchEvalTolIndError
            // 
            resources.ApplyResources(this.txtCYGPitchEvalTolIndError, "txtCYGPitchEvalTolIndError");
            this.errorProvider.SetError(this.txtCYGPitchEvalTolIndError, resources.GetString("txtCYGPitchEvalTolIndError.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGPitchEvalTolIndError, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGPitchEvalTolIndError.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGPitchEvalTolIndError, ((int)(resources.GetObject("txtCYGPitchEvalTolIndError.IconPadding"))));
            this.txtCYGPitchEvalTolIndError.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGPitchEvalTolIndError.Name = "txtCYGPitchEvalTolIndError";
            this.txtCYGPitchEvalTolIndError.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGPitchEvalTolIndError, resources.GetString("txtCYGPitchEvalTolIndError.ToolTip"));
            this.txtCYGPitchEvalTolIndError.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGPitchEvalTolIndError
            // 
            resources.ApplyResources(this.lblCYGPitchEvalTolIndError, "lblCYGPitchEvalTolIndError");
            this.errorProvider.SetError(this.lblCYGPitchEvalTolIndError, resources.GetString("lblCYGPitchEvalTolIndError.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGPitchEvalTolIndError, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGPitchEvalTolIndError.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGPitchEvalTolIndError, ((int)(resources.GetObject("lblCYGPitchEvalTolIndError.IconPadding"))));
            this.lblCYGPitchEvalTolIndError.Name = "lblCYGPitchEvalTolIndError";
            this.toolTip.SetToolTip(this.lblCYGPitchEvalTolIndError, resources.GetString("lblCYGPitchEvalTolIndError.ToolTip"));
            // 
            // txtCYGPitchEvalTolCumError
            // 
            resources.ApplyResources(this.txtCYGPitchEvalTolCumError, "txtCYGPitchEvalTolCumError");
            this.errorProvider.SetError(this.txtCYGPitchEvalTolCumError, resources.GetString("txtCYGPitchEvalTolCumError.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGPitchEvalTolCumError, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGPitchEvalTolCumError.IconAlignment"))));
        }
    }
}
