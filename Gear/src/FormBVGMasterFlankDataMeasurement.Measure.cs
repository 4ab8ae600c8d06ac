/*
 * Runs a four-stage master-flank measurement on the CMM automation object. The stages are: nine
 * hand-probed points per flank, a DCC grid on tooth 1, the same grid on every chosen tooth, then a
 * point-by-point mean of those teeth. Each stage calls NewProgram, which replaces the shared
 * actPartProgram and prtWrapper that later calls use. ExecuteMasterProgram then runs that program
 * and reports main.isSuccessful. Results are read back by walking the program's feature commands,
 * parsing their IDs and reading each hit in the alignment named after the alignment file.
 * featMasterFlank is the shared state: its Step advances as stages begin, and at the end it
 * becomes the gear's master flank.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using PCDLRN;
using RalraNor.Gear.SpiralBevelGear.Lib;
using RalraNor.Gear.SpiralBevelGear.DrarenoServer;
using Application = System.Windows.Forms.Application;

namespace RalraNor.Gear
{
    /// <summary>
    /// The master gear measurement that creates the master flank data.
    /// </summary>
    public partial class FormBVGMasterFlankDataMeasurement
    {
        /// <summary>
        /// Nine points per flank by hand (FormMasterFlankWizard), the grid they span measured by
        /// DCC on tooth 1, that grid measured on every chosen tooth; the mean of the teeth, turned
        /// back onto tooth 1, becomes the gear's master flank and is written as a Gleason file.
        /// </summary>
        private void btnMeasure_Click(object sender, EventArgs e)
        {
            FormMain main = (FormMain)this.MdiParent;
            ResourceManager res_man = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            // A second click while a run or a load is in progress does nothing, and a false
            // OnApply stops the run before any state changes.
            if (main.isExecuting || main.isPcdmisLoading || !this.OnApply())
                return;
            // The dirty flag is set before any early return below, so it stays set even when
            // loading fails or the user cancels.
            main.isDirty = true;
            // Controls stay disabled for the whole run, and every exit path re-enables them, so
            // any new return added here must do the same.
            EnableMasterFlankMeasControls(false);
            if (!main.LoadPcdmis())
            {
                EnableMasterFlankMeasControls(true);
                return;
            }
            if (MessageBox.Show(res_man.GetString("ReadyToMeasureMFD"), res_man.GetString("Execution"),
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                EnableMasterFlankMeasControls(true);
                return;
            }

            // Returns false at the first stage that fails, and the cleanup below runs in both
            // cases.
            bool succeeded = MeasureMasterFlank();
            // After every run all programs are closed and actPartProgram is cleared, whatever the
            // outcome.
            main.pcdApplication.PartPrograms.CloseAll();
            actPartProgram = null;
            main.lblMessage.Text = string.Empty;
            main.SetCurrentRegistrySettings(main.pcdApplication, false);
            if (succeeded)
                MessageBox.Show(res_man.GetString("MasterFlankCreatedSuccessfully"), "PC-DMIS GEAR", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(res_man.GetString("FailedToCreateMasterFlankData"), res_man.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            main.UpdateCaption();
            main.UpdateItemsTree();
            EnableMasterFlankMeasControls(true);
        }

        private bool MeasureMasterFlank()
        {
            FormMain main = (FormMain)this.MdiParent;
            ResourceManager res_man = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            // Only the first gear is measured; an empty bevelGears list makes this index throw.
            BevelGear gear = (BevelGear)main.bevelGears[0];
            MeasParams measParams = main.mesBevel.measParams;
            // The inverse of the multiple-tips box; the tip assignment and the program builders
            // all receive it.
            bool oneTip = !this.chkUseMultipleTips.Checked;
            GearBevelMasterDRARENO server = new GearBevelMasterDRARENO(true);

            // 1. Nine points on each flank, probed by hand in the recalled alignment.
            featMasterFlank.Step = MasterFlankStep.NoPoints;
            NewProgram(main.DefaultGearPath + "\\MasterGear9Points.prg");
            prtWrapper.CreateMasterFlankFirstManualProgram(featMasterFlank, measParams);
            SetPointOnlyMode();
            main.lblMessage.Text = res_man.GetString("Measure9PointsManually");

            this.frmManual3By3 = new FormMasterFlankWizard(prtWrapper, this);
            // The wizard fills TipList, and a list that is still empty afterwards fails the run at
            // the check below.
            main.TipList.Clear();
            FillInTipListInWizardWindow();
            SetupInitialTipNameInWizardWindow();
            // These counters are reset before the add-object handler is hooked up, so counting
            // starts from zero.
            this.MasterFlankType = 0;
            this.PointCount = 0;
            actPartProgram.OnAddObject += new CommandEventHandler(actPartProgramStep1_OnAddObject);
            this.frmManual3By3.Show(main);
            // The wizard is modeless, so DoEvents keeps the UI and the event handlers running. The
            // loop ends when the wizard sets isReady or the user closes it, which disposes it.
            while (!this.frmManual3By3.isReady && !this.frmManual3By3.IsDisposed)
                Application.DoEvents();
            // The handler is unhooked before the wizard closes, so later additions to this program
            // are not seen by it.
            actPartProgram.OnAddObject -= new CommandEventHandler(actPartProgramStep1_OnAddObject);
            // The outcome is read before Close, while the wizard object is still known to be
            // usable.
            bool manualDone = this.frmManual3By3.isSuccessful;
            this.frmManual3By3.Close();
            this.frmManual3By3 = null;
            if (!manualDone || main.TipList.Count == 0)
                return false;
            actPartProgram.Save();
            featMasterFlank.Step = MasterFlankStep.Manual9Points;
            // Tooth 1, with a 3×3 convex grid and a 3×3 concave grid, in the same argument order
            // as in ReadMasterFlankHits; ReadManualPoints fills it.
            PointsMatrix ninePoints = new PointsMatrix(1, 3, 3, 3, 3);
            if (!ReadManualPoints(ninePoints))
                return false;

            // 2. The grid through the nine points, measured by DCC on tooth 1.
            main.lblMessage.Text = res_man.GetString("CreateMasterRefPointProg");
            // Plans the points for tooth 1 only and writes them into featMasterFlank by ref.
            server.CalcPoints(gear, ninePoints, new int[] { 1 }, measParams.ClearanceDistance, measParams.ProbeDiam, ref featMasterFlank);
            // Tip assignment reads the featMasterFlank that CalcPoints has just written, so it
            // must come after it.
            AssignTipForMasterFlank(ref featMasterFlank, main.TipList, oneTip);
            NewProgram(main.DefaultGearPath + "\\MasterGearRefPoints.prg");
            prtWrapper.CreateMasterFlankDCCOneToothProgram(featMasterFlank, measParams, currentTipName, oneTip,
                measParams.ChangeProbeHeight, gear.BasicParams.GearType);
            prtWrapper.frmMsg.Hide();
            featMasterFlank.Step = MasterFlankStep.DCCRefPoints;
            if (!ExecuteMasterProgram(res_man.GetString("MeasureMasterRefPointProg")))
                return false;
            // The one-tooth program yields a single PointsMatrix for tooth 1, because
            // ReadMasterFlankHits maps tooth 0 to 1.
            ArrayList measured = ReadMasterFlankHits();
            if (measured.Count == 0)
                return false;
            PointsMatrix reference = (PointsMatrix)measured[0];
            // A flank with no hits falls back to the planned grid held in MeasuredData[0].
            KeepUnmeasuredFlank(reference, (PointsMatrix)featMasterFlank.MeasuredData[0]);

            // 3. That grid on every chosen tooth.
            main.lblMessage.Text = res_man.GetString("CreateMasterGridProg");
            // The measured reference grid, not the nine manual points, now drives the planning for
            // every tooth in TeethNumbers.
            server.CalcPoints(gear, reference, featMasterFlank.TeethNumbers, measParams.ClearanceDistance, measParams.ProbeDiam, ref featMasterFlank);
            AssignTipForMasterFlank(ref featMasterFlank, main.TipList, oneTip);
            NewProgram(main.DefaultGearPath + "\\MasterGearGrid.prg");
            prtWrapper.CreateMasterFlankFinalDCCProgram(featMasterFlank, measParams, currentTipName, oneTip,
                measParams.ChangeProbeHeight, gear.BasicParams.TypeOfFlank);
            prtWrapper.frmMsg.Hide();
            featMasterFlank.Step = MasterFlankStep.DCCFinalPoints;
            if (!ExecuteMasterProgram(res_man.GetString("MeasureMasterGridPoints")))
                return false;
            measured = ReadMasterFlankHits();
            if (measured.Count == 0)
                return false;

            // 4. The mean tooth is the master flank.
            PointsMatrix nominal = MeanTooth(measured, reference, gear.BasicParams.ToothNum);
            featMasterFlank.NominalPointsMatrix = nominal;
            featMasterFlank.Step = MasterFlankStep.Completed;
            // The gear gets the master flank only after every stage has succeeded.
            gear.MasterFlk = featMasterFlank;
            gear.IsMasterGridCreated = true;
            // Export happens only when a file name is set. A failed export only warns; the master
            // flank is kept and the method still returns true.
            if (featMasterFlank.GleasonFile != null && featMasterFlank.GleasonFile.Trim() != string.Empty
                && !featMasterFlank.ExportGleasonData(featMasterFlank.GleasonFile, gear.BasicParams))
                MessageBox.Show(res_man.GetString("FailCreateGleasonFile"), res_man.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return true;
        }

        private void NewProgram(string programName)
        {
            FormMain main = (FormMain)this.MdiParent;
            BevelGear gear = (BevelGear)main.bevelGears[0];

            main.pcdApplication.PartPrograms.CloseAll();
            // The old file is deleted, so each stage starts an empty program at its fixed path and
            // overwrites the previous run's file.
            if (System.IO.File.Exists(programName))
                System.IO.File.Delete(programName);
            // Program units follow the gear's unit, and the probe file comes from the measurement
            // parameters.
            actPartProgram = main.pcdApplication.PartPrograms.Add(programName,
                gear.BasicParams.Unit == BevelUnit.inch ? UNITTYPE.INCH : UNITTYPE.MM, "CMM1", main.mesBevel.measParams.ProbeFile);
            // A new wrapper is made for each program; copying currentTipName carries the tip
            // across stages.
            prtWrapper = new PartProgramWrapper(actPartProgram, false);
            prtWrapper.isConvexOnRightSide = gear.BasicParams.IsConvexOnRightSide;
            prtWrapper.currentTipName = currentTipName;
        }

        private bool ExecuteMasterProgram(string message)
        {
            FormMain main = (FormMain)this.MdiParent;

            // The program is saved before it runs. The handlers below are attached only for this
            // run and detached afterwards; removing with a new delegate works because delegates
            // compare by target and method.
            actPartProgram.Save();
            actPartProgram.OnObjectExecuted += new CommandEventHandler(MasterPartProgram_OnObjectExecuted);
            if (main.pcdMachine != null)
                main.pcdMachine.Command += new MachineCommandHandler(pcdMachine_Command);
            ExecuteProcess(message);
            actPartProgram.OnObjectExecuted -= new CommandEventHandler(MasterPartProgram_OnObjectExecuted);
            if (main.pcdMachine != null)
                main.pcdMachine.Command -= new MachineCommandHandler(pcdMachine_Command);
            // This method never sets the result itself; it reads main.isSuccessful after
            // ExecuteProcess returns.
            return main.isSuccessful;
        }

        /// <summary>
        /// The alignment the points are read in: the alignment file's name up to its first dot.
        /// </summary>
        private string GetCoordSys()
        {
            // Split with a count of 2 keeps everything before the first dot. For example,
            // "GearAln.aln" gives "GearAln:GearAln", and a name without a dot is used whole.
            string[] name = new System.IO.FileInfo(this.txtAlignmentFile.Text).Name.Split(new char[] { '.' }, 2);
            return name[0] + ":" + name[0];
        }

        /// <summary>
        /// CV_1..CV_9 and CC_1..CC_9, three to a line as they were probed.
        /// </summary>
        private bool ReadManualPoints(PointsMatrix ninePoints)
        {
            Commands commands = actPartProgram.Commands;
            string coordSys = GetCoordSys();
            int found = 0;
            // The Commands collection is 1-based, so the loop runs from 1 to Count inclusive.
            for (int i = 1; i <= commands.Count; i++)
            {
                Command command = commands.Item(i);
                if (!command.IsFeature)
                    continue;
                string id = command.ID;
                bool convex = id.StartsWith("CV_");
                if (!convex && !id.StartsWith("CC_"))
                    continue;
                int n;
                // An ID with a non-numeric suffix or a number outside 1–9 is skipped. For CV_5,
                // n−1 = 4 gives row 4/3 = 1 and column 4%3 = 1, the centre cell.
                if (!int.TryParse(id.Substring(3), out n) || n < 1 || n > 9)
                    continue;
                DrarenoBevelPoint point = ReadHit(command.FeatureCommand, 1, coordSys);
                point.Orientation = convex ? FlankMode.ConvexFlank : FlankMode.ConcaveFlank;
                if (convex)
                    ninePoints.ConvexPoints[(n - 1) / 3, (n - 1) % 3] = point;
                else
                    ninePoints.ConcavePoints[(n - 1) / 3, (n - 1) % 3] = point;
                found++;
            }
            // Success needs exactly 18 readings. A duplicated ID is counted again and overwrites
            // its cell.
            return found == 18;
        }

        /// <summary>
        /// One PointsMatrix per tooth from the executed MASTERFLANK_&lt;flank&gt;_&lt;step&gt;_&lt;tooth&gt;_&lt;lines&gt;_&lt;columns&gt;
        /// features, hits line by line; a flank not measured stays null.
        /// </summary>
        private ArrayList ReadMasterFlankHits()
        {
            ArrayList teeth = new ArrayList();
            Commands commands = actPartProgram.Commands;
            string coordSys = GetCoordSys();
            for (int i = 1; i <= commands.Count; i++)
            {
                Command command = commands.Item(i);
                if (!command.IsFeature)
                    continue;
                // Fields: [0] MASTERFLANK, [1] flank, [2] step, which is not read, [3] tooth, [4]
                // lines, [5] columns. Convert.ToInt32 throws on a non-numeric field.
                string[] name = command.ID.Split('_');
                if (name.Length < 6 || name[0] != "MASTERFLANK")
                    continue;
                int toothNo = Convert.ToInt32(name[3]);
                int lines = Convert.ToInt32(name[4]);
                int columns = Convert.ToInt32(name[5]);
                // The one-tooth program names its tooth 0: that is tooth 1.
                if (toothNo == 0)
                    toothNo = 1;
                // Features for the same tooth are merged into one PointsMatrix found by linear
                // search. A new one is sized from featMasterFlank, not from the ID.
                PointsMatrix tooth = null;
                foreach (PointsMatrix t in teeth)
                    if (t.ToothNo == toothNo)
                        tooth = t;
                if (tooth == null)
                {
                    tooth = new PointsMatrix(toothNo, featMasterFlank.ConvexLinesNum, featMasterFlank.ConvexColumnsNum,
                        featMasterFlank.ConcaveLinesNum, featMasterFlank.ConcaveColumnsNum);
                    teeth.Add(tooth);
                }
                bool convex = name[1] == "CONVEX";
                DrarenoBevelPoint[,] grid = convex ? tooth.ConvexPoints : tooth.ConcavePoints;
                FeatCmd feature = command.FeatureCommand;
                // Hits beyond lines × columns are ignored, and hits fill the grid row by row. For
                // example, with 5 columns, hit 7 goes to row 1, column 1.
                int hits = Math.Min(feature.NumHits, lines * columns);
                for (int h = 1; h <= hits; h++)
                {
                    DrarenoBevelPoint point = ReadHit(feature, h, coordSys);
                    point.Row = (h - 1) / columns;
                    point.Col = (h - 1) % columns;
                    point.ToothNo = toothNo;
                    point.Orientation = convex ? FlankMode.ConvexFlank : FlankMode.ConcaveFlank;
                    // A cell outside the allocated grid is dropped, which happens when the ID's
                    // sizes exceed featMasterFlank's.
                    if (point.Row < grid.GetLength(0) && point.Col < grid.GetLength(1))
                        grid[point.Row, point.Col] = point;
                }
            }
            return teeth;
        }

        private DrarenoBevelPoint ReadHit(FeatCmd feature, int hit, string coordSys)
        {
            // Position and normal both come from the actual hit data, in part coordinates of the
            // named alignment.
            PointData xyz = feature.GetHit(hit, FHITDATA_TYPES.FHITDATA_CART_COORDS, FDATA_DATASET.FDATA_ACTL,
                FDATA_COORDSYS.FDATA_PRT, coordSys, ENUM_PLANE_TYPE.PLANE_NONE);
            PointData ijk = feature.GetHit(hit, FHITDATA_TYPES.FHITDATA_IJK_COORDS, FDATA_DATASET.FDATA_ACTL,
                FDATA_COORDSYS.FDATA_PRT, coordSys, ENUM_PLANE_TYPE.PLANE_NONE);
            return new DrarenoBevelPoint(xyz.X, xyz.Y, xyz.Z, ijk.I, ijk.J, ijk.K);
        }

        /// <summary>
        /// A flank left out of the measurement keeps the grid spanned by its nine points.
        /// </summary>
        private static void KeepUnmeasuredFlank(PointsMatrix measured, PointsMatrix planned)
        {
            // A flank counts as unmeasured when cell [0,0] is empty. In that case the planned
            // array itself is reused, not copied.
            if (measured.ConvexPoints[0, 0] == null)
                measured.ConvexPoints = planned.ConvexPoints;
            if (measured.ConcavePoints[0, 0] == null)
                measured.ConcavePoints = planned.ConcavePoints;
        }

        /// <summary>
        /// Each measured tooth turned back onto tooth 1 (+360/z*(tooth-1)), averaged point by
        /// point; a flank no tooth measured keeps the reference grid.
        /// </summary>
        private static PointsMatrix MeanTooth(ArrayList teeth, PointsMatrix reference, int toothNum)
        {
            // The mean is sized like the reference and marked as tooth 1, since every tooth is
            // turned onto tooth 1.
            PointsMatrix mean = new PointsMatrix(1, reference.CV_Rows, reference.CV_Columns, reference.CC_Rows, reference.CC_Columns);
            MeanFlank(teeth, true, reference.ConvexPoints, mean.ConvexPoints, toothNum, FlankMode.ConvexFlank);
            MeanFlank(teeth, false, reference.ConcavePoints, mean.ConcavePoints, toothNum, FlankMode.ConcaveFlank);
            return mean;
        }

        private static void MeanFlank(ArrayList teeth, bool convex, DrarenoBevelPoint[,] reference, DrarenoBevelPoint[,] mean,
            int toothNum, FlankMode flank)
        {
            int lines = mean.GetLength(0), columns = mean.GetLength(1);
            for (int i = 0; i < lines; i++)
                for (int j = 0; j < columns; j++)
                {
                    double[] sum = new double[6];
                    int count = 0;
                    foreach (PointsMatrix tooth in teeth)
                    {
                        // A tooth's grid must be at least as large as the reference, or this
                        // indexing throws. Null grids and empty cells are skipped.
                        DrarenoBevelPoint[,] grid = convex ? tooth.ConvexPoints : tooth.ConcavePoints;
                        if (grid == null || grid[i, j] == null)
                            continue;
                        // Tooth 1 is turned by 0°. For example, tooth 3 of 20 is turned by 360/20
                        // × 2 = 36°.
                        DrarenoBevelPoint p = GearMath.RotatePoint(grid[i, j], 360.0 / toothNum * (tooth.ToothNo - 1));
                        sum[0] += p.X; sum[1] += p.Y; sum[2] += p.Z;
                        sum[3] += p.I; sum[4] += p.J; sum[5] += p.K;
                        count++;
                    }
                    // When no tooth measured this cell, the reference point object is placed in
                    // the mean unchanged.
                    if (count == 0)
                    {
                        mean[i, j] = reference[i, j];
                        continue;
                    }
                    // Positions are divided by the count, but the summed normal is scaled to unit
                    // length. For example, sums (0, 0, 3) over 3 teeth give the normal (0, 0, 1).
                    double len = Math.Sqrt(sum[3] * sum[3] + sum[4] * sum[4] + sum[5] * sum[5]);
                    // The trailing arguments set the row, column, touch-point type, flank and
                    // tooth 1.
                    mean[i, j] = new DrarenoBevelPoint(sum[0] / count, sum[1] / count, sum[2] / count,
                        sum[3] / len, sum[4] / len, sum[5] / len, i, j, PointType.TouchPoint, flank, 1);
                }
        }
    }
}
