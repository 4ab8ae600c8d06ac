/*
 * Event handlers for the alignment form. Browse buttons fill path text boxes from file dialogs.
 * Text and Leave handlers mark each box yellow with Tag false when empty or rejected, and white
 * with Tag true otherwise, then call ValidateAll. Check boxes and the gear type combo show or hide
 * groups of controls, and most handlers also enable btnApply and set isDirty.
 * GenerateItemCheckedChanged hands off to ImportInitialAlignmentItemCheckedChanged to settle the
 * groups that depend on the import box. Two PCDLRN callbacks copy the latest alignment and active
 * tip, and clear an error flag, into fields on the parent FormMain.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using RalraNor.TalroTor;
using PCDLRN;

namespace RalraNor.Gear
{
    public partial class FormCYGAlign : System.Windows.Forms.Form
    {
        /// <summary>
        /// Uses a save dialog, so a name that does not exist yet can be chosen. The starting folder
        /// comes from GetInitDirectory on the current box text, so browsing opens near the path
        /// already entered.
        /// </summary>
        private void btnAlignBrowse_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            FormMain frmMain = (FormMain)MdiParent;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.InitialDirectory = frmMain.DefAlignPath;
            dlg.RestoreDirectory = true;
            dlg.Filter = "Alignment File(*.aln)|*.aln";
            dlg.InitialDirectory = GetInitDirectory(txtAlignmentFile.Text);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.txtAlignmentFile.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// Turning OverwritePrompt off lets an existing part program be picked without an overwrite
        /// warning. The save dialog still accepts a new name.
        /// </summary>
        private void btnPartProgBrowse_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            FormMain frmMain = (FormMain)MdiParent;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title = "Specify a part program";
            dlg.OverwritePrompt = false;
            dlg.RestoreDirectory = true;
            dlg.Filter = "Part Program(*.prg)|*.prg";
            dlg.InitialDirectory = GetInitDirectory(txtPartProgramName.Text);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.txtPartProgramName.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// Uses an open dialog rather than a save dialog, because the initial alignment is imported
        /// and must already exist.
        /// </summary>
        private void btnBrowseInitAlnFile_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            FormMain frmMain = (FormMain)MdiParent;

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.RestoreDirectory = true;
            dlg.Filter = "Alignment File(*.aln)|*.aln";
            dlg.InitialDirectory = GetInitDirectory(txtFirstAlignFileName.Text);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.txtFirstAlignFileName.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// Only marks the form as changed. Unlike txtControl_TextChanged, it does not recolour the
        /// box or call ValidateAll.
        /// </summary>
        private void txtAAngleZPoint_TextChanged(Object eventSender, System.EventArgs eventArgs)
        {
            isDirty = true;
        }

        private void txtAAngleCyl_TextChanged(Object eventSender, System.EventArgs eventArgs)
        {
            isDirty = true;
        }

        /// <summary>
        /// Shared TextChanged handler for required text boxes, which is why it casts the sender
        /// rather than naming a control. Tag holds a bool validity flag. ValidateAll is called
        /// after Tag is updated so that it sees the new value.
        /// </summary>
        private void txtControl_TextChanged(Object eventSender, System.EventArgs eventArgs)
        {
            FormMain frmMain = (FormMain)MdiParent;
            TextBox tb;

            tb = (TextBox)eventSender;
            // Assigning Text raises TextChanged again when trimming changed it. The nested call
            // sees already-trimmed text, so it stops after one level. The box never keeps leading
            // whitespace.
            tb.Text = tb.Text.TrimStart();

            if (tb.Text.Length == 0 || ((System.Windows.Forms.Control)tb).Text == "")
            {
                tb.BackColor = System.Drawing.Color.Yellow;
                tb.Tag = false;
                ValidateAll();
            }
            else
            {
                // Any non-empty text counts as valid here. Whether the text makes sense is left to
                // the Leave handlers and ValidateAll.
                tb.BackColor = System.Drawing.Color.White;
                tb.Tag = true;
                ValidateAll();
                // btnApply is only enabled on the non-empty branch. On the empty branch its state
                // is left to ValidateAll.
                this.btnApply.Enabled = true;
            }
            isDirty = true;
        }

        /// <summary>
        /// The part program group is always shown while chkGenerate is checked. Otherwise it
        /// follows chkMeasure rather than the sender, so the same rule can be applied from other
        /// handlers.
        /// </summary>
        private void chkMeasureNow_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            if (chkGenerate.Checked == false)
                grpPartProgram.Visible = this.chkMeasure.Checked;
            else
                grpPartProgram.Visible = true;

            this.btnApply.Enabled = true;
            isDirty = true;

            ValidateAll();
        }

        /// <summary>
        /// Public, so the visibility rules can be reapplied from outside the form as well as from
        /// the check box handler.
        /// </summary>
        public void GenerateItemCheckedChanged()
        {
            if (chkGenerate.Checked == true)
            {
                grpAlignType.Visible = true;
                grpAlignment.Visible = true;
                grpProbe.Visible = true;
                grpExecutionControl.Visible = true;
                grpClockingPnts.Visible = true;
                grpPartProgram.Visible = true;

                // The groups are shown first and the import handler runs afterwards. It may hide
                // grpAlignType, grpFeatDefDCC or grpShaft again, so changing this order would
                // leave groups visible that the import choice should hide.
                chkImportInitialAlign.Visible = true;
                ImportInitialAlignmentItemCheckedChanged();
            }
            else
            {
                grpAlignType.Visible = false;
                grpAlignment.Visible = false;
                grpProbe.Visible = false;
                grpExecutionControl.Visible = false;
                grpClockingPnts.Visible = false;
                // With generation off, the part program group stays only for measuring, which
                // matches the rule in chkMeasureNow_CheckedChanged.
                grpPartProgram.Visible = chkMeasure.Checked;

                chkImportInitialAlign.Visible = false;
                // These groups are hidden directly here, because the import handler is not called
                // on this branch.
                grpFeatDefDCC.Visible = false;
                grpShaft.Visible = false;

                grpInitialAlignment.Visible = false;
            }
            this.btnApply.Enabled = true;

            ValidateAll();
        }

        private void chkGenerate_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            GenerateItemCheckedChanged();
        }

        private void chkProbeHasWrist_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            this.btnApply.Enabled = true;
        }

        /// <summary>
        /// Shows the A angle and rotary clocking point inputs only while multiple tips are in use.
        /// </summary>
        private void chkUseMultipleTips_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            CheckBox chkBox = (CheckBox)eventSender;

            lblAAngle.Visible = chkBox.Checked;
            txtAAngle.Visible = chkBox.Checked;

            lblRotClockingPnt.Visible = chkBox.Checked;
            cboRotClockingPnt.Visible = chkBox.Checked;

            this.btnApply.Enabled = true;
            isDirty = true;
        }

        /// <summary>
        /// The fly radius input and its labels only matter in fly mode, so they are shown only
        /// then.
        /// </summary>
        private void chkFlyMode_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            CheckBox chkBox = (CheckBox)eventSender;

            txtFlyRad.Visible = chkBox.Checked;
            lblFlyRadUnit.Visible = chkBox.Checked;
            lblFlyRad.Visible = chkBox.Checked;

            this.btnApply.Enabled = true;
            isDirty = true;
        }

        private void chkUseMultipleTipsZPoint_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            CheckBox chkBox = (CheckBox)eventSender;
            lblAAngleZPoint.Visible = chkBox.Checked;
            txtAAngleZPoint.Visible = chkBox.Checked;

            this.btnApply.Enabled = true;
            isDirty = true;
        }

        /// <summary>
        /// Both the box and gear type index 2 are required. With index 3 selected, or the box
        /// unchecked, the inputs are hidden.
        /// </summary>
        private void chkUseMultipleTipsOuterCyl_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            CheckBox chkBox = (CheckBox)eventSender;
            lblAAngleCyl.Visible = (chkBox.Checked && cboGearType.SelectedIndex == 2);
            txtAAngleCyl.Visible = (chkBox.Checked && cboGearType.SelectedIndex == 2);
            this.btnApply.Enabled = true;
            isDirty = true;
        }

        /// <summary>
        /// Checking the import box hides the feature and shaft groups and the alignment type group,
        /// and shows the initial alignment group. Unchecking it restores the groups for the
        /// selected gear type. An index outside 0 to 3 leaves grpFeatDefDCC and grpShaft as they
        /// were.
        /// </summary>
        private void ImportInitialAlignmentItemCheckedChanged()
        {
            if (chkImportInitialAlign.Checked == true)
            {
                grpFeatDefDCC.Visible = false;
                grpShaft.Visible = false;
                grpAlignType.Visible = false;
                grpInitialAlignment.Visible = true;
            }
            else
            {
                // Index 3 is handled like 2, as cboGearType_SelectedIndexChanged does.
                switch (cboGearType.SelectedIndex)
                {
                    case 0:
                        //sprocket
                        grpFeatDefDCC.Visible = true;
                        grpShaft.Visible = false;
                        break;
                    case 1:
                        //ring
                        grpFeatDefDCC.Visible = true;
                        grpShaft.Visible = false;
                        break;
                    case 2:
                    case 3:
                        //cylinder
                        grpFeatDefDCC.Visible = false;
                        grpShaft.Visible = true;
                        break;
                }
                grpAlignType.Visible = true;
                grpInitialAlignment.Visible = false;
            }
        }

        private void chkImportInitialAlign_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            ImportInitialAlignmentItemCheckedChanged();
        }

        private void chkDiffPrehitDist_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            CheckBox chkBox = (CheckBox)eventSender;
            txtClockingPntsPrehitDist.Visible = chkBox.Checked;
            txtClockingPntsRetractDist.Visible = chkBox.Checked;
            lblClockingPntsPrehitDist.Visible = chkBox.Checked;
            lblClockingPntsRetractDist.Visible = chkBox.Checked;
            lblClockingPntsPrehitUnit.Visible = chkBox.Checked;
            lblClockingPntsRetractUnit.Visible = chkBox.Checked;
            this.btnApply.Enabled = true;
            isDirty = true;
        }

        /// <summary>
        /// While an initial alignment is imported, this handler only enables btnApply. The group
        /// changes wait until the import box is unchecked, and then
        /// ImportInitialAlignmentItemCheckedChanged applies them.
        /// </summary>
        private void cboGearType_SelectedIndexChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            ComboBox cboBox = (ComboBox)eventSender;
            this.btnApply.Enabled = true;


            if (!chkImportInitialAlign.Checked)
            {
                switch (cboBox.SelectedIndex)
                {
                    case 0:
                        //sprocket
                        grpFeatDefDCC.Visible = true;
                        grpShaft.Visible = false;
                        // For a sprocket the circle type is fixed at index 1 and locked. For a
                        // ring it is reset to index 0 and left editable.
                        cboCircleType.SelectedIndex = 1; //outer type 
                        cboCircleType.Enabled = false;
                        break;
                    case 1:
                        //ring
                        grpFeatDefDCC.Visible = true;
                        grpShaft.Visible = false;
                        cboCircleType.SelectedIndex = 0; //hole type
                        cboCircleType.Enabled = true;
                        break;
                    case 2:
                    case 3:
                        // Indexes 2 and 3 leave cboCircleType untouched, so it keeps whatever
                        // value and enabled state the last sprocket or ring choice set.
                        grpFeatDefDCC.Visible = false;
                        grpShaft.Visible = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Normalises a typed alignment file name on leaving the box. Text without a backslash is
        /// treated as a bare name: its extension is replaced with .aln and it is placed in the
        /// default gear folder. Text containing a backslash is kept as typed, apart from the trim.
        /// </summary>
        private void txtAlignmentFile_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            FormMain frmMain = (FormMain)MdiParent;
            ResourceManager resourceManager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());


            TextBox textBox = (TextBox)eventSender;
            String tempFileName = null;
            String fullName = null;
            FileInfo fi = null;

            textBox.Text = textBox.Text.Trim();
            if (textBox.Text.Length != 0)
            {
                try
                {
                    if (textBox.Text.Contains("\\") == false)
                    {   //it has no path, assume it wants to be at the gear dircectory
                        fi = new FileInfo(textBox.Text);
                        // Example: "gear1.txt" gives the extension ".txt", whose length is 4.
                        // Remove(5, 4) on the 9-character name leaves "gear1", and the box becomes
                        // DefaultGearPath + "\gear1.aln". A bare "part" has an empty extension, so
                        // it becomes "part.aln". ToUpper does not change the length used by
                        // Remove.
                        fullName = fi.Extension;
                        fullName = fullName.ToUpper();
                        if (fullName.Length != 0)
                            tempFileName = fi.Name.Remove(fi.Name.Length - fullName.Length, fullName.Length);
                        else
                            tempFileName = fi.Name;

                        //tack on the correct extension
                        tempFileName = tempFileName + ".aln";
                        //now set the textbox for full path to the gear directory
                        textBox.Text = frmMain.DefaultGearPath + "\\" + tempFileName;
                    }
                }
                catch (Exception ex)
                {
                    // If FileInfo rejects the text, the box is flagged invalid and the message is
                    // shown. The text is left as trimmed.
                    textBox.BackColor = System.Drawing.Color.Yellow;
                    textBox.Tag = false;
                    MessageBox.Show(ex.Message, resourceManager.GetString("Error"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // A box that is empty after trimming is flagged invalid without a message.
                textBox.BackColor = System.Drawing.Color.Yellow;
                textBox.Tag = false;
            }

            // Runs on every path, including after an error, so the form's overall state always
            // reflects the new Tag.
            ValidateAll();
        }

        /// <summary>
        /// Same steps as txtAlignmentFile_Leave, but a bare name is given the .prg extension.
        /// </summary>
        private void txtPartProgramName_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            FormMain frmMain = (FormMain)MdiParent;
            ResourceManager resourceManager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            TextBox textBox = (TextBox)eventSender;
            String tempFileName = null;
            String fullName = null;
            FileInfo fi = null;

            textBox.Text = textBox.Text.Trim();
            if (textBox.Text.Length != 0)
            {
                try
                {
                    if (textBox.Text.Contains("\\") == false)
                    {   //it has no path, assume it wants to be at the gear dircectory
                        fi = new FileInfo(textBox.Text);
                        fullName = fi.Extension;
                        fullName = fullName.ToUpper();
                        if (fullName.Length != 0)
                            tempFileName = fi.Name.Remove(fi.Name.Length - fullName.Length, fullName.Length);
                        else
                            tempFileName = fi.Name;

                        //tack on the correct extension
                        tempFileName = tempFileName + ".prg";
                        //now set the textbox for full path to the gear directory
                        textBox.Text = frmMain.DefaultGearPath + "\\" + tempFileName;
                    }
                }
                catch (Exception ex)
                {
                    textBox.BackColor = System.Drawing.Color.Yellow;
                    textBox.Tag = false;
                    MessageBox.Show(ex.Message, resourceManager.GetString("Error"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                textBox.BackColor = System.Drawing.Color.Yellow;
                textBox.Tag = false;
            }

            ValidateAll();
        }

        /// <summary>
        /// Same steps as txtAlignmentFile_Leave, but a bare name is given the .prb extension.
        /// </summary>
        private void txtProbeFile_Leave(System.Object eventSender, System.EventArgs eventArgs)
        {
            FormMain frmMain = (FormMain)MdiParent;
            ResourceManager resourceManager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            TextBox textBox = (TextBox)eventSender;
            String tempFileName = null;
            String fullName = null;
            FileInfo fi = null;

            textBox.Text = textBox.Text.Trim();
            if (textBox.Text.Length != 0)
            {
                try
                {
                    if (textBox.Text.Contains("\\") == false)
                    {   //it has no path, assume it wants to be at the gear dircectory
                        fi = new FileInfo(textBox.Text);
                        fullName = fi.Extension;
                        fullName = fullName.ToUpper();
                        if (fullName.Length != 0)
                            tempFileName = fi.Name.Remove(fi.Name.Length - fullName.Length, fullName.Length);
                        else
                            tempFileName = fi.Name;

                        //tack on the correct extension
                        tempFileName = tempFileName + ".prb";
                        //now set the textbox for full path to the gear directory
                        textBox.Text = frmMain.DefaultGearPath + "\\" + tempFileName;
                    }
                }
                catch (Exception ex)
                {
                    textBox.BackColor = System.Drawing.Color.Yellow;
                    textBox.Tag = false;
                    MessageBox.Show(ex.Message, resourceManager.GetString("Error"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                textBox.BackColor = System.Drawing.Color.Yellow;
                textBox.Tag = false;
            }

            ValidateAll();
        }

        /// <summary>
        /// Called for each executed command. The alignment and active tip checks are independent,
        /// so a command that is both updates both sets of FormMain fields. The stored matrix and
        /// coordinate name are replaced by each later alignment.
        /// </summary>
        private void GearHXPartProgram_OnObjectExecuted(PCDLRN.Command Command)
        {
            FormMain frmMain = (FormMain)MdiParent;

            if (((PCDLRN.ICommand)Command).IsAlignment)
            {
                PCDLRN.IAlignCommand alignCmnd;
                alignCmnd = ((PCDLRN.ICommand)Command).AlignmentCommand;
                // Stores the alignment's machine-to-part matrix together with its ID, so the pair
                // on FormMain always comes from the same command.
                frmMain.currentMatrix = alignCmnd.MachineToPartMatrix;
                frmMain.currentCoordName = alignCmnd.ID;
            }
            if (((PCDLRN.ICommand)Command).IsActiveTip)
            {
                PCDLRN.IActiveTip activeTip;
                activeTip = ((PCDLRN.ICommand)Command).ActiveTipCommand;
                frmMain.currentActiveTipName = activeTip.TipID;
            }
        }

        /// <summary>
        /// Only code 4030 has an effect: it clears frmMain.errorStatus. Outside operator mode it
        /// does so only while frmReadXYZ exists. In operator mode it does so regardless. Every
        /// other code is ignored.
        /// </summary>
        private void pcdMachine_Command(int Code)
        {
            FormMain frmMain = (FormMain)MdiParent;

            if (frmMain.OperModeOn == false)
            {
                if (Code == 4030 && frmMain.frmReadXYZ != null)
                {
                    frmMain.errorStatus = false;
                }
            }
            else
            {
                if (Code == 4030)
                {
                    frmMain.errorStatus = false;
                }
            }

        }
        /// <summary>
        /// Releases the designer components container only on an explicit dispose, not from a
        /// finaliser. Then the base Form cleans up its own handle and controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
