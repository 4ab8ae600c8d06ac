/*
 * Sets up the pitch and profile tab controls from form resources and attaches their event
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace RalraNor.Gear
{
    public partial class FormCYGDefine : System.Windows.Forms.Form
    {
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCYGDefine));
            // 
            // txtCYGPitchEvalTolCumError
            // 
            this.errorProvider.SetIconPadding(this.txtCYGPitchEvalTolCumError, ((int)(resources.GetObject("txtCYGPitchEvalTolCumError.IconPadding"))));
            this.txtCYGPitchEvalTolCumError.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGPitchEvalTolCumError.Name = "txtCYGPitchEvalTolCumError";
            this.txtCYGPitchEvalTolCumError.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGPitchEvalTolCumError, resources.GetString("txtCYGPitchEvalTolCumError.ToolTip"));
            this.txtCYGPitchEvalTolCumError.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGPitchEvalTolCumError
            // 
            resources.ApplyResources(this.lblCYGPitchEvalTolCumError, "lblCYGPitchEvalTolCumError");
            this.errorProvider.SetError(this.lblCYGPitchEvalTolCumError, resources.GetString("lblCYGPitchEvalTolCumError.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGPitchEvalTolCumError, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGPitchEvalTolCumError.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGPitchEvalTolCumError, ((int)(resources.GetObject("lblCYGPitchEvalTolCumError.IconPadding"))));
            this.lblCYGPitchEvalTolCumError.Name = "lblCYGPitchEvalTolCumError";
            this.toolTip.SetToolTip(this.lblCYGPitchEvalTolCumError, resources.GetString("lblCYGPitchEvalTolCumError.ToolTip"));
            // 
            // txtCYGPlotMagnRunoutErr
            // 
            resources.ApplyResources(this.txtCYGPlotMagnRunoutErr, "txtCYGPlotMagnRunoutErr");
            this.errorProvider.SetError(this.txtCYGPlotMagnRunoutErr, resources.GetString("txtCYGPlotMagnRunoutErr.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGPlotMagnRunoutErr, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGPlotMagnRunoutErr.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGPlotMagnRunoutErr, ((int)(resources.GetObject("txtCYGPlotMagnRunoutErr.IconPadding"))));
            this.txtCYGPlotMagnRunoutErr.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGPlotMagnRunoutErr.Name = "txtCYGPlotMagnRunoutErr";
            this.txtCYGPlotMagnRunoutErr.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGPlotMagnRunoutErr, resources.GetString("txtCYGPlotMagnRunoutErr.ToolTip"));
            this.txtCYGPlotMagnRunoutErr.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGPlotMagnRunoutErr
            // 
            resources.ApplyResources(this.lblCYGPlotMagnRunoutErr, "lblCYGPlotMagnRunoutErr");
            this.errorProvider.SetError(this.lblCYGPlotMagnRunoutErr, resources.GetString("lblCYGPlotMagnRunoutErr.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGPlotMagnRunoutErr, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGPlotMagnRunoutErr.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGPlotMagnRunoutErr, ((int)(resources.GetObject("lblCYGPlotMagnRunoutErr.IconPadding"))));
            this.lblCYGPlotMagnRunoutErr.Name = "lblCYGPlotMagnRunoutErr";
            this.toolTip.SetToolTip(this.lblCYGPlotMagnRunoutErr, resources.GetString("lblCYGPlotMagnRunoutErr.ToolTip"));
            // 
            // txtCYGPlotMagnPitchErr
            // 
            resources.ApplyResources(this.txtCYGPlotMagnPitchErr, "txtCYGPlotMagnPitchErr");
            this.errorProvider.SetError(this.txtCYGPlotMagnPitchErr, resources.GetString("txtCYGPlotMagnPitchErr.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGPlotMagnPitchErr, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGPlotMagnPitchErr.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGPlotMagnPitchErr, ((int)(resources.GetObject("txtCYGPlotMagnPitchErr.IconPadding"))));
            this.txtCYGPlotMagnPitchErr.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGPlotMagnPitchErr.Name = "txtCYGPlotMagnPitchErr";
            this.txtCYGPlotMagnPitchErr.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGPlotMagnPitchErr, resources.GetString("txtCYGPlotMagnPitchErr.ToolTip"));
            this.txtCYGPlotMagnPitchErr.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGPlotMagnPitchErr
            // 
            resources.ApplyResources(this.lblCYGPlotMagnPitchErr, "lblCYGPlotMagnPitchErr");
            this.errorProvider.SetError(this.lblCYGPlotMagnPitchErr, resources.GetString("lblCYGPlotMagnPitchErr.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGPlotMagnPitchErr, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGPlotMagnPitchErr.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGPlotMagnPitchErr, ((int)(resources.GetObject("lblCYGPlotMagnPitchErr.IconPadding"))));
            this.lblCYGPlotMagnPitchErr.Name = "lblCYGPlotMagnPitchErr";
            this.toolTip.SetToolTip(this.lblCYGPlotMagnPitchErr, resources.GetString("lblCYGPlotMagnPitchErr.ToolTip"));
            // 
            // chkCYGPitchMeasureNow
            // 
            resources.ApplyResources(this.chkCYGPitchMeasureNow, "chkCYGPitchMeasureNow");
            this.errorProvider.SetError(this.chkCYGPitchMeasureNow, resources.GetString("chkCYGPitchMeasureNow.Error"));
            this.errorProvider.SetIconAlignment(this.chkCYGPitchMeasureNow, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkCYGPitchMeasureNow.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkCYGPitchMeasureNow, ((int)(resources.GetObject("chkCYGPitchMeasureNow.IconPadding"))));
            this.chkCYGPitchMeasureNow.Name = "chkCYGPitchMeasureNow";
            this.toolTip.SetToolTip(this.chkCYGPitchMeasureNow, resources.GetString("chkCYGPitchMeasureNow.ToolTip"));
            this.chkCYGPitchMeasureNow.CheckedChanged += new System.EventHandler(this.chkCYGPitchMeasureNow_CheckedChanged);
            // 
            // grpCYGPitchMeas
            // 
            resources.ApplyResources(this.grpCYGPitchMeas, "grpCYGPitchMeas");
            this.grpCYGPitchMeas.Controls.Add(this.lblCYGPitchMeasDiam);
            this.grpCYGPitchMeas.Controls.Add(this.txtCYGPitchMeasZCoord);
            this.grpCYGPitchMeas.Controls.Add(this.txtCYGPitchMeasDiam);
            this.grpCYGPitchMeas.Controls.Add(this.lblCYGPitchMeasZCoord);
            this.errorProvider.SetError(this.grpCYGPitchMeas, resources.GetString("grpCYGPitchMeas.Error"));
            this.errorProvider.SetIconAlignment(this.grpCYGPitchMeas, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpCYGPitchMeas.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpCYGPitchMeas, ((int)(resources.GetObject("grpCYGPitchMeas.IconPadding"))));
            this.grpCYGPitchMeas.Name = "grpCYGPitchMeas";
            this.grpCYGPitchMeas.TabStop = false;
            this.toolTip.SetToolTip(this.grpCYGPitchMeas, resources.GetString("grpCYGPitchMeas.ToolTip"));
            // 
            // lblCYGPitchMeasDiam
            // 
            resources.ApplyResources(this.lblCYGPitchMeasDiam, "lblCYGPitchMeasDiam");
            this.errorProvider.SetError(this.lblCYGPitchMeasDiam, resources.GetString("lblCYGPitchMeasDiam.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGPitchMeasDiam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGPitchMeasDiam.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGPitchMeasDiam, ((int)(resources.GetObject("lblCYGPitchMeasDiam.IconPadding"))));
            this.lblCYGPitchMeasDiam.Name = "lblCYGPitchMeasDiam";
            this.toolTip.SetToolTip(this.lblCYGPitchMeasDiam, resources.GetString("lblCYGPitchMeasDiam.ToolTip"));
            // 
            // txtCYGPitchMeasZCoord
            // 
            resources.ApplyResources(this.txtCYGPitchMeasZCoord, "txtCYGPitchMeasZCoord");
            this.errorProvider.SetError(this.txtCYGPitchMeasZCoord, resources.GetString("txtCYGPitchMeasZCoord.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGPitchMeasZCoord, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGPitchMeasZCoord.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGPitchMeasZCoord, ((int)(resources.GetObject("txtCYGPitchMeasZCoord.IconPadding"))));
            this.txtCYGPitchMeasZCoord.InputType = RalraNor.TalroTor.InputTypeEnum.Real;
            this.txtCYGPitchMeasZCoord.Name = "txtCYGPitchMeasZCoord";
            this.txtCYGPitchMeasZCoord.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGPitchMeasZCoord, resources.GetString("txtCYGPitchMeasZCoord.ToolTip"));
            this.txtCYGPitchMeasZCoord.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // txtCYGPitchMeasDiam
            // 
            resources.ApplyResources(this.txtCYGPitchMeasDiam, "txtCYGPitchMeasDiam");
            this.errorProvider.SetError(this.txtCYGPitchMeasDiam, resources.GetString("txtCYGPitchMeasDiam.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGPitchMeasDiam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGPitchMeasDiam.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGPitchMeasDiam, ((int)(resources.GetObject("txtCYGPitchMeasDiam.IconPadding"))));
            this.txtCYGPitchMeasDiam.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGPitchMeasDiam.Name = "txtCYGPitchMeasDiam";
            this.txtCYGPitchMeasDiam.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGPitchMeasDiam, resources.GetString("txtCYGPitchMeasDiam.ToolTip"));
            this.txtCYGPitchMeasDiam.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGPitchMeasZCoord
            // 
            resources.ApplyResources(this.lblCYGPitchMeasZCoord, "lblCYGPitchMeasZCoord");
            this.errorProvider.SetError(this.lblCYGPitchMeasZCoord, resources.GetString("lblCYGPitchMeasZCoord.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGPitchMeasZCoord, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGPitchMeasZCoord.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGPitchMeasZCoord, ((int)(resources.GetObject("lblCYGPitchMeasZCoord.IconPadding"))));
            this.lblCYGPitchMeasZCoord.Name = "lblCYGPitchMeasZCoord";
            this.toolTip.SetToolTip(this.lblCYGPitchMeasZCoord, resources.GetString("lblCYGPitchMeasZCoord.ToolTip"));
            // 
            // picCYGPitchInner
            // 
            resources.ApplyResources(this.picCYGPitchInner, "picCYGPitchInner");
            this.picCYGPitchInner.BackColor = System.Drawing.Color.White;
            this.picCYGPitchInner.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.errorProvider.SetError(this.picCYGPitchInner, resources.GetString("picCYGPitchInner.Error"));
            this.errorProvider.SetIconAlignment(this.picCYGPitchInner, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picCYGPitchInner.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.picCYGPitchInner, ((int)(resources.GetObject("picCYGPitchInner.IconPadding"))));
            this.picCYGPitchInner.Name = "picCYGPitchInner";
            this.picCYGPitchInner.TabStop = false;
            this.toolTip.SetToolTip(this.picCYGPitchInner, resources.GetString("picCYGPitchInner.ToolTip"));
            // 
            // tabPageProfile
            // 
            resources.ApplyResources(this.tabPageProfile, "tabPageProfile");
            this.tabPageProfile.Controls.Add(this.btnDefParamsProfile);
            this.tabPageProfile.Controls.Add(this.picCYGProfile);
            this.tabPageProfile.Controls.Add(this.picCYGProfileInner);
            this.tabPageProfile.Controls.Add(this.grpProfReportSettingg);
            this.tabPageProfile.Controls.Add(this.grpCYGProfileEval);
            this.tabPageProfile.Controls.Add(this.grpCYGProfileMeas);
            this.tabPageProfile.Controls.Add(this.chkCYGProfileMeasureNow);
            this.tabPageProfile.Name = "tabPageProfile";
            this.toolTip.SetToolTip(this.tabPageProfile, resources.GetString("tabPageProfile.ToolTip"));
            this.tabPageProfile.UseVisualStyleBackColor = true;
            // 
            // btnDefParamsProfile
            // 
            resources.ApplyResources(this.btnDefParamsProfile, "btnDefParamsProfile");
            this.btnDefParamsProfile.AutoEllipsis = true;
            this.errorProvider.SetError(this.btnDefParamsProfile, resources.GetString("btnDefParamsProfile.Error"));
            this.errorProvider.SetIconAlignment(this.btnDefParamsProfile, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnDefParamsProfile.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnDefParamsProfile, ((int)(resources.GetObject("btnDefParamsProfile.IconPadding"))));
            this.btnDefParamsProfile.Name = "btnDefParamsProfile";
            this.toolTip.SetToolTip(this.btnDefParamsProfile, resources.GetString("btnDefParamsProfile.ToolTip"));
            this.btnDefParamsProfile.UseVisualStyleBackColor = true;
            this.btnDefParamsProfile.Click += new System.EventHandler(this.btnDefParamsProfile_Click);
            // 
            // picCYGProfile
            // 
            resources.ApplyResources(this.picCYGProfile, "picCYGProfile");
            this.picCYGProfile.BackColor = System.Drawing.Color.White;
            this.picCYGProfile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.errorProvider.SetError(this.picCYGProfile, resources.GetString("picCYGProfile.Error"));
            this.errorProvider.SetIconAlignment(this.picCYGProfile, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picCYGProfile.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.picCYGProfile, ((int)(resources.GetObject("picCYGProfile.IconPadding"))));
            this.picCYGProfile.Name = "picCYGProfile";
            this.picCYGProfile.TabStop = false;
            this.toolTip.SetToolTip(this.picCYGProfile, resources.GetString("picCYGProfile.ToolTip"));
            // 
            // picCYGProfileInner
            // 
            resources.ApplyResources(this.picCYGProfileInner, "picCYGProfileInner");
            this.picCYGProfileInner.BackColor = System.Drawing.Color.White;
            this.picCYGProfileInner.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.errorProvider.SetError(this.picCYGProfileInner, resources.GetString("picCYGProfileInner.Error"));
            this.errorProvider.SetIconAlignment(this.picCYGProfileInner, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picCYGProfileInner.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.picCYGProfileInner, ((int)(resources.GetObject("picCYGProfileInner.IconPadding"))));
            this.picCYGProfileInner.Name = "picCYGProfileInner";
            this.picCYGProfileInner.TabStop = false;
            this.toolTip.SetToolTip(this.picCYGProfileInner, resources.GetString("picCYGProfileInner.ToolTip"));
            // 
            // grpProfReportSettingg
            // 
            resources.ApplyResources(this.grpProfReportSettingg, "grpProfReportSettingg");
            this.grpProfReportSettingg.Controls.Add(this.btnKChartProfile);
            this.grpProfReportSettingg.Controls.Add(this.chkProfDrawGridLine);
            this.grpProfReportSettingg.Controls.Add(this.chkProfileDrawKChart);
            this.errorProvider.SetError(this.grpProfReportSettingg, resources.GetString("grpProfReportSettingg.Error"));
            this.errorProvider.SetIconAlignment(this.grpProfReportSettingg, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpProfReportSettingg.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpProfReportSettingg, ((int)(resources.GetObject("grpProfReportSettingg.IconPadding"))));
            this.grpProfReportSettingg.Name = "grpProfReportSettingg";
            this.grpProfReportSettingg.TabStop = false;
            this.toolTip.SetToolTip(this.grpProfReportSettingg, resources.GetString("grpProfReportSettingg.ToolTip"));
            // 
            // btnKChartProfile
            // 
            resources.ApplyResources(this.btnKChartProfile, "btnKChartProfile");
            this.errorProvider.SetError(this.btnKChartProfile, resources.GetString("btnKChartProfile.Error"));
            this.errorProvider.SetIconAlignment(this.btnKChartProfile, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnKChartProfile.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnKChartProfile, ((int)(resources.GetObject("btnKChartProfile.IconPadding"))));
            this.btnKChartProfile.Name = "btnKChartProfile";
            this.toolTip.SetToolTip(this.btnKChartProfile, resources.GetString("btnKChartProfile.ToolTip"));
            this.btnKChartProfile.UseVisualStyleBackColor = true;
            this.btnKChartProfile.Click += new System.EventHandler(this.btnKChartProfile_Click);
            // 
            // chkProfDrawGridLine
            // 
            resources.ApplyResources(this.chkProfDrawGridLine, "chkProfDrawGridLine");
            this.errorProvider.SetError(this.chkProfDrawGridLine, resources.GetString("chkProfDrawGridLine.Error"));
            this.errorProvider.SetIconAlignment(this.chkProfDrawGridLine, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkProfDrawGridLine.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkProfDrawGridLine, ((int)(resources.GetObject("chkProfDrawGridLine.IconPadding"))));
            this.chkProfDrawGridLine.Name = "chkProfDrawGridLine";
            this.toolTip.SetToolTip(this.chkProfDrawGridLine, resources.GetString("chkProfDrawGridLine.ToolTip"));
            this.chkProfDrawGridLine.UseVisualStyleBackColor = true;
            this.chkProfDrawGridLine.CheckedChanged += new System.EventHandler(this.chkProfDrawGridLine_CheckedChanged);
            // 
            // chkProfileDrawKChart
            // 
            resources.ApplyResources(this.chkProfileDrawKChart, "chkProfileDrawKChart");
            this.errorProvider.SetError(this.chkProfileDrawKChart, resources.GetString("chkProfileDrawKChart.Error"));
            this.errorProvider.SetIconAlignment(this.chkProfileDrawKChart, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkProfileDrawKChart.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkProfileDrawKChart, ((int)(resources.GetObject("chkProfileDrawKChart.IconPadding"))));
            this.chkProfileDrawKChart.Name = "chkProfileDrawKChart";
            this.toolTip.SetToolTip(this.chkProfileDrawKChart, resources.GetString("chkProfileDrawKChart.ToolTip"));
            this.chkProfileDrawKChart.UseVisualStyleBackColor = true;
            this.chkProfileDrawKChart.CheckedChanged += new System.EventHandler(this.chkProfileDrawKChart_CheckedChanged);
            // 
            // grpCYGProfileEval
            // 
            resources.ApplyResources(this.grpCYGProfileEval, "grpCYGProfileEval");
            this.grpCYGProfileEval.Controls.Add(this.lblCYGProfileOnlyAGMA);
            this.grpCYGProfileEval.Controls.Add(this.lblVphiLower);
            this.grpCYGProfileEval.Controls.Add(this.lblVphiUpper);
            this.grpCYGProfileEval.Controls.Add(this.lblffaLower);
            this.grpCYGProfileEval.Controls.Add(this.lblffaUpper);
            this.grpCYGProfileEval.Controls.Add(this.lblFaLower);
            this.grpCYGProfileEval.Controls.Add(this.lblFaUpper);
            this.grpCYGProfileEval.Controls.Add(this.lblfHaLower);
            this.grpCYGProfileEval.Controls.Add(this.lblfHaUpper);
            this.grpCYGProfileEval.Controls.Add(this.lblProfileSep1);
            this.grpCYGProfileEval.Controls.Add(this.txtCYGProfileEvalTolProfError);
            this.grpCYGProfileEval.Controls.Add(this.btnProfileCalcTol);
            this.grpCYGProfileEval.Controls.Add(this.lblCYGProfileEvalTolProfError);
            this.grpCYGProfileEval.Controls.Add(this.chkCYGProfileEvalCrown);
            this.grpCYGProfileEval.Controls.Add(this.txtCYGProfileEvalMinCrown);
            this.grpCYGProfileEval.Controls.Add(this.lblCYGProfileEvalMinCrown);
            this.grpCYGProfileEval.Controls.Add(this.txtCYGProfileEvalMaxCrown);
            this.grpCYGProfileEval.Controls.Add(this.lblCYGProfileEvalMaxCrown);
            this.grpCYGProfileEval.Controls.Add(this.txtCYGProfileEvalTolFormDev);
            this.grpCYGProfileEval.Controls.Add(this.lblCYGProfileEvalTolFormDev);
            this.grpCYGProfileEval.Controls.Add(this.txtCYGProfileEvalTolTotalDev);
            this.grpCYGProfileEval.Controls.Add(this.lblCYGProfileEvalTolTotalDev);
            this.grpCYGProfileEval.Controls.Add(this.txtCYGProfileEvalTolAngDev);
            this.grpCYGProfileEval.Controls.Add(this.lblCYGProfileEvalTolAngDev);
            this.grpCYGProfileEval.Controls.Add(this.txtCYGProfileEvalMagnRange);
            this.grpCYGProfileEval.Controls.Add(this.lblCYGProfileEvalMagnRange);
            this.grpCYGProfileEval.Controls.Add(this.txtCYGProfileEvalMagnDev);
            this.grpCYGProfileEval.Controls.Add(this.lblCYGProfileEvalMagnDev);
            this.grpCYGProfileEval.Controls.Add(this.txtCYGProfileEvalEndRange);
            this.grpCYGProfileEval.Controls.Add(this.lblCYGProfileEvalEndRange);
            this.grpCYGProfileEval.Controls.Add(this.txtCYGProfileEvalStartRange);
            this.grpCYGProfileEval.Controls.Add(this.lblCYGProfileEvalStartRange);
            this.errorProvider.SetError(this.grpCYGProfileEval, resources.GetString("grpCYGProfileEval.Error"));
            this.errorProvider.SetIconAlignment(this.grpCYGProfileEval, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpCYGProfileEval.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpCYGProfileEval, ((int)(resources.GetObject("grpCYGProfileEval.IconPadding"))));
            this.grpCYGProfileEval.Name = "grpCYGProfileEval";
            this.grpCYGProfileEval.TabStop = false;
            this.toolTip.SetToolTip(this.grpCYGProfileEval, resources.GetString("grpCYGProfileEval.ToolTip"));
            // 
            // lblCYGProfileOnlyAGMA
            // 
            resources.ApplyResources(this.lblCYGProfileOnlyAGMA, "lblCYGProfileOnlyAGMA");
            this.errorProvider.SetError(this.lblCYGProfileOnlyAGMA, resources.GetString("lblCYGProfileOnlyAGMA.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGProfileOnlyAGMA, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGProfileOnlyAGMA.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGProfileOnlyAGMA, ((int)(resources.GetObject("lblCYGProfileOnlyAGMA.IconPadding"))));
            this.lblCYGProfileOnlyAGMA.Name = "lblCYGProfileOnlyAGMA";
            this.toolTip.SetToolTip(this.lblCYGProfileOnlyAGMA, resources.GetString("lblCYGProfileOnlyAGMA.ToolTip"));
            // 
            // lblVphiLower
            // 
            resources.ApplyResources(this.lblVphiLower, "lblVphiLower");
            this.errorProvider.SetError(this.lblVphiLower, resources.GetString("lblVphiLower.Error"));
            this.errorProvider.SetIconAlignment(this.lblVphiLower, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblVphiLower.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblVphiLower, ((int)(resources.GetObject("lblVphiLower.IconPadding"))));
            this.lblVphiLower.Name = "lblVphiLower";
            this.toolTip.SetToolTip(this.lblVphiLower, resources.GetString("lblVphiLower.ToolTip"));
            // 
            // lblVphiUpper
            // 
            resources.ApplyResources(this.lblVphiUpper, "lblVphiUpper");
            this.errorProvider.SetError(this.lblVphiUpper, resources.GetString("lblVphiUpper.Error"));
            this.errorProvider.SetIconAlignment(this.lblVphiUpper, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblVphiUpper.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblVphiUpper, ((int)(resources.GetObject("lblVphiUpper.IconPadding"))));
            this.lblVphiUpper.Name = "lblVphiUpper";
            this.toolTip.SetToolTip(this.lblVphiUpper, resources.GetString("lblVphiUpper.ToolTip"));
            // 
            // lblffaLower
            // 
            resources.ApplyResources(this.lblffaLower, "lblffaLower");
            this.errorProvider.SetError(this.lblffaLower, resources.GetString("lblffaLower.Error"));
            this.errorProvider.SetIconAlignment(this.lblffaLower, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblffaLower.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblffaLower, ((int)(resources.GetObject("lblffaLower.IconPadding"))));
            this.lblffaLower.Name = "lblffaLower";
            this.toolTip.SetToolTip(this.lblffaLower, resources.GetString("lblffaLower.ToolTip"));
            // 
            // lblffaUpper
            // 
            resources.ApplyResources(this.lblffaUpper, "lblffaUpper");
            this.errorProvider.SetError(this.lblffaUpper, resources.GetString("lblffaUpper.Error"));
            this.errorProvider.SetIconAlignment(this.lblffaUpper, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblffaUpper.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblffaUpper, ((int)(resources.GetObject("lblffaUpper.IconPadding"))));
            this.lblffaUpper.Name = "lblffaUpper";
            this.toolTip.SetToolTip(this.lblffaUpper, resources.GetString("lblffaUpper.ToolTip"));
            // 
            // lblFaLower
            // 
            resources.ApplyResources(this.lblFaLower, "lblFaLower");
            this.errorProvider.SetError(this.lblFaLower, resources.GetString("lblFaLower.Error"));
            this.errorProvider.SetIconAlignment(this.lblFaLower, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblFaLower.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblFaLower, ((int)(resources.GetObject("lblFaLower.IconPadding"))));
            this.lblFaLower.Name = "lblFaLower";
            this.toolTip.SetToolTip(this.lblFaLower, resources.GetString("lblFaLower.ToolTip"));
            // 
            // lblFaUpper
            // 
            resources.ApplyResources(this.lblFaUpper, "lblFaUpper");
            this.errorProvider.SetError(this.lblFaUpper, resources.GetString("lblFaUpper.Error"));
            this.errorProvider.SetIconAlignment(this.lblFaUpper, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblFaUpper.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblFaUpper, ((int)(resources.GetObject("lblFaUpper.IconPadding"))));
            this.lblFaUpper.Name = "lblFaUpper";
            this.toolTip.SetToolTip(this.lblFaUpper, resources.GetString("lblFaUpper.ToolTip"));
            // 
            // lblfHaLower
            // 
            resources.ApplyResources(this.lblfHaLower, "lblfHaLower");
            this.errorProvider.SetError(this.lblfHaLower, resources.GetString("lblfHaLower.Error"));
            this.errorProvider.SetIconAlignment(this.lblfHaLower, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblfHaLower.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblfHaLower, ((int)(resources.GetObject("lblfHaLower.IconPadding"))));
            this.lblfHaLower.Name = "lblfHaLower";
            this.toolTip.SetToolTip(this.lblfHaLower, resources.GetString("lblfHaLower.ToolTip"));
            // 
            // lblfHaUpper
            // 
            resources.ApplyResources(this.lblfHaUpper, "lblfHaUpper");
            this.errorProvider.SetError(this.lblfHaUpper, resources.GetString("lblfHaUpper.Error"));
            this.errorProvider.SetIconAlignment(this.lblfHaUpper, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblfHaUpper.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblfHaUpper, ((int)(resources.GetObject("lblfHaUpper.IconPadding"))));
            this.lblfHaUpper.Name = "lblfHaUpper";
            this.toolTip.SetToolTip(this.lblfHaUpper, resources.GetString("lblfHaUpper.ToolTip"));
            // 
            // lblProfileSep1
            // 
            resources.ApplyResources(this.lblProfileSep1, "lblProfileSep1");
            this.lblProfileSep1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.errorProvider.SetError(this.lblProfileSep1, resources.GetString("lblProfileSep1.Error"));
            this.errorProvider.SetIconAlignment(this.lblProfileSep1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblProfileSep1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblProfileSep1, ((int)(resources.GetObject("lblProfileSep1.IconPadding"))));
            this.lblProfileSep1.Name = "lblProfileSep1";
            this.toolTip.SetToolTip(this.lblProfileSep1, resources.GetString("lblProfileSep1.ToolTip"));
            // 
            // txtCYGProfileEvalTolProfError
            // 
            resources.ApplyResources(this.txtCYGProfileEvalTolProfError, "txtCYGProfileEvalTolProfError");
            this.errorProvider.SetError(this.txtCYGProfileEvalTolProfError, resources.GetString("txtCYGProfileEvalTolProfError.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGProfileEvalTolProfError, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGProfileEvalTolProfError.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGProfileEvalTolProfError, ((int)(resources.GetObject("txtCYGProfileEvalTolProfError.IconPadding"))));
            this.txtCYGProfileEvalTolProfError.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGProfileEvalTolProfError.Name = "txtCYGProfileEvalTolProfError";
            this.txtCYGProfileEvalTolProfError.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGProfileEvalTolProfError, resources.GetString("txtCYGProfileEvalTolProfError.ToolTip"));
            this.txtCYGProfileEvalTolProfError.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // btnProfileCalcTol
            // 
            resources.ApplyResources(this.btnProfileCalcTol, "btnProfileCalcTol");
            this.errorProvider.SetError(this.btnProfileCalcTol, resources.GetString("btnProfileCalcTol.Error"));
            this.errorProvider.SetIconAlignment(this.btnProfileCalcTol, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnProfileCalcTol.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnProfileCalcTol, ((int)(resources.GetObject("btnProfileCalcTol.IconPadding"))));
            this.btnProfileCalcTol.Name = "btnProfileCalcTol";
            this.toolTip.SetToolTip(this.btnProfileCalcTol, resources.GetString("btnProfileCalcTol.ToolTip"));
            this.btnProfileCalcTol.Click += new System.EventHandler(this.btnProfileCalcTol_Click);
            // 
            // lblCYGProfileEvalTolProfError
            // 
            resources.ApplyResources(this.lblCYGProfileEvalTolProfError, "lblCYGProfileEvalTolProfError");
            this.errorProvider.SetError(this.lblCYGProfileEvalTolProfError, resources.GetString("lblCYGProfileEvalTolProfError.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGProfileEvalTolProfError, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGProfileEvalTolProfError.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGProfileEvalTolProfError, ((int)(resources.GetObject("lblCYGProfileEvalTolProfError.IconPadding"))));
            this.lblCYGProfileEvalTolProfError.Name = "lblCYGProfileEvalTolProfError";
            this.toolTip.SetToolTip(this.lblCYGProfileEvalTolProfError, resources.GetString("lblCYGProfileEvalTolProfError.ToolTip"));
            // 
            // chkCYGProfileEvalCrown
            // 
            resources.ApplyResources(this.chkCYGProfileEvalCrown, "chkCYGProfileEvalCrown");
            this.errorProvider.SetError(this.chkCYGProfileEvalCrown, resources.GetString("chkCYGProfileEvalCrown.Error"));
            this.errorProvider.SetIconAlignment(this.chkCYGProfileEvalCrown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkCYGProfileEvalCrown.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkCYGProfileEvalCrown, ((int)(resources.GetObject("chkCYGProfileEvalCrown.IconPadding"))));
            this.chkCYGProfileEvalCrown.Name = "chkCYGProfileEvalCrown";
            this.toolTip.SetToolTip(this.chkCYGProfileEvalCrown, resources.GetString("chkCYGProfileEvalCrown.ToolTip"));
            this.chkCYGProfileEvalCrown.CheckedChanged += new System.EventHandler(this.chkCYGProfileEvalCrown_CheckedChanged);
            // 
            // txtCYGProfileEvalMinCrown
            // 
            resources.ApplyResources(this.txtCYGProfileEvalMinCrown, "txtCYGProfileEvalMinCrown");
            this.errorProvider.SetError(this.txtCYGProfileEvalMinCrown, resources.GetString("txtCYGProfileEvalMinCrown.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGProfileEvalMinCrown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGProfileEvalMinCrown.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGProfileEvalMinCrown, ((int)(resources.GetObject("txtCYGProfileEvalMinCrown.IconPadding"))));
            this.txtCYGProfileEvalMinCrown.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGProfileEvalMinCrown.Name = "txtCYGProfileEvalMinCrown";
            this.txtCYGProfileEvalMinCrown.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGProfileEvalMinCrown, resources.GetString("txtCYGProfileEvalMinCrown.ToolTip"));
            this.txtCYGProfileEvalMinCrown.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGProfileEvalMinCrown
            // 
            resources.ApplyResources(this.lblCYGProfileEvalMinCrown, "lblCYGProfileEvalMinCrown");
            this.errorProvider.SetError(this.lblCYGProfileEvalMinCrown, resources.GetString("lblCYGProfileEvalMinCrown.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGProfileEvalMinCrown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGProfileEvalMinCrown.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGProfileEvalMinCrown, ((int)(resources.GetObject("lblCYGProfileEvalMinCrown.IconPadding"))));
            this.lblCYGProfileEvalMinCrown.Name = "lblCYGProfileEvalMinCrown";
            this.toolTip.SetToolTip(this.lblCYGProfileEvalMinCrown, resources.GetString("lblCYGProfileEvalMinCrown.ToolTip"));
            // 
            // txtCYGProfileEvalMaxCrown
            // 
            resources.ApplyResources(this.txtCYGProfileEvalMaxCrown, "txtCYGProfileEvalMaxCrown");
            this.errorProvider.SetError(this.txtCYGProfileEvalMaxCrown, resources.GetString("txtCYGProfileEvalMaxCrown.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGProfileEvalMaxCrown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGProfileEvalMaxCrown.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGProfileEvalMaxCrown, ((int)(resources.GetObject("txtCYGProfileEvalMaxCrown.IconPadding"))));
            this.txtCYGProfileEvalMaxCrown.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGProfileEvalMaxCrown.Name = "txtCYGProfileEvalMaxCrown";
            this.txtCYGProfileEvalMaxCrown.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGProfileEvalMaxCrown, resources.GetString("txtCYGProfileEvalMaxCrown.ToolTip"));
            this.txtCYGProfileEvalMaxCrown.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGProfileEvalMaxCrown
            // 
            resources.ApplyResources(this.lblCYGProfileEvalMaxCrown, "lblCYGProfileEvalMaxCrown");
            this.errorProvider.SetError(this.lblCYGProfileEvalMaxCrown, resources.GetString("lblCYGProfileEvalMaxCrown.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGProfileEvalMaxCrown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGProfileEvalMaxCrown.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGProfileEvalMaxCrown, ((int)(resources.GetObject("lblCYGProfileEvalMaxCrown.IconPadding"))));
            this.lblCYGProfileEvalMaxCrown.Name = "lblCYGProfileEvalMaxCrown";
            this.toolTip.SetToolTip(this.lblCYGProfileEvalMaxCrown, resources.GetString("lblCYGProfileEvalMaxCrown.ToolTip"));
            // 
            // txtCYGProfileEvalTolFormDev
            // 
            resources.ApplyResources(this.txtCYGProfileEvalTolFormDev, "txtCYGProfileEvalTolFormDev");
            this.errorProvider.SetError(this.txtCYGProfileEvalTolFormDev, resources.GetString("txtCYGProfileEvalTolFormDev.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGProfileEvalTolFormDev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGProfileEvalTolFormDev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGProfileEvalTolFormDev, ((int)(resources.GetObject("txtCYGProfileEvalTolFormDev.IconPadding"))));
            this.txtCYGProfileEvalTolFormDev.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGProfileEvalTolFormDev.Name = "txtCYGProfileEvalTolFormDev";
            this.txtCYGProfileEvalTolFormDev.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGProfileEvalTolFormDev, resources.GetString("txtCYGProfileEvalTolFormDev.ToolTip"));
            this.txtCYGProfileEvalTolFormDev.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGProfileEvalTolFormDev
            // 
            resources.ApplyResources(this.lblCYGProfileEvalTolFormDev, "lblCYGProfileEvalTolFormDev");
            this.errorProvider.SetError(this.lblCYGProfileEvalTolFormDev, resources.GetString("lblCYGProfileEvalTolFormDev.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGProfileEvalTolFormDev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGProfileEvalTolFormDev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGProfileEvalTolFormDev, ((int)(resources.GetObject("lblCYGProfileEvalTolFormDev.IconPadding"))));
            this.lblCYGProfileEvalTolFormDev.Name = "lblCYGProfileEvalTolFormDev";
            this.toolTip.SetToolTip(this.lblCYGProfileEvalTolFormDev, resources.GetString("lblCYGProfileEvalTolFormDev.ToolTip"));
            // 
            // txtCYGProfileEvalTolTotalDev
            // 
            resources.ApplyResources(this.txtCYGProfileEvalTolTotalDev, "txtCYGProfileEvalTolTotalDev");
            this.errorProvider.SetError(this.txtCYGProfileEvalTolTotalDev, resources.GetString("txtCYGProfileEvalTolTotalDev.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGProfileEvalTolTotalDev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGProfileEvalTolTotalDev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGProfileEvalTolTotalDev, ((int)(resources.GetObject("txtCYGProfileEvalTolTotalDev.IconPadding"))));
            this.txtCYGProfileEvalTolTotalDev.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGProfileEvalTolTotalDev.Name = "txtCYGProfileEvalTolTotalDev";
            this.txtCYGProfileEvalTolTotalDev.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGProfileEvalTolTotalDev, resources.GetString("txtCYGProfileEvalTolTotalDev.ToolTip"));
            this.txtCYGProfileEvalTolTotalDev.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGProfileEvalTolTotalDev
            // 
            resources.ApplyResources(this.lblCYGProfileEvalTolTotalDev, "lblCYGProfileEvalTolTotalDev");
            this.errorProvider.SetError(this.lblCYGProfileEvalTolTotalDev, resources.GetString("lblCYGProfileEvalTolTotalDev.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGProfileEvalTolTotalDev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGProfileEvalTolTotalDev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGProfileEvalTolTotalDev, ((int)(resources.GetObject("lblCYGProfileEvalTolTotalDev.IconPadding"))));
            this.lblCYGProfileEvalTolTotalDev.Name = "lblCYGProfileEvalTolTotalDev";
            this.toolTip.SetToolTip(this.lblCYGProfileEvalTolTotalDev, resources.GetString("lblCYGProfileEvalTolTotalDev.ToolTip"));
            // 
            // txtCYGProfileEvalTolAngDev
            // 
            resources.ApplyResources(this.txtCYGProfileEvalTolAngDev, "txtCYGProfileEvalTolAngDev");
            this.errorProvider.SetError(this.txtCYGProfileEvalTolAngDev, resources.GetString("txtCYGProfileEvalTolAngDev.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGProfileEvalTolAngDev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGProfileEvalTolAngDev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGProfileEvalTolAngDev, ((int)(resources.GetObject("txtCYGProfileEvalTolAngDev.IconPadding"))));
            this.txtCYGProfileEvalTolAngDev.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGProfileEvalTolAngDev.Name = "txtCYGProfileEvalTolAngDev";
            this.txtCYGProfileEvalTolAngDev.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGProfileEvalTolAngDev, resources.GetString("txtCYGProfileEvalTolAngDev.ToolTip"));
            this.txtCYGProfileEvalTolAngDev.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGProfileEvalTolAngDev
            // 
            resources.ApplyResources(this.lblCYGProfileEvalTolAngDev, "lblCYGProfileEvalTolAngDev");
            this.errorProvider.SetError(this.lblCYGProfileEvalTolAngDev, resources.GetString("lblCYGProfileEvalTolAngDev.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGProfileEvalTolAngDev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGProfileEvalTolAngDev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGProfileEvalTolAngDev, ((int)(resources.GetObject("lblCYGProfileEvalTolAngDev.IconPadding"))));
            this.lblCYGProfileEvalTolAngDev.Name = "lblCYGProfileEvalTolAngDev";
            this.toolTip.SetToolTip(this.lblCYGProfileEvalTolAngDev, resources.GetString("lblCYGProfileEvalTolAngDev.ToolTip"));
            // 
            // txtCYGProfileEvalMagnRange
            // 
            resources.ApplyResources(this.txtCYGProfileEvalMagnRange, "txtCYGProfileEvalMagnRange");
            this.errorProvider.SetError(this.txtCYGProfileEvalMagnRange, resources.GetString("txtCYGProfileEvalMagnRange.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGProfileEvalMagnRange, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGProfileEvalMagnRange.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGProfileEvalMagnRange, ((int)(resources.GetObject("txtCYGProfileEvalMagnRange.IconPadding"))));
            this.txtCYGProfileEvalMagnRange.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGProfileEvalMagnRange.Name = "txtCYGProfileEvalMagnRange";
            this.txtCYGProfileEvalMagnRange.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGProfileEvalMagnRange, resources.GetString("txtCYGProfileEvalMagnRange.ToolTip"));
            this.txtCYGProfileEvalMagnRange.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGProfileEvalMagnRange
            // 
            resources.ApplyResources(this.lblCYGProfileEvalMagnRange, "lblCYGProfileEvalMagnRange");
            this.errorProvider.SetError(this.lblCYGProfileEvalMagnRange, resources.GetString("lblCYGProfileEvalMagnRange.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGProfileEvalMagnRange, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGProfileEvalMagnRange.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGProfileEvalMagnRange, ((int)(resources.GetObject("lblCYGProfileEvalMagnRange.IconPadding"))));
            this.lblCYGProfileEvalMagnRange.Name = "lblCYGProfileEvalMagnRange";
            this.toolTip.SetToolTip(this.lblCYGProfileEvalMagnRange, resources.GetString("lblCYGProfileEvalMagnRange.ToolTip"));
            // 
            // txtCYGProfileEvalMagnDev
            // 
            resources.ApplyResources(this.txtCYGProfileEvalMagnDev, "txtCYGProfileEvalMagnDev");
            this.errorProvider.SetError(this.txtCYGProfileEvalMagnDev, resources.GetString("txtCYGProfileEvalMagnDev.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGProfileEvalMagnDev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGProfileEvalMagnDev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGProfileEvalMagnDev, ((int)(resources.GetObject("txtCYGProfileEvalMagnDev.IconPadding"))));
            this.txtCYGProfileEvalMagnDev.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGProfileEvalMagnDev.Name = "txtCYGProfileEvalMagnDev";
            this.txtCYGProfileEvalMagnDev.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGProfileEvalMagnDev, resources.GetString("txtCYGProfileEvalMagnDev.ToolTip"));
            this.txtCYGProfileEvalMagnDev.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGProfileEvalMagnDev
            // 
            resources.ApplyResources(this.lblCYGProfileEvalMagnDev, "lblCYGProfileEvalMagnDev");
            this.errorProvider.SetError(this.lblCYGProfileEvalMagnDev, resources.GetString("lblCYGProfileEvalMagnDev.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGProfileEvalMagnDev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGProfileEvalMagnDev.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGProfileEvalMagnDev, ((int)(resources.GetObject("lblCYGProfileEvalMagnDev.IconPadding"))));
            this.lblCYGProfileEvalMagnDev.Name = "lblCYGProfileEvalMagnDev";
            this.toolTip.SetToolTip(this.lblCYGProfileEvalMagnDev, resources.GetString("lblCYGProfileEvalMagnDev.ToolTip"));
            // 
            // txtCYGProfileEvalEndRange
            // 
            resources.ApplyResources(this.txtCYGProfileEvalEndRange, "txtCYGProfileEvalEndRange");
            this.errorProvider.SetError(this.txtCYGProfileEvalEndRange, resources.GetString("txtCYGProfileEvalEndRange.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGProfileEvalEndRange, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGProfileEvalEndRange.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGProfileEvalEndRange, ((int)(resources.GetObject("txtCYGProfileEvalEndRange.IconPadding"))));
            this.txtCYGProfileEvalEndRange.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGProfileEvalEndRange.Name = "txtCYGProfileEvalEndRange";
            this.txtCYGProfileEvalEndRange.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGProfileEvalEndRange, resources.GetString("txtCYGProfileEvalEndRange.ToolTip"));
            this.txtCYGProfileEvalEndRange.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGProfileEvalEndRange
            // 
            resources.ApplyResources(this.lblCYGProfileEvalEndRange, "lblCYGProfileEvalEndRange");
            this.errorProvider.SetError(this.lblCYGProfileEvalEndRange, resources.GetString("lblCYGProfileEvalEndRange.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGProfileEvalEndRange, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGProfileEvalEndRange.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGProfileEvalEndRange, ((int)(resources.GetObject("lblCYGProfileEvalEndRange.IconPadding"))));
            this.lblCYGProfileEvalEndRange.Name = "lblCYGProfileEvalEndRange";
            this.toolTip.SetToolTip(this.lblCYGProfileEvalEndRange, resources.GetString("lblCYGProfileEvalEndRange.ToolTip"));
            // 
            // txtCYGProfileEvalStartRange
            // 
            resources.ApplyResources(this.txtCYGProfileEvalStartRange, "txtCYGProfileEvalStartRange");
            this.errorProvider.SetError(this.txtCYGProfileEvalStartRange, resources.GetString("txtCYGProfileEvalStartRange.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGProfileEvalStartRange, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGProfileEvalStartRange.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGProfileEvalStartRange, ((int)(resources.GetObject("txtCYGProfileEvalStartRange.IconPadding"))));
            this.txtCYGProfileEvalStartRange.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGProfileEvalStartRange.Name = "txtCYGProfileEvalStartRange";
            this.txtCYGProfileEvalStartRange.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGProfileEvalStartRange, resources.GetString("txtCYGProfileEvalStartRange.ToolTip"));
            this.txtCYGProfileEvalStartRange.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGProfileEvalStartRange
            // 
            resources.ApplyResources(this.lblCYGProfileEvalStartRange, "lblCYGProfileEvalStartRange");
            this.errorProvider.SetError(this.lblCYGProfileEvalStartRange, resources.GetString("lblCYGProfileEvalStartRange.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGProfileEvalStartRange, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGProfileEvalStartRange.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGProfileEvalStartRange, ((int)(resources.GetObject("lblCYGProfileEvalStartRange.IconPadding"))));
            this.lblCYGProfileEvalStartRange.Name = "lblCYGProfileEvalStartRange";
            this.toolTip.SetToolTip(this.lblCYGProfileEvalStartRange, resources.GetString("lblCYGProfileEvalStartRange.ToolTip"));
            // 
            // grpCYGProfileMeas
            // 
            resources.ApplyResources(this.grpCYGProfileMeas, "grpCYGProfileMeas");
            this.grpCYGProfileMeas.Controls.Add(this.txtCYGProfileTeethList);
            this.grpCYGProfileMeas.Controls.Add(this.cboCYGProfileTeethNumber);
            this.grpCYGProfileMeas.Controls.Add(this.lblCYGProfileFlanks);
            this.grpCYGProfileMeas.Controls.Add(this.cboCYGProfileFlanks);
            this.grpCYGProfileMeas.Controls.Add(this.txtCYGProfileMeasZCoord);
            this.grpCYGProfileMeas.Controls.Add(this.lblCYGProfileMeasZCoord);
            this.grpCYGProfileMeas.Controls.Add(this.txtCYGProfileMeasEndDiam);
            this.grpCYGProfileMeas.Controls.Add(this.lblCYGProfileMeasEndDiam);
            this.grpCYGProfileMeas.Controls.Add(this.lblCYGProfileMeasTeethNumber);
            this.grpCYGProfileMeas.Controls.Add(this.txtCYGProfileMeasStartDiam);
            this.grpCYGProfileMeas.Controls.Add(this.lblCYGProfileMeasStartDiam);
            this.errorProvider.SetError(this.grpCYGProfileMeas, resources.GetString("grpCYGProfileMeas.Error"));
            this.errorProvider.SetIconAlignment(this.grpCYGProfileMeas, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpCYGProfileMeas.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpCYGProfileMeas, ((int)(resources.GetObject("grpCYGProfileMeas.IconPadding"))));
            this.grpCYGProfileMeas.Name = "grpCYGProfileMeas";
            this.grpCYGProfileMeas.TabStop = false;
            this.toolTip.SetToolTip(this.grpCYGProfileMeas, resources.GetString("grpCYGProfileMeas.ToolTip"));
            // 
            // txtCYGProfileTeethList
            // 
            resources.ApplyResources(this.txtCYGProfileTeethList, "txtCYGProfileTeethList");
            this.errorProvider.SetError(this.txtCYGProfileTeethList, resources.GetString("txtCYGProfileTeethList.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGProfileTeethList, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGProfileTeethList.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGProfileTeethList, ((int)(resources.GetObject("txtCYGProfileTeethList.IconPadding"))));
            this.txtCYGProfileTeethList.InputType = RalraNor.TalroTor.InputTypeEnum.All;
            this.txtCYGProfileTeethList.Name = "txtCYGProfileTeethList";
            this.txtCYGProfileTeethList.ReadOnly = true;
            this.toolTip.SetToolTip(this.txtCYGProfileTeethList, resources.GetString("txtCYGProfileTeethList.ToolTip"));
            this.txtCYGProfileTeethList.TextChanged += new System.EventHandler(this.txtTeethList_TextChanged);
            this.txtCYGProfileTeethList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTeethList_KeyDown);
            this.txtCYGProfileTeethList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValidInput_KeyPress);
            this.txtCYGProfileTeethList.Leave += new System.EventHandler(this.txtTeethList_Leave);
            // 
            // cboCYGProfileTeethNumber
            // 
            resources.ApplyResources(this.cboCYGProfileTeethNumber, "cboCYGProfileTeethNumber");
            this.cboCYGProfileTeethNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.cboCYGProfileTeethNumber, resources.GetString("cboCYGProfileTeethNumber.Error"));
            this.cboCYGProfileTeethNumber.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.cboCYGProfileTeethNumber, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboCYGProfileTeethNumber.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cboCYGProfileTeethNumber, ((int)(resources.GetObject("cboCYGProfileTeethNumber.IconPadding"))));
            this.cboCYGProfileTeethNumber.Items.AddRange(new object[] {
            resources.GetString("cboCYGProfileTeethNumber.Items"),
            resources.GetString("cboCYGProfileTeethNumber.Items1"),
            resources.GetString("cboCYGProfileTeethNumber.Items2"),
            resources.GetString("cboCYGProfileTeethNumber.Items3"),
            resources.GetString("cboCYGProfileTeethNumber.Items4"),
            resources.GetString("cboCYGProfileTeethNumber.Items5")});
            this.cboCYGProfileTeethNumber.Name = "cboCYGProfileTeethNumber";
            this.toolTip.SetToolTip(this.cboCYGProfileTeethNumber, resources.GetString("cboCYGProfileTeethNumber.ToolTip"));
            this.cboCYGProfileTeethNumber.SelectedIndexChanged += new System.EventHandler(this.cboProfTeethNum_SelectedIndexChanged);
            // 
            // lblCYGProfileFlanks
            // 
            resources.ApplyResources(this.lblCYGProfileFlanks, "lblCYGProfileFlanks");
            this.errorProvider.SetError(this.lblCYGProfileFlanks, resources.GetString("lblCYGProfileFlanks.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGProfileFlanks, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGProfileFlanks.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGProfileFlanks, ((int)(resources.GetObject("lblCYGProfileFlanks.IconPadding"))));
            this.lblCYGProfileFlanks.Name = "lblCYGProfileFlanks";
            this.toolTip.SetToolTip(this.lblCYGProfileFlanks, resources.GetString("lblCYGProfileFlanks.ToolTip"));
            // 
            // cboCYGProfileFlanks
            // 
            resources.ApplyResources(this.cboCYGProfileFlanks, "cboCYGProfileFlanks");
            this.cboCYGProfileFlanks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.cboCYGProfileFlanks, resources.GetString("cboCYGProfileFlanks.Error"));
            this.cboCYGProfileFlanks.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.cboCYGProfileFlanks, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboCYGProfileFlanks.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cboCYGProfileFlanks, ((int)(resources.GetObject("cboCYGProfileFlanks.IconPadding"))));
            this.cboCYGProfileFlanks.Items.AddRange(new object[] {
            resources.GetString("cboCYGProfileFlanks.Items"),
            resources.GetString("cboCYGProfileFlanks.Items1"),
            resources.GetString("cboCYGProfileFlanks.Items2")});
            this.cboCYGProfileFlanks.Name = "cboCYGProfileFlanks";
            this.toolTip.SetToolTip(this.cboCYGProfileFlanks, resources.GetString("cboCYGProfileFlanks.ToolTip"));
            // 
            // txtCYGProfileMeasZCoord
            // 
            resources.ApplyResources(this.txtCYGProfileMeasZCoord, "txtCYGProfileMeasZCoord");
            this.errorProvider.SetError(this.txtCYGProfileMeasZCoord, resources.GetString("txtCYGProfileMeasZCoord.Error"));
        }
    }
}
