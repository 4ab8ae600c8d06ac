/*
 * Copies the window's vision settings into the cylindrical gear's measuring parameters, then on OK
 * can build a part program, run it and read the measured flank points back. The built program
 * recalls the alignment from the alignment file and adds one vision edge point per flank of every
 * tooth, named TFL<n> and TFR<n>, at nominal points rotated from the alignment's clocking points.
 * Execution runs on a worker thread while the UI thread pumps messages until the main window's
 * isExecuting flag clears; isSuccessful carries the result across the threads. Reading looks up
 * the same TFL<n>/TFR<n> names for every tooth, so building, running and reading must agree on
 * tooth count and naming. The main window's flags, messages and window state are kept in step at
 * each stage.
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
    /// Measuring window of a gear on an optical (vision) machine. The measuring program recalls
    /// the saved alignment and takes the two flank points of every tooth space (tooth on internal
    /// gears) on the pitch measuring diameter as vision edge points TFL&lt;n&gt;/TFR&lt;n&gt;, with the
    /// lights, magnification and colours of this window; the measured points become the pitch
    /// data of the gear.
    /// </summary>
    public partial class FormVisionMeasure : Form
    {
        /// <summary>
        /// Set by the change handlers and OR-ed into the main window's dirty flag by OK and Apply.
        /// </summary>
        private bool isDirty = false;
        /// <summary>
        /// Program built or opened in this session; ExecuteMeasureProgram reuses it only while its
        /// program is still the active one, and ReadPitchPoints reads its commands, so it must be
        /// set by a build or an execution before any read.
        /// </summary>
        private PartProgramWrapper prtWrapper;

        public bool IsDirty
        {
            get { return isDirty; }
            set { isDirty = value; }
        }

        /// <summary>
        /// Every method casts MdiParent back to FormMain, so the window only works as a child of
        /// the main window.
        /// </summary>
        public FormVisionMeasure(FormMain main)
        {
            InitializeComponent();
            MdiParent = main;
        }

        /// <summary>
        /// Copies the window into the measuring parameters. A text that is not a number shows the
        /// message and gives false.
        /// </summary>
        public bool OnApply()
        {
            FormMain main = (FormMain)MdiParent;
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            CYGMeasParams measParams = main.mesCylGear.measParams;
            // Values are stored one by one, so when a conversion throws, the file names and check
            // boxes before it are already stored and the later values keep their old contents.
            try
            {
                measParams.ProbeFile = txtProbeFile.Text;
                measParams.AlignmentFile = txtAlignFile.Text;
                measParams.AlignFileName = txtAlignFile.Text;
                measParams.PartProgramFile = txtPartProgramFile.Text;
                measParams.CreateNewPartProgram = chkGenerate.Checked;
                measParams.MeasureNow = chkMeasure.Checked;
                measParams.AutoEvaluate = chkAutoEval.Checked;
                measParams.TopLightOn = chkTopLight.Checked;
                measParams.BottomLightOn = chkBottomLight.Checked;
                measParams.RingLightOn = chkRingLight.Checked;
                measParams.TopLightIntensity = Convert.ToDouble(txtTopLightIntensity.Text);
                measParams.BottomLightIntensity = Convert.ToDouble(txtBottomLightIntensity.Text);
                measParams.RingLightIntensity = Convert.ToDouble(txtRingLightIntensity.Text);
                measParams.UseFilter = chkUseFilter.Checked;
                measParams.FilterStdDev = Convert.ToDouble(txtFilterStdDev.Text);
                // Density levels 1..3 are the combo items 0..2.
                measParams.DensityLevel = cboPointDensity.SelectedIndex + 1;
                measParams.Magnification = Convert.ToDouble(txtOpticalMagnification.Text);
                // Colours are stored 1-based.
                measParams.TargetHitColor = cboTargetColor.SelectedIndex + 1;
                // As with the density and target colour, an empty selection has index -1 and is
                // stored as 0.
                measParams.NominalColor = cboNominalColor.SelectedIndex + 1;
            }
            catch (Exception ex)
            {
                // Returning false makes both OK and Apply stop before touching the main window.
                MessageBox.Show(ex.Message, rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            FormMain main = (FormMain)MdiParent;
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            // Applying comes before the busy check, so the values are stored even when the click
            // is then ignored.
            if (!OnApply()) return;
            // While a run or the start of the measuring application is in progress the click does
            // nothing, so no second worker thread is started.
            if (main.isExecuting || main.isPcdmisLoading) return;
            if (!IsAllInputValid()) return;
            // OR keeps the main window dirty when it already was, even if this window was not
            // changed.
            main.isDirty |= isDirty;
            main.UpdateCaption();
            main.UpdateItemsTree();

            // A minimized window leaves the stored state unchanged.
            if (WindowState == FormWindowState.Maximized)
                main.isSubWindowMaximized = true;
            else if (WindowState == FormWindowState.Normal)
                main.isSubWindowMaximized = false;
            // A maximized window stays visible and is only disabled during the run.
            if (!main.isSubWindowMaximized)
                Hide();
            EnableControls(false);

            // When loading fails nothing is built or measured, but the controls are still enabled
            // again and the window shown below.
            if (main.LoadPcdmis())
            {
                bool ok = true;
                // ok stays true when Generate is off, so measuring alone runs the program saved
                // earlier.
                if (chkGenerate.Checked)
                {
                    ok = CreateMeasureProgram();
                    main.lblMessage.Text = rm.GetString(ok ? "SucceedToGeneratePP" : "FailToGeneratePP");
                }
                if (ok && chkMeasure.Checked)
                {
                    // ReadPitchPoints runs only after a successful execution; either failure gives
                    // the same message.
                    if (ExecuteMeasureProgram() && ReadPitchPoints())
                    {
                        main.CylinderGearMeasured(chkAutoEval.Checked);
                    }
                    else
                    {
                        MessageBox.Show(rm.GetString("MeasurementFails"), rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

            // Runs after every path, which restores the window that may have been hidden above.
            EnableControls(true);
            main.tssMessage.Text = rm.GetString("Idle");
            main.isMeasureWindowOpened = true;
            Show();
        }

        /// <summary>The folder of the program must exist, the probe and alignment files themselves.</summary>
        private bool IsAllInputValid()
        {
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            // Only the program's folder must exist, since building creates the file; the empty
            // check comes first because FileInfo throws on an empty path.
            string prg = txtPartProgramFile.Text.Trim();
            if (prg == string.Empty || !new FileInfo(prg).Directory.Exists)
            {
                MessageBox.Show(rm.GetString("LocationPartProgramNotExist"), "PC-DMIS Gear");
                return false;
            }
            // The probe file is used only when building, so it is checked only with Generate.
            if (chkGenerate.Checked && !File.Exists(txtProbeFile.Text.Trim()))
            {
                MessageBox.Show(rm.GetString("PrbFileNotExist"), "PC-DMIS Gear");
                return false;
            }
            // The alignment file is always needed: building recalls it and reading takes its frame
            // name from it.
            if (!File.Exists(txtAlignFile.Text.Trim()))
            {
                MessageBox.Show(rm.GetString("AlnFileNotExist"), "PC-DMIS Gear");
                return false;
            }
            return true;
        }

        private string ProgramFileName()
        {
            // FullName resolves a relative path against the current directory; the check ignores
            // case, so "Gear.PRG" stays as it is and "Gear" becomes "Gear.prg".
            string prgName = new FileInfo(txtPartProgramFile.Text.Trim()).FullName;
            if (!prgName.ToLower().EndsWith(".prg"))
                prgName += ".prg";
            return prgName;
        }

        /// <summary>Alignment name (file stem) and the frame name "STEM:id" the hits are read in.</summary>
        private string AlignmentName(out string alignId)
        {
            FileInfo alignFile = new FileInfo(txtAlignFile.Text.Trim());
            // For "Align1.aln" the name has 10 characters and the extension 4, so the stem is the
            // first 6, "Align1".
            string stem = alignFile.Name.Substring(0, alignFile.Name.Length - alignFile.Extension.Length);
            MODGEARHXFILELib.ModGearHXImp reader = new MODGEARHXFILELib.ModGearHXImpClass();
            // The id is read from the alignment file itself, not from the window.
            alignId = reader.GetAlignID(alignFile.FullName);
            return stem;
        }

        /// <summary>
        /// Nominal flank points of tooth index n (0-based): the clocking points of the alignment
        /// (FormCYGAlign.ClockingPoint) turned by n pitches clockwise, as the cylindrical measuring
        /// program takes the teeth. side 0 is the left flank (on +Y, as the cylindrical program's
        /// TFL0PNT; ClockingPoint's side 1), 1 the right; the result holds x, y, z, i, j, k.
        /// </summary>
        private double[] NominalFlankPoint(int n, int side)
        {
            FormMain main = (FormMain)MdiParent;
            CYGBasicParam param = main.cylinderGear.BasicParams;
            double[] p = FormCYGAlign.ClockingPoint(param, main.mesCylGear.measFeatures.featPitch, 1 - side);
            // A negative angle turns clockwise; with 20 teeth, tooth 5 is turned by -2π·5/20 =
            // -π/2.
            double turn = -2.0 * Math.PI * n / param.ToothNum;
            double c = Math.Cos(turn), s = Math.Sin(turn);
            // Position and direction are turned about Z and z is kept; with c = 0 and s = -1, the
            // point (10, 0) becomes (0, -10). The k component is set to 0, so the vector lies in
            // the XY plane.
            return new double[] { p[0] * c - p[1] * s, p[0] * s + p[1] * c, p[2], p[3] * c - p[4] * s, p[3] * s + p[4] * c, 0.0 };
        }

        /// <summary>
        /// New measuring program: alignment recall, then both flank points of every tooth as
        /// vision edge points. True when it was built and saved.
        /// </summary>
        private bool CreateMeasureProgram()
        {
            FormMain main = (FormMain)MdiParent;
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            CYGBasicParam param = main.cylinderGear.BasicParams;
            CYGMeasParams mesParams = main.mesCylGear.measParams;

            string prgName = ProgramFileName();
            // A file left from an earlier build is removed so that Add starts an empty program
            // under the same name.
            if (File.Exists(prgName))
                File.Delete(prgName);
            PCDLRN.PartProgram program;
            try
            {
                // Any unit other than mm is built in inches; a failing Add shows the message and
                // gives false without a program.
                program = main.pcdApplication.PartPrograms.Add(prgName, param.Unit == CYGearUnit.mm ? UNITTYPE.MM : UNITTYPE.INCH,
                    "CMM1", txtProbeFile.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Kept in the field so that ExecuteMeasureProgram runs this program without opening
            // the file again.
            prtWrapper = new PartProgramWrapper(program, true);
            main.lblMessage.Text = rm.GetString("CreatingMeasPartProgram");

            string alignId;
            string alignName = AlignmentName(out alignId);
            // Insertion goes to the end, so the commands follow in the order inserted: recall, DCC
            // mode, then the points.
            prtWrapper.SetInsertionAtEnd();
            prtWrapper.InsertAlignmentRecall(alignName, alignId, false);
            prtWrapper.InsertManDCCMode(ManualDCCMode.DCC);

            // For each tooth the left point comes before the right; ReadPitchPoints finds them
            // again by the IDs TFL0..TFL(N-1) and TFR0..TFR(N-1).
            for (int n = 0; n < param.ToothNum; n++)
            {
                for (int side = 0; side <= 1; side++)
                {
                    double[] p = NominalFlankPoint(n, side);
                    double[] vec = new double[] { p[3], p[4], p[5] };
                    string id = string.Format("{0}{1}", side == 0 ? "TFL" : "TFR", n);
                    // A null result stops the build, and the program is then not saved.
                    if (prtWrapper.InsertVisionEdgePoint(p, vec, id,
                            mesParams.TopLightOn, mesParams.TopLightIntensity,
                            mesParams.BottomLightOn, mesParams.BottomLightIntensity,
                            mesParams.RingLightOn, mesParams.RingLightIntensity,
                            mesParams.Magnification, mesParams.TargetHitColor, mesParams.NominalColor) == null)
                    {
                        return false;
                    }
                }
            }
            // Earlier marks are cleared and every command is marked before saving, so the saved
            // program carries a mark on each of its commands.
            Commands cmds = program.Commands;
            cmds.ClearMarked();
            cmds.MarkAll(true);
            return program.Save();
        }

        /// <summary>Executes the program of this session or the saved one, on a worker thread.</summary>
        private bool ExecuteMeasureProgram()
        {
            FormMain main = (FormMain)MdiParent;
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            // When the program of this session is no longer the active one, the saved file under
            // the same name is opened, so a program built in an earlier session can be measured.
            PCDLRN.PartProgram program = (prtWrapper != null) ? prtWrapper.partProgram : null;
            if (program == null || main.pcdApplication.ActivePartProgram != program)
            {
                program = main.pcdApplication.PartPrograms.Open(ProgramFileName(), "CMM1");
                prtWrapper = new PartProgramWrapper(program, true);
            }
            // The execute dialog follows the main window's visibility setting during the run and
            // is shown again afterwards.
            program.ExecuteDialogVisible = main.isPcdmisVisible;
            main.lblMessage.Text = rm.GetString("MeasureGearInProgress");
            // Cleared before the start so that a true from an earlier run is never taken as this
            // result.
            main.isSuccessful = false;
            // The flag is set before the worker starts, so the loop below cannot end before the
            // worker has run.
            main.isExecuting = true;
            Thread worker = new Thread(new ThreadStart(ExecutingPartProgram));
            worker.Start();
            // DoEvents keeps the window responsive; the loop ends only when ExecutingPartProgram
            // clears the flag.
            while (main.isExecuting)
                System.Windows.Forms.Application.DoEvents();
            program.ExecuteDialogVisible = true;
            main.lblMessage.Text = string.Empty;
            return main.isSuccessful;
        }

        /// <summary>
        /// Runs on the worker thread started by ExecuteMeasureProgram; any exception counts as a
        /// failed run.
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
            // Cleared last, so the UI thread only reads isSuccessful after it has been set.
            main.isExecuting = false;
        }

        /// <summary>
        /// Reads the measured flank points in the alignment frame into the pitch data (a vision
        /// hit has no probe radius). True when every point was found.
        /// </summary>
        private bool ReadPitchPoints()
        {
            FormMain main = (FormMain)MdiParent;
            CYGMeasure mes = main.mesCylGear;
            CYGPitch pitch = mes.measFeatures.featPitch;
            Commands cmds = prtWrapper.partProgram.Commands;

            string alignId;
            // With stem "Align1" and id "A1" the frame name is "ALIGN1:a1".
            string frameName = AlignmentName(out alignId).ToUpper() + ":" + alignId.ToLower();

            // The flag is lowered and both lists emptied first, so a failed read leaves the flag
            // false and the lists only partly filled.
            mes.IsPitchMeasured = false;
            pitch.LeftPoints.Clear();
            pitch.RightPoints.Clear();
            for (int n = 0; n < main.cylinderGear.BasicParams.ToothNum; n++)
            {
                for (int side = 0; side <= 1; side++)
                {
                    // A missing ID, for example when the gear now has more teeth than the program,
                    // ends the read with false.
                    Command cmd = cmds.Item(string.Format("{0}{1}", side == 0 ? "TFL" : "TFR", n));
                    if (cmd == null)
                        return false;
                    FeatCmd featCmd = cmd.FeatureCommand;
                    // The first hit's actual values are taken in part coordinates of the alignment
                    // frame, position and direction in two calls.
                    PointData pos = featCmd.GetHit(1, FHITDATA_TYPES.FHITDATA_CART_COORDS, FDATA_DATASET.FDATA_ACTL,
                                                   FDATA_COORDSYS.FDATA_PRT, frameName, ENUM_PLANE_TYPE.PLANE_NONE);
                    PointData vec = featCmd.GetHit(1, FHITDATA_TYPES.FHITDATA_IJK_COORDS, FDATA_DATASET.FDATA_ACTL,
                                                   FDATA_COORDSYS.FDATA_PRT, frameName, ENUM_PLANE_TYPE.PLANE_NONE);
                    DrarenoBevelPoint point = new DrarenoBevelPoint(pos.X, pos.Y, pos.Z, vec.I, vec.J, vec.K, 0.0);
                    // Both lists fill in tooth order, so entry n of each list is tooth n.
                    if (side == 0)
                        pitch.LeftPoints.Add(point);
                    else
                        pitch.RightPoints.Add(point);
                }
            }
            // Set only after all 2 × ToothNum points were read.
            mes.IsPitchMeasured = true;
            return true;
        }

        /// <summary>
        /// While disabled the title is grey; enabled it takes the main window's title colour.
        /// </summary>
        private void EnableControls(bool enabled)
        {
            FormMain main = (FormMain)MdiParent;
            btnOK.Enabled = enabled;
            btnApply.Enabled = enabled;
            btnClose.Enabled = enabled;
            grpFiles.Enabled = enabled;
            grpIllumination.Enabled = enabled;
            grpOptions.Enabled = enabled;
            lblTitle.BackColor = enabled ? main.TitleColor : Color.DarkGray;
        }

        /// <summary>
        /// Stores the values like OK, without validation or a run.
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
        /// Records the window state like OK and drops the main window's reference, so a new window
        /// is made the next time.
        /// </summary>
        private void FormVisionMeasure_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormMain main = (FormMain)MdiParent;
            if (WindowState == FormWindowState.Maximized)
                main.isSubWindowMaximized = true;
            else if (WindowState == FormWindowState.Normal)
                main.isSubWindowMaximized = false;
            main.lblMessage.Text = string.Empty;
            main.isMeasureWindowOpened = false;
            main.frmVisionMeasure = null;
            main.ResetToolbarCheckedState();
        }

        /// <summary>Probe and alignment are needed only with Generate; Auto evaluate only with Measure.</summary>
        public void chkGenerate_CheckedChanged(object sender, EventArgs e)
        {
            txtProbeFile.Enabled = chkGenerate.Checked;
            btnProbeBrowse.Enabled = chkGenerate.Checked;
            // With neither box checked OK stays disabled, since a run would do nothing.
            btnOK.Enabled = chkGenerate.Checked || chkMeasure.Checked;
            isDirty = true;
        }

        private void chkMeasure_CheckedChanged(object sender, EventArgs e)
        {
            chkAutoEval.Enabled = chkMeasure.Checked;
            // Clearing the box keeps evaluation from being asked for without a measurement.
            if (!chkMeasure.Checked)
                chkAutoEval.Checked = false;
            btnOK.Enabled = chkGenerate.Checked || chkMeasure.Checked;
            isDirty = true;
        }

        /// <summary>
        /// Shared change handler of the input fields.
        /// </summary>
        private void control_Changed(object sender, EventArgs e)
        {
            isDirty = true;
            btnApply.Enabled = true;
        }

        private void BrowseFile(TextBox box, string filter, bool save)
        {
            // The program file uses a save dialog because it may not exist yet; cancelling leaves
            // the text unchanged.
            FileDialog dialog = save ? (FileDialog)new SaveFileDialog() : new OpenFileDialog();
            dialog.Filter = filter;
            // RestoreDirectory puts the current directory back after the dialog, so relative paths
            // resolved by FileInfo in this window keep resolving the same way.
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
            BrowseFile(txtAlignFile, "Alignment File(*.aln)|*.aln", false);
        }

        private void btnPartProgramBrowse_Click(object sender, EventArgs e)
        {
            BrowseFile(txtPartProgramFile, "Part Program(*.prg)|*.prg", true);
        }
    }
}
