/*
 * Generates and runs coordinate-measuring part programs for a spiral bevel gear through the PCDLRN
 * automation interface, with this form's partial class holding the handlers and builders.
 * StartPcdmis creates the automation application, optionally writing a startup-options file first,
 * and stores it and its load flags on the MDI parent FormMain. The OnObjectExecuted handlers copy
 * the latest alignment matrix, alignment ID and active tip into that same parent, and one of them
 * also reads the measured reference points into prtWrapper. CreateTopographyProgram turns the
 * nominal topography grids into move, tip, scan or point commands through prtWrapper and saves the
 * program only if every flank was inserted.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using MagicLibrary;

using RalraNor.Gear.SpiralBevelGear.Lib;

namespace RalraNor.Gear
{
    public partial class FormBVGMeasure : Form
    {        
        /// <summary>
        /// Called for each command the master-grid program executes. An alignment command copies
        /// its machine-to-part matrix and ID to the parent and an active-tip command copies its tip
        /// ID; both checks run independently, and any other command leaves the parent unchanged.
        /// </summary>
        private void MasterGridPartProgram_OnObjectExecuted(PCDLRN.Command Command)
        {
            // The form must be an MDI child of a FormMain; any other parent makes this cast throw.
            FormMain parent = (FormMain)MdiParent;

            if ( Command.IsAlignment )
            {
                PCDLRN.AlignCmnd tmpAlign = Command.AlignmentCommand;
                parent.currentMatrix = tmpAlign.MachineToPartMatrix;
                parent.currentCoordName = tmpAlign.ID;
            }
            if ( Command.IsActiveTip )
            {
                PCDLRN.ActiveTip tmpActTip = Command.ActiveTipCommand;
                parent.currentActiveTipName = tmpActTip.TipID;
            }
        }

        /// <summary>
        /// Called for each command of the reference-points program. It logs the command and
        /// captures the two master reference points, then tracks alignment and active tip exactly
        /// as the master-grid handler does.
        /// </summary>
        private void RefPointsPartProgram_OnObjectExecuted(PCDLRN.Command Command)
        {
            FormMain parent = (FormMain)MdiParent;

            BevelGear pinionGear = (BevelGear)parent.bevelGears[0];

            if (parent.bCreateLogFile)
            {
                // Logging happens only when the parent's flag is set, and it writes through the
                // parent's logWriter.
                parent.logWriter.WriteLine("\t\tactPartProgram_OnObjectExecuted() is called. Command tID = {0}, Command Type = {1}",
                    Command.ID, Command.Type.ToString());
            }
            // Only feature commands are inspected for reference points; commands with any other
            // feature ID fall through with nothing stored.
            if ( Command.IsFeature)
            {
                PCDLRN.FeatCmd tmpFeat = Command.FeatureCommand;

                string strID = Command.ID;
                // Both GetHit calls pass this alignment ID so the coordinates come back in part
                // coordinates rather than machine coordinates.
                string sVecID = "TEMPALIGN:tempalign";
                PCDLRN.PointData myHit = null;
                PCDLRN.PointData myVec = null;

                if (tmpFeat.ID == "REF_MASTERPOINT1")
                {
                    // Hit 1's actual values are read twice: once as X, Y, Z and once as the I, J,
                    // K vector.
                    myHit = tmpFeat.GetHit(1, PCDLRN.FHITDATA_TYPES.FHITDATA_CART_COORDS, PCDLRN.FDATA_DATASET.FDATA_ACTL, PCDLRN.FDATA_COORDSYS.FDATA_PRT, sVecID, PCDLRN.ENUM_PLANE_TYPE.PLANE_NONE);
                    myVec = tmpFeat.GetHit(1, PCDLRN.FHITDATA_TYPES.FHITDATA_IJK_COORDS, PCDLRN.FDATA_DATASET.FDATA_ACTL, PCDLRN.FDATA_COORDSYS.FDATA_PRT, sVecID, PCDLRN.ENUM_PLANE_TYPE.PLANE_NONE);
                    // The hit of REF_MASTERPOINT1 is stored as RefPoint2, and REF_MASTERPOINT2
                    // below fills RefPoint1. Both are built as convex-flank touch points.
                    prtWrapper.RefPoint2 = new DrarenoBevelPoint(
                        myHit.X, myHit.Y, myHit.Z, myVec.I, myVec.J, myVec.K, 0, 0,
                        PointType.TouchPoint, FlankMode.ConvexFlank, 1);
                }
                else if (tmpFeat.ID == "REF_MASTERPOINT2")
                {
                    // Same two reads as above, this time for the second reference feature.
                    myHit = tmpFeat.GetHit(1, PCDLRN.FHITDATA_TYPES.FHITDATA_CART_COORDS, PCDLRN.FDATA_DATASET.FDATA_ACTL, PCDLRN.FDATA_COORDSYS.FDATA_PRT, sVecID, PCDLRN.ENUM_PLANE_TYPE.PLANE_NONE);
                    myVec = tmpFeat.GetHit(1, PCDLRN.FHITDATA_TYPES.FHITDATA_IJK_COORDS, PCDLRN.FDATA_DATASET.FDATA_ACTL, PCDLRN.FDATA_COORDSYS.FDATA_PRT, sVecID, PCDLRN.ENUM_PLANE_TYPE.PLANE_NONE);
                    prtWrapper.RefPoint1 = new DrarenoBevelPoint(
                        myHit.X, myHit.Y, myHit.Z, myVec.I, myVec.J, myVec.K, 0, 0,
                        PointType.TouchPoint, FlankMode.ConvexFlank, 1);
                }
            }

            // Alignment and tip are tracked here as well, so the parent's matrix and tip name
            // follow whichever program ran last.
            if ( Command.IsAlignment )
            {
                PCDLRN.AlignCmnd tmpAlign = Command.AlignmentCommand;
                parent.currentMatrix = tmpAlign.MachineToPartMatrix;
                parent.currentCoordName = tmpAlign.ID;
            }
            if ( Command.IsActiveTip )
            {
                PCDLRN.ActiveTip tmpActTip = Command.ActiveTipCommand;
                parent.currentActiveTipName = tmpActTip.TipID;
            }
        }

        /// <summary>
        /// Relays each execution status message from PCDLRN to the parent's log, when logging is
        /// on, and to its status label.
        /// </summary>
        private void actPartProgram_OnExecuteDialogStatusMsg( string StatusMsg )
        {
            FormMain parent = (FormMain)MdiParent;

            if (parent.bCreateLogFile)
            {
                parent.logWriter.WriteLine("\tactPartProgram_OnExecuteDialogStatusMsg() is called.     Message = {0}", StatusMsg);
            }

            // Each message overwrites the label, so only the latest one is visible.
            parent.lblMessage.Text = StatusMsg;
        }

        /// <summary>
        /// Creates the PCDLRN application through COM and publishes it on the parent. Portable and
        /// offline modes are passed to the application through an options file that is written
        /// beforehand.
        /// </summary>
        private void StartPcdmis()
        {
            FormMain parent = (FormMain)MdiParent;

            System.Type	pcdmisType = null;
            Object pcdmisObj = null;
            try
            {
                // Type.GetTypeFromProgID returns null when the ProgID is not registered.
                // Activator.CreateInstance then throws, and the catch below handles that.
                pcdmisType = System.Type.GetTypeFromProgID("PCDLRN.Application");  
                                    
                // The options file is written only in portable or offline mode. In online,
                // non-portable mode any existing file is left as it is.
                if ( parent.PortableModeOn || !parent.OnlineMode )
                {
                    string pcdSystemAppData = MagicLibrary.SOLLETIXPath.GetLastPCDSystemHiddenDataPath();
                    // The data path is joined with the file name without a separator, so it must
                    // already end with one. The StreamWriter(string) constructor overwrites an
                    // existing file.
                    System.IO.StreamWriter autoStartupOptFile = new System.IO.StreamWriter(pcdSystemAppData + "AutomationStartupOptions.txt");

                    if (parent.PortableModeOn)
                    {
                        // ROMER is the fallback for any machine type the switch does not list.
                        string strPortableType = "ROMER";
                        switch (parent.PortableMacType)
                        {
                            case CylinderGear.Lib.PortableMachineType.AXILA:
                                strPortableType = "AXILA"; break;
                            case CylinderGear.Lib.PortableMachineType.FARO:
                                strPortableType = "FARO"; break;
                            case CylinderGear.Lib.PortableMachineType.LEICA:
                                strPortableType = "LEICA"; break;
                            case CylinderGear.Lib.PortableMachineType.LEICARIO:
                                strPortableType = "LEICARIO"; break;
                            case CylinderGear.Lib.PortableMachineType.LEICATPS:
                                strPortableType = "LEICATPS"; break;
                            case CylinderGear.Lib.PortableMachineType.ROMER:
                                strPortableType = "ROMER"; break;
                            case CylinderGear.Lib.PortableMachineType.ROMERRDS:
                                strPortableType = "ROMERRDS"; break;
                            case CylinderGear.Lib.PortableMachineType.SMXLASER:
                                strPortableType = "SMXLASER"; break;
                        }

                        // Write adds no line break, so with offline mode also on the file holds
                        // one line, for example "/portable:FARO /f ".
                        autoStartupOptFile.Write("/portable:" + strPortableType + " ");
                    }

                    if (!parent.OnlineMode)
                    {
                        autoStartupOptFile.WriteLine("/f ");
                    }

                    // Closing flushes the options to disk before the application instance is
                    // created.
                    autoStartupOptFile.Close();
                 }

                // Runs only if the options file was written without an exception, because any
                // failure above jumps straight to the catch.
                pcdmisObj = System.Activator.CreateInstance(pcdmisType);
            }
            catch (System.Exception exc1)
            {
                // On failure the user sees the exception text, the parent is flagged, and
                // pcdmisObj stays null.
                System.Windows.Forms.MessageBox.Show(exc1.Message);
                parent.failLoadingPcdmis = true;
            }

            // The `as` cast yields null when creation failed or the object is not a
            // PCDLRN.Application, and Visible is set only for a real instance.
            parent.pcdApplication = pcdmisObj as PCDLRN.Application;
            if (parent.pcdApplication != null)
                parent.pcdApplication.Visible = false;
            // These flags are set whether or not creation succeeded, so callers must check
            // failLoadingPcdmis or pcdApplication for null to tell the two apart.
            parent.isPcdmisLoaded = true;
            parent.isPcdmisLoading = false;
        }

        /// <summary>
        /// Picks four tooth numbers, starting at 1, spread evenly over the gear using integer
        /// division.
        /// </summary>
        public int[] CalcTeethNum( int teethNum )
        {
            int[] teethNumbers = new int[4];
            // For zero teeth the result is {1, 0, 0, 0}, and only the first slot is meaningful.
            if ( teethNum == 0 )
            {
                teethNumbers[0] = 1;
                return teethNumbers;
            }

            // Integer division sets the spacing: 10 teeth give a step of 2 and {1, 3, 5, 7}. 3
            // teeth give a step of 0 and {1, 1, 1, 1}, so duplicate tooth numbers are possible.
            int averStep = teethNum / 4;

            teethNumbers[0] = 1;
            teethNumbers[1] = 1 + averStep;
            teethNumbers[2] = 1 + 2 * averStep;
            // For every positive count this condition holds (4 teeth give 1 + 3 = 4), so the else
            // branch is reached only for negative input.
            if ( (1 + 3 * averStep) <= teethNum )
            {
                teethNumbers[3] = 1 + 3 * averStep;
            }
            else
            {
                teethNumbers[3] = teethNum;
            }

            return teethNumbers;
        }

        /// <summary>
        /// Builds the whole topography measurement into prtWrapper's part program. It returns
        /// false, without saving, as soon as one flank insertion fails, and true after marking all
        /// commands and saving. The order of flanks per tooth depends on which side the convex
        /// flank is on.
        /// </summary>
        private bool CreateTopographyProgram(PartProgramWrapper prtWrapper)
        {
            FormMain parent = (FormMain)MdiParent;

            // Dialog text is looked up from the "Gear.strings" resources of this assembly.
            ResourceManager resStrings = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly() );

            // The measurement parameters and gear data are read once into locals and used
            // unchanged for every tooth.
            SpiralBevelGear.Lib.MeasParams measPars = parent.mesBevel.measParams;
            SpiralBevelGear.Lib.Topograph topo = parent.mesBevel.measFeatures.featTopograph;
            string refTipName = ( (BevelGear)parent.bevelGears[0] ).RefTipName;
            bool isConvex = ( (BevelGear)parent.bevelGears[0] ).BasicParams.IsConvexOnRightSide;
            bool bUseTipAngle = parent.mesBevel.measParams.UseOnlyOneTipAngle;
            bool bMoveOut = parent.mesBevel.measParams.MoveOut;
            double probeHeight = parent.mesBevel.measParams.ChangeProbeHeight;
            SpiralBevelType gearType = ( (BevelGear)parent.bevelGears[0] ).BasicParams.GearType;
            // The execution mode reaches only the analog-scan insertion, not the point-set
            // insertion.
            int execMode = ExecMode;
            double probeDiam = parent.mesBevel.measParams.ProbeDiam;

            // prtWrapper keeps a reference to the topograph for its own later use.
            prtWrapper.topography = topo;

            DrarenoBevelPoint[,] curPoints = null;
            DrarenoBevelPoint[] curStartPoints = null;
            DrarenoBevelPoint[] curEndPoints = null;

            ArrayList safeMovePoints;
            DrarenoBevelPoint movePoint = null;
            string strTipName = null;
            bool useAnalogScan = measPars.UseAnalogScan;

            // count is the total number of nominal grid points, used as the progress maximum. Both
            // flanks, 4 teeth and 5×9 grids on each flank give 4 × (45 + 45) = 360.
            int count = 0;

            if ( topo.Flank == FlankMode.BothFlanks )
            {
                count = topo.TeethNumbers.Length * (topo.ConvexLinesNum * topo.ConvexColumnsNum 
                    + topo.ConcaveLinesNum * topo.ConcaveColumnsNum);
            }
            else if( topo.Flank == FlankMode.ConvexFlank )
            {
                count = topo.TeethNumbers.Length * topo.ConvexLinesNum * topo.ConvexColumnsNum;
            }
            else if ( topo.Flank == FlankMode.ConcaveFlank )
            {
                count = topo.TeethNumbers.Length * topo.ConcaveLinesNum * topo.ConcaveColumnsNum;
            }

            // The progress dialog is reset, including its stop flag, before it is shown over the
            // parent.
            prtWrapper.frmMsg.lblMessage.Text = resStrings.GetString("CreateTopo");
            prtWrapper.frmMsg.progressBarMsg.Maximum = count;
            prtWrapper.frmMsg.progressBarMsg.Minimum = 0;
            prtWrapper.frmMsg.progressBarMsg.Value = 0;
            this.prtWrapper.frmMsg.StopNow = false;
            prtWrapper.frmMsg.Show(parent);

            // The program starts with the reference tip, a recall of the TEMPALIGN alignment, and
            // then the speed, compensation, prehit, retract, check-distance, fly-mode and DCC
            // settings. Every flank command below relies on these settings.
            prtWrapper.currentTipName = refTipName;
            prtWrapper.InitCorrectTip(prtWrapper.currentTipName);
            prtWrapper.InsertAlignmentRecall("TEMPALIGN", "tempalign", true);
            prtWrapper.InsertTouchSpeedCommand(measPars.TouchSpeed.ToString());
            prtWrapper.InsertMoveSpeedCommand(measPars.MoveSpeed.ToString());
            prtWrapper.InsertCompensationCommand(false);
            prtWrapper.InsertPrehitCommand(measPars.PrehitDist.ToString());
            prtWrapper.InsertRetractCommand(measPars.RetractDist.ToString());
            prtWrapper.InsertCheckDistCommand(measPars.CheckDist.ToString());
            prtWrapper.InsertFlyMode(measPars.FlyMode, measPars.FlyRadius);
            prtWrapper.InsertManDCCMode(ManualDCCMode.DCC);
            // Scan speed and point density are inserted only when flanks will be scanned rather
            // than touched point by point.
            if (measPars.UseAnalogScan)
            {
                prtWrapper.InsertScanSpeedCommand(measPars.ScanSpeed.ToString());
                prtWrapper.InsertPointDensityCommand(measPars.ScanDensity.ToString());
            }

            string strTopoCommandID;

            // When the convex flank is not on the right side, each tooth is probed convex flank
            // first and then concave. The else branch reverses that order.
            if (!isConvex)
            {
                for (int iT = 0; iT < topo.TeethNumbers.Length; iT++)
                {
                    // In single-tip-angle mode the probe approaches only once. Tooth 0 gets one
                    // move above the start of the first flank to be probed, and every later tooth
                    // is reached through its safe move points. No tip-change check is made in this
                    // mode.
                    if (bUseTipAngle)
                    {
                        if (iT == 0)
                        {
                            // The convex flank is probed first in this branch, so its start points
                            // are used unless only the concave flank is measured.
                            if (topo.Flank == FlankMode.BothFlanks || topo.Flank == FlankMode.ConvexFlank)
                            {
                                curStartPoints = ((PointsMatrix)(topo.NominalData[iT])).StartCVMovePoints;
                            }
                            else
                            {
                                curStartPoints = ((PointsMatrix)(topo.NominalData[iT])).StartCCMovePoints;
                            }

                            movePoint = new DrarenoBevelPoint();
                            movePoint.X = curStartPoints[0].X;
                            movePoint.Y = curStartPoints[0].Y;
                            // The move keeps the start point's X and Y and replaces Z with the
                            // probe-change height.
                            movePoint.Z = probeHeight;

                            prtWrapper.InsertMovePoint(movePoint);
                        }
                        else
                        {
                            // Later teeth are reached through the safe move path stored with that
                            // tooth's nominal data.
                            safeMovePoints = ((PointsMatrix)(topo.NominalData[iT])).SafeMovePoints;
                            prtWrapper.InsertBevelMovePointsCommand(safeMovePoints);
                        }
                    }

                    if (topo.Flank == FlankMode.BothFlanks || topo.Flank == FlankMode.ConvexFlank)
                    {
                        // The command ID encodes tooth number, line count and column count. Tooth
                        // 5 with 3 lines and 9 columns gives "TOPOGRAPHY_CONVEX_DCCPOINTS_5_3_9".
                        strTopoCommandID = "TOPOGRAPHY_CONVEX_DCCPOINTS_" + topo.TeethNumbers[iT].ToString()
                            + "_" + topo.ConvexLinesNum.ToString() + "_" + topo.ConvexColumnsNum.ToString();
                        curPoints = ((PointsMatrix)(topo.NominalData[iT])).ConvexPoints;
                        curStartPoints = ((PointsMatrix)(topo.NominalData[iT])).StartCVMovePoints;
                        curEndPoints = ((PointsMatrix)(topo.NominalData[iT])).EndCVMovePoints;
                        // Outside single-tip-angle mode every flank gets its own approach at probe
                        // height over its first start point.
                        if (!bUseTipAngle)
                        {
                            movePoint = new DrarenoBevelPoint();
                            movePoint.X = curStartPoints[0].X;
                            movePoint.Y = curStartPoints[0].Y;
                            movePoint.Z = probeHeight;
                            prtWrapper.InsertMovePoint(movePoint);


                            // The tip is chosen from the flank's first nominal point and compared
                            // with the form's own currentTipName. On a change both tip names are
                            // updated, and the move is inserted again so the approach is repeated
                            // with the new tip.
                            if (prtWrapper.NeedChangeTip(curPoints[0, 0], currentTipName, out strTipName))
                            {
                                currentTipName = strTipName;
                                prtWrapper.currentTipName = strTipName;
                                prtWrapper.InsertTipCommand(strTipName, false);
                                prtWrapper.InsertMovePoint(movePoint);
                            }
                        }
                        // Analog scanning also receives the execution mode and probe diameter. The
                        // point-set variant takes the same geometry without them.
                        if (useAnalogScan)
                        {
                            if (!prtWrapper.InsertBevelFlankScanCommand(
                                strTopoCommandID, curPoints, curStartPoints, curEndPoints,
                                FlankMode.ConvexFlank, topo.ConvexLinesNum, topo.ConvexColumnsNum, refTipName,
                                bUseTipAngle, probeHeight, bMoveOut, execMode, probeDiam))
                            {
                                // On failure the dialog is closed and the method returns at once.
                                // Commands already inserted remain in the program, which is not
                                // saved.
                                prtWrapper.frmMsg.Hide();
                                return false;
                            }
                        }
                        else
                        {
                            if (!prtWrapper.InsertBevelFlankFeatureSetCommand(
                                strTopoCommandID, curPoints, curStartPoints, curEndPoints,
                                FlankMode.ConvexFlank, topo.ConvexLinesNum, topo.ConvexColumnsNum, refTipName,
                                bUseTipAngle, probeHeight, bMoveOut))
                            {
                                prtWrapper.frmMsg.Hide();
                                return false;
                            }

                        }
                        // After the flank the probe retreats to probe height over the end point of
                        // the flank's last line.
                        if (!bUseTipAngle)
                        {
                            movePoint.X = curEndPoints[curEndPoints.Length - 1].X;
                            movePoint.Y = curEndPoints[curEndPoints.Length - 1].Y;
                            movePoint.Z = probeHeight;
                            prtWrapper.InsertMovePoint(movePoint);
                        }
                    }

                    // The concave flank follows the convex one and uses the same approach, tip
                    // check, insertion and retreat steps with the concave grid and counts.
                    if (topo.Flank == FlankMode.BothFlanks || topo.Flank == FlankMode.ConcaveFlank)
                    {
                        strTopoCommandID = "TOPOGRAPHY_CONCAVE_DCCPOINTS_" + topo.TeethNumbers[iT].ToString()
                            + "_" + topo.ConcaveLinesNum.ToString() + "_" + topo.ConcaveColumnsNum.ToString();
                        curPoints = ((PointsMatrix)(topo.NominalData[iT])).ConcavePoints;
                        curStartPoints = ((PointsMatrix)(topo.NominalData[iT])).StartCCMovePoints;
                        curEndPoints = ((PointsMatrix)(topo.NominalData[iT])).EndCCMovePoints;
                        if (!bUseTipAngle)
                        {
                            movePoint = new DrarenoBevelPoint();
                            movePoint.X = curStartPoints[0].X;
                            movePoint.Y = curStartPoints[0].Y;
                            movePoint.Z = probeHeight;
                            prtWrapper.InsertMovePoint(movePoint);


                            // Same tip check as for the convex flank, using the concave grid's
                            // first point.
                            if (prtWrapper.NeedChangeTip(curPoints[0, 0], currentTipName, out strTipName))
                            {
                                currentTipName = strTipName;
                                prtWrapper.currentTipName = strTipName;
                                prtWrapper.InsertTipCommand(strTipName, false);
                                prtWrapper.InsertMovePoint(movePoint);
                            }
                        }

                        if (useAnalogScan)
                        {
                            // On any failure here the method also returns false without saving.
                            if (!prtWrapper.InsertBevelFlankScanCommand(
                                strTopoCommandID, curPoints, curStartPoints, curEndPoints,
                                FlankMode.ConcaveFlank, topo.ConcaveLinesNum, topo.ConcaveColumnsNum, refTipName,
                                bUseTipAngle, probeHeight, bMoveOut, execMode, probeDiam))
                            {
                                prtWrapper.frmMsg.Hide();
                                return false;
                            }
                        }
                        else
                        {
                            if (!prtWrapper.InsertBevelFlankFeatureSetCommand(
                                strTopoCommandID, curPoints, curStartPoints, curEndPoints,
                                FlankMode.ConcaveFlank, topo.ConcaveLinesNum, topo.ConcaveColumnsNum, refTipName,
                                bUseTipAngle, probeHeight, bMoveOut))
                            {
                                prtWrapper.frmMsg.Hide();
                                return false;
                            }
                        }

                        if (!bUseTipAngle)
                        {
                            // The retreat reuses the movePoint object created for this flank's
                            // approach.
                            movePoint.X = curEndPoints[curEndPoints.Length - 1].X;
                            movePoint.Y = curEndPoints[curEndPoints.Length - 1].Y;
                            movePoint.Z = probeHeight;
                            prtWrapper.InsertMovePoint(movePoint);
                        }
                    }
                    // After the last tooth in single-tip-angle mode, the probe retreats to probe
                    // height over the end point of the last line of the flank probed last. With 5
                    // lines, for example, it is curEndPoints[4].
                    if (bUseTipAngle && iT == (topo.TeethNumbers.Length - 1))
                    {
                        movePoint = curEndPoints[curEndPoints.Length - 1];
                        movePoint.Z = probeHeight;
                        prtWrapper.InsertMovePoint(movePoint);
                    }
                }
            }
            else
            {
                // This branch mirrors the one above with the flank order swapped: concave flank
                // first, then convex.
                for (int iT = 0; iT < topo.TeethNumbers.Length; iT++)
                {
                    if (bUseTipAngle)
                    {
                        if (iT == 0)
                        {
                            // Here the concave flank is probed first, so its start points are used
                            // unless only the convex flank is measured.
                            if (topo.Flank == FlankMode.BothFlanks || topo.Flank == FlankMode.ConcaveFlank)
                            {
                                curStartPoints = ((PointsMatrix)(topo.NominalData[iT])).StartCCMovePoints;
                            }
                            else
                            {
                                curStartPoints = ((PointsMatrix)(topo.NominalData[iT])).StartCVMovePoints;
                            }

                            movePoint = new DrarenoBevelPoint();
                            movePoint.X = curStartPoints[0].X;
                            movePoint.Y = curStartPoints[0].Y;
                            movePoint.Z = probeHeight;

                            prtWrapper.InsertMovePoint(movePoint);
                        }
                        else
                        {
                            // Safe move points link tooth to tooth exactly as in the first branch.
                            safeMovePoints = ((PointsMatrix)(topo.NominalData[iT])).SafeMovePoints;
                            prtWrapper.InsertBevelMovePointsCommand(safeMovePoints);
                        }
                    }

                    if (topo.Flank == FlankMode.BothFlanks || topo.Flank == FlankMode.ConcaveFlank)
                    {
                        // The ID follows the same pattern with the concave line and column counts.
                        strTopoCommandID = "TOPOGRAPHY_CONCAVE_DCCPOINTS_" + topo.TeethNumbers[iT].ToString()
                            + "_" + topo.ConcaveLinesNum.ToString() + "_" + topo.ConcaveColumnsNum.ToString();
                        curPoints = ((PointsMatrix)(topo.NominalData[iT])).ConcavePoints;
                        curStartPoints = ((PointsMatrix)(topo.NominalData[iT])).StartCCMovePoints;
                        curEndPoints = ((PointsMatrix)(topo.NominalData[iT])).EndCCMovePoints;
                        if (!bUseTipAngle)
                        {
                            movePoint = new DrarenoBevelPoint();
                            movePoint.X = curStartPoints[0].X;
                            movePoint.Y = curStartPoints[0].Y;
                            movePoint.Z = probeHeight;
                            prtWrapper.InsertMovePoint(movePoint);


                            // The tip check is the same as in the first branch, applied to the
                            // concave grid's first point.
                            if (prtWrapper.NeedChangeTip(curPoints[0, 0], currentTipName, out strTipName))
                            {
                                currentTipName = strTipName;
                                prtWrapper.currentTipName = strTipName;
                                prtWrapper.InsertTipCommand(strTipName, false);
                                prtWrapper.InsertMovePoint(movePoint);
                            }
                        }

                        if (useAnalogScan)
                        {
                            if (!prtWrapper.InsertBevelFlankScanCommand(
                                strTopoCommandID, curPoints, curStartPoints, curEndPoints,
                                FlankMode.ConcaveFlank, topo.ConcaveLinesNum, topo.ConcaveColumnsNum, refTipName,
                                bUseTipAngle, probeHeight, bMoveOut, execMode, probeDiam))
                            {
                                prtWrapper.frmMsg.Hide();
                                return false;
                            }
                        }
                        else
                        {
                            if (!prtWrapper.InsertBevelFlankFeatureSetCommand(
                                strTopoCommandID, curPoints, curStartPoints, curEndPoints,
                                FlankMode.ConcaveFlank, topo.ConcaveLinesNum, topo.ConcaveColumnsNum, refTipName,
                                bUseTipAngle, probeHeight, bMoveOut))
                            {
                                prtWrapper.frmMsg.Hide();
                                return false;
                            }
                        }
                        if (!bUseTipAngle)
                        {
                            movePoint.X = curEndPoints[curEndPoints.Length - 1].X;
                            movePoint.Y = curEndPoints[curEndPoints.Length - 1].Y;
                            movePoint.Z = probeHeight;
                            prtWrapper.InsertMovePoint(movePoint);
                        }
                    }

                    // The convex flank comes second for each tooth in this branch.
                    if (topo.Flank == FlankMode.BothFlanks || topo.Flank == FlankMode.ConvexFlank)
                    {
                        strTopoCommandID = "TOPOGRAPHY_CONVEX_DCCPOINTS_" + topo.TeethNumbers[iT].ToString()
                            + "_" + topo.ConvexLinesNum.ToString() + "_" + topo.ConvexColumnsNum.ToString();
                        curPoints = ((PointsMatrix)(topo.NominalData[iT])).ConvexPoints;
                        curStartPoints = ((PointsMatrix)(topo.NominalData[iT])).StartCVMovePoints;
                        curEndPoints = ((PointsMatrix)(topo.NominalData[iT])).EndCVMovePoints;
                        if (!bUseTipAngle)
                        {
                            movePoint = new DrarenoBevelPoint();
                            movePoint.X = curStartPoints[0].X;
                            movePoint.Y = curStartPoints[0].Y;
                            movePoint.Z = probeHeight;
                            prtWrapper.InsertMovePoint(movePoint);


                            // The tip check against the form's currentTipName for the convex
                            // grid's first point.
                            if (prtWrapper.NeedChangeTip(curPoints[0, 0], currentTipName, out strTipName))
                            {
                                currentTipName = strTipName;
                                prtWrapper.currentTipName = strTipName;
                                prtWrapper.InsertTipCommand(strTipName, false);
                                prtWrapper.InsertMovePoint(movePoint);
                            }
                        }
                        if (useAnalogScan)
                        {
                            if (!prtWrapper.InsertBevelFlankScanCommand(
                                strTopoCommandID, curPoints, curStartPoints, curEndPoints,
                                FlankMode.ConvexFlank, topo.ConvexLinesNum, topo.ConvexColumnsNum, refTipName,
                                bUseTipAngle, probeHeight, bMoveOut, execMode, probeDiam))
                            {
                                prtWrapper.frmMsg.Hide();
                                return false;
                            }
                        }
                        else
                        {
                            if (!prtWrapper.InsertBevelFlankFeatureSetCommand(
                                strTopoCommandID, curPoints, curStartPoints, curEndPoints,
                                FlankMode.ConvexFlank, topo.ConvexLinesNum, topo.ConvexColumnsNum, refTipName,
                                bUseTipAngle, probeHeight, bMoveOut))
                            {
                                prtWrapper.frmMsg.Hide();
                                return false;
                            }
                        }
                        if (!bUseTipAngle)
                        {
                            movePoint.X = curEndPoints[curEndPoints.Length - 1].X;
                            movePoint.Y = curEndPoints[curEndPoints.Length - 1].Y;
                            movePoint.Z = probeHeight;
                            prtWrapper.InsertMovePoint(movePoint);
                        }
                    }
                    // This is the final retreat for single-tip-angle mode, over the last line of
                    // the flank probed last.
                    if (bUseTipAngle && iT == (topo.TeethNumbers.Length - 1))
                    {
                        movePoint = curEndPoints[curEndPoints.Length - 1];
                        movePoint.Z = probeHeight;
                        prtWrapper.InsertMovePoint(movePoint);
                    }
                }
            }

            // The progress maximum is set again to the same count before the dialog is hidden.
            prtWrapper.frmMsg.progressBarMsg.Maximum = count;
            prtWrapper.frmMsg.Hide();

            // This point is reached only after every flank was inserted successfully, and all
            // commands are marked before the program is saved.
            prtWrapper.partProgram.Commands.MarkAll(true);
            prtWrapper.partProgram.Save();

            return true;
        }
    }
}
