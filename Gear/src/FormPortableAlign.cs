/*
 * Collects the settings for a manual gear alignment. It can write a PCDLRN part program that has
 * the operator probe the datum features and two clocking points by hand, then builds and saves an
 * alignment from them, and it can run that program. OnApply copies the form into the shared
 * CYGMeasParams. btnOK_Click then validates, points the alignment search folder at the alignment
 * file's folder, and calls CreateAlignProgram and ExecuteAlignProgram in that order. prtWrapper is
 * the state those two share: generation stores the new program there, and execution reuses it or
 * reopens the saved file. Execution runs on a worker thread that reports back through flags on
 * FormMain.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using PCDLRN;

using RalraNor.Gear.SpiralBevelGear.Lib;
using RalraNor.Gear.CylinderGear.Lib;

namespace RalraNor.Gear
{
    /// <summary>
    /// Alignment of a cylindrical gear with a portable arm. All features are taken by hand:
    /// face plane MANPLN and circle MANCIR (external gear: outside, internal gear: bore) or, for a
    /// gear with shaft, the cylinder MANCYL and the face point ZPOINT; then the clocking points
    /// MANPNT1/MANPNT2. The alignment MANALIGN built from them is saved under the name of the
    /// alignment file, as in FormCYGAlign.
    /// </summary>
    public partial class FormPortableAlign : Form
    {
        /// <summary>
        /// Set to true by the input change handlers and merged into FormMain's dirty flag on OK or
        /// Apply; only the IsDirty setter can clear it.
        /// </summary>
        private bool isDirty = false;
        /// <summary>
        /// Holds the program built by CreateAlignProgram or opened by ExecuteAlignProgram; it is
        /// null until one of them runs, and ExecuteAlignProgram treats null as no program from this
        /// session.
        /// </summary>
        private PartProgramWrapper prtWrapper;

        public bool IsDirty
        {
            get { return isDirty; }
            set { isDirty = value; }
        }

        public FormPortableAlign(FormMain main)
        {
            InitializeComponent();
            MdiParent = main;
        }

        /// <summary>
        /// Copies the gear type index, the two action check boxes and the file paths into the
        /// measurement parameters without any validation; the alignment text feeds both
        /// AlignmentFile and AlignAlignFile.
        /// </summary>
        public bool OnApply()
        {
            FormMain main = (FormMain)MdiParent;
            CYGMeasParams measParams = main.mesCylGear.measParams;
            measParams.AlignType = cboGearType.SelectedIndex;
            measParams.AlignMeasureNow = chkMeasureNow.Checked;
            measParams.AlignCreateNewPP = chkGenerate.Checked;
            measParams.AlignPartProgramFile = txtPartProgramName.Text;
            measParams.AlignmentFile = txtAlignmentFile.Text;
            measParams.AlignAlignFile = txtAlignmentFile.Text;
            measParams.AlignProbeFile = txtProbeFile.Text;
            return true;
        }

        /// <summary>
        /// The settings are stored before the busy and input checks, so they stay stored even when
        /// OK stops early. The controls stay locked until generation and measurement both finish;
        /// then the form is shown again and marked as the open align window.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            FormMain main = (FormMain)MdiParent;
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            if (!OnApply()) return;
            if (main.isExecuting || main.isPcdmisLoading) return;
            if (!IsAllInputValid()) return;
            main.isDirty |= isDirty;
            main.UpdateCaption();
            main.UpdateItemsTree();

            // A minimized window leaves the shared maximized flag unchanged; only the Maximized
            // and Normal states set it.
            if (WindowState == FormWindowState.Maximized)
                main.isSubWindowMaximized = true;
            else if (WindowState == FormWindowState.Normal)
                main.isSubWindowMaximized = false;
            // When the window is not maximized, it is hidden during the work and shown again at
            // the end of this handler.
            if (!main.isSubWindowMaximized)
                Hide();
            EnableControls(false);

            // When LoadPcdmis fails, nothing is generated or run and the form is simply unlocked
            // again.
            if (main.LoadPcdmis())
            {
                // PC-DMIS saves the alignment into its alignment search folder, as the other align windows set it.
                main.pcdApplication.WriteRegistryString("Option", "RecallAlignUserSearchDirectory", new FileInfo(txtAlignmentFile.Text.Trim()).DirectoryName + "\\", true);
                // ok starts as true, so with generation unchecked the measure step runs the
                // program already saved at the part program path. Example: for an alignment file
                // in the folder "D:\Gear", the value "D:\Gear\" is written to the registry.
                bool ok = true;
                if (chkGenerate.Checked)
                {
                    ok = CreateAlignProgram();
                    main.lblMessage.Text = rm.GetString(ok ? "SucceedToGeneratePP" : "FailToGeneratePP");
                    // The alignment file name is recorded for later steps only when the program
                    // was built and saved.
                    if (ok)
                        main.mesCylGear.measParams.AlignFileName = txtAlignmentFile.Text.Trim();
                }
                // A failed generation skips the measurement, so no run follows a program that was
                // not saved.
                if (ok && chkMeasureNow.Checked)
                {
                    if (ExecuteAlignProgram())
                        MessageBox.Show(rm.GetString("AlignmentBuiltSuccessfully"), "PC-DMIS Gear", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show(rm.GetString("MeasurementFails"), "PC-DMIS Gear", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            EnableControls(true);
            main.tssMessage.Text = rm.GetString("Idle");
            main.isAlignWindowOpened = true;
            Show();
        }

        /// <summary>
        /// The folders of the program and alignment files must exist (the files may be created),
        /// the probe file itself when a program is generated.
        /// </summary>
        private bool IsAllInputValid()
        {
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            // FileInfo resolves a relative name against the process's current directory, so
            // "gear.prg" passes whenever that directory exists. Only the folder of the program and
            // of the alignment file has to exist.
            string prg = txtPartProgramName.Text.Trim();
            if (prg == string.Empty || !new FileInfo(prg).Directory.Exists)
            {
                MessageBox.Show(rm.GetString("LocationPartProgramNotExist"), "PC-DMIS Gear");
                return false;
            }
            string aln = txtAlignmentFile.Text.Trim();
            if (aln == string.Empty || !new FileInfo(aln).Directory.Exists)
            {
                MessageBox.Show(rm.GetString("LocationAlignFileNotExist"), "PC-DMIS Gear");
                return false;
            }
            // The probe file is needed only when a program will be generated, because only
            // CreateAlignProgram passes it to PCDLRN.
            if (chkGenerate.Checked && !File.Exists(txtProbeFile.Text.Trim()))
            {
                MessageBox.Show(rm.GetString("ProbeFileNoExist"), "PC-DMIS Gear");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the full path and appends ".prg" unless the name already ends with it in any
        /// letter case. Example: "gear" becomes "&lt;current directory&gt;\gear.prg", while
        /// "GEAR.PRG" is kept as it is.
        /// </summary>
        private string ProgramFileName()
        {
            string prgName = new FileInfo(txtPartProgramName.Text.Trim()).FullName;
            if (!prgName.ToLower().EndsWith(".prg"))
                prgName += ".prg";
            return prgName;
        }

        /// <summary>Builds and saves the manual alignment program; true when it was saved.</summary>
        private bool CreateAlignProgram()
        {
            FormMain main = (FormMain)MdiParent;
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            CYGBasicParam param = main.cylinderGear.BasicParams;
            CYGMeasParams mp = main.mesCylGear.measParams;

            // An existing file with this name is deleted first, so that Add starts a new, empty
            // program at the path.
            string prgName = ProgramFileName();
            if (File.Exists(prgName))
                File.Delete(prgName);
            PCDLRN.PartProgram program;
            try
            {
                // The gear's unit selects the program unit: mm gives MM and any other value gives
                // INCH. If Add throws, the message is shown and nothing is saved.
                program = main.pcdApplication.PartPrograms.Add(prgName, param.Unit == CYGearUnit.mm ? UNITTYPE.MM : UNITTYPE.INCH,
                    "CMM1", txtProbeFile.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            prtWrapper = new PartProgramWrapper(program, true);
            main.lblMessage.Text = rm.GetString("CreatingAlignPartProgram");

            // Manual mode and the auto-trigger settings are appended first, so they are in effect
            // for every hand-taken feature that follows.
            prtWrapper.SetInsertionAtEnd();
            prtWrapper.InsertManDCCMode(ManualDCCMode.Manual);
            prtWrapper.InsertAutoTriggerCommand(mp.AutoTriggerOn, mp.BeepOn, mp.TriggerRadius);

            // Gear type index 2 selects the gear with a shaft. Index 0 measures the outside circle
            // of an external gear and index 1 the bore, which sets the circle's outside flag.
            bool shaft = (cboGearType.SelectedIndex == 2);
            if (!shaft)
            {
                prtWrapper.InsertCommentOperatorCommand(rm.GetString("MeasureManualPlane"));
                // Math.Max raises the configured hit counts to at least three, the fewest points
                // that define a plane or a circle; a setting of 0 or 2 still gives 3 hits.
                prtWrapper.InsertPlaneCommmand(Math.Max(3, mp.alignPlnPointNum), "MANPLN", false, false);
                bool outside = (cboGearType.SelectedIndex == 0);
                prtWrapper.InsertCommentOperatorCommand(rm.GetString(outside ? "MeasureManualExtCircle" : "MeasureManualCircle"));
                prtWrapper.InsertCircleCommmand(Math.Max(3, mp.alignCirPointNum), "MANCIR", outside, false);
            }
            else
            {
                prtWrapper.InsertCommentOperatorCommand(rm.GetString("MeasureCylinder"));
                prtWrapper.InsertCylinderCommand(3, 2, "MANCYL", true);
                // The face point is inserted twice with the same array and the same name, through
                // InsertVectorPointArray and then InsertVectorPoint, in the same way as the
                // clocking points below.
                double[] facePoint = new double[6];
                facePoint[3] = 1.0;
                prtWrapper.InsertCommentOperatorCommand(rm.GetString("MeasureManualPlane"));
                prtWrapper.InsertVectorPointArray(facePoint, "ZPOINT");
                prtWrapper.InsertVectorPoint(facePoint, "ZPOINT");
            }

            // clocking points on both flanks of a tooth space (tooth on internal gears)
            bool external = (param.Orientation == CYGearOrientation.External);
            // Side 0 is the left flank and becomes MANPNT1; side 1 is the right flank and becomes
            // MANPNT2. The prompt text follows the orientation in the gear parameters, not the
            // gear type box.
            for (int side = 0; side <= 1; side++)
            {
                string key;
                if (side == 0)
                    key = external ? "MeasureManualLeftSpacePoint" : "MeasureManualLeftPoint";
                else
                    key = external ? "MeasureManualRightSpacePoint" : "MeasureManualRightPoint";
                prtWrapper.InsertCommentOperatorCommand(rm.GetString(key));
                double[] point = FormCYGAlign.ClockingPoint(param, main.mesCylGear.measFeatures.featPitch, side);
                string pointName = string.Format("MANPNT{0}", side + 1);
                prtWrapper.InsertVectorPointArray(point, pointName);
                prtWrapper.InsertVectorPoint(point, pointName);
            }

            // The midpoint of the two clocking points is the target that the rotation step below
            // uses together with MANCIR or MANCYL.
            prtWrapper.InsertConstMidPnt("MANMIDP", "MANPNT1", "MANPNT2");
            prtWrapper.SetInsertionAtEnd();
            // Inside MANALIGN the level comes first, then the rotation about the levelled axis,
            // then one origin per axis. Without a shaft, the plane sets Z and its origin and the
            // circle sets the X and Y origins; with a shaft, the cylinder sets X, ZPOINT sets the
            // X origin and the cylinder sets the Y and Z origins.
            prtWrapper.InsertStartAlign("MANALIGN", string.Empty);
            if (!shaft)
            {
                prtWrapper.InsertLevelAlign("MANPLN", ENUM_AXIS_TYPE.Z_AXIS);
                prtWrapper.InsertRotateCircleAlign("MANCIR", "MANMIDP", ENUM_AXIS_TYPE.X_AXIS, ENUM_AXIS_TYPE.Z_AXIS);
                prtWrapper.InsertTransAlign("MANPLN", ENUM_AXIS_TYPE.Z_AXIS);
                prtWrapper.InsertTransAlign("MANCIR", ENUM_AXIS_TYPE.X_AXIS);
                prtWrapper.InsertTransAlign("MANCIR", ENUM_AXIS_TYPE.Y_AXIS);
            }
            else
            {
                prtWrapper.InsertLevelAlign("MANCYL", ENUM_AXIS_TYPE.X_AXIS);
                prtWrapper.InsertRotateCircleAlign("MANCYL", "MANMIDP", ENUM_AXIS_TYPE.Y_AXIS, ENUM_AXIS_TYPE.X_AXIS);
                prtWrapper.InsertTransAlign("ZPOINT", ENUM_AXIS_TYPE.X_AXIS);
                prtWrapper.InsertTransAlign("MANCYL", ENUM_AXIS_TYPE.Y_AXIS);
                prtWrapper.InsertTransAlign("MANCYL", ENUM_AXIS_TYPE.Z_AXIS);
            }
            prtWrapper.InsertEndAlign();

            FileInfo alignFile = new FileInfo(txtAlignmentFile.Text.Trim());
            prtWrapper.SetInsertionAtEnd();
            // The alignment is saved under the file name without its extension: "MANUAL.aln" gives
            // "MANUAL", and a name with no extension is used whole. Its folder comes from the
            // registry value that btnOK_Click writes before calling this method.
            prtWrapper.InsertSaveAlign(alignFile.Name.Substring(0, alignFile.Name.Length - alignFile.Extension.Length));

            // Every command is marked for execution before saving, and the result of Save is
            // returned.
            Commands cmds = program.Commands;
            cmds.ClearMarked();
            cmds.MarkAll(true);
            return program.Save();
        }

        /// <summary>Executes the program of this session or the saved one, on a worker thread.</summary>
        private bool ExecuteAlignProgram()
        {
            FormMain main = (FormMain)MdiParent;
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            // The session program is reused only while it is still PCDLRN's active program.
            // Otherwise the file at ProgramFileName is opened and replaces prtWrapper, or the
            // method stops with a message when that file is missing.
            PCDLRN.PartProgram program = (prtWrapper != null) ? prtWrapper.partProgram : null;
            if (program == null || main.pcdApplication.ActivePartProgram != program)
            {
                if (!File.Exists(ProgramFileName()))
                {
                    MessageBox.Show(rm.GetString("ProgFileNoExist"), "PC-DMIS Gear");
                    return false;
                }
                program = main.pcdApplication.PartPrograms.Open(ProgramFileName(), "CMM1");
                prtWrapper = new PartProgramWrapper(program, true);
            }
            // The execution dialog follows FormMain's visibility setting only for this run and is
            // set back to visible afterwards.
            program.ExecuteDialogVisible = main.isPcdmisVisible;
            main.lblMessage.Text = rm.GetString("AlignGearInProgress");
            // isSuccessful is cleared before the worker starts, so a result from an earlier run
            // cannot be read. The loop pumps window messages until ExecutingPartProgram clears
            // isExecuting, which keeps the UI responsive while this method waits.
            main.isSuccessful = false;
            main.isExecuting = true;
            Thread worker = new Thread(new ThreadStart(ExecutingPartProgram));
            worker.Start();
            while (main.isExecuting)
                System.Windows.Forms.Application.DoEvents();
            program.ExecuteDialogVisible = true;
            main.lblMessage.Text = string.Empty;
            return main.isSuccessful;
        }

        /// <summary>
        /// Runs on the worker thread, and any exception from Execute counts as a failure.
        /// isExecuting is cleared last, after isSuccessful is written, because clearing it releases
        /// the waiting loop in ExecuteAlignProgram.
        /// </summary>
        private void ExecutingPartProgram()
        {
            FormMain main = (FormMain)MdiParent;
            try
            {
                main.isSuccessful = prtWrapper.Execute();
            }
            catch (Exception)
            {
                main.isSuccessful = false;
            }
            main.isExecuting = false;
        }

        /// <summary>
        /// Locks or unlocks the buttons and both groups while a program is built or run. The title
        /// turns dark grey while locked and goes back to FormMain's title colour afterwards.
        /// </summary>
        private void EnableControls(bool enabled)
        {
            FormMain main = (FormMain)MdiParent;
            btnOK.Enabled = enabled;
            btnApply.Enabled = enabled;
            btnClose.Enabled = enabled;
            grpAlignType.Enabled = enabled;
            grpFiles.Enabled = enabled;
            lblTitle.BackColor = enabled ? main.TitleColor : Color.DarkGray;
        }

        /// <summary>
        /// Stores the settings and merges the dirty flag as OK does, without loading PCDLRN or
        /// running anything.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (!OnApply()) return;
            FormMain main = (FormMain)MdiParent;
            main.isDirty |= isDirty;
            main.UpdateCaption();
            main.UpdateItemsTree();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Records the window state as btnOK_Click does, then clears the align window flag and
        /// FormMain's reference to this form.
        /// </summary>
        private void FormPortableAlign_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormMain main = (FormMain)MdiParent;
            if (WindowState == FormWindowState.Maximized)
                main.isSubWindowMaximized = true;
            else if (WindowState == FormWindowState.Normal)
                main.isSubWindowMaximized = false;
            main.lblMessage.Text = string.Empty;
            main.isAlignWindowOpened = false;
            main.frmPortableAlign = null;
            main.ResetToolbarCheckedState();
        }

        /// <summary>
        /// OK stays enabled while at least one of generate or measure is checked; the probe
        /// controls are enabled only while generation is checked.
        /// </summary>
        private void chkGenerate_CheckedChanged(object sender, EventArgs e)
        {
            txtProbeFile.Enabled = chkGenerate.Checked;
            btnProbeBrowse.Enabled = chkGenerate.Checked;
            btnOK.Enabled = chkGenerate.Checked || chkMeasureNow.Checked;
            isDirty = true;
        }

        private void chkMeasureNow_CheckedChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = chkGenerate.Checked || chkMeasureNow.Checked;
            isDirty = true;
        }

        private void control_Changed(object sender, EventArgs e)
        {
            isDirty = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Save dialogs let the alignment and program files be given names that do not exist yet,
        /// and the probe uses an open dialog. RestoreDirectory puts the current directory back
        /// afterwards, and relative names typed in the boxes are resolved against that directory.
        /// </summary>
        private void BrowseFile(TextBox box, string filter, bool save)
        {
            FileDialog dialog = save ? (FileDialog)new SaveFileDialog() : new OpenFileDialog();
            dialog.Filter = filter;
            dialog.RestoreDirectory = true;
            dialog.InitialDirectory = ((FormMain)MdiParent).DefaultGearPath;
            if (dialog.ShowDialog() == DialogResult.OK)
                box.Text = dialog.FileName;
        }

        private void btnProbeBrowse_Click(object sender, EventArgs e)
        {
            BrowseFile(txtProbeFile, "Probe File(*.prb)|*.prb", false);
        }

        private void btnAlignBrowse_Click(object sender, EventArgs e)
        {
            BrowseFile(txtAlignmentFile, "Alignment File(*.aln)|*.aln", true);
        }

        private void btnPartProgBrowse_Click(object sender, EventArgs e)
        {
            BrowseFile(txtPartProgramName, "Part Program(*.prg)|*.prg", true);
        }
    }
}
