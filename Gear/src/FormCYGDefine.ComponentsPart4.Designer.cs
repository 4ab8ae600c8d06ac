using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO.Ports;
using System.Text;
using RalraNor.TalroTor;
using MODGEARHXFILELib;

using PCDLRN;

namespace RalraNor.Gear
{
    partial class FormCYGDefine
    {
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCYGDefine));
            this.errorProvider.SetIconAlignment(this.txtCYGProfileMeasZCoord, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGProfileMeasZCoord.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGProfileMeasZCoord, ((int)(resources.GetObject("txtCYGProfileMeasZCoord.IconPadding"))));
            this.txtCYGProfileMeasZCoord.InputType = RalraNor.TalroTor.InputTypeEnum.Real;
            this.txtCYGProfileMeasZCoord.Name = "txtCYGProfileMeasZCoord";
            this.txtCYGProfileMeasZCoord.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGProfileMeasZCoord, resources.GetString("txtCYGProfileMeasZCoord.ToolTip"));
            this.txtCYGProfileMeasZCoord.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            resources.ApplyResources(this.lblCYGProfileMeasZCoord, "lblCYGProfileMeasZCoord");
            this.errorProvider.SetError(this.lblCYGProfileMeasZCoord, resources.GetString("lblCYGProfileMeasZCoord.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGProfileMeasZCoord, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGProfileMeasZCoord.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGProfileMeasZCoord, ((int)(resources.GetObject("lblCYGProfileMeasZCoord.IconPadding"))));
            this.lblCYGProfileMeasZCoord.Name = "lblCYGProfileMeasZCoord";
            this.toolTip.SetToolTip(this.lblCYGProfileMeasZCoord, resources.GetString("lblCYGProfileMeasZCoord.ToolTip"));
            resources.ApplyResources(this.txtCYGProfileMeasEndDiam, "txtCYGProfileMeasEndDiam");
            this.errorProvider.SetError(this.txtCYGProfileMeasEndDiam, resources.GetString("txtCYGProfileMeasEndDiam.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGProfileMeasEndDiam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGProfileMeasEndDiam.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGProfileMeasEndDiam, ((int)(resources.GetObject("txtCYGProfileMeasEndDiam.IconPadding"))));
            this.txtCYGProfileMeasEndDiam.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGProfileMeasEndDiam.Name = "txtCYGProfileMeasEndDiam";
            this.txtCYGProfileMeasEndDiam.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGProfileMeasEndDiam, resources.GetString("txtCYGProfileMeasEndDiam.ToolTip"));
            this.txtCYGProfileMeasEndDiam.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            resources.ApplyResources(this.lblCYGProfileMeasEndDiam, "lblCYGProfileMeasEndDiam");
            this.errorProvider.SetError(this.lblCYGProfileMeasEndDiam, resources.GetString("lblCYGProfileMeasEndDiam.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGProfileMeasEndDiam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGProfileMeasEndDiam.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGProfileMeasEndDiam, ((int)(resources.GetObject("lblCYGProfileMeasEndDiam.IconPadding"))));
            this.lblCYGProfileMeasEndDiam.Name = "lblCYGProfileMeasEndDiam";
            this.toolTip.SetToolTip(this.lblCYGProfileMeasEndDiam, resources.GetString("lblCYGProfileMeasEndDiam.ToolTip"));
            resources.ApplyResources(this.lblCYGProfileMeasTeethNumber, "lblCYGProfileMeasTeethNumber");
            this.errorProvider.SetError(this.lblCYGProfileMeasTeethNumber, resources.GetString("lblCYGProfileMeasTeethNumber.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGProfileMeasTeethNumber, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGProfileMeasTeethNumber.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGProfileMeasTeethNumber, ((int)(resources.GetObject("lblCYGProfileMeasTeethNumber.IconPadding"))));
            this.lblCYGProfileMeasTeethNumber.Name = "lblCYGProfileMeasTeethNumber";
            this.toolTip.SetToolTip(this.lblCYGProfileMeasTeethNumber, resources.GetString("lblCYGProfileMeasTeethNumber.ToolTip"));
            resources.ApplyResources(this.txtCYGProfileMeasStartDiam, "txtCYGProfileMeasStartDiam");
            this.errorProvider.SetError(this.txtCYGProfileMeasStartDiam, resources.GetString("txtCYGProfileMeasStartDiam.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGProfileMeasStartDiam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGProfileMeasStartDiam.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGProfileMeasStartDiam, ((int)(resources.GetObject("txtCYGProfileMeasStartDiam.IconPadding"))));
            this.txtCYGProfileMeasStartDiam.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGProfileMeasStartDiam.Name = "txtCYGProfileMeasStartDiam";
            this.txtCYGProfileMeasStartDiam.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGProfileMeasStartDiam, resources.GetString("txtCYGProfileMeasStartDiam.ToolTip"));
            this.txtCYGProfileMeasStartDiam.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            resources.ApplyResources(this.lblCYGProfileMeasStartDiam, "lblCYGProfileMeasStartDiam");
            this.errorProvider.SetError(this.lblCYGProfileMeasStartDiam, resources.GetString("lblCYGProfileMeasStartDiam.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGProfileMeasStartDiam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGProfileMeasStartDiam.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGProfileMeasStartDiam, ((int)(resources.GetObject("lblCYGProfileMeasStartDiam.IconPadding"))));
            this.lblCYGProfileMeasStartDiam.Name = "lblCYGProfileMeasStartDiam";
            this.toolTip.SetToolTip(this.lblCYGProfileMeasStartDiam, resources.GetString("lblCYGProfileMeasStartDiam.ToolTip"));
            resources.ApplyResources(this.chkCYGProfileMeasureNow, "chkCYGProfileMeasureNow");
            this.errorProvider.SetError(this.chkCYGProfileMeasureNow, resources.GetString("chkCYGProfileMeasureNow.Error"));
            this.errorProvider.SetIconAlignment(this.chkCYGProfileMeasureNow, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkCYGProfileMeasureNow.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkCYGProfileMeasureNow, ((int)(resources.GetObject("chkCYGProfileMeasureNow.IconPadding"))));
            this.chkCYGProfileMeasureNow.Name = "chkCYGProfileMeasureNow";
            this.toolTip.SetToolTip(this.chkCYGProfileMeasureNow, resources.GetString("chkCYGProfileMeasureNow.ToolTip"));
            this.chkCYGProfileMeasureNow.CheckedChanged += new System.EventHandler(this.chkCYGProfileMeasureNow_CheckedChanged);
            // 
            // tabPageHelix
            // 
            resources.ApplyResources(this.tabPageHelix, "tabPageHelix");
            this.tabPageHelix.Controls.Add(this.btnDefParamsHelix);
            this.tabPageHelix.Controls.Add(this.picCYGLead);
            this.tabPageHelix.Controls.Add(this.picCYGLeadInner);
            this.tabPageHelix.Controls.Add(this.grpHelixReportSetting);
            this.tabPageHelix.Controls.Add(this.grpCYGHelixEval);
            this.tabPageHelix.Controls.Add(this.grpCYGHelixMeas);
            this.tabPageHelix.Controls.Add(this.chkCYGHelixMeasureNow);
            this.tabPageHelix.Name = "tabPageHelix";
            this.toolTip.SetToolTip(this.tabPageHelix, resources.GetString("tabPageHelix.ToolTip"));
            this.tabPageHelix.UseVisualStyleBackColor = true;
            // 
            // btnDefParamsHelix
            // 
            resources.ApplyResources(this.btnDefParamsHelix, "btnDefParamsHelix");
            this.errorProvider.SetError(this.btnDefParamsHelix, resources.GetString("btnDefParamsHelix.Error"));
            this.errorProvider.SetIconAlignment(this.btnDefParamsHelix, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnDefParamsHelix.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnDefParamsHelix, ((int)(resources.GetObject("btnDefParamsHelix.IconPadding"))));
            this.btnDefParamsHelix.Name = "btnDefParamsHelix";
            this.toolTip.SetToolTip(this.btnDefParamsHelix, resources.GetString("btnDefParamsHelix.ToolTip"));
            this.btnDefParamsHelix.UseVisualStyleBackColor = true;
            this.btnDefParamsHelix.Click += new System.EventHandler(this.btnDefParamsHelix_Click);
            // 
            // picCYGLead
            // 
            resources.ApplyResources(this.picCYGLead, "picCYGLead");
            this.picCYGLead.BackColor = System.Drawing.Color.White;
            this.picCYGLead.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.errorProvider.SetError(this.picCYGLead, resources.GetString("picCYGLead.Error"));
            this.errorProvider.SetIconAlignment(this.picCYGLead, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picCYGLead.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.picCYGLead, ((int)(resources.GetObject("picCYGLead.IconPadding"))));
            this.picCYGLead.Name = "picCYGLead";
            this.picCYGLead.TabStop = false;
            this.toolTip.SetToolTip(this.picCYGLead, resources.GetString("picCYGLead.ToolTip"));
            // 
            // picCYGLeadInner
            // 
            resources.ApplyResources(this.picCYGLeadInner, "picCYGLeadInner");
            this.picCYGLeadInner.BackColor = System.Drawing.Color.White;
            this.picCYGLeadInner.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.errorProvider.SetError(this.picCYGLeadInner, resources.GetString("picCYGLeadInner.Error"));
            this.errorProvider.SetIconAlignment(this.picCYGLeadInner, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picCYGLeadInner.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.picCYGLeadInner, ((int)(resources.GetObject("picCYGLeadInner.IconPadding"))));
            this.picCYGLeadInner.Name = "picCYGLeadInner";
            this.picCYGLeadInner.TabStop = false;
            this.toolTip.SetToolTip(this.picCYGLeadInner, resources.GetString("picCYGLeadInner.ToolTip"));
            // 
            // grpHelixReportSetting
            // 
            resources.ApplyResources(this.grpHelixReportSetting, "grpHelixReportSetting");
            this.grpHelixReportSetting.Controls.Add(this.btnKChartLead);
            this.grpHelixReportSetting.Controls.Add(this.chkHelixDrawGridLine);
            this.grpHelixReportSetting.Controls.Add(this.chkHelixDrawKChart);
            this.errorProvider.SetError(this.grpHelixReportSetting, resources.GetString("grpHelixReportSetting.Error"));
            this.errorProvider.SetIconAlignment(this.grpHelixReportSetting, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpHelixReportSetting.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpHelixReportSetting, ((int)(resources.GetObject("grpHelixReportSetting.IconPadding"))));
            this.grpHelixReportSetting.Name = "grpHelixReportSetting";
            this.grpHelixReportSetting.TabStop = false;
            this.toolTip.SetToolTip(this.grpHelixReportSetting, resources.GetString("grpHelixReportSetting.ToolTip"));
            // 
            // btnKChartLead
            // 
            resources.ApplyResources(this.btnKChartLead, "btnKChartLead");
            this.errorProvider.SetError(this.btnKChartLead, resources.GetString("btnKChartLead.Error"));
            this.errorProvider.SetIconAlignment(this.btnKChartLead, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnKChartLead.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnKChartLead, ((int)(resources.GetObject("btnKChartLead.IconPadding"))));
            this.btnKChartLead.Name = "btnKChartLead";
            this.toolTip.SetToolTip(this.btnKChartLead, resources.GetString("btnKChartLead.ToolTip"));
            this.btnKChartLead.UseVisualStyleBackColor = true;
            this.btnKChartLead.Click += new System.EventHandler(this.btnKChartLead_Click);
            // 
            // chkHelixDrawGridLine
            // 
            resources.ApplyResources(this.chkHelixDrawGridLine, "chkHelixDrawGridLine");
            this.errorProvider.SetError(this.chkHelixDrawGridLine, resources.GetString("chkHelixDrawGridLine.Error"));
            this.errorProvider.SetIconAlignment(this.chkHelixDrawGridLine, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkHelixDrawGridLine.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkHelixDrawGridLine, ((int)(resources.GetObject("chkHelixDrawGridLine.IconPadding"))));
            this.chkHelixDrawGridLine.Name = "chkHelixDrawGridLine";
            this.toolTip.SetToolTip(this.chkHelixDrawGridLine, resources.GetString("chkHelixDrawGridLine.ToolTip"));
            this.chkHelixDrawGridLine.UseVisualStyleBackColor = true;
            this.chkHelixDrawGridLine.CheckedChanged += new System.EventHandler(this.chkHelixDrawGridLine_CheckedChanged);
            // 
            // chkHelixDrawKChart
            // 
            resources.ApplyResources(this.chkHelixDrawKChart, "chkHelixDrawKChart");
            this.errorProvider.SetError(this.chkHelixDrawKChart, resources.GetString("chkHelixDrawKChart.Error"));
            this.errorProvider.SetIconAlignment(this.chkHelixDrawKChart, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkHelixDrawKChart.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkHelixDrawKChart, ((int)(resources.GetObject("chkHelixDrawKChart.IconPadding"))));
            this.chkHelixDrawKChart.Name = "chkHelixDrawKChart";
            this.toolTip.SetToolTip(this.chkHelixDrawKChart, resources.GetString("chkHelixDrawKChart.ToolTip"));
            this.chkHelixDrawKChart.UseVisualStyleBackColor = true;
            this.chkHelixDrawKChart.CheckedChanged += new System.EventHandler(this.chkHelixDrawKChart_CheckedChanged);
            // 
            // grpCYGHelixEval
            // 
            resources.ApplyResources(this.grpCYGHelixEval, "grpCYGHelixEval");
            this.grpCYGHelixEval.Controls.Add(this.lblCYGHelixAGMAOnly);
            this.grpCYGHelixEval.Controls.Add(this.lblVpsiLower);
            this.grpCYGHelixEval.Controls.Add(this.lblVpsiUpper);
            this.grpCYGHelixEval.Controls.Add(this.lblffBLower);
            this.grpCYGHelixEval.Controls.Add(this.lblffBUpper);
            this.grpCYGHelixEval.Controls.Add(this.lblFBLower);
            this.grpCYGHelixEval.Controls.Add(this.lblFBUpper);
            this.grpCYGHelixEval.Controls.Add(this.lblfHBLower);
            this.grpCYGHelixEval.Controls.Add(this.lblfHBUpper);
            this.grpCYGHelixEval.Controls.Add(this.lblHelixSep1);
            this.grpCYGHelixEval.Controls.Add(this.txtCYGHelixEvalTolLeadError);
            this.grpCYGHelixEval.Controls.Add(this.btnHelixCalcTol);
            this.grpCYGHelixEval.Controls.Add(this.lblCYGHelixEvalTolLeadError);
            this.grpCYGHelixEval.Controls.Add(this.chkCYGHelixEvalCrown);
            this.grpCYGHelixEval.Controls.Add(this.txtCYGHelixEvalMaxCrown);
            this.grpCYGHelixEval.Controls.Add(this.lblCYGHelixEvalMaxCrown);
            this.grpCYGHelixEval.Controls.Add(this.txtCYGHelixEvalMinCrown);
            this.grpCYGHelixEval.Controls.Add(this.lblCYGHelixEvalMinCrown);
            this.grpCYGHelixEval.Controls.Add(this.txtCYGHelixEvalTolFormDev);
            this.grpCYGHelixEval.Controls.Add(this.lblCYGHelixEvalTolFormDev);
            this.grpCYGHelixEval.Controls.Add(this.txtCYGHelixEvalTolTotalDev);
            this.grpCYGHelixEval.Controls.Add(this.lblCYGHelixEvalTolTotalDev);
            this.grpCYGHelixEval.Controls.Add(this.txtCYGHelixEvalTolAngDev);
            this.grpCYGHelixEval.Controls.Add(this.lblCYGHelixEvalTolAngDev);
            this.grpCYGHelixEval.Controls.Add(this.txtCYGHelixEvalMagnRange);
            this.grpCYGHelixEval.Controls.Add(this.lblCYGHelixEvalMagnRange);
            this.grpCYGHelixEval.Controls.Add(this.txtCYGHelixEvalMagnDev);
            this.grpCYGHelixEval.Controls.Add(this.lblCYGHelixEvalMagnDev);
            this.grpCYGHelixEval.Controls.Add(this.txtCYGHelixEvalEndRange);
            this.grpCYGHelixEval.Controls.Add(this.lblCYGHelixEvalEndRange);
            this.grpCYGHelixEval.Controls.Add(this.txtCYGHelixEvalStartRange);
            this.grpCYGHelixEval.Controls.Add(this.lblCYGHelixEvalStartRange);
            this.errorProvider.SetError(this.grpCYGHelixEval, resources.GetString("grpCYGHelixEval.Error"));
            this.errorProvider.SetIconAlignment(this.grpCYGHelixEval, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpCYGHelixEval.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpCYGHelixEval, ((int)(resources.GetObject("grpCYGHelixEval.IconPadding"))));
            this.grpCYGHelixEval.Name = "grpCYGHelixEval";
            this.grpCYGHelixEval.TabStop = false;
            this.toolTip.SetToolTip(this.grpCYGHelixEval, resources.GetString("grpCYGHelixEval.ToolTip"));
            // 
            // lblCYGHelixAGMAOnly
            // 
            resources.ApplyResources(this.lblCYGHelixAGMAOnly, "lblCYGHelixAGMAOnly");
            this.errorProvider.SetError(this.lblCYGHelixAGMAOnly, resources.GetString("lblCYGHelixAGMAOnly.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGHelixAGMAOnly, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGHelixAGMAOnly.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGHelixAGMAOnly, ((int)(resources.GetObject("lblCYGHelixAGMAOnly.IconPadding"))));
            this.lblCYGHelixAGMAOnly.Name = "lblCYGHelixAGMAOnly";
            this.toolTip.SetToolTip(this.lblCYGHelixAGMAOnly, resources.GetString("lblCYGHelixAGMAOnly.ToolTip"));
            // 
            // lblVpsiLower
            // 
            resources.ApplyResources(this.lblVpsiLower, "lblVpsiLower");
            this.errorProvider.SetError(this.lblVpsiLower, resources.GetString("lblVpsiLower.Error"));
            this.errorProvider.SetIconAlignment(this.lblVpsiLower, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblVpsiLower.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblVpsiLower, ((int)(resources.GetObject("lblVpsiLower.IconPadding"))));
            this.lblVpsiLower.Name = "lblVpsiLower";
            this.toolTip.SetToolTip(this.lblVpsiLower, resources.GetString("lblVpsiLower.ToolTip"));
            // 
            // lblVpsiUpper
            // 
            resources.ApplyResources(this.lblVpsiUpper, "lblVpsiUpper");
            this.errorProvider.SetError(this.lblVpsiUpper, resources.GetString("lblVpsiUpper.Error"));
            this.errorProvider.SetIconAlignment(this.lblVpsiUpper, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblVpsiUpper.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblVpsiUpper, ((int)(resources.GetObject("lblVpsiUpper.IconPadding"))));
            this.lblVpsiUpper.Name = "lblVpsiUpper";
            this.toolTip.SetToolTip(this.lblVpsiUpper, resources.GetString("lblVpsiUpper.ToolTip"));
            // 
            // lblffBLower
            // 
            resources.ApplyResources(this.lblffBLower, "lblffBLower");
            this.errorProvider.SetError(this.lblffBLower, resources.GetString("lblffBLower.Error"));
            this.errorProvider.SetIconAlignment(this.lblffBLower, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblffBLower.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblffBLower, ((int)(resources.GetObject("lblffBLower.IconPadding"))));
            this.lblffBLower.Name = "lblffBLower";
            this.toolTip.SetToolTip(this.lblffBLower, resources.GetString("lblffBLower.ToolTip"));
            // 
            // lblffBUpper
            // 
            resources.ApplyResources(this.lblffBUpper, "lblffBUpper");
            this.errorProvider.SetError(this.lblffBUpper, resources.GetString("lblffBUpper.Error"));
            this.errorProvider.SetIconAlignment(this.lblffBUpper, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblffBUpper.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblffBUpper, ((int)(resources.GetObject("lblffBUpper.IconPadding"))));
            this.lblffBUpper.Name = "lblffBUpper";
            this.toolTip.SetToolTip(this.lblffBUpper, resources.GetString("lblffBUpper.ToolTip"));
            // 
            // lblFBLower
            // 
            resources.ApplyResources(this.lblFBLower, "lblFBLower");
            this.errorProvider.SetError(this.lblFBLower, resources.GetString("lblFBLower.Error"));
            this.errorProvider.SetIconAlignment(this.lblFBLower, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblFBLower.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblFBLower, ((int)(resources.GetObject("lblFBLower.IconPadding"))));
            this.lblFBLower.Name = "lblFBLower";
            this.toolTip.SetToolTip(this.lblFBLower, resources.GetString("lblFBLower.ToolTip"));
            // 
            // lblFBUpper
            // 
            resources.ApplyResources(this.lblFBUpper, "lblFBUpper");
            this.errorProvider.SetError(this.lblFBUpper, resources.GetString("lblFBUpper.Error"));
            this.errorProvider.SetIconAlignment(this.lblFBUpper, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblFBUpper.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblFBUpper, ((int)(resources.GetObject("lblFBUpper.IconPadding"))));
            this.lblFBUpper.Name = "lblFBUpper";
            this.toolTip.SetToolTip(this.lblFBUpper, resources.GetString("lblFBUpper.ToolTip"));
            // 
            // lblfHBLower
            // 
            resources.ApplyResources(this.lblfHBLower, "lblfHBLower");
            this.errorProvider.SetError(this.lblfHBLower, resources.GetString("lblfHBLower.Error"));
            this.errorProvider.SetIconAlignment(this.lblfHBLower, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblfHBLower.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblfHBLower, ((int)(resources.GetObject("lblfHBLower.IconPadding"))));
            this.lblfHBLower.Name = "lblfHBLower";
            this.toolTip.SetToolTip(this.lblfHBLower, resources.GetString("lblfHBLower.ToolTip"));
            // 
            // lblfHBUpper
            // 
            resources.ApplyResources(this.lblfHBUpper, "lblfHBUpper");
            this.errorProvider.SetError(this.lblfHBUpper, resources.GetString("lblfHBUpper.Error"));
            this.errorProvider.SetIconAlignment(this.lblfHBUpper, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblfHBUpper.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblfHBUpper, ((int)(resources.GetObject("lblfHBUpper.IconPadding"))));
            this.lblfHBUpper.Name = "lblfHBUpper";
            this.toolTip.SetToolTip(this.lblfHBUpper, resources.GetString("lblfHBUpper.ToolTip"));
            // 
            // lblHelixSep1
            // 
            resources.ApplyResources(this.lblHelixSep1, "lblHelixSep1");
            this.lblHelixSep1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.errorProvider.SetError(this.lblHelixSep1, resources.GetString("lblHelixSep1.Error"));
            this.errorProvider.SetIconAlignment(this.lblHelixSep1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblHelixSep1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblHelixSep1, ((int)(resources.GetObject("lblHelixSep1.IconPadding"))));
            this.lblHelixSep1.Name = "lblHelixSep1";
            this.toolTip.SetToolTip(this.lblHelixSep1, resources.GetString("lblHelixSep1.ToolTip"));
            // 
            // txtCYGHelixEvalTolLeadError
            // 
            resources.ApplyResources(this.txtCYGHelixEvalTolLeadError, "txtCYGHelixEvalTolLeadError");
            this.errorProvider.SetError(this.txtCYGHelixEvalTolLeadError, resources.GetString("txtCYGHelixEvalTolLeadError.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGHelixEvalTolLeadError, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGHelixEvalTolLeadError.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGHelixEvalTolLeadError, ((int)(resources.GetObject("txtCYGHelixEvalTolLeadError.IconPadding"))));
            this.txtCYGHelixEvalTolLeadError.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGHelixEvalTolLeadError.Name = "txtCYGHelixEvalTolLeadError";
            this.txtCYGHelixEvalTolLeadError.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGHelixEvalTolLeadError, resources.GetString("txtCYGHelixEvalTolLeadError.ToolTip"));
            this.txtCYGHelixEvalTolLeadError.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // btnHelixCalcTol
            // 
            resources.ApplyResources(this.btnHelixCalcTol, "btnHelixCalcTol");
            this.errorProvider.SetError(this.btnHelixCalcTol, resources.GetString("btnHelixCalcTol.Error"));
            this.errorProvider.SetIconAlignment(this.btnHelixCalcTol, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnHelixCalcTol.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnHelixCalcTol, ((int)(resources.GetObject("btnHelixCalcTol.IconPadding"))));
            this.btnHelixCalcTol.Name = "btnHelixCalcTol";
            this.toolTip.SetToolTip(this.btnHelixCalcTol, resources.GetString("btnHelixCalcTol.ToolTip"));
            this.btnHelixCalcTol.Click += new System.EventHandler(this.btnHelixCalcTol_Click);
            // 
            // lblCYGHelixEvalTolLeadError
            // 
            resources.ApplyResources(this.lblCYGHelixEvalTolLeadError, "lblCYGHelixEvalTolLeadError");
            this.errorProvider.SetError(this.lblCYGHelixEvalTolLeadError, resources.GetString("lblCYGHelixEvalTolLeadError.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGHelixEvalTolLeadError, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGHelixEvalTolLeadError.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGHelixEvalTolLeadError, ((int)(resources.GetObject("lblCYGHelixEvalTolLeadError.IconPadding"))));
            this.lblCYGHelixEvalTolLeadError.Name = "lblCYGHelixEvalTolLeadError";
            this.toolTip.SetToolTip(this.lblCYGHelixEvalTolLeadError, resources.GetString("lblCYGHelixEvalTolLeadError.ToolTip"));
            // 
            // chkCYGHelixEvalCrown
            // 
            resources.ApplyResources(this.chkCYGHelixEvalCrown, "chkCYGHelixEvalCrown");
            this.errorProvider.SetError(this.chkCYGHelixEvalCrown, resources.GetString("chkCYGHelixEvalCrown.Error"));
            this.errorProvider.SetIconAlignment(this.chkCYGHelixEvalCrown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkCYGHelixEvalCrown.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkCYGHelixEvalCrown, ((int)(resources.GetObject("chkCYGHelixEvalCrown.IconPadding"))));
            this.chkCYGHelixEvalCrown.Name = "chkCYGHelixEvalCrown";
            this.toolTip.SetToolTip(this.chkCYGHelixEvalCrown, resources.GetString("chkCYGHelixEvalCrown.ToolTip"));
            this.chkCYGHelixEvalCrown.CheckedChanged += new System.EventHandler(this.chkCYGHelixEvalCrown_CheckedChanged);
            // 
            // txtCYGHelixEvalMaxCrown
            // 
            resources.ApplyResources(this.txtCYGHelixEvalMaxCrown, "txtCYGHelixEvalMaxCrown");
            this.errorProvider.SetError(this.txtCYGHelixEvalMaxCrown, resources.GetString("txtCYGHelixEvalMaxCrown.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGHelixEvalMaxCrown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGHelixEvalMaxCrown.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGHelixEvalMaxCrown, ((int)(resources.GetObject("txtCYGHelixEvalMaxCrown.IconPadding"))));
            this.txtCYGHelixEvalMaxCrown.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGHelixEvalMaxCrown.Name = "txtCYGHelixEvalMaxCrown";
            this.txtCYGHelixEvalMaxCrown.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGHelixEvalMaxCrown, resources.GetString("txtCYGHelixEvalMaxCrown.ToolTip"));
            this.txtCYGHelixEvalMaxCrown.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGHelixEvalMaxCrown
            // 
            resources.ApplyResources(this.lblCYGHelixEvalMaxCrown, "lblCYGHelixEvalMaxCrown");
            this.errorProvider.SetError(this.lblCYGHelixEvalMaxCrown, resources.GetString("lblCYGHelixEvalMaxCrown.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGHelixEvalMaxCrown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGHelixEvalMaxCrown.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGHelixEvalMaxCrown, ((int)(resources.GetObject("lblCYGHelixEvalMaxCrown.IconPadding"))));
            this.lblCYGHelixEvalMaxCrown.Name = "lblCYGHelixEvalMaxCrown";
            this.toolTip.SetToolTip(this.lblCYGHelixEvalMaxCrown, resources.GetString("lblCYGHelixEvalMaxCrown.ToolTip"));
            // 
            // txtCYGHelixEvalMinCrown
            // 
            resources.ApplyResources(this.txtCYGHelixEvalMinCrown, "txtCYGHelixEvalMinCrown");
            this.errorProvider.SetError(this.txtCYGHelixEvalMinCrown, resources.GetString("txtCYGHelixEvalMinCrown.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGHelixEvalMinCrown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGHelixEvalMinCrown.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGHelixEvalMinCrown, ((int)(resources.GetObject("txtCYGHelixEvalMinCrown.IconPadding"))));
            this.txtCYGHelixEvalMinCrown.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGHelixEvalMinCrown.Name = "txtCYGHelixEvalMinCrown";
            this.txtCYGHelixEvalMinCrown.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGHelixEvalMinCrown, resources.GetString("txtCYGHelixEvalMinCrown.ToolTip"));
            this.txtCYGHelixEvalMinCrown.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGHelixEvalMinCrown
            // 
            resources.ApplyResources(this.lblCYGHelixEvalMinCrown, "lblCYGHelixEvalMinCrown");
            this.errorProvider.SetError(this.lblCYGHelixEvalMinCrown, resources.GetString("lblCYGHelixEvalMinCrown.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGHelixEvalMinCrown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGHelixEvalMinCrown.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGHelixEvalMinCrown, ((int)(resources.GetObject("lblCYGHelixEvalMinCrown.IconPadding"))));
            this.lblCYGHelixEvalMinCrown.Name = "lblCYGHelixEvalMinCrown";
            this.toolTip.SetToolTip(this.lblCYGHelixEvalMinCrown, resources.GetString("lblCYGHelixEvalMinCrown.ToolTip"));
            // 
            // txtCYGHelixEvalTolFormDev
            // 
            resources.ApplyResources(this.txtCYGHelixEvalTolFormDev, "txtCYGHelixEvalTolFormDev");
            this.errorProvider.SetError(this.txtCYGHelixEvalTolFormDev, resources.GetString("txtCYGHelixEvalTolFormDev.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGHelixEvalTolFormDev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGHelixEvalTolFormDev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGHelixEvalTolFormDev, ((int)(resources.GetObject("txtCYGHelixEvalTolFormDev.IconPadding"))));
            this.txtCYGHelixEvalTolFormDev.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGHelixEvalTolFormDev.Name = "txtCYGHelixEvalTolFormDev";
            this.txtCYGHelixEvalTolFormDev.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGHelixEvalTolFormDev, resources.GetString("txtCYGHelixEvalTolFormDev.ToolTip"));
            this.txtCYGHelixEvalTolFormDev.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGHelixEvalTolFormDev
            // 
            resources.ApplyResources(this.lblCYGHelixEvalTolFormDev, "lblCYGHelixEvalTolFormDev");
            this.errorProvider.SetError(this.lblCYGHelixEvalTolFormDev, resources.GetString("lblCYGHelixEvalTolFormDev.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGHelixEvalTolFormDev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGHelixEvalTolFormDev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGHelixEvalTolFormDev, ((int)(resources.GetObject("lblCYGHelixEvalTolFormDev.IconPadding"))));
            this.lblCYGHelixEvalTolFormDev.Name = "lblCYGHelixEvalTolFormDev";
            this.toolTip.SetToolTip(this.lblCYGHelixEvalTolFormDev, resources.GetString("lblCYGHelixEvalTolFormDev.ToolTip"));
            // 
            // txtCYGHelixEvalTolTotalDev
            // 
            resources.ApplyResources(this.txtCYGHelixEvalTolTotalDev, "txtCYGHelixEvalTolTotalDev");
            this.errorProvider.SetError(this.txtCYGHelixEvalTolTotalDev, resources.GetString("txtCYGHelixEvalTolTotalDev.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGHelixEvalTolTotalDev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGHelixEvalTolTotalDev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGHelixEvalTolTotalDev, ((int)(resources.GetObject("txtCYGHelixEvalTolTotalDev.IconPadding"))));
            this.txtCYGHelixEvalTolTotalDev.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGHelixEvalTolTotalDev.Name = "txtCYGHelixEvalTolTotalDev";
            this.txtCYGHelixEvalTolTotalDev.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGHelixEvalTolTotalDev, resources.GetString("txtCYGHelixEvalTolTotalDev.ToolTip"));
            this.txtCYGHelixEvalTolTotalDev.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGHelixEvalTolTotalDev
            // 
            resources.ApplyResources(this.lblCYGHelixEvalTolTotalDev, "lblCYGHelixEvalTolTotalDev");
            this.errorProvider.SetError(this.lblCYGHelixEvalTolTotalDev, resources.GetString("lblCYGHelixEvalTolTotalDev.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGHelixEvalTolTotalDev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGHelixEvalTolTotalDev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGHelixEvalTolTotalDev, ((int)(resources.GetObject("lblCYGHelixEvalTolTotalDev.IconPadding"))));
            this.lblCYGHelixEvalTolTotalDev.Name = "lblCYGHelixEvalTolTotalDev";
            this.toolTip.SetToolTip(this.lblCYGHelixEvalTolTotalDev, resources.GetString("lblCYGHelixEvalTolTotalDev.ToolTip"));
            // 
            // txtCYGHelixEvalTolAngDev
            // 
            resources.ApplyResources(this.txtCYGHelixEvalTolAngDev, "txtCYGHelixEvalTolAngDev");
            this.errorProvider.SetError(this.txtCYGHelixEvalTolAngDev, resources.GetString("txtCYGHelixEvalTolAngDev.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGHelixEvalTolAngDev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGHelixEvalTolAngDev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGHelixEvalTolAngDev, ((int)(resources.GetObject("txtCYGHelixEvalTolAngDev.IconPadding"))));
            this.txtCYGHelixEvalTolAngDev.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGHelixEvalTolAngDev.Name = "txtCYGHelixEvalTolAngDev";
            this.txtCYGHelixEvalTolAngDev.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGHelixEvalTolAngDev, resources.GetString("txtCYGHelixEvalTolAngDev.ToolTip"));
            this.txtCYGHelixEvalTolAngDev.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGHelixEvalTolAngDev
            // 
            resources.ApplyResources(this.lblCYGHelixEvalTolAngDev, "lblCYGHelixEvalTolAngDev");
            this.errorProvider.SetError(this.lblCYGHelixEvalTolAngDev, resources.GetString("lblCYGHelixEvalTolAngDev.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGHelixEvalTolAngDev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGHelixEvalTolAngDev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGHelixEvalTolAngDev, ((int)(resources.GetObject("lblCYGHelixEvalTolAngDev.IconPadding"))));
            this.lblCYGHelixEvalTolAngDev.Name = "lblCYGHelixEvalTolAngDev";
            this.toolTip.SetToolTip(this.lblCYGHelixEvalTolAngDev, resources.GetString("lblCYGHelixEvalTolAngDev.ToolTip"));
            // 
            // txtCYGHelixEvalMagnRange
            // 
            resources.ApplyResources(this.txtCYGHelixEvalMagnRange, "txtCYGHelixEvalMagnRange");
            this.errorProvider.SetError(this.txtCYGHelixEvalMagnRange, resources.GetString("txtCYGHelixEvalMagnRange.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGHelixEvalMagnRange, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGHelixEvalMagnRange.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGHelixEvalMagnRange, ((int)(resources.GetObject("txtCYGHelixEvalMagnRange.IconPadding"))));
            this.txtCYGHelixEvalMagnRange.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGHelixEvalMagnRange.Name = "txtCYGHelixEvalMagnRange";
            this.txtCYGHelixEvalMagnRange.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGHelixEvalMagnRange, resources.GetString("txtCYGHelixEvalMagnRange.ToolTip"));
            this.txtCYGHelixEvalMagnRange.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGHelixEvalMagnRange
            // 
            resources.ApplyResources(this.lblCYGHelixEvalMagnRange, "lblCYGHelixEvalMagnRange");
            this.errorProvider.SetError(this.lblCYGHelixEvalMagnRange, resources.GetString("lblCYGHelixEvalMagnRange.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGHelixEvalMagnRange, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGHelixEvalMagnRange.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGHelixEvalMagnRange, ((int)(resources.GetObject("lblCYGHelixEvalMagnRange.IconPadding"))));
            this.lblCYGHelixEvalMagnRange.Name = "lblCYGHelixEvalMagnRange";
            this.toolTip.SetToolTip(this.lblCYGHelixEvalMagnRange, resources.GetString("lblCYGHelixEvalMagnRange.ToolTip"));
            // 
            // txtCYGHelixEvalMagnDev
            // 
            resources.ApplyResources(this.txtCYGHelixEvalMagnDev, "txtCYGHelixEvalMagnDev");
            this.errorProvider.SetError(this.txtCYGHelixEvalMagnDev, resources.GetString("txtCYGHelixEvalMagnDev.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGHelixEvalMagnDev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGHelixEvalMagnDev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGHelixEvalMagnDev, ((int)(resources.GetObject("txtCYGHelixEvalMagnDev.IconPadding"))));
            this.txtCYGHelixEvalMagnDev.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGHelixEvalMagnDev.Name = "txtCYGHelixEvalMagnDev";
            this.txtCYGHelixEvalMagnDev.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGHelixEvalMagnDev, resources.GetString("txtCYGHelixEvalMagnDev.ToolTip"));
            this.txtCYGHelixEvalMagnDev.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGHelixEvalMagnDev
            // 
            resources.ApplyResources(this.lblCYGHelixEvalMagnDev, "lblCYGHelixEvalMagnDev");
            this.errorProvider.SetError(this.lblCYGHelixEvalMagnDev, resources.GetString("lblCYGHelixEvalMagnDev.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGHelixEvalMagnDev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGHelixEvalMagnDev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGHelixEvalMagnDev, ((int)(resources.GetObject("lblCYGHelixEvalMagnDev.IconPadding"))));
            this.lblCYGHelixEvalMagnDev.Name = "lblCYGHelixEvalMagnDev";
            this.toolTip.SetToolTip(this.lblCYGHelixEvalMagnDev, resources.GetString("lblCYGHelixEvalMagnDev.ToolTip"));
            // 
            // txtCYGHelixEvalEndRange
            // 
            resources.ApplyResources(this.txtCYGHelixEvalEndRange, "txtCYGHelixEvalEndRange");
            this.errorProvider.SetError(this.txtCYGHelixEvalEndRange, resources.GetString("txtCYGHelixEvalEndRange.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGHelixEvalEndRange, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGHelixEvalEndRange.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGHelixEvalEndRange, ((int)(resources.GetObject("txtCYGHelixEvalEndRange.IconPadding"))));
            this.txtCYGHelixEvalEndRange.InputType = RalraNor.TalroTor.InputTypeEnum.Real;
            this.txtCYGHelixEvalEndRange.Name = "txtCYGHelixEvalEndRange";
            this.txtCYGHelixEvalEndRange.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGHelixEvalEndRange, resources.GetString("txtCYGHelixEvalEndRange.ToolTip"));
            this.txtCYGHelixEvalEndRange.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGHelixEvalEndRange
            // 
            resources.ApplyResources(this.lblCYGHelixEvalEndRange, "lblCYGHelixEvalEndRange");
            this.errorProvider.SetError(this.lblCYGHelixEvalEndRange, resources.GetString("lblCYGHelixEvalEndRange.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGHelixEvalEndRange, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGHelixEvalEndRange.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGHelixEvalEndRange, ((int)(resources.GetObject("lblCYGHelixEvalEndRange.IconPadding"))));
            this.lblCYGHelixEvalEndRange.Name = "lblCYGHelixEvalEndRange";
            this.toolTip.SetToolTip(this.lblCYGHelixEvalEndRange, resources.GetString("lblCYGHelixEvalEndRange.ToolTip"));
            // 
            // txtCYGHelixEvalStartRange
            // 
            resources.ApplyResources(this.txtCYGHelixEvalStartRange, "txtCYGHelixEvalStartRange");
            this.errorProvider.SetError(this.txtCYGHelixEvalStartRange, resources.GetString("txtCYGHelixEvalStartRange.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGHelixEvalStartRange, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGHelixEvalStartRange.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGHelixEvalStartRange, ((int)(resources.GetObject("txtCYGHelixEvalStartRange.IconPadding"))));
            this.txtCYGHelixEvalStartRange.InputType = RalraNor.TalroTor.InputTypeEnum.Real;
            this.txtCYGHelixEvalStartRange.Name = "txtCYGHelixEvalStartRange";
            this.txtCYGHelixEvalStartRange.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGHelixEvalStartRange, resources.GetString("txtCYGHelixEvalStartRange.ToolTip"));
            this.txtCYGHelixEvalStartRange.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGHelixEvalStartRange
            // 
            resources.ApplyResources(this.lblCYGHelixEvalStartRange, "lblCYGHelixEvalStartRange");
            this.errorProvider.SetError(this.lblCYGHelixEvalStartRange, resources.GetString("lblCYGHelixEvalStartRange.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGHelixEvalStartRange, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGHelixEvalStartRange.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGHelixEvalStartRange, ((int)(resources.GetObject("lblCYGHelixEvalStartRange.IconPadding"))));
            this.lblCYGHelixEvalStartRange.Name = "lblCYGHelixEvalStartRange";
            this.toolTip.SetToolTip(this.lblCYGHelixEvalStartRange, resources.GetString("lblCYGHelixEvalStartRange.ToolTip"));
            // 
            // grpCYGHelixMeas
            // 
            resources.ApplyResources(this.grpCYGHelixMeas, "grpCYGHelixMeas");
            this.grpCYGHelixMeas.Controls.Add(this.txtCYGHelixTeethList);
            this.grpCYGHelixMeas.Controls.Add(this.cboCYGHelixTeethNumber);
            this.grpCYGHelixMeas.Controls.Add(this.lblCYGHelixFlanks);
            this.grpCYGHelixMeas.Controls.Add(this.cboCYGHelixFlanks);
            this.grpCYGHelixMeas.Controls.Add(this.txtCYGHelixMeasDiam);
            this.grpCYGHelixMeas.Controls.Add(this.lblCYGHelixMeasDiam);
            this.grpCYGHelixMeas.Controls.Add(this.txtCYGHelixMeasEndZCoord);
            this.grpCYGHelixMeas.Controls.Add(this.lblCYGHelixMeasEndZCoord);
            this.grpCYGHelixMeas.Controls.Add(this.lblCYGHelixMeasTeethNumber);
            this.grpCYGHelixMeas.Controls.Add(this.txtCYGHelixMeasStartZCoord);
            this.grpCYGHelixMeas.Controls.Add(this.lblCYGHelixMeasStartZCoord);
            this.errorProvider.SetError(this.grpCYGHelixMeas, resources.GetString("grpCYGHelixMeas.Error"));
            this.errorProvider.SetIconAlignment(this.grpCYGHelixMeas, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpCYGHelixMeas.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpCYGHelixMeas, ((int)(resources.GetObject("grpCYGHelixMeas.IconPadding"))));
            this.grpCYGHelixMeas.Name = "grpCYGHelixMeas";
            this.grpCYGHelixMeas.TabStop = false;
            this.toolTip.SetToolTip(this.grpCYGHelixMeas, resources.GetString("grpCYGHelixMeas.ToolTip"));
            // 
            // txtCYGHelixTeethList
            // 
            resources.ApplyResources(this.txtCYGHelixTeethList, "txtCYGHelixTeethList");
            this.errorProvider.SetError(this.txtCYGHelixTeethList, resources.GetString("txtCYGHelixTeethList.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGHelixTeethList, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGHelixTeethList.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGHelixTeethList, ((int)(resources.GetObject("txtCYGHelixTeethList.IconPadding"))));
            this.txtCYGHelixTeethList.InputType = RalraNor.TalroTor.InputTypeEnum.All;
            this.txtCYGHelixTeethList.Name = "txtCYGHelixTeethList";
            this.txtCYGHelixTeethList.ReadOnly = true;
            this.toolTip.SetToolTip(this.txtCYGHelixTeethList, resources.GetString("txtCYGHelixTeethList.ToolTip"));
            this.txtCYGHelixTeethList.TextChanged += new System.EventHandler(this.txtTeethList_TextChanged);
            this.txtCYGHelixTeethList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTeethList_KeyDown);
            this.txtCYGHelixTeethList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValidInput_KeyPress);
            this.txtCYGHelixTeethList.Leave += new System.EventHandler(this.txtTeethList_Leave);
            // 
            // cboCYGHelixTeethNumber
            // 
            resources.ApplyResources(this.cboCYGHelixTeethNumber, "cboCYGHelixTeethNumber");
            this.cboCYGHelixTeethNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.cboCYGHelixTeethNumber, resources.GetString("cboCYGHelixTeethNumber.Error"));
            this.cboCYGHelixTeethNumber.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.cboCYGHelixTeethNumber, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboCYGHelixTeethNumber.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cboCYGHelixTeethNumber, ((int)(resources.GetObject("cboCYGHelixTeethNumber.IconPadding"))));
            this.cboCYGHelixTeethNumber.Items.AddRange(new object[] {
            resources.GetString("cboCYGHelixTeethNumber.Items"),
            resources.GetString("cboCYGHelixTeethNumber.Items1"),
            resources.GetString("cboCYGHelixTeethNumber.Items2"),
            resources.GetString("cboCYGHelixTeethNumber.Items3"),
            resources.GetString("cboCYGHelixTeethNumber.Items4"),
            resources.GetString("cboCYGHelixTeethNumber.Items5")});
            this.cboCYGHelixTeethNumber.Name = "cboCYGHelixTeethNumber";
            this.toolTip.SetToolTip(this.cboCYGHelixTeethNumber, resources.GetString("cboCYGHelixTeethNumber.ToolTip"));
            this.cboCYGHelixTeethNumber.SelectedIndexChanged += new System.EventHandler(this.cboHelixTeethNum_SelectedIndexChanged);
            // 
            // lblCYGHelixFlanks
            // 
            resources.ApplyResources(this.lblCYGHelixFlanks, "lblCYGHelixFlanks");
            this.errorProvider.SetError(this.lblCYGHelixFlanks, resources.GetString("lblCYGHelixFlanks.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGHelixFlanks, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGHelixFlanks.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGHelixFlanks, ((int)(resources.GetObject("lblCYGHelixFlanks.IconPadding"))));
            this.lblCYGHelixFlanks.Name = "lblCYGHelixFlanks";
            this.toolTip.SetToolTip(this.lblCYGHelixFlanks, resources.GetString("lblCYGHelixFlanks.ToolTip"));
            // 
            // cboCYGHelixFlanks
            // 
            resources.ApplyResources(this.cboCYGHelixFlanks, "cboCYGHelixFlanks");
            this.cboCYGHelixFlanks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.cboCYGHelixFlanks, resources.GetString("cboCYGHelixFlanks.Error"));
            this.cboCYGHelixFlanks.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.cboCYGHelixFlanks, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboCYGHelixFlanks.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cboCYGHelixFlanks, ((int)(resources.GetObject("cboCYGHelixFlanks.IconPadding"))));
            this.cboCYGHelixFlanks.Items.AddRange(new object[] {
            resources.GetString("cboCYGHelixFlanks.Items"),
            resources.GetString("cboCYGHelixFlanks.Items1"),
            resources.GetString("cboCYGHelixFlanks.Items2")});
            this.cboCYGHelixFlanks.Name = "cboCYGHelixFlanks";
            this.toolTip.SetToolTip(this.cboCYGHelixFlanks, resources.GetString("cboCYGHelixFlanks.ToolTip"));
            // 
            // txtCYGHelixMeasDiam
            // 
            resources.ApplyResources(this.txtCYGHelixMeasDiam, "txtCYGHelixMeasDiam");
            this.errorProvider.SetError(this.txtCYGHelixMeasDiam, resources.GetString("txtCYGHelixMeasDiam.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGHelixMeasDiam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGHelixMeasDiam.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGHelixMeasDiam, ((int)(resources.GetObject("txtCYGHelixMeasDiam.IconPadding"))));
            this.txtCYGHelixMeasDiam.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGHelixMeasDiam.Name = "txtCYGHelixMeasDiam";
            this.txtCYGHelixMeasDiam.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGHelixMeasDiam, resources.GetString("txtCYGHelixMeasDiam.ToolTip"));
            this.txtCYGHelixMeasDiam.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGHelixMeasDiam
            // 
            resources.ApplyResources(this.lblCYGHelixMeasDiam, "lblCYGHelixMeasDiam");
            this.errorProvider.SetError(this.lblCYGHelixMeasDiam, resources.GetString("lblCYGHelixMeasDiam.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGHelixMeasDiam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGHelixMeasDiam.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGHelixMeasDiam, ((int)(resources.GetObject("lblCYGHelixMeasDiam.IconPadding"))));
            this.lblCYGHelixMeasDiam.Name = "lblCYGHelixMeasDiam";
            this.toolTip.SetToolTip(this.lblCYGHelixMeasDiam, resources.GetString("lblCYGHelixMeasDiam.ToolTip"));
            // 
            // txtCYGHelixMeasEndZCoord
            // 
            resources.ApplyResources(this.txtCYGHelixMeasEndZCoord, "txtCYGHelixMeasEndZCoord");
            this.errorProvider.SetError(this.txtCYGHelixMeasEndZCoord, resources.GetString("txtCYGHelixMeasEndZCoord.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGHelixMeasEndZCoord, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGHelixMeasEndZCoord.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGHelixMeasEndZCoord, ((int)(resources.GetObject("txtCYGHelixMeasEndZCoord.IconPadding"))));
            this.txtCYGHelixMeasEndZCoord.InputType = RalraNor.TalroTor.InputTypeEnum.Real;
            this.txtCYGHelixMeasEndZCoord.Name = "txtCYGHelixMeasEndZCoord";
            this.txtCYGHelixMeasEndZCoord.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGHelixMeasEndZCoord, resources.GetString("txtCYGHelixMeasEndZCoord.ToolTip"));
            this.txtCYGHelixMeasEndZCoord.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGHelixMeasEndZCoord
            // 
            resources.ApplyResources(this.lblCYGHelixMeasEndZCoord, "lblCYGHelixMeasEndZCoord");
            this.errorProvider.SetError(this.lblCYGHelixMeasEndZCoord, resources.GetString("lblCYGHelixMeasEndZCoord.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGHelixMeasEndZCoord, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGHelixMeasEndZCoord.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGHelixMeasEndZCoord, ((int)(resources.GetObject("lblCYGHelixMeasEndZCoord.IconPadding"))));
            this.lblCYGHelixMeasEndZCoord.Name = "lblCYGHelixMeasEndZCoord";
            this.toolTip.SetToolTip(this.lblCYGHelixMeasEndZCoord, resources.GetString("lblCYGHelixMeasEndZCoord.ToolTip"));
            // 
            // lblCYGHelixMeasTeethNumber
            // 
            resources.ApplyResources(this.lblCYGHelixMeasTeethNumber, "lblCYGHelixMeasTeethNumber");
            this.errorProvider.SetError(this.lblCYGHelixMeasTeethNumber, resources.GetString("lblCYGHelixMeasTeethNumber.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGHelixMeasTeethNumber, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGHelixMeasTeethNumber.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGHelixMeasTeethNumber, ((int)(resources.GetObject("lblCYGHelixMeasTeethNumber.IconPadding"))));
            this.lblCYGHelixMeasTeethNumber.Name = "lblCYGHelixMeasTeethNumber";
            this.toolTip.SetToolTip(this.lblCYGHelixMeasTeethNumber, resources.GetString("lblCYGHelixMeasTeethNumber.ToolTip"));
            // 
            // txtCYGHelixMeasStartZCoord
            // 
            resources.ApplyResources(this.txtCYGHelixMeasStartZCoord, "txtCYGHelixMeasStartZCoord");
            this.errorProvider.SetError(this.txtCYGHelixMeasStartZCoord, resources.GetString("txtCYGHelixMeasStartZCoord.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGHelixMeasStartZCoord, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGHelixMeasStartZCoord.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGHelixMeasStartZCoord, ((int)(resources.GetObject("txtCYGHelixMeasStartZCoord.IconPadding"))));
            this.txtCYGHelixMeasStartZCoord.InputType = RalraNor.TalroTor.InputTypeEnum.Real;
            this.txtCYGHelixMeasStartZCoord.Name = "txtCYGHelixMeasStartZCoord";
            this.txtCYGHelixMeasStartZCoord.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGHelixMeasStartZCoord, resources.GetString("txtCYGHelixMeasStartZCoord.ToolTip"));
            this.txtCYGHelixMeasStartZCoord.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGHelixMeasStartZCoord
            // 
            resources.ApplyResources(this.lblCYGHelixMeasStartZCoord, "lblCYGHelixMeasStartZCoord");
            this.errorProvider.SetError(this.lblCYGHelixMeasStartZCoord, resources.GetString("lblCYGHelixMeasStartZCoord.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGHelixMeasStartZCoord, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGHelixMeasStartZCoord.IconAlignment"))));
        }
    }
}
