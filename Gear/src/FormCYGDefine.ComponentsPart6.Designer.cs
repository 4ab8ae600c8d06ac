using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows;

using RalraNor;

namespace RalraNor.Gear
{
    public partial class FormCYGDefine : System.Windows.Forms.Form
    {
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCYGDefine));

            this.txtPartNumber.InputType = TalroTor.InputTypeEnum.All;
            this.txtPartNumber.Name = "txtPartNumber";
            this.toolTip.SetToolTip(this.txtPartNumber, resources.GetString("txtPartNumber.ToolTip"));
            this.txtPartNumber.TextChanged += new System.EventHandler(this.txtPartNumber_TextChanged);
            // 
            // lblProgNo
            // 
            resources.ApplyResources(this.lblProgNo, "lblProgNo");
            this.errorProvider.SetError(this.lblProgNo, resources.GetString("lblProgNo.Error"));
            this.errorProvider.SetIconAlignment(this.lblProgNo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblProgNo.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblProgNo, ((int)(resources.GetObject("lblProgNo.IconPadding"))));
            this.lblProgNo.Name = "lblProgNo";
            this.toolTip.SetToolTip(this.lblProgNo, resources.GetString("lblProgNo.ToolTip"));
            // 
            // lblSerialNumber
            // 
            resources.ApplyResources(this.lblSerialNumber, "lblSerialNumber");
            this.errorProvider.SetError(this.lblSerialNumber, resources.GetString("lblSerialNumber.Error"));
            this.errorProvider.SetIconAlignment(this.lblSerialNumber, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblSerialNumber.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblSerialNumber, ((int)(resources.GetObject("lblSerialNumber.IconPadding"))));
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.toolTip.SetToolTip(this.lblSerialNumber, resources.GetString("lblSerialNumber.ToolTip"));
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.LightSeaGreen;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.errorProvider.SetError(this.lblTitle, resources.GetString("lblTitle.Error"));
            this.errorProvider.SetIconAlignment(this.lblTitle, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblTitle.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblTitle, ((int)(resources.GetObject("lblTitle.IconPadding"))));
            this.lblTitle.Name = "lblTitle";
            this.toolTip.SetToolTip(this.lblTitle, resources.GetString("lblTitle.ToolTip"));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.btnExport, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.btnImport, 0, 1);
            this.errorProvider.SetError(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.Error"));
            this.errorProvider.SetIconAlignment(this.tableLayoutPanel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tableLayoutPanel2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tableLayoutPanel2, ((int)(resources.GetObject("tableLayoutPanel2.IconPadding"))));
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.toolTip.SetToolTip(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.ToolTip"));
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.errorProvider.SetError(this.btnExport, resources.GetString("btnExport.Error"));
            this.errorProvider.SetIconAlignment(this.btnExport, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnExport.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnExport, ((int)(resources.GetObject("btnExport.IconPadding"))));
            this.btnExport.Name = "btnExport";
            this.toolTip.SetToolTip(this.btnExport, resources.GetString("btnExport.ToolTip"));
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.errorProvider.SetError(this.btnImport, resources.GetString("btnImport.Error"));
            this.errorProvider.SetIconAlignment(this.btnImport, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnImport.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnImport, ((int)(resources.GetObject("btnImport.IconPadding"))));
            this.btnImport.Name = "btnImport";
            this.toolTip.SetToolTip(this.btnImport, resources.GetString("btnImport.ToolTip"));
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImportGearDefFile_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnApply, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 0, 2);
            this.errorProvider.SetError(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.Error"));
            this.errorProvider.SetIconAlignment(this.tableLayoutPanel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tableLayoutPanel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tableLayoutPanel1, ((int)(resources.GetObject("tableLayoutPanel1.IconPadding"))));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.toolTip.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.errorProvider.SetError(this.btnOK, resources.GetString("btnOK.Error"));
            this.errorProvider.SetIconAlignment(this.btnOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnOK.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnOK, ((int)(resources.GetObject("btnOK.IconPadding"))));
            this.btnOK.Name = "btnOK";
            this.toolTip.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.errorProvider.SetError(this.btnApply, resources.GetString("btnApply.Error"));
            this.errorProvider.SetIconAlignment(this.btnApply, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnApply.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnApply, ((int)(resources.GetObject("btnApply.IconPadding"))));
            this.btnApply.Name = "btnApply";
            this.toolTip.SetToolTip(this.btnApply, resources.GetString("btnApply.ToolTip"));
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.errorProvider.SetError(this.btnCancel, resources.GetString("btnCancel.Error"));
            this.errorProvider.SetIconAlignment(this.btnCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnCancel.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnCancel, ((int)(resources.GetObject("btnCancel.IconPadding"))));
            this.btnCancel.Name = "btnCancel";
            this.toolTip.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
            this.btnCancel.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.errorProvider.SetError(this.label5, resources.GetString("label5.Error"));
            this.errorProvider.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding"))));
            this.label5.Name = "label5";
            this.toolTip.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "TB_EVAL.bmp");
            this.imageList1.Images.SetKeyName(1, "TB_DEFINE.bmp");
            this.imageList1.Images.SetKeyName(2, "TB_MEASURE.bmp");
            this.imageList1.Images.SetKeyName(3, "TB_ALIGN.bmp");
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = 50;
            this.toolTip.AutoPopDelay = 5000;
            this.toolTip.InitialDelay = 50;
            this.toolTip.ReshowDelay = 10;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // FormCYGDefine
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.splitContainer1);
            this.MinimizeBox = false;
            this.Name = "FormCYGDefine";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormCYGParamsDef_FormClosed);
            this.Load += new System.EventHandler(this.FormCYGParamsDef_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tabCtrlParams.ResumeLayout(false);
            this.tabPageParams.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCYGParams)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCYGParamsIn)).EndInit();
            this.grpQualStandard.ResumeLayout(false);
            this.grpQualStandard.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picJIS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picISO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAGMA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDIN)).EndInit();
            this.grpCompleteGear.ResumeLayout(false);
            this.grpCompleteGear.PerformLayout();
            this.grpHelixAng.ResumeLayout(false);
            this.grpHelixAng.PerformLayout();
            this.grpBasicParams.ResumeLayout(false);
            this.grpBasicParams.PerformLayout();
            this.grpSegSetting.ResumeLayout(false);
            this.grpSegSetting.PerformLayout();
            this.grpOrientation.ResumeLayout(false);
            this.grpOrientation.PerformLayout();
            this.grpUnit.ResumeLayout(false);
            this.grpUnit.PerformLayout();
            this.grpHelixDirection.ResumeLayout(false);
            this.grpHelixDirection.PerformLayout();
            this.tabPagePitch.ResumeLayout(false);
            this.tabPagePitch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCYGPitch)).EndInit();
            this.grpPitchReportSetting.ResumeLayout(false);
            this.grpPitchReportSetting.PerformLayout();
            this.grpCYGPitchEval.ResumeLayout(false);
            this.grpCYGPitchEval.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCYGPitchEvalKValue)).EndInit();
            this.grpSpanOverTeeth.ResumeLayout(false);
            this.grpSpanOverTeeth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCYGPitchEvalNumberSpanOverTeeth)).EndInit();
            this.grpThicknessSpaceWidth.ResumeLayout(false);
            this.grpThicknessSpaceWidth.PerformLayout();
            this.grpDimOverBalls.ResumeLayout(false);
            this.grpDimOverBalls.PerformLayout();
            this.grpCYGPitchMeas.ResumeLayout(false);
            this.grpCYGPitchMeas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCYGPitchInner)).EndInit();
            this.tabPageProfile.ResumeLayout(false);
            this.tabPageProfile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCYGProfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCYGProfileInner)).EndInit();
            this.grpProfReportSettingg.ResumeLayout(false);
            this.grpProfReportSettingg.PerformLayout();
            this.grpCYGProfileEval.ResumeLayout(false);
            this.grpCYGProfileEval.PerformLayout();
            this.grpCYGProfileMeas.ResumeLayout(false);
            this.grpCYGProfileMeas.PerformLayout();
            this.tabPageHelix.ResumeLayout(false);
            this.tabPageHelix.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCYGLead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCYGLeadInner)).EndInit();
            this.grpHelixReportSetting.ResumeLayout(false);
            this.grpHelixReportSetting.PerformLayout();
            this.grpCYGHelixEval.ResumeLayout(false);
            this.grpCYGHelixEval.PerformLayout();
            this.grpCYGHelixMeas.ResumeLayout(false);
            this.grpCYGHelixMeas.PerformLayout();
            this.tabPageTipRoot.ResumeLayout(false);
            this.tabPageTipRoot.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCYGTipRootCircleInner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCYGTipRootCircle)).EndInit();
            this.grpCYGRootCircleMeasParams.ResumeLayout(false);
            this.grpCYGRootCircleMeasParams.PerformLayout();
            this.grpCYGTipCircleMeasParams.ResumeLayout(false);
            this.grpCYGTipCircleMeasParams.PerformLayout();
            this.tabPageAnalysisSetup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCYGReport)).EndInit();
            this.grpPlotInformation.ResumeLayout(false);
            this.grpPlotInformation.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
