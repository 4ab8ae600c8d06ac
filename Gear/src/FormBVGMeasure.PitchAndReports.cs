/*
 * Drives a bevel gear measurement in PC-DMIS through its automation interface. It aligns the gear
 * by measuring reference points, reads the usable probe tips from a temporary part program, and
 * builds and saves a pitch program. It then runs the topography and pitch measurements and hands
 * the analysis results to a report server for display. The methods share state through the MDI
 * parent form: the first entry of bevelGears, the mesBevel parameters and features, the log writer
 * and the isDirty flag. They also share this form's fields actPartProgram, prtWrapper and
 * currentToothIndex. GenerateProgram and MeasureGear each handle topography before pitch and stop
 * at the first step that returns false.
 */
namespace RalraNor.Gear
{
    using PCDLRN;
    using Application = System.Windows.Forms.Application;
    using System;
    using System.Collections;
    using System.Configuration.Install;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;
    using RalraNor.Gear.SpiralBevelGear;
    using RalraNor.Gear.SpiralBevelGear.Lib;
    using RalraNor.Gear.SpiralBevelGear.DrarenoServer;
    using RalraNor.TalroTor;

    public partial class FormBVGMeasure : Form
    {
        /// <summary>
        /// Measures the reference points with error messages turned off and the hit counter reset
        /// to 0, then records currentTipName as the gear's reference tip and marks the parent
        /// dirty. If MeasureRefPoints fails, it logs the failure and returns false, and RefTipName
        /// is left unchanged.
        /// </summary>
        private bool AlignGearByClockingPoints()
        {
            FormMain mdiParent = (FormMain)MdiParent;

            BevelGear bvGear = (BevelGear)mdiParent.bevelGears[0];
            // Now measure the 3 reference points
            showErrorMsg = false;
            hitNumber = 0;
            if (!MeasureRefPoints())
            {
                if (mdiParent.bCreateLogFile) mdiParent.logWriter.WriteLine("\t\tMeasureRefPoints() return FALSE");
                return false;
            }
            // Now only use one tip angle
            bvGear.RefTipName = currentTipName;

            mdiParent.isDirty = true;

            if (mdiParent.bCreateLogFile)
            {
                mdiParent.logWriter.WriteLine("\t\tMeasureRefPoints() return TRUE");
                mdiParent.logWriter.WriteLine(" ");
            }
            return true;
        }

        /// <summary>
        /// Replaces only the I, J, K normal of pt, never its X, Y, Z, with a unit vector built from
        /// the two master grid points nearest to it. masterpts is indexed [line, profile], so
        /// lineNumber bounds the first index and profileNumber the second. The result is
        /// perpendicular to the plane through pt and those two neighbours, and it is turned to
        /// point the same way as the nearest neighbour's normal.
        /// </summary>
        private void CorrectPitchPointVector(ref DrarenoBevelPoint pt, int profileNumber, int lineNumber, DrarenoBevelPoint[,] masterpts)
        {
            double distance;
            // 100000.0 is the starting "farthest" distance; if no grid point is closer than that,
            // the tags stay at 0 and cell [0,0] is used.
            double Current = 100000.0;
            int currentldTag = 0;
            int currentProfileTag = 0;
            for (int i = 0; i < lineNumber; i++)
            {
                for (int j = 0; j < profileNumber; j++)
                {
                    distance = GearMath.Distance2Pts(masterpts[i, j], pt);
                    if (distance < Current)
                    {
                        Current = distance;
                        currentldTag = i;
                        currentProfileTag = j;
                    }
                }
            }
            //Find next suitable point
            double Next = 100000.0;
            int nextldTag = 0;
            int nextProfileTag = 0;
            for (int k = 0; k < lineNumber; k++)
            {
                for (int l = 0; l < profileNumber; l++)
                {
                    // Skips only the exact cell chosen as nearest, so the second point is the
                    // nearest of all the other cells.
                    if (k != currentldTag || l != currentProfileTag)
                    {
                        distance = GearMath.Distance2Pts(masterpts[k, l], pt);
                        if (distance < Next)
                        {
                            Next = distance;
                            nextldTag = k;
                            nextProfileTag = l;
                        }
                    }
                }
            }
            //Correct the vector
            DrarenoBevelPoint ptP = masterpts[currentldTag, currentProfileTag];
            DrarenoBevelPoint ptN = masterpts[nextldTag, nextProfileTag];
            Vector VBA = new Vector((double)(ptP.X - pt.X), (double)(ptP.Y - pt.Y), (double)(ptP.Z - pt.Z));
            Vector VBC = new Vector((double)(ptN.X - pt.X), (double)(ptN.Y - pt.Y), (double)(ptN.Z - pt.Z));
            VBA.Normalize();
            VBC.Normalize();
            double tempDot = Vector.Dot(VBA, VBC);

            // The cross product of the two unit vectors is perpendicular to both and has length
            // equal to the sine of the angle between them, so it must be normalized. For example,
            // VBA (1,0,0) and VBC (0,1,0) give (0,0,1).
            Vector tempV = Vector.Cross(VBA, VBC);  // tempV is paralle to optimized vector
            tempV.Normalize();

            // Now need to determine if the vector direction is correct
            VBA.I = ptP.I;
            VBA.J = ptP.J;
            VBA.K = ptP.K; // this not a job, just use VBA vector to store master vector values
            // A negative dot product means the cross product points away from the nearest master
            // normal. For example, tempV (0,0,1) against a master normal (0,0,-1) gives -1, so
            // tempV becomes (0,0,-1).
            tempDot = Vector.Dot(tempV, VBA);
            if (tempDot < 0)
            {
                tempV.I *= -1;
                tempV.J *= -1;
                tempV.K *= -1;
            }
            pt.I = tempV.I;
            pt.J = tempV.J;
            pt.K = tempV.K;
        }

        /// <summary>
        /// Builds the pitch program in prtWrapper. It first inserts the setup commands: reference
        /// tip, TEMPALIGN recall, speeds, prehit, retract, check distance, fly mode and DCC mode.
        /// It then collects one convex and one concave hit per NominalData entry, with their start
        /// and end move points, and inserts them between two moves at the change-probe height. All
        /// commands are then marked and the program is saved. If InsertBevelPitchCommands fails,
        /// the progress dialog is hidden and false is returned without saving.
        /// </summary>
        private bool CreatePitchProgram(PartProgramWrapper prtWrapper)
        {
            FormMain mdiParent = (FormMain)MdiParent;
            ResourceManager resources = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            Pitch bvPitch = mdiParent.mesBevel.measFeatures.featPitch;
            prtWrapper.pitch = mdiParent.mesBevel.measFeatures.featPitch;
            MeasParams param = mdiParent.mesBevel.measParams;
            string refTipName = ((BevelGear)mdiParent.bevelGears[0]).RefTipName;
            double changeProbeHeigt = mdiParent.mesBevel.measParams.ChangeProbeHeight;
            bool isConvex = ((BevelGear)mdiParent.bevelGears[0]).BasicParams.IsConvexOnRightSide;
            bool useOnlyOneTipAngle = mdiParent.mesBevel.measParams.UseOnlyOneTipAngle;

            ArrayList safemovepoints = new ArrayList();
            ArrayList startcvmovepoints = new ArrayList();
            ArrayList endcvmovepoints = new ArrayList();
            ArrayList startccmovepoints = new ArrayList();
            ArrayList endccmovepoints = new ArrayList();
            ArrayList cvhitpoints = new ArrayList();
            ArrayList cchitpoints = new ArrayList();
            prtWrapper.frmMsg.lblMessage.Text = resources.GetString("CreatePitch");
            prtWrapper.frmMsg.progressBarMsg.Minimum = 0;
            // Two flanks are counted per entry, so 30 entries give a bar from 0 to 60; the bar is
            // set straight to its maximum once the commands are in.
            prtWrapper.frmMsg.progressBarMsg.Maximum = bvPitch.NominalData.Count * 2;
            prtWrapper.frmMsg.progressBarMsg.Value = 0;
            this.prtWrapper.frmMsg.StopNow = false;
            prtWrapper.frmMsg.Show(mdiParent);
            // 1. Prepare to Program
            prtWrapper.currentTipName = refTipName;
            prtWrapper.InitCorrectTip(prtWrapper.currentTipName);
            // Recalls the alignment named TEMPALIGN before any move or hit is inserted, so the
            // commands after it run under that alignment.
            prtWrapper.InsertAlignmentRecall("TEMPALIGN", "tempalign", false);
            prtWrapper.InsertTouchSpeedCommand(param.TouchSpeed.ToString());
            prtWrapper.InsertMoveSpeedCommand(param.MoveSpeed.ToString());
            prtWrapper.InsertCompensationCommand(false);
            prtWrapper.InsertPrehitCommand(param.PrehitDist.ToString());
            prtWrapper.InsertRetractCommand(param.RetractDist.ToString());
            prtWrapper.InsertCheckDistCommand(param.CheckDist.ToString());
            prtWrapper.InsertFlyMode(param.FlyMode, param.FlyRadius);
            prtWrapper.InsertManDCCMode(ManualDCCMode.DCC);

            // 2. Insert Command
            string cmdName = "PITCH_DCCPOINTS";
            // Each entry contributes only grid cell [0,0] and move point index 0 of each side,
            // while the safe move points come from the first entry alone. NominalData must hold at
            // least one entry, since index 0 is read directly below it.
            for (int j = 0; j < bvPitch.NominalData.Count; j++)
            {
                if (j == 0) safemovepoints = ((PointsMatrix)bvPitch.NominalData[0]).SafeMovePoints;
                cvhitpoints.Add(((PointsMatrix)bvPitch.NominalData[j]).ConvexPoints[0, 0]);
                startcvmovepoints.Add(((PointsMatrix)bvPitch.NominalData[j]).StartCVMovePoints[0]);
                endcvmovepoints.Add(((PointsMatrix)bvPitch.NominalData[j]).EndCVMovePoints[0]);
                cchitpoints.Add(((PointsMatrix)bvPitch.NominalData[j]).ConcavePoints[0, 0]);
                startccmovepoints.Add(((PointsMatrix)bvPitch.NominalData[j]).StartCCMovePoints[0]);
                endccmovepoints.Add(((PointsMatrix)bvPitch.NominalData[j]).EndCCMovePoints[0]);
            }

            // The first move goes to the X, Y of the first entry's convex start move point but at
            // ChangeProbeHeight in Z, so the probe reaches the part from the clearance height.
            DrarenoBevelPoint p = new DrarenoBevelPoint();
            p.X = ((PointsMatrix)bvPitch.NominalData[0]).StartCVMovePoints[0].X;
            p.Y = ((PointsMatrix)bvPitch.NominalData[0]).StartCVMovePoints[0].Y;
            p.Z = changeProbeHeigt;

            // The tip command comes before the first move so that the move and the pitch hits use
            // the reference tip.
            prtWrapper.InsertTipCommand(refTipName, false);
            prtWrapper.InsertMovePoint(p);
            if (!prtWrapper.InsertBevelPitchCommands(cmdName, cvhitpoints, startcvmovepoints, endcvmovepoints, cchitpoints, startccmovepoints, endccmovepoints,
                 safemovepoints, refTipName, isConvex, useOnlyOneTipAngle, changeProbeHeigt))
            {
                prtWrapper.frmMsg.Hide();
                return false;
            }
            // The closing move rises to the change-probe height above the last entry's start move
            // point, taken from the convex side when IsConvexOnRightSide is true and from the
            // concave side otherwise.
            p = new DrarenoBevelPoint();
            if (isConvex)
            {
                p.X = ((PointsMatrix)bvPitch.NominalData[(bvPitch.NominalData.Count - 1)]).StartCVMovePoints[0].X;
                p.Y = ((PointsMatrix)bvPitch.NominalData[(bvPitch.NominalData.Count - 1)]).StartCVMovePoints[0].Y;
                p.Z = changeProbeHeigt;
            }
            else
            {
                p.X = ((PointsMatrix)bvPitch.NominalData[(bvPitch.NominalData.Count - 1)]).StartCCMovePoints[0].X;
                p.Y = ((PointsMatrix)bvPitch.NominalData[(bvPitch.NominalData.Count - 1)]).StartCCMovePoints[0].Y;
                p.Z = changeProbeHeigt;
            }
            prtWrapper.InsertMovePoint(p);
            prtWrapper.frmMsg.progressBarMsg.Value = bvPitch.NominalData.Count * 2;

            prtWrapper.frmMsg.Hide();
            // 3. Save and quit
            prtWrapper.partProgram.Commands.MarkAll(true); // Really important, so the program can be used in regular DCC mode
            prtWrapper.partProgram.Save();
            return true;
        }

        /// <summary>
        /// Sets point-only mode on the active part program. When PcdVersion is 4.30 or higher, it
        /// writes the PartProgramSettings property. Below 4.30, it brings the PC-DMIS main window
        /// to the front and types the change: F5, a number of Tabs, four Downs, Space, then Enter.
        /// Each keystroke is separated by 100000 DoEvents passes so the window can process the
        /// previous key.
        /// </summary>
        public void SetPointOnlyMode()
        {
            FormMain mdiParent = (FormMain)MdiParent;
            if (mdiParent.bCreateLogFile) mdiParent.logWriter.WriteLine("Calling SetPointOnlyMode()...");
            // Set PointOnlyMode in PartProgramSettings
            if (mdiParent.PcdVersion >= 4.30)  // For 4.3 and above, use PartProgramSettings object
            {
                actPartProgram.PartProgramSettings.PointOnlyMode = 1;
                if (mdiParent.bCreateLogFile) mdiParent.logWriter.WriteLine("   Assign PointOnlyMode = 1 by calling automation interface - PartProgramSettings.PointOnlyMode");
            }
            else   // For old version of PC-DMIS, use Sendkeys to set it manually
            {
                IntPtr hWindow = (IntPtr)FindWindow("CytaVikIncPC-DMISWndclass", null);
                SetForegroundWindow((int)hWindow);

                // Versions up to 3.7 need seven Tabs; any version above 3.7 and below 4.30, such
                // as 4.0, takes the four-Tab branch.
                if (mdiParent.PcdVersion <= 3.7)
                {
                    for (int i = 0; i < 100000; i++)Application.DoEvents();
                    SendKeys.SendWait("{F5}");
                    for (int i = 0; i < 100000; i++)Application.DoEvents();
                    SendKeys.SendWait("{TAB 7}");
                    for (int i = 0; i < 100000; i++)Application.DoEvents();
                    SendKeys.SendWait("{DOWN 4}");
                    for (int i = 0; i < 100000; i++)Application.DoEvents();
                    SendKeys.SendWait(" ");
                    for (int i = 0; i < 100000; i++)Application.DoEvents();
                    SendKeys.SendWait("{ENTER}");
                    for (int i = 0; i < 100000; i++)Application.DoEvents();
                }
                else
                {
                    for (int i = 0; i < 100000; i++)Application.DoEvents();
                    SendKeys.SendWait("{F5}");
                    for (int i = 0; i < 100000; i++)Application.DoEvents();
                    SendKeys.SendWait("{TAB 4}");
                    for (int i = 0; i < 100000; i++)Application.DoEvents();
                    SendKeys.SendWait("{DOWN 4}");
                    for (int i = 0; i < 100000; i++)Application.DoEvents();
                    SendKeys.SendWait(" ");
                    for (int i = 0; i < 100000; i++)Application.DoEvents();
                    SendKeys.SendWait("{ENTER}");
                    for (int i = 0; i < 100000; i++)Application.DoEvents();
                }
                if (mdiParent.bCreateLogFile) mdiParent.logWriter.WriteLine("   Assign PointOnlyMode = 1 by calling SendKeys");
            }
        }

        /// <summary>
        /// Thin wrapper that returns the analysis object's own result for the topography
        /// deviations.
        /// </summary>
        private bool EvalTopography(Analysis evaBevel)
        {
            return evaBevel.CalcTopoDeviations();
        }

        /// <summary>
        /// Thin wrapper that returns the analysis object's own result for the pitch deviations.
        /// </summary>
        private bool EvalPitchRunout(Analysis evaBevel)
        {
            return evaBevel.CalcPitchDeviations();
        }
        
        /// <summary>
        /// Builds the report header texts and asks the report server for the topography report of
        /// the tooth at ToothIndex. The header holds the software version, gear unit, measurement
        /// time and evaluation standard. The page viewer is then opened over the parent's desktop
        /// area.
        /// </summary>
        private void CreateTopographyReports(Analysis evaBevel, int ToothIndex)
        {
            FormMain mdiParent = (FormMain)MdiParent;
            FileInfo softInfo = new FileInfo(Application.ExecutablePath);
            // The version comes from this assembly's metadata and the timestamp from the
            // executable file's last write time, so two builds with the same version number still
            // print different headers.
            string strSoft = "PC-DMIS GEAR v" + Assembly.GetExecutingAssembly().GetName().Version.ToString() +
            " ( " + softInfo.LastWriteTime.ToString() + " )     -  EXAMPLE INSTRUMENTS";
            string uniString = ((BevelGear)mdiParent.bevelGears[0]).BasicParams.Unit.ToString();
            string timeString = mdiParent.mesBevel.MeasDataTime;
            string standardString = ((BevelGear)mdiParent.bevelGears[0]).BasicParams.EvalStandard.ToString();
            PrintPageInformation infoPage = mdiParent.GetPrintPageInformation();
            mdiParent.svrBevelReport.CreateTopoReportForOneTooth(evaBevel.bvMeasure.bvGear, evaBevel.plotInfo, evaBevel.bvMeasure.measFeatures.featTopograph, ToothIndex, infoPage,
            strSoft, uniString, timeString, standardString);
            mdiParent.svrBevelReport.PlotServer.ShowPageViewer(true);
            mdiParent.svrBevelReport.PlotServer.SetWindow(0, 0, mdiParent.DesktopWidth, mdiParent.DesktopHeight);
            mdiParent.svrBevelReport.PlotServer.Sync(2);
            ShowReportPage();
        }

        /// <summary>
        /// Uses the same header texts as the topography report, but passes the pitch feature and no
        /// tooth index, then shows the viewer.
        /// </summary>
        private void CreatePitchReports(Analysis evaBevel)
        {
            FormMain mdiParent = (FormMain)MdiParent;
            FileInfo softInfo = new FileInfo(Application.ExecutablePath);
            string strSoft = "PC-DMIS GEAR v" + Assembly.GetExecutingAssembly().GetName().Version.ToString() +
            " ( " + softInfo.LastWriteTime.ToString() + " )     -  EXAMPLE INSTRUMENTS";
            string uniString = ((BevelGear)mdiParent.bevelGears[0]).BasicParams.Unit.ToString();
            string timeString = mdiParent.mesBevel.MeasDataTime;
            string standardString = ((BevelGear)mdiParent.bevelGears[0]).BasicParams.EvalStandard.ToString();
            PrintPageInformation infoPage = mdiParent.GetPrintPageInformation();
            mdiParent.svrBevelReport.CreatePitchReports(evaBevel.bvMeasure.bvGear, evaBevel.plotInfo, evaBevel.bvMeasure.measFeatures.featPitch, infoPage,
            strSoft, uniString, timeString, standardString);
            ShowReportPage();
        }

        /// <summary>
        /// Opens the plot server's page viewer at the origin, sized to the parent's DesktopWidth
        /// and DesktopHeight, and then calls Sync(2) on it.
        /// </summary>
        private void ShowReportPage()
        {
            FormMain mdiParent = (FormMain)MdiParent;
            mdiParent.svrBevelReport.PlotServer.ShowPageViewer(true);
            mdiParent.svrBevelReport.PlotServer.SetWindow(0, 0, mdiParent.DesktopWidth, mdiParent.DesktopHeight);
            mdiParent.svrBevelReport.PlotServer.Sync(2);
        }

        /// <summary>
        /// Refreshes mdiParent.TipList from the probe file by opening a temporary part program. The
        /// gear unit decides the program's unit: mm maps to 1 and anything else to 0. The tips are
        /// filtered by the angle typed in txtAngleA. The temporary program is closed again before
        /// returning, so actPartProgram ends as null on every path. Returns false after a message
        /// when no tip matches.
        /// </summary>
        private bool FillTipDataList()
        {
            FormMain mdiParent = (FormMain)MdiParent;
            ResourceManager resources = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            PartPrograms pgms = mdiParent.pcdApplication.PartPrograms;
            BevelGear bvGear = (BevelGear)mdiParent.bevelGears[0];

            // Every open program is closed before GearTemp.Prg is deleted and recreated, so the
            // new program starts from a fresh file.
            pgms.CloseAll();
            actPartProgram = null;
            if (mdiParent.bCreateLogFile) mdiParent.logWriter.WriteLine("\t\tClose all opened part program...");
            // If this file has existed, delete it.
            string openOrNewFile = mdiParent.DefaultGearPath + "\\GearTemp.Prg";
            if (File.Exists(openOrNewFile))
            {
                File.Delete(openOrNewFile);
            }
            actPartProgram = pgms.Add(openOrNewFile,
                    bvGear.BasicParams.Unit == BevelUnit.mm ? (UNITTYPE)1 : (UNITTYPE)0, "CMM1", mdiParent.mesBevel.measParams.ProbeFile);
            prtWrapper = new PartProgramWrapper(actPartProgram, false);

            string s = GetFileNameFromFull(mdiParent.mesBevel.measParams.ProbeFile);
            double angleA = Convert.ToDouble(txtAngleA.Text);
            mdiParent.TipList = GetTipList(s, angleA);

            // Keeps forcing garbage collections so the released wrappers for the probe objects
            // read in GetTipList can go. Only when the part program reports no active probe
            // objects is it closed.
            while (!actPartProgram.NoActiveProbesObject)
            {
                GC.Collect();
            }
            pgms.CloseAll();
            actPartProgram = null;

            if (mdiParent.TipList.Count <= 0)
            {
                // The user only gets an OK button here; the same message goes to the log when
                // logging is on, and the method returns false.
                if (MessageBox.Show(resources.GetString("NoTipAngle"), resources.GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK)
                    if (mdiParent.bCreateLogFile) mdiParent.logWriter.WriteLine(resources.GetString("NoTipAngle"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Looks up the probe by its upper-cased name and walks its tips from 1 to Count, since the
        /// automation collection is 1-based. Without multiple tips, only vertical tips are kept.
        /// With multiple tips and angle A typed as 0, every tip is kept. Otherwise only tips whose
        /// A angle matches AngA are kept. CancelChanges then discards edits to the probe
        /// collection.
        /// </summary>
        private ArrayList GetTipList(string prbName, double AngA)
        {
            FormMain mdiParent = (FormMain)MdiParent;
            ArrayList list = new ArrayList();
            Probes prbs = prtWrapper.partProgram.Probes;
            probe prb = prbs.Item(prbName.ToUpper());
            Tips tips = prb.Tips;
            if (tips.Count > 0)
            {
                for (int tipId = 1; tipId <= tips.Count; tipId++)
                {
                    Tip tip = tips.Item(tipId);
                    if (!chkUseMultipleTips.Checked) // not using multiple tips
                    {
                        // Vertical means K within 0.0001 of 1, so a K of 0.99995 passes and a K of
                        // 0.9998 does not.
                        if ((Math.Abs(1.0 - tip.IJK.K) < 0.0001))
                        {
                            ProbeTip pTip = new ProbeTip(tip.ID, tip.IJK.I, tip.IJK.J, tip.IJK.K, tip.MeasDiam);
                            list.Add(pTip);
                        }
                    }
                    else if (Convert.ToDouble(txtAngleA.Text) == 0.0)
                    {
                        // Reached only with multiple tips checked and the typed angle A exactly 0,
                        // in which case no angle filter is applied.
                        ProbeTip pTip = new ProbeTip(tip.ID, tip.IJK.I, tip.IJK.J, tip.IJK.K, tip.MeasDiam);
                        list.Add(pTip);
                    }
                    else if (Math.Abs(tip.a - AngA) < 0.001)
                    {
                        // Tolerance of 0.001 degrees: with AngA 45, a tip at 45.0004 is kept and
                        // one at 45.002 is not.
                        ProbeTip pTip = new ProbeTip(tip.ID, tip.IJK.I, tip.IJK.J, tip.IJK.K, tip.MeasDiam);
                        list.Add(pTip);
                    }
                    // Runs for every tip, kept or not, so ProbeDiam ends up holding the diameter
                    // of the last tip in the collection.
                    mdiParent.mesBevel.measParams.ProbeDiam = tip.diam;
                }
            }
            prbs.CancelChanges();
            return list;
        }

        /// <summary>
        /// Returns the convex and concave pitch points in one of two ways, depending on the pitch
        /// feature's definition mode. In radius-and-Z mode, it places two ideal points on the X
        /// axis and rotates them onto the flanks using angles from DrarenoBevel2Angle, then
        /// corrects their normals against the master grids. In any other mode, it copies the master
        /// grid cells at the configured 1-based row and column.
        /// </summary>
        private void GetPitchPoint(ref DrarenoBevelPoint CVPitchPoint, ref DrarenoBevelPoint CCPitchPoint)
        {
            FormMain mdiParent = (FormMain)MdiParent;
            BevelGear bvGear = (BevelGear)mdiParent.bevelGears[0];
            bool isConvex = bvGear.BasicParams.IsConvexOnRightSide;
            MasterFlank dMstFlank = bvGear.MasterFlk;
            PointsMatrix nPointsMatrix = dMstFlank.NominalPointsMatrix;
            if (mdiParent.mesBevel.measFeatures.featPitch.PitchDefMode == PitchPointDefMode.RadAndZCoordOnPitchPoint)
            {
                // The radius is doubled into d and halved again for X, so a radius of 50 gives d
                // 100 and points at X 50, Y 0, Z h, with normals +Y for convex and -Y for concave.
                double d = mdiParent.mesBevel.measFeatures.featPitch.RadiusOnPitchPoint * 2.0;
                double h = mdiParent.mesBevel.measFeatures.featPitch.ZCoordOnPitchPoint;
                DrarenoBevelPoint veryCV = new DrarenoBevelPoint(d / 2.0, 0, h, 0, 1, 0);
                DrarenoBevelPoint veryCC = new DrarenoBevelPoint(d / 2.0, 0, h, 0, -1, 0);
                DrarenoBevel2PT2Align alignObject = new DrarenoBevel2PT2Align(veryCV, veryCC);
                double errorAngle = 0.0;
                double CVCCangle = 0.0;
                double CCCVangle = 0.0;// used to calculate clocking angle
                // In both branches, the convex point is rotated by the negative of the first angle
                // returned and the concave point by the negative of the second. The branches
                // differ in which grid is passed first to DrarenoBevel2Angle.
                if (!isConvex)
                {
                    alignObject.DrarenoBevel2Angle(errorAngle, ref CVCCangle, ref CCCVangle, veryCV, veryCC,
                        nPointsMatrix.CC_Columns, nPointsMatrix.CC_Rows, nPointsMatrix.ConvexPoints, nPointsMatrix.ConcavePoints);

                    // Rotate the two points to CV and CC - level
                    CVPitchPoint = GearMath.RotatePoint(veryCV, -CVCCangle);
                    CCPitchPoint = GearMath.RotatePoint(veryCC, -CCCVangle);
                    CorrectPitchPointVector(ref CVPitchPoint, nPointsMatrix.CV_Columns, nPointsMatrix.CV_Rows, nPointsMatrix.ConvexPoints);
                    CorrectPitchPointVector(ref CCPitchPoint, nPointsMatrix.CC_Columns, nPointsMatrix.CC_Rows, nPointsMatrix.ConcavePoints);
                }
                else  // CV is convex
                {
                    alignObject.DrarenoBevel2Angle(errorAngle, ref CCCVangle, ref CVCCangle, veryCV, veryCC,
                        nPointsMatrix.CC_Columns, nPointsMatrix.CC_Rows, nPointsMatrix.ConcavePoints, nPointsMatrix.ConvexPoints);

                    // Rotate the two points to CV and CC - level
                    CVPitchPoint = GearMath.RotatePoint(veryCV, -CCCVangle);
                    CCPitchPoint = GearMath.RotatePoint(veryCC, -CVCCangle);
                    CorrectPitchPointVector(ref CVPitchPoint, nPointsMatrix.CV_Columns, nPointsMatrix.CV_Rows, nPointsMatrix.ConvexPoints);
                    CorrectPitchPointVector(ref CCPitchPoint, nPointsMatrix.CC_Columns, nPointsMatrix.CC_Rows, nPointsMatrix.ConcavePoints);
                }
            }
            else
            {
                // Row and column settings are 1-based, so row 3, column 5 reads cell [2,4]; a
                // setting of 0 gives index -1 and throws.
                CVPitchPoint = dMstFlank.NominalPointsMatrix.ConvexPoints[mdiParent.mesBevel.measFeatures.featPitch.RowInMasterGridConvex - 1, mdiParent.mesBevel.measFeatures.featPitch.ColInMasterGridConvex - 1];
                CCPitchPoint = dMstFlank.NominalPointsMatrix.ConcavePoints[mdiParent.mesBevel.measFeatures.featPitch.RowInMasterGridConcave - 1, mdiParent.mesBevel.measFeatures.featPitch.ColInMasterGridConcave - 1];
            }
        }

        /// <summary>
        /// Measures topography and then pitch, each only when both that feature's MeasureNow and
        /// the parameters' MeasureNow are true, and stops at the first failure. On success,
        /// MeasDataTime is stamped again, replacing the time set inside either step. It returns
        /// true even when neither step ran.
        /// </summary>
        private bool MeasureGear()
        {
            FormMain mdiParent = (FormMain)MdiParent;
            if (mdiParent.mesBevel.measFeatures.featTopograph.MeasureNow && mdiParent.mesBevel.measParams.MeasureNow)
            {
                if (!MeasureTopography()) return false;
            }

            if (mdiParent.mesBevel.measFeatures.featPitch.MeasureNow && mdiParent.mesBevel.measParams.MeasureNow)
            {
                if (!MeasurePitch()) return false;
            }

            mdiParent.mesBevel.MeasDataTime = DateTime.Now.ToString();
            return true;
        }

        /// <summary>
        /// Runs the topography program. On failure, it closes every part program, clears the status
        /// label, marks topography as not measured, resets currentToothIndex to 0 and sets the
        /// dirty flag.
        /// </summary>
        private bool MeasureTopography()
        {
            FormMain mdiParent = (FormMain)MdiParent;
            if (mdiParent.bCreateLogFile) mdiParent.logWriter.WriteLine("\tAbout to call MeasureTopography().");

            mdiParent.mesBevel.MeasDataTime = DateTime.Now.ToString(); // To record the current time

            if (!ExecuteTopographyProgram())
            {
                mdiParent.pcdApplication.PartPrograms.CloseAll();
                mdiParent.lblMessage.Text = "";
                mdiParent.mesBevel.IsTopographyMeasured = false;
                currentToothIndex = 0;
                mdiParent.isDirty = true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same failure cleanup as topography, except that currentToothIndex is left as it is.
        /// </summary>
        private bool MeasurePitch()
        {
            FormMain mdiParent = (FormMain)MdiParent;
            if (mdiParent.bCreateLogFile) mdiParent.logWriter.WriteLine("\tAbout to call MeasurePitch().");

            mdiParent.mesBevel.MeasDataTime = DateTime.Now.ToString(); // To record the current time
            if (!ExecutePitchProgram())
            {
                mdiParent.pcdApplication.PartPrograms.CloseAll();
                mdiParent.mesBevel.IsPitchMeasured = false;
                mdiParent.lblMessage.Text = "";
                mdiParent.isDirty = true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the topography program and, on failure, applies the same cleanup as a failed
        /// topography measurement, including the reset of currentToothIndex.
        /// </summary>
        private bool CreateTopography()
        {
            FormMain mdiParent = (FormMain)MdiParent;
            if (mdiParent.bCreateLogFile) mdiParent.logWriter.WriteLine("\tAbout to call CreateProgramForTopo().");

            if (!CreateProgramForTopo())
            {
                mdiParent.pcdApplication.PartPrograms.CloseAll();
                mdiParent.lblMessage.Text = "";
                mdiParent.mesBevel.IsTopographyMeasured = false;
                currentToothIndex = 0;
                mdiParent.isDirty = true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the pitch program. Unlike MeasurePitch, its failure path also resets
        /// currentToothIndex to 0.
        /// </summary>
        private bool CreatePitch()
        {
            FormMain mdiParent = (FormMain)MdiParent;
            if (mdiParent.bCreateLogFile) mdiParent.logWriter.WriteLine("\tAbout to call CreateProgramForPitch().");
            if (!CreateProgramForPitch())
            {
                mdiParent.pcdApplication.PartPrograms.CloseAll();
                mdiParent.lblMessage.Text = "";
                mdiParent.mesBevel.IsPitchMeasured = false;
                currentToothIndex = 0;
                mdiParent.isDirty = true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Does nothing and returns true when chkGenerate is unchecked. Otherwise, it builds
        /// topography and then pitch programs, checking only each feature's MeasureNow and not the
        /// parameters' MeasureNow used by MeasureGear.
        /// </summary>
        private bool GenerateProgram()
        {
            FormMain mdiParent = (FormMain)MdiParent;
            if (chkGenerate.Checked)
            {
                if (mdiParent.mesBevel.measFeatures.featTopograph.MeasureNow)
                {
                    if (!CreateTopography()) return false;
                }

                if (mdiParent.mesBevel.measFeatures.featPitch.MeasureNow)
                {
                    if (!CreatePitch()) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Uses the Z of the last cell of each master grid as the body height and compares
        /// ChangeProbeHeight with the larger of the two. For example, 42.1 and 41.7 give 42.1: a
        /// height of 40 asks the user, while 45 or exactly 42.1 passes silently. Answering No
        /// returns false.
        /// </summary>
        private bool VerifyClearanceHeightSafty()
        {

            FormMain mdiParent = (FormMain)MdiParent;
            BevelGear bvGear = (BevelGear)mdiParent.bevelGears[0];
            double maxBodyConvexZ = bvGear.MasterFlk.NominalPointsMatrix.ConvexPoints[bvGear.MasterFlk.NominalPointsMatrix.CV_Rows - 1, bvGear.MasterFlk.NominalPointsMatrix.CV_Columns - 1].Z;
            double maxBodyConcaveZ = bvGear.MasterFlk.NominalPointsMatrix.ConcavePoints[bvGear.MasterFlk.NominalPointsMatrix.CC_Rows - 1, bvGear.MasterFlk.NominalPointsMatrix.CC_Columns - 1].Z;
            double maxBodyZ = Math.Max(maxBodyConvexZ, maxBodyConcaveZ);
            if (mdiParent.mesBevel.measParams.ChangeProbeHeight < maxBodyZ)
            {
                string strMsg = string.Format("Clearance height that you specified is too small, it could cause crash. Continue to measure?", maxBodyZ);
                if (MessageBox.Show(strMsg, "PC-DMIS Gear", MessageBoxButtons.YesNo) == DialogResult.No) return false;
            }
            return true;
        }

        /// <summary>
        /// The prompt text depends on chkMeasure: measuring when checked, creating the part program
        /// when not. Cancel returns false, and OK returns true.
        /// </summary>
        private bool ReadyToMeasureGear()
        {
            ResourceManager resources = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            if (chkMeasure.Checked)
            {
                if (MessageBox.Show(resources.GetString("ReadyToMeasureBvGear"), resources.GetString("Execution"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                    == DialogResult.Cancel)
                {
                    return false;
                }
            }
            else
            {
                if (MessageBox.Show(resources.GetString("ReadyToCreatePP"), "PC-DMIS GEAR", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                    == DialogResult.Cancel)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
