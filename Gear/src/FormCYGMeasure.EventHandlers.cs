/*
 * Event handlers for a WinForms gear-measurement setup form that is hosted as an MDI child of
 * FormMain. The Leave handlers turn a bare file name into a full path under
 * FormMain.DefaultGearPath with a fixed extension, and the DragEnter handlers take a dropped file
 * whose extension matches. The check boxes show or hide dependent controls, and most handlers end
 * by enabling btnApply and setting isDirty, with several also re-running ValidateAll. The export
 * and import buttons route pitch, profile and helix hit files through a FormPathSetup dialog. Two
 * PC-DMIS callbacks copy alignment, tip and error state onto the parent FormMain, which every
 * handler reaching it expects MdiParent to be.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using RalraNor.TalroTor;
using PCDLRN;

namespace RalraNor.Gear
{
    public partial class  FormCYGMeasure : System.Windows.Forms.Form
    {
        /// <summary>
        /// Degree/radian factors: DEG2RAD is pi/180 and RAD2DEG is 180/pi, so 90 * DEG2RAD gives
        /// about 1.5708 and back again.
        /// </summary>
        public static double  DEG2RAD = 0.017453292519943295;
        public static double  RAD2DEG = 57.29577951308232;

        /// <summary>
        /// The only machine error code that pcdMachine_Command acts on; any other code leaves
        /// FormMain's state as it was.
        /// </summary>
        private const int VelocityExceededErrorCode = 4030;

        #region EVENT HANDLERS
        /// <summary>
        /// The text is trimmed first. If it is non-empty and has no backslash, it is taken as a
        /// bare name: its extension is replaced with .prg and it is placed under DefaultGearPath.
        /// For example, "gear1.txt" becomes DefaultGearPath\gear1.prg, and "gear1" ends up the same
        /// way. Text containing a backslash is kept as typed. This handler only ever sets the
        /// yellow flag and never clears it. ValidateAll runs after every branch.
        /// </summary>
        private void txtCYGProgramFile_Leave(object sender, System.EventArgs e)
        {
            FormMain form = (FormMain)this.MdiParent;
            ResourceManager strRes = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            TextBox box = (TextBox)sender;
            string st = null;
            string Extension = null;

            box.Text = box.Text.Trim();
            if (box.Text.Length > 0)
            {
                FileInfo fileInfo = null;
                try
                {
                    // Any backslash, even in a relative path, counts as a path the user chose, so
                    // the name is neither rebuilt nor moved under DefaultGearPath.
                    if (box.Text.Contains("\\") == false)
                    {
                        // Only Name and Extension are read, so the directory FileInfo resolves a
                        // bare name against has no effect. If FileInfo rejects the text, for
                        // example because it has invalid path characters, the catch below marks
                        // the box instead.
                        fileInfo = new FileInfo(box.Text);
                        Extension = fileInfo.Extension;
                        // Uppercasing changes nothing that is used later, because only the
                        // extension's length takes part in the Remove below.
                        Extension = Extension.ToUpper();
                        if (Extension.Length > 0)
                        {
                            // Extension includes the dot, so this removes the final extension
                            // only. For "a.b.txt", Name has length 7 and ".TXT" has length 4, so
                            // Remove(3, 4) leaves "a.b", which becomes "a.b.prg".
                            st = fileInfo.Name.Remove(fileInfo.Name.Length - Extension.Length, Extension.Length);
                        }
                        else
                        {
                            st = fileInfo.Name;
                        }
                        // The new extension is always lowercase, whatever case the user typed.
                        st = st + ".prg";
                        box.Text = form.DefaultGearPath + "\\" + st;
                    }
                }
                catch (System.Exception ex)
                {
                    // On failure the text is left as trimmed, and the box is flagged yellow with
                    // Tag false before the message is shown.
                    box.BackColor = Color.Yellow;
                    box.Tag = false;
                    MessageBox.Show(ex.Message, strRes.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // An empty or all-blank entry gets the same yellow/Tag false flag, but no message
                // is shown.
                box.BackColor = Color.Yellow;
                box.Tag = false;
            }
            // ValidateAll is called in every branch, including after an exception, so the form's
            // overall validity follows the latest edit.
            this.ValidateAll();
        }

        /// <summary>
        /// Same normalization as txtCYGProgramFile_Leave, but a bare name gets .prb. For example,
        /// "probeA" becomes DefaultGearPath\probeA.prb.
        /// </summary>
        private void txtCYGPrbFile_Leave(object sender, System.EventArgs e)
        {
            FormMain form = (FormMain)this.MdiParent;
            ResourceManager strRes = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            TextBox box = (TextBox)sender;
            string st = null;
            string Extension = null;

            box.Text = box.Text.Trim();
            if (box.Text.Length > 0)
            {
                FileInfo fileInfo = null;
                try
                {
                    if (box.Text.Contains("\\") == false)
                    {
                        fileInfo = new FileInfo(box.Text);
                        Extension = fileInfo.Extension;
                        Extension = Extension.ToUpper();
                        if (Extension.Length > 0)
                        {
                            st = fileInfo.Name.Remove(fileInfo.Name.Length - Extension.Length, Extension.Length);
                        }
                        else
                        {
                            st = fileInfo.Name;
                        }
                        st = st + ".prb";
                        box.Text = form.DefaultGearPath + "\\" + st;
                    }
                }
                catch (System.Exception ex)
                {
                    box.BackColor = Color.Yellow;
                    box.Tag = false;
                    MessageBox.Show(ex.Message, strRes.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                box.BackColor = Color.Yellow;
                box.Tag = false;
            }
            this.ValidateAll();
        }

        /// <summary>
        /// Same normalization as the probe-file box, also producing .prb, for the alternate
        /// profile/lead probe file.
        /// </summary>
        private void txtUseDiffPrf4ProfLead_Leave(object sender, System.EventArgs e)
        {
            FormMain form = (FormMain)this.MdiParent;
            ResourceManager strRes = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            TextBox box = (TextBox)sender;
            string st = null;
            string Extension = null;

            box.Text = box.Text.Trim();
            if (box.Text.Length > 0)
            {
                FileInfo fileInfo = null;
                try
                {
                    if (box.Text.Contains("\\") == false)
                    {
                        fileInfo = new FileInfo(box.Text);
                        Extension = fileInfo.Extension;
                        Extension = Extension.ToUpper();
                        if (Extension.Length > 0)
                        {
                            st = fileInfo.Name.Remove(fileInfo.Name.Length - Extension.Length, Extension.Length);
                        }
                        else
                        {
                            st = fileInfo.Name;
                        }
                        st = st + ".prb";
                        box.Text = form.DefaultGearPath + "\\" + st;
                    }
                }
                catch (System.Exception ex)
                {
                    box.BackColor = Color.Yellow;
                    box.Tag = false;
                    MessageBox.Show(ex.Message, strRes.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                box.BackColor = Color.Yellow;
                box.Tag = false;
            }
            this.ValidateAll();
        }

        /// <summary>
        /// Same normalization as the other file boxes, but a bare name gets .aln. For example,
        /// "base.txt" becomes DefaultGearPath\base.aln.
        /// </summary>
        private void txtCYGAlnFile_Leave(object sender, System.EventArgs e)
        {
            FormMain form = (FormMain)this.MdiParent;
            ResourceManager strRes = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            TextBox box = (TextBox)sender;
            string st = null;
            string Extension = null;

            box.Text = box.Text.Trim();
            if (box.Text.Length > 0)
            {
                FileInfo fileInfo = null;
                try
                {
                    if (box.Text.Contains("\\") == false)
                    {
                        fileInfo = new FileInfo(box.Text);
                        Extension = fileInfo.Extension;
                        Extension = Extension.ToUpper();
                        if (Extension.Length > 0)
                        {
                            st = fileInfo.Name.Remove(fileInfo.Name.Length - Extension.Length, Extension.Length);
                        }
                        else
                        {
                            st = fileInfo.Name;
                        }
                        st = st + ".aln";
                        box.Text = form.DefaultGearPath + "\\" + st;
                    }
                }
                catch (System.Exception ex)
                {
                    box.BackColor = Color.Yellow;
                    box.Tag = false;
                    MessageBox.Show(ex.Message, strRes.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                box.BackColor = Color.Yellow;
                box.Tag = false;
            }
            this.ValidateAll();
        }


        /// <summary>
        /// Only the first dropped path is checked. Its text is written as soon as the drag enters,
        /// before any drop, if its extension is .PRB in any case. Setting Text from code does not
        /// raise Leave, so neither the path rewrite nor ValidateAll runs here. A dropped path
        /// normally holds a backslash and would be kept as-is by Leave anyway.
        /// </summary>
        private void txtCYGPrbFile_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                Array a = (Array)e.Data.GetData(DataFormats.FileDrop);
                String st = (String)a.GetValue(0);
                System.IO.FileInfo fi = new System.IO.FileInfo(st);

                if (fi.Extension.ToUpper() == ".PRB")
                {
                    this.txtCYGPrbFile.Text = st;
                }
            }
        }

        /// <summary>
        /// Same first-file .PRB check as txtCYGPrbFile_DragEnter, writing into the alternate
        /// profile/lead probe box.
        /// </summary>
        private void txtUseDiffPrf4ProfLead_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                Array a = (Array)e.Data.GetData(DataFormats.FileDrop);
                String st = (String)a.GetValue(0);
                System.IO.FileInfo fi = new System.IO.FileInfo(st);

                if (fi.Extension.ToUpper() == ".PRB")
                {
                    this.txtUseDiffPrf4ProfLead.Text = st;
                }
            }
        }

        /// <summary>
        /// Accepts the first dropped file only when its extension is .ALN in any case. Otherwise
        /// the box is left unchanged.
        /// </summary>
        private void txtCYGAlnFile_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                Array a = (Array)e.Data.GetData(DataFormats.FileDrop);
                String st = (String)a.GetValue(0);
                System.IO.FileInfo fi = new System.IO.FileInfo(st);

                if (fi.Extension.ToUpper() == ".ALN")
                {
                    this.txtCYGAlnFile.Text = st;
                }
            }
        }

        /// <summary>
        /// Accepts the first dropped file only when its extension is .PRG in any case, writing its
        /// full path into the program-file box.
        /// </summary>
        private void txtCYGProgramFile_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                Array a = (Array)e.Data.GetData(DataFormats.FileDrop);
                String st = (String)a.GetValue(0);
                System.IO.FileInfo fi = new System.IO.FileInfo(st);

                if (fi.Extension.ToUpper() == ".PRG")
                {
                    this.txtCYGProgramFile.Text = st;
                }
            }
        }

        /// <summary>
        /// The A-angle label and box are shown only while multiple tips are checked. Unchecking
        /// hides them but keeps whatever value was typed.
        /// </summary>
        private void chkCYGUseMultipleTips_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox box = (CheckBox)sender;
            this.lblCYGAAngle.Visible = box.Checked;
            this.txtCYGAAngle.Visible = box.Checked;
            this.btnApply.Enabled = true;
            this.isDirty = true;
        }

        /// <summary>
        /// The alternate probe file box, its browse button and its label are shown or hidden
        /// together with the check box.
        /// </summary>
        private void chkUseAnotherPrbProfNLead_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox box = (CheckBox)sender;
            this.txtUseDiffPrf4ProfLead.Visible = box.Checked;
            this.btnBrowseAlternateProbe.Visible = box.Checked;
            this.lblProfileLeadProbeFile.Visible = box.Checked;
            this.btnApply.Enabled = true;
            this.isDirty = true;
        }

        /// <summary>
        /// This reads chkCYGAnalogProbe rather than sender, so it can also be called directly to
        /// resync the combo box. Unchecked forces scan-type index 0 and locks the combo. Checked
        /// selects index 1 and unlocks it, so any earlier choice is replaced each time. A change of
        /// SelectedIndex raises cboScanType's own SelectedIndexChanged.
        /// </summary>
        public void chkCYGAnalogProbe_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox box = this.chkCYGAnalogProbe;
            if (box.Checked == false)
            {
                this.cboScanType.SelectedIndex = 0;
                this.cboScanType.Enabled = false;
            }
            else
            {
                this.cboScanType.SelectedIndex = 1;
                this.cboScanType.Enabled = true;
            }
            this.btnApply.Enabled = true;
            this.isDirty = true;

        }

        /// <summary>
        /// The wrist setting has no dependent controls here; the change only marks the form for
        /// Apply.
        /// </summary>
        private void chkCYGProbeHasWrist_CheckedChanged(object sender, System.EventArgs e)
        {
            this.btnApply.Enabled = true;
            this.isDirty = true;

        }

        /// <summary>
        /// This reads chkCYGFlyOn rather than sender, so it can be called directly. The fly radius
        /// box, its label and its unit are shown only while fly mode is on.
        /// </summary>
        public void chkCYGFlyOn_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox box = this.chkCYGFlyOn;
            this.txtFlyRad.Visible = box.Checked;
            this.lblFlyRad.Visible = box.Checked;
            this.lblFlyRadUnit.Visible = box.Checked;
            this.btnApply.Enabled = true;
            this.isDirty = true;
        }

        /// <summary>
        /// Auto-evaluation only marks the form dirty. Whether it can be checked is set in
        /// chkMeasure_CheckedChanged.
        /// </summary>
        private void chkAutoEval_CheckedChanged(object sender, System.EventArgs e)
        {
            this.btnApply.Enabled = true;
            this.isDirty = true;

        }

        /// <summary>
        /// The part-program group is visible when Generate or Measure is checked, or both.
        /// Unchecking Measure also clears and disables auto-evaluation, so auto-evaluation can
        /// never stay on without Measure. Clearing chkAutoEval raises its CheckedChanged, which
        /// only marks the form dirty again.
        /// </summary>
        private void chkMeasure_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.chkGenerate.Checked == false)
            {
                this.grpCYGPartProgram.Visible = this.chkMeasure.Checked;
            }
            else
            {
                this.grpCYGPartProgram.Visible = true;
            }

            if (this.chkMeasure.Checked == false)
            {
                this.chkAutoEval.Checked = false;
            }
            this.chkAutoEval.Enabled = this.chkMeasure.Checked;
            this.btnApply.Enabled = true;
            this.isDirty = true;
            this.ValidateAll();

        }

        /// <summary>
        /// The probe, alignment and CMM-options groups follow Generate directly. The part-program
        /// group uses the same Generate-or-Measure rule as chkMeasure_CheckedChanged, so both
        /// handlers reach the same visibility whichever box is toggled last.
        /// </summary>
        public void chkGenerate_CheckedChanged(object sender, System.EventArgs e)
        {
            this.grpCYGPrbFile.Visible = this.chkGenerate.Checked;
            this.grpCYGAlnFile.Visible = this.chkGenerate.Checked;
            this.grpCYGCMMOptions.Visible = this.chkGenerate.Checked;
            if (this.chkGenerate.Checked == false)
            {
                this.grpCYGPartProgram.Visible = this.chkMeasure.Checked;
            }
            else
            {
                this.grpCYGPartProgram.Visible = true;
            }
            this.btnApply.Enabled = true;
            this.isDirty = true;
            this.ValidateAll();
        }

        /// <summary>
        /// Like the other option boxes without dependents, this only enables Apply and marks the
        /// form dirty.
        /// </summary>
        private void chkMoveUpRotateProbe_CheckedChanged(object sender, System.EventArgs e)
        {
            this.btnApply.Enabled = true;
            this.isDirty = true;
        }


        /// <summary>
        /// The dialog opens with the three current data-file paths filled in. Cancel leaves them
        /// unchanged. On OK the edited paths are stored first and then written in the order pitch,
        /// profile, helix. The success message appears once all three writes return.
        /// </summary>
        private void btnExportHits_Click(object sender, System.EventArgs e)
        {
            FormPathSetup form = new FormPathSetup(false);
            ResourceManager strRes = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            form.txtPitchDataFile.Text = PitchDataFile;
            form.txtProfileDataFile.Text = ProfileDataFile;
            form.txtHelixDataFile.Text = HelixLeadDataFile;
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.PitchDataFile = form.txtPitchDataFile.Text;
                this.ProfileDataFile = form.txtProfileDataFile.Text;
                this.HelixLeadDataFile = form.txtHelixDataFile.Text;

                this.WritePitchHits(PitchDataFile);
                this.WriteProfileHits(ProfileDataFile);
                this.WriteHelixLeadHits(HelixLeadDataFile);
                MessageBox.Show(strRes.GetString("DataFileCreatedSuccessfully"), "PC-DMIS Gear");
            }
        }

        /// <summary>
        /// Mirrors btnExportHits_Click, but with the dialog flag set to true. On OK the stored
        /// paths are updated and then read in the order pitch, profile, helix.
        /// </summary>
        private void btnImportHits_Click(object sender, System.EventArgs e)
        {
            FormPathSetup form = new FormPathSetup(true);
            ResourceManager strRes = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            form.txtPitchDataFile.Text = this.PitchDataFile;
            form.txtProfileDataFile.Text = this.ProfileDataFile;
            form.txtHelixDataFile.Text = this.HelixLeadDataFile;
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.PitchDataFile = form.txtPitchDataFile.Text;
                this.ProfileDataFile = form.txtProfileDataFile.Text;
                this.HelixLeadDataFile = form.txtHelixDataFile.Text;

                this.ReadPitchHits(this.PitchDataFile);
                this.ReadProfileHits(this.ProfileDataFile);
                this.ReadHelixLeadHits(this.HelixLeadDataFile);
                // Imported hits stand for a measurement, so evaluation takes them.
                CYGMeasure mes = ((FormMain)this.MdiParent).mesCylGear;
                // Each flag comes from what the read produced. Pitch counts only RightPoints,
                // while profile and helix count MeasuredData. For example, a profile file that
                // yields no points leaves IsProfileMeasured false even though pitch and helix may
                // be true.
                mes.IsPitchMeasured = mes.measFeatures.featPitch.RightPoints.Count > 0;
                mes.IsProfileMeasured = mes.measFeatures.featProfile.MeasuredData.Count > 0;
                mes.IsHelixMeasured = mes.measFeatures.featHelix.MeasuredData.Count > 0;
                MessageBox.Show(strRes.GetString("ActualHitsDataImportedSuccessfully"), "PC-DMIS Gear");
            }
        }

        /// <summary>
        /// Called for each executed part-program command. An alignment stores its machine-to-part
        /// matrix and ID on FormMain. An active-tip command stores its tip ID. The two checks are
        /// independent, and a command that is neither changes nothing.
        /// </summary>
        private void GearHXPartProgram_OnObjectExecuted(PCDLRN.Command Command)
        {
            FormMain form = (FormMain)this.MdiParent;

            if (Command.IsAlignment == true)
            {
                AlignCmnd alignCommand = Command.AlignmentCommand;
                form.currentMatrix = alignCommand.MachineToPartMatrix;
                form.currentCoordName = alignCommand.ID;
            }

            if (Command.IsActiveTip == true)
            {
                PCDLRN.ActiveTip tipCommand = Command.ActiveTipCommand;
                form.currentActiveTipName = tipCommand.TipID;
            }


        }

        /// <summary>
        /// Only VelocityExceededErrorCode has an effect. With OperModeOn false, errorStatus is
        /// cleared only while frmReadXYZ exists. With it on, errorStatus is cleared
        /// unconditionally. Every other code leaves errorStatus untouched.
        /// </summary>
        private void pcdMachine_Command(int Code)
        {
            FormMain form = (FormMain)this.MdiParent;
            if (form.OperModeOn == false)
            {
                if (Code == VelocityExceededErrorCode)
                {
                    if (form.frmReadXYZ != null)
                    {
                        form.errorStatus = false;
                    }
                }
            }
            else
            {
                if (Code == VelocityExceededErrorCode)
                {
                    form.errorStatus = false;
                }
            }
        }


        #endregion EVENT HANDLERS
    }
}
