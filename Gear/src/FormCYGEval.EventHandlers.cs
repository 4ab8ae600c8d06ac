/*
 * Runs a Windows Forms dialog that picks which gear checks to evaluate (pitch, profile/helix,
 * tip/root) and collects plot header text. Each edit or check change sets the private _isDirty
 * flag. OK and Apply both call ApplyData first and stop if it returns false; OK then runs
 * ManualEvaluateGear, while Apply merges the dirty flag into the main window and refreshes it. The
 * form shares state through static members of GearMainWindow, which FormClosed resets so that a
 * later open starts fresh. GearRound and CreatePlotPoint are numeric helpers, and
 * InitializeComponent builds the layout from resources.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using RalraNor.Gear.SpiralBevelGear.Plot;

namespace RalraNor.Gear
{
    public partial class FormCYGEval : Form
    {
        /// <summary>
        /// Multiplying degrees by this gives radians, so 90 gives about 1.5708.
        /// </summary>
        public static double DEG2RAD = Math.PI / 180.0;

        /// <summary>
        /// Multiplying radians by this gives degrees, so Math.PI gives 180.
        /// </summary>
        public static double RAD2DEG = 180.0 / Math.PI;

        /// <summary>
        /// Applies the AGMA or ISO rounding rule picked by typ and Unit. Any other combination
        /// returns inval unchanged.
        /// </summary>
        private void GearRound(ref double outval, double inval, string typ, string Unit)
        {
            // Every branch works on this copy, and only the final line writes outval.
            double c = inval;

            // The string comparisons are exact and case-sensitive, so "mm" or "agma" match no
            // branch and leave the value unchanged.
            if (typ == "AGMA" && Unit == "MM")
            {
                // Rounds up to the next tenth unless within 0.000001 above one. Example: 0.42
                // gives 0.5. Larger values round up once the excess reaches 0.03 of a step.
                // Example: 3.44 gives 3.5 but 3.42 gives 3.4; 42.3 gives 43; 123 gives 130.
                if (c <= 1)
                    c = (int)((c + 0.099999) * 10) / 10.0;
                else if (c <= 10)
                    c = (int)((c + 0.07) * 10) / 10.0;
                else if (c <= 100)
                    c = (int)(c + 0.7);
                else
                    c = (int)((c + 7) / 10.0) * 10;
            }
            else if (typ == "AGMA" && Unit == "IN")
            {
                // Values at or below 0.4 are clamped up to 0.4 rather than rounded.
                if (c <= 0.4)
                    c = 0.4;
                else if (c <= 10)
                    c = (int)((c + 0.07) * 10) / 10.0;
                else if (c <= 100)
                    c = (int)(c + 0.7);
                else
                    c = (int)((c + 7) / 10.0) * 10;
            }
            else if (typ == "ISO")
            {
                // For "FR" the step is 0.5 up to 10. Example: 3.3 doubles to 6.6, rounds to 7 and
                // gives 3.5.
                if (Unit == "FR")
                {
                    // Math.Round rounds ties to even, so 1.25 becomes 1.0, not 1.5. Above 10 the
                    // integer rounding is half-up.
                    if (c > 10.0)
                        c = (int)(c + 0.5);
                    else
                        c = 0.5 * (int)Math.Round((double)(2 * c));
                }
                else
                {
                    // Step size is 1 above 10, 0.5 above 5, and 0.1 at or below 5. Example: 3.14
                    // gives 3.1.
                    if (c > 10.0)
                        c = (int)(c + 0.5);
                    else if (c > 5.0)
                        c = 0.5 * (int)Math.Round((double)(2 * c));
                    else
                        c = 0.1 * (int)Math.Round((double)(10 * c));
                }
            }
            // outval is always assigned, even when no rule matched.
            outval = c;
        }

        private LPoint CreatePlotPoint(double x, double y)
        {
            // Only the coordinates carry data; every other field starts at zero.
            return new LPoint { x = x, y = y, Parameter = 0.0, Distance = 0.0, Classification = 0, PointIndex = 0, DivisionValue = 0 };
        }

        /// <summary>
        /// Stores the current state in a static flag on GearMainWindow, so the value outlives this
        /// form.
        /// </summary>
        private void UpdateWindowSize()
        {
            // A minimized window leaves the shared flag as it was.
            switch (this.WindowState)
            {
                case FormWindowState.Maximized:
                    GearMainWindow.isSubWindowMaximized = true;
                    break;
                case FormWindowState.Normal:
                    GearMainWindow.isSubWindowMaximized = false;
                    break;
            }
        }

        private void ResetMainStatusMessage()
        {
            // The string comes from the "Gear.strings" resources in the executing assembly and is
            // looked up again on each call.
            ResourceManager objResourceManager =
                new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            GearMainWindow.lblMessage.Text = objResourceManager.GetString("Ready");
        }

        private void SetDirtyFlag()
        {
            // Only btnApply_Click copies this flag into GearMainWindow.isDirty.
            _isDirty = true;
        }

        #region Event Handling

        private void FormCYGEval_Load(object sender, EventArgs e)
        {
            // Loading the form does no extra setup beyond InitializeComponent.
            return;
        }

        private void FormCYGEval_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs however the form closes. The main window gets the status text reset and the
            // window state recorded before the reference and open flag are cleared.
            ResetMainStatusMessage();
            UpdateWindowSize();
            // Clearing the reference lets the main window create a new instance next time.
            GearMainWindow.frmCYGEval = null;
            GearMainWindow.isEvalWindowOpened = false;
            GearMainWindow.ResetToolbarCheckedState();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // When ApplyData fails, nothing below runs and no shared state changes.
            if (ApplyData() == false)
                return;

            // Unlike Apply, this path does not touch GearMainWindow.isDirty or refresh the tree.
            UpdateWindowSize();
            ManualEvaluateGear();

            ResetMainStatusMessage();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            if (ApplyData() == false)
                return;

            // This is an OR, so applying never clears dirty state the main window already holds.
            GearMainWindow.isDirty = GearMainWindow.isDirty || _isDirty;
            // The refresh runs only after a successful apply.
            GearMainWindow.UpdateItemsTree();
            GearMainWindow.UpdateCaption();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing raises FormCYGEval_FormClosed, which does the main-window cleanup. Changes
            // that were never applied are not copied anywhere.
            Close();
        }

        private void txtProgramNo_TextChanged(object sender, EventArgs e)
        {
            // Any text change marks the form dirty, even one that restores the original text.
            SetDirtyFlag();
        }

        private void txtSerialNumber_TextChanged(object sender, EventArgs e)
        {
            SetDirtyFlag();
        }

        private void txtInspector_TextChanged(object sender, EventArgs e)
        {
            SetDirtyFlag();
        }

        private void txtMachineID_TextChanged(object sender, EventArgs e)
        {
            SetDirtyFlag();
        }

        /// <summary>
        /// The box is read-only, but setting its text in code still raises this event and marks the
        /// form dirty.
        /// </summary>
        private void txtDateTime_TextChanged(object sender, EventArgs e)
        {
            SetDirtyFlag();
        }

        private void txtDrawingNo_TextChanged(object sender, EventArgs e)
        {
            SetDirtyFlag();
        }

        private void txtPartMachineNo_TextChanged(object sender, EventArgs e)
        {
            SetDirtyFlag();
        }

        private void txtNotation_TextChanged(object sender, EventArgs e)
        {
            SetDirtyFlag();
        }

        private void chkPitch_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkBox = (CheckBox)sender;
            // Tip/root is only allowed together with pitch. Unchecking pitch clears and disables
            // it, and OK stays enabled only while some check is selected.
            if (chkBox.Checked == false)
            {
                // Setting Checked here raises chkTipRoot_CheckedChanged when the box was checked,
                // so that handler also recomputes btnOK and sets the dirty flag.
                chkTipRootCir.Checked = chkBox.Checked;
                chkTipRootCir.Enabled = chkBox.Checked;
            }
            else
            {
                chkTipRootCir.Enabled = chkBox.Checked;
            }
            // Example: all three boxes start checked, so unchecking pitch, which also clears
            // tip/root, leaves OK enabled only through profile/helix.
            btnOK.Enabled = (chkPitch.Checked || chkProfileHelix.Checked || chkTipRootCir.Checked);
            SetDirtyFlag();
        }

        private void chkProfile_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkBox = (CheckBox)sender;
            // Uses the same enable rule as the pitch handler, so OK is disabled once all three
            // boxes are unchecked.
            btnOK.Enabled = (chkPitch.Checked || chkProfileHelix.Checked || chkTipRootCir.Checked);
            SetDirtyFlag();
        }

        private void chkTipRoot_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkBox = (CheckBox)sender;
            btnOK.Enabled = (chkPitch.Checked || chkProfileHelix.Checked || chkTipRootCir.Checked);
            SetDirtyFlag();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, while the base class is always
            // called.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes, positions and texts come from the form's resources through ApplyResources. The
        /// three check boxes start checked, so OK starts enabled, and the date/time box is
        /// read-only. Every edit and check handler above is wired up here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormCYGEval));
            this.splitContainerAnalysisSetting = new System.Windows.Forms.SplitContainer();
            this.picReport = new System.Windows.Forms.PictureBox();
            this.grpAnalysisOptions = new System.Windows.Forms.GroupBox();
            this.chkTipRootCir = new System.Windows.Forms.CheckBox();
            this.chkProfileHelix = new System.Windows.Forms.CheckBox();
            this.chkPitch = new System.Windows.Forms.CheckBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.grpPlotInformation = new System.Windows.Forms.GroupBox();
            this.txtPartMachineNo = new System.Windows.Forms.TextBox();
            this.lblPartMachineNo = new System.Windows.Forms.Label();
            this.txtDrawingNo = new System.Windows.Forms.TextBox();
            this.lblDrawingNo = new System.Windows.Forms.Label();
            this.txtDateTime = new System.Windows.Forms.TextBox();
            this.lblDateTime = new System.Windows.Forms.Label();
            this.txtMachineID = new System.Windows.Forms.TextBox();
            this.lblMachineID = new System.Windows.Forms.Label();
            this.txtInspector = new System.Windows.Forms.TextBox();
            this.lblInspector = new System.Windows.Forms.Label();
            this.txtSerialNumber = new System.Windows.Forms.TextBox();
            this.txtNotation = new System.Windows.Forms.TextBox();
            this.lblNotation = new System.Windows.Forms.Label();
            this.txtProgramNo = new System.Windows.Forms.TextBox();
            this.lblProgNo = new System.Windows.Forms.Label();
            this.lblSerialNumber = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAnalysisSetting)).BeginInit();
            this.splitContainerAnalysisSetting.Panel1.SuspendLayout();
            this.splitContainerAnalysisSetting.Panel2.SuspendLayout();
            this.splitContainerAnalysisSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picReport)).BeginInit();
            this.grpAnalysisOptions.SuspendLayout();
            this.grpPlotInformation.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerAnalysisSetting
            // 
            resources.ApplyResources(this.splitContainerAnalysisSetting, "splitContainerAnalysisSetting");
            this.splitContainerAnalysisSetting.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerAnalysisSetting.Name = "splitContainerAnalysisSetting";
            // 
            // splitContainerAnalysisSetting.Panel1
            // 
            resources.ApplyResources(this.splitContainerAnalysisSetting.Panel1, "splitContainerAnalysisSetting.Panel1");
            this.splitContainerAnalysisSetting.Panel1.Controls.Add(this.picReport);
            this.splitContainerAnalysisSetting.Panel1.Controls.Add(this.grpAnalysisOptions);
            this.splitContainerAnalysisSetting.Panel1.Controls.Add(this.lblTitle);
            this.splitContainerAnalysisSetting.Panel1.Controls.Add(this.grpPlotInformation);
            // 
            // splitContainerAnalysisSetting.Panel2
            // 
            resources.ApplyResources(this.splitContainerAnalysisSetting.Panel2, "splitContainerAnalysisSetting.Panel2");
            this.splitContainerAnalysisSetting.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainerAnalysisSetting.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainerAnalysisSetting.Panel2.Controls.Add(this.label1);
            // 
            // picReport
            // 
            resources.ApplyResources(this.picReport, "picReport");
            this.picReport.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picReport.Name = "picReport";
            this.picReport.TabStop = false;
            // 
            // grpAnalysisOptions
            // 
            resources.ApplyResources(this.grpAnalysisOptions, "grpAnalysisOptions");
            this.grpAnalysisOptions.Controls.Add(this.chkTipRootCir);
            this.grpAnalysisOptions.Controls.Add(this.chkProfileHelix);
            this.grpAnalysisOptions.Controls.Add(this.chkPitch);
            this.grpAnalysisOptions.Name = "grpAnalysisOptions";
            this.grpAnalysisOptions.TabStop = false;
            // 
            // chkTipRootCir
            // 
            resources.ApplyResources(this.chkTipRootCir, "chkTipRootCir");
            this.chkTipRootCir.Checked = true;
            this.chkTipRootCir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTipRootCir.Name = "chkTipRootCir";
            this.chkTipRootCir.CheckedChanged += new System.EventHandler(this.chkTipRoot_CheckedChanged);
            // 
            // chkProfileHelix
            // 
            resources.ApplyResources(this.chkProfileHelix, "chkProfileHelix");
            this.chkProfileHelix.Checked = true;
            this.chkProfileHelix.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkProfileHelix.Name = "chkProfileHelix";
            this.chkProfileHelix.CheckedChanged += new System.EventHandler(this.chkProfile_CheckedChanged);
            // 
            // chkPitch
            // 
            resources.ApplyResources(this.chkPitch, "chkPitch");
            this.chkPitch.Checked = true;
            this.chkPitch.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPitch.Name = "chkPitch";
            this.chkPitch.CheckedChanged += new System.EventHandler(this.chkPitch_CheckedChanged);
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.LightSeaGreen;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTitle.Name = "lblTitle";
            // 
            // grpPlotInformation
            // 
            resources.ApplyResources(this.grpPlotInformation, "grpPlotInformation");
            this.grpPlotInformation.Controls.Add(this.txtPartMachineNo);
            this.grpPlotInformation.Controls.Add(this.lblPartMachineNo);
            this.grpPlotInformation.Controls.Add(this.txtDrawingNo);
            this.grpPlotInformation.Controls.Add(this.lblDrawingNo);
            this.grpPlotInformation.Controls.Add(this.txtDateTime);
            this.grpPlotInformation.Controls.Add(this.lblDateTime);
            this.grpPlotInformation.Controls.Add(this.txtMachineID);
            this.grpPlotInformation.Controls.Add(this.lblMachineID);
            this.grpPlotInformation.Controls.Add(this.txtInspector);
            this.grpPlotInformation.Controls.Add(this.lblInspector);
            this.grpPlotInformation.Controls.Add(this.txtSerialNumber);
            this.grpPlotInformation.Controls.Add(this.txtNotation);
            this.grpPlotInformation.Controls.Add(this.lblNotation);
            this.grpPlotInformation.Controls.Add(this.txtProgramNo);
            this.grpPlotInformation.Controls.Add(this.lblProgNo);
            this.grpPlotInformation.Controls.Add(this.lblSerialNumber);
            this.grpPlotInformation.Name = "grpPlotInformation";
            this.grpPlotInformation.TabStop = false;
            // 
            // txtPartMachineNo
            // 
            resources.ApplyResources(this.txtPartMachineNo, "txtPartMachineNo");
            this.txtPartMachineNo.Name = "txtPartMachineNo";
            this.txtPartMachineNo.TextChanged += new System.EventHandler(this.txtPartMachineNo_TextChanged);
            // 
            // lblPartMachineNo
            // 
            resources.ApplyResources(this.lblPartMachineNo, "lblPartMachineNo");
            this.lblPartMachineNo.Name = "lblPartMachineNo";
            // 
            // txtDrawingNo
            // 
            resources.ApplyResources(this.txtDrawingNo, "txtDrawingNo");
            this.txtDrawingNo.Name = "txtDrawingNo";
            this.txtDrawingNo.TextChanged += new System.EventHandler(this.txtDrawingNo_TextChanged);
            // 
            // lblDrawingNo
            // 
            resources.ApplyResources(this.lblDrawingNo, "lblDrawingNo");
            this.lblDrawingNo.Name = "lblDrawingNo";
            // 
            // txtDateTime
            // 
            resources.ApplyResources(this.txtDateTime, "txtDateTime");
            this.txtDateTime.Name = "txtDateTime";
            this.txtDateTime.ReadOnly = true;
            this.txtDateTime.TextChanged += new System.EventHandler(this.txtDateTime_TextChanged);
            // 
            // lblDateTime
            // 
            resources.ApplyResources(this.lblDateTime, "lblDateTime");
            this.lblDateTime.Name = "lblDateTime";
            // 
            // txtMachineID
            // 
            resources.ApplyResources(this.txtMachineID, "txtMachineID");
            this.txtMachineID.Name = "txtMachineID";
            this.txtMachineID.TextChanged += new System.EventHandler(this.txtMachineID_TextChanged);
            // 
            // lblMachineID
            // 
            resources.ApplyResources(this.lblMachineID, "lblMachineID");
            this.lblMachineID.Name = "lblMachineID";
            // 
            // txtInspector
            // 
            resources.ApplyResources(this.txtInspector, "txtInspector");
            this.txtInspector.Name = "txtInspector";
            this.txtInspector.TextChanged += new System.EventHandler(this.txtInspector_TextChanged);
            // 
            // lblInspector
            // 
            resources.ApplyResources(this.lblInspector, "lblInspector");
            this.lblInspector.Name = "lblInspector";
            // 
            // txtSerialNumber
            // 
            resources.ApplyResources(this.txtSerialNumber, "txtSerialNumber");
            this.txtSerialNumber.Name = "txtSerialNumber";
            this.txtSerialNumber.TextChanged += new System.EventHandler(this.txtSerialNumber_TextChanged);
            // 
            // txtNotation
            // 
            resources.ApplyResources(this.txtNotation, "txtNotation");
            this.txtNotation.Name = "txtNotation";
            this.txtNotation.TextChanged += new System.EventHandler(this.txtNotation_TextChanged);
            // 
            // lblNotation
            // 
            resources.ApplyResources(this.lblNotation, "lblNotation");
            this.lblNotation.Name = "lblNotation";
            // 
            // txtProgramNo
            // 
            resources.ApplyResources(this.txtProgramNo, "txtProgramNo");
            this.txtProgramNo.Name = "txtProgramNo";
            this.txtProgramNo.TextChanged += new System.EventHandler(this.txtProgramNo_TextChanged);
            // 
            // lblProgNo
            // 
            resources.ApplyResources(this.lblProgNo, "lblProgNo");
            this.lblProgNo.Name = "lblProgNo";
            // 
            // lblSerialNumber
            // 
            resources.ApplyResources(this.lblSerialNumber, "lblSerialNumber");
            this.lblSerialNumber.Name = "lblSerialNumber";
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
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Name = "label1";
            // 
            // FormCYGEval
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainerAnalysisSetting);
            this.MinimizeBox = false;
            this.Name = "FormCYGEval";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormCYGEval_FormClosed);
            this.Load += new System.EventHandler(this.FormCYGEval_Load);
            this.splitContainerAnalysisSetting.Panel1.ResumeLayout(false);
            this.splitContainerAnalysisSetting.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAnalysisSetting)).EndInit();
            this.splitContainerAnalysisSetting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picReport)).EndInit();
            this.grpAnalysisOptions.ResumeLayout(false);
            this.grpAnalysisOptions.PerformLayout();
            this.grpPlotInformation.ResumeLayout(false);
            this.grpPlotInformation.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
