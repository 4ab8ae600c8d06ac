/*
 * Handles PCDLRN part-program events for the bevel gear measuring form and turns the hits they
 * report into gear measurement data. The two OnAddObject handlers react as the user adds features.
 * One renames and lists nine nominal points per flank for two flanks. The other collects two
 * reference points and rejects a second point that lies on the same flank as the first. The two
 * OnObjectExecuted handlers read actual hits from executed pitch or topography commands into
 * PointsMatrix tooth records stored on fm.mesBevel. Once a tooth or feature is complete, they hand
 * the data to fm.evaBevel and can evaluate and write reports. Counters such as PointCount,
 * MasterFlankType, hitNo, currentToothNo, measuredFlankNum, indexTopo and currentToothIndex are
 * form fields that persist between calls, so each handler relies on events arriving in program
 * order.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Command = PCDLRN.Command;
using FeatCmd = PCDLRN.FeatCmd;
using ENUM_FIELD_TYPES = PCDLRN.ENUM_FIELD_TYPES;
using FHITDATA_TYPES = PCDLRN.FHITDATA_TYPES;
using FDATA_DATASET = PCDLRN.FDATA_DATASET;
using FDATA_COORDSYS = PCDLRN.FDATA_COORDSYS;
using ENUM_PLANE_TYPE = PCDLRN.ENUM_PLANE_TYPE;
using PointData = PCDLRN.PointData;
using AlignCmnd = PCDLRN.AlignCmnd;
using ActiveTip = PCDLRN.ActiveTip;
using System.Resources;
using System.Reflection;
using RalraNor.Gear.SpiralBevelGear.Lib;
using System.Security.Principal;
using System.IO;

namespace RalraNor.Gear
{
    public partial class FormBVGMeasure : Form
    {
        /// <summary>
        /// ActPartProgram_OnAddObject event handler used during Measurment process only
        /// </summary>
        /// <param name="Command"></param>
        private void actPartProgramStep1_OnAddObject(PCDLRN.Command Command)
        {
            // The form must be an MDI child of FormMain; the gear list, the log flag and the log
            // writer all come from fm.
            FormMain fm = (FormMain)this.MdiParent;
            // Looks up localized flank captions from the "Gear.strings" resource embedded in this
            // assembly.
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            FeatCmd AddFeatCmd = Command.FeatureCommand;
            string fid;
            PointData point1 = null;
            PointData point2 = null;
            // The alignment ID is built from the alignment file name, cut at its first dot and
            // doubled. For example, "Ref.algn.bak" splits into "Ref" and "algn.bak", giving
            // "Ref:Ref". A name with no dot is used whole.
            FileInfo fileInfo = new FileInfo(txtAlignmentFile.Text);
            string fileName = fileInfo.Name;
            string[] s = fileName.Split(new Char[] { '.' }, 2);
            string strAlignID = s[0] + ":" + s[0];

            if (fm.bCreateLogFile)
            {
                fm.logWriter.WriteLine("\t\tactPartProgramStep1_OnAddObject() is called.Command tID = {0}, Command Type = {1}", Command.ID, Command.Type.ToString());
            }

            // Only feature commands are counted and renamed; any other added command passes
            // through unchanged.
            if (Command.IsFeature)
            {
                // Done is enabled below after the ninth point of the second flank, so any feature
                // added after that is not counted.
                if (frmManual3By3.btnDone.Enabled)
                    return;

                PointCount++;
                frmManual3By3.lblPointNumber.Text = PointCount.ToString();

                // Records the tip chosen when the very first point of the first flank is taken.
                if (MasterFlankType == 0 && PointCount == 1)
                    currentTipName = frmManual3By3.cboActiveTip.Text;

                // Chooses the flank prefix and caption. For a spiral gear with IsConvexOnRightSide
                // false, the first flank (MasterFlankType 0) is CV and the second is CC; when it
                // is true, the order is reversed. For other flank types, the first flank is CV
                // with the LeftFlank caption and the second is CC with RightFlank. Example: the
                // third point of the first flank of a spiral gear with IsConvexOnRightSide false
                // becomes "CV_3".
                if (((BevelGear)fm.bevelGears[0]).BasicParams.TypeOfFlank == FlankType.Spiral)
                {
                    if (((BevelGear)fm.bevelGears[0]).BasicParams.IsConvexOnRightSide == false)
                        if (MasterFlankType == 0)
                        {
                            fid = "CV_" + PointCount.ToString();
                            frmManual3By3.lblFlankType.Text = rm.GetString("CV_Flank") + ":";
                        }
                        else
                        {
                            fid = "CC_" + PointCount.ToString();
                            frmManual3By3.lblFlankType.Text = rm.GetString("CC_Flank") + ":";
                        }
                    else
                        if (MasterFlankType == 0)
                        {
                            fid = "CC_" + PointCount.ToString();
                            frmManual3By3.lblFlankType.Text =  rm.GetString("CC_Flank") + ":";
                        }
                        else
                        {
                            fid = "CV_" + PointCount.ToString();
                            frmManual3By3.lblFlankType.Text = rm.GetString("CV_Flank") + ":";
                        }

                }
                else //a back cone/wheel 
                {
                    if (MasterFlankType == 0)
                    {
                        fid = "CV_" + PointCount.ToString();
                        frmManual3By3.lblFlankType.Text = rm.GetString("LeftFlank") + ":";
                    }
                    else
                    {
                        fid = "CC_" + PointCount.ToString();
                        frmManual3By3.lblFlankType.Text = rm.GetString("RightFlank") + ":";
                    }


                }


                // Renames the feature in the part program; the CV/CC column added to the list
                // below is derived from this same ID.
                AddFeatCmd.ID = fid;

                // Reads hit 1 twice, once as XYZ and once as its IJK normal. Both are nominal
                // values in part coordinates relative to the alignment ID built above.
                point1 = AddFeatCmd.GetHit(1, FHITDATA_TYPES.FHITDATA_CART_COORDS, FDATA_DATASET.FDATA_NOMINAL, FDATA_COORDSYS.FDATA_PRT, strAlignID);
                point2 = AddFeatCmd.GetHit(1, FHITDATA_TYPES.FHITDATA_IJK_COORDS, FDATA_DATASET.FDATA_NOMINAL, FDATA_COORDSYS.FDATA_PRT, strAlignID);

                ListViewItem valueLine = new ListViewItem(PointCount.ToString());
                // Any ID containing "CV" is listed as CV; everything else is listed as CC.
                if (fid.IndexOf("CV") != -1)
                    valueLine.SubItems.Add("CV");
                else
                    valueLine.SubItems.Add("CC");

                // Each coordinate is shown with four decimals; for example, 12.3456789 is
                // displayed as "12.3457".
                valueLine.SubItems.Add(string.Format("{0:F4}", point1.X));
                valueLine.SubItems.Add(string.Format("{0:F4}", point1.Y));
                valueLine.SubItems.Add(string.Format("{0:F4}", point1.Z));
                valueLine.SubItems.Add(string.Format("{0:F4}", point2.I));
                valueLine.SubItems.Add(string.Format("{0:F4}", point2.J));
                valueLine.SubItems.Add(string.Format("{0:F4}", point2.K));
                frmManual3By3.listVwPointData.Items.Add(valueLine);

                // Nine points complete a flank. After the first flank, the count and label restart
                // at 0, MasterFlankType moves to 1, and the caption switches to the second flank;
                // its trailing colon is added when that flank's first point arrives. After the
                // second flank, only the Done button is enabled.
                if (PointCount == 9)
                {
                    if (MasterFlankType == 0)
                    {
                        PointCount = 0;
                        frmManual3By3.lblPointNumber.Text = "0";
                        MasterFlankType = 1;
                        if (((BevelGear)fm.bevelGears[0]).BasicParams.TypeOfFlank == FlankType.Spiral)
                        {
                            if (((BevelGear)fm.bevelGears[0]).BasicParams.IsConvexOnRightSide == false)
                                frmManual3By3.lblFlankType.Text = rm.GetString("CC_Flank");
                            else
                                frmManual3By3.lblFlankType.Text = rm.GetString("CV_Flank");
                        }
                        else
                            frmManual3By3.lblFlankType.Text = rm.GetString("RightFlank");
                        return;

                    }
                    else
                        frmManual3By3.btnDone.Enabled = true;
                }
            }
        }


        /// <summary>
        /// AddTwoPoints_OnAddObject event handler used during measurment process and 2 reference points data obtaining process
        /// </summary>
        /// <param name="Command"></param>
        private void AddTwoPoints_OnAddObject(PCDLRN.Command Command)
        {
            FormMain fm = (FormMain)this.MdiParent;
            BevelGear gear = (BevelGear)fm.bevelGears[0];

            FeatCmd AddFeatCmd = Command.FeatureCommand;

            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            if (fm.bCreateLogFile)
            {
                fm.logWriter.WriteLine("\t\tAddTwoPoints_OnAddObject() is called.Command tID = {0}, Command Type = {1}", Command.ID, Command.Type.ToString());
            }

            PointData point1 = null;
            PointData point2 = null;
            FileInfo fileInfo = new FileInfo(txtAlignmentFile.Text);
            string fileName = fileInfo.Name;
            string[] s = fileName.Split(new Char[] { '.' }, 2);
            string strAlignID = s[0] + ":" + s[0];

            double Xp1, Yp1, Zp1, vI1, vJ1, vK1;

            // Once two reference points are accepted, further added objects are ignored. A
            // rejected second point resets PointCount to 1, which lets a new second point be
            // taken.
            if (PointCount >= 2) return;

            if (Command.IsFeature)
            {
                // Without an initialized probe, the feature is renamed "DEL_POINT" and
                // showErrorMsg is raised. PointCount is not advanced, so the point is not counted.
                if (isProbeInitializedForTwoRefPoints == false)  //check if the probe has been initialized
                {
                    string featID = "DEL_POINT";
                    AddFeatCmd.ID = featID;
                    showErrorMsg = true;
                    return;
                }

                PointCount++;


                if (PointCount > 0)
                    enableDelPnt = true;

                // Accepted points are named "REF_POINT1" and "REF_POINT2" after the running count.
                string fid = "REF_POINT" + PointCount.ToString();
                AddFeatCmd.ID = fid;

                // Both the position and the normal of hit 1 are nominal values in part coordinates
                // for the alignment derived from the alignment file name.
                point1 = AddFeatCmd.GetHit(1, FHITDATA_TYPES.FHITDATA_CART_COORDS, FDATA_DATASET.FDATA_NOMINAL, FDATA_COORDSYS.FDATA_PRT, strAlignID);
                point2 = AddFeatCmd.GetHit(1, FHITDATA_TYPES.FHITDATA_IJK_COORDS, FDATA_DATASET.FDATA_NOMINAL, FDATA_COORDSYS.FDATA_PRT, strAlignID);
                Xp1 = point1.X;
                Yp1 = point1.Y;
                Zp1 = point1.Z;
                vI1 = point2.I;
                vJ1 = point2.J;
                vK1 = point2.K;

                DrarenoBevelPoint newPnt = new DrarenoBevelPoint(Xp1, Yp1, Zp1, vI1, vJ1, vK1);
                showErrorMsg = false;

                // The first point is held in hitPoint so the second can be checked against it.
                // twoRefPointsReady stays false until a valid second point arrives.
                if (PointCount == 1)  //this is the first point
                {
                    hitNumber = PointCount;
                    hitPoint = newPnt;
                    updateHitNo = true;
                    twoRefPointsReady = false;
                }

                if (PointCount == 2)
                {

                    // If the second point lies on the same flank as the stored first point, it is
                    // renamed "DEL_REF_POINT2". PointCount and hitNumber drop back to 1 while
                    // hitPoint keeps the first point, so the next feature is again treated as the
                    // second point.
                    if (SameFlankTwoClockingPoints(newPnt, hitPoint))
                    {

                        if (fm.bCreateLogFile)
                        {
                            fm.logWriter.WriteLine("\t\tERROR: The two reference points are calculated in same flank!");

                        }


                        string featID = "DEL_REF_POINT" + PointCount.ToString();
                        AddFeatCmd.ID = featID;
                        PointCount = hitNumber = 1;
                        showErrorMsg = true;
                        updateHitNo = false;
                    }
                    else
                    {
                        // A valid second point replaces the first in hitPoint, and
                        // twoRefPointsReady signals that both reference points are available.
                        hitNumber = PointCount;
                        hitPoint = newPnt;
                        updateHitNo = true;
                        twoRefPointsReady = true;
                    }
                }
            }
        }


        /// <summary>
        /// PitchPartProgram_OnObjectExecuted event handler used during Measurment & evaluation process
        /// </summary>
        /// <param name="Command"></param>
        private void pitchPartProgram_OnObjectExecuted(PCDLRN.Command Command)
        {
            FormMain fm = (FormMain)this.MdiParent;
            BevelGear mtg = (BevelGear)fm.bevelGears[0];
            // This flag decides whether the odd or the even hits of a pitch feature are stored as
            // convex points.
            bool IsConvexOnRightSide = mtg.BasicParams.IsConvexOnRightSide;
            PointData point = null;

            if (fm.bCreateLogFile)
                fm.logWriter.WriteLine("\t\tpitchPartProgram_OnObjectExecuted() is called.Command tID = {0}, Command Type = {1}", Command.ID, Command.Type.ToString());



            double hX = 0, hY = 0, hZ = 0, hI = 0, hJ = 0, hK = 0;
            int NumHits = 0;

            // Executed alignment commands update the current machine-to-part matrix and coordinate
            // system name on FormMain.
            if (Command.IsAlignment)
            {
                AlignCmnd tmpAlign = Command.AlignmentCommand;
                fm.currentMatrix = tmpAlign.MachineToPartMatrix;
                fm.currentCoordName = tmpAlign.ID;

            }

            // Executed tip commands record the active tip ID on FormMain.
            if (Command.IsActiveTip)
            {
                ActiveTip tmpAT = Command.ActiveTipCommand;
                fm.currentActiveTipName = tmpAT.TipID;
            }

            string tmpID = null;
            if (Command.IsFeature)
            {

                FeatCmd tmpFeatCmd = Command.FeatureCommand;
                tmpID = Command.ID;
                if (fm.bCreateLogFile)
                    fm.logWriter.WriteLine("\t\tIt is a FeatureCommand, Command ID: {0} ", tmpID);

                // Only features whose ID CheckFeatType classifies as Pitch are read; all other
                // features are ignored.
                if (CheckFeatType(tmpFeatCmd.ID) == FeatType.Pitch)
                {
                    NumHits = tmpFeatCmd.NumHits;
                    if (fm.bCreateLogFile)
                    {
                        fm.logWriter.WriteLine("\t\tThe feature Command is for Pitch Measurement, Command ID: {0}, Hit Number: {1} ", tmpFeatCmd.ID, NumHits);

                        fm.logWriter.WriteLine("\t\tAbout to receive data from command...");

                    }
                    // Hits are numbered from 1. Actual values are read in part coordinates under
                    // the "TEMPALIGN:tempalign" alignment. hitNo is a form field that is not reset
                    // in this handler, so counting and pairing continue across successive pitch
                    // features.
                    for (int j = 1; j <= NumHits; j++)
                    {
                        point = tmpFeatCmd.GetHit(j, FHITDATA_TYPES.FHITDATA_CART_COORDS, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT, "TEMPALIGN:tempalign", ENUM_PLANE_TYPE.PLANE_NONE);
                        hX = point.X;
                        hY = point.Y;
                        hZ = point.Z;
                        point = tmpFeatCmd.GetHit(j, FHITDATA_TYPES.FHITDATA_IJK_COORDS, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT, "TEMPALIGN:tempalign", ENUM_PLANE_TYPE.PLANE_NONE);
                        hI = point.I;
                        hJ = point.J;
                        hK = point.K;
                        hitNo++;

                        // Hits are paired per tooth. An odd hitNo creates a PointsMatrix holding
                        // one point per flank for tooth hitNo/2+1 and stores the first flank. The
                        // next, even hitNo fills the other flank of the same tooth (hitNo/2) and
                        // appends the tooth to featPitch.MeasuredData. Example: hits 5 and 6 both
                        // belong to tooth 3. With IsConvexOnRightSide false, odd hits are convex;
                        // with true, odd hits are concave.
                        if (IsConvexOnRightSide == false)
                        {
                            if ((hitNo % 2 == 0) && hitNo != 1)
                            {
                                currentToothData.ConcavePoints[0, 0] = new DrarenoBevelPoint(hX, hY, hZ, hI, hJ, hK, 1,
                                        1, PointType.TouchPoint, FlankMode.ConcaveFlank, hitNo / 2);   //flCC stands for convave flank

                                fm.mesBevel.measFeatures.featPitch.MeasuredData.Add(currentToothData);   // assume two clocking points in one tooth!!

                            }
                            else
                            {
                                currentToothData = new PointsMatrix((hitNo / 2) + 1, 1, 1, 1, 1);
                                currentToothData.ConvexPoints[0, 0] = new DrarenoBevelPoint(hX, hY, hZ,
                                        hI, hJ, hK, 1, 1, PointType.TouchPoint, FlankMode.ConvexFlank, hitNo / 2 + 1);  //flCV stands for convex flank
                            }
                        }
                        else
                        {
                            if ((hitNo % 2 == 0) && hitNo != 1)
                            {
                                currentToothData.ConvexPoints[0, 0] = new DrarenoBevelPoint(hX, hY, hZ, hI, hJ, hK, 1, 1, PointType.TouchPoint, FlankMode.ConvexFlank, hitNo / 2);   //flCV stands for convex flank

                                fm.mesBevel.measFeatures.featPitch.MeasuredData.Add(currentToothData);   // assume two clocking points in one tooth!!

                            }
                            else
                            {
                                currentToothData = new PointsMatrix((hitNo / 2) + 1, 1, 1, 1, 1);
                                currentToothData.ConcavePoints[0, 0] = new DrarenoBevelPoint(hX, hY, hZ,
                                        hI, hJ, hK, 1, 1, PointType.TouchPoint, FlankMode.ConcaveFlank, hitNo / 2 + 1);  //flCC stands for convave flank
                            }

                        }

                    }

                    if (fm.bCreateLogFile)
                    {
                        fm.logWriter.WriteLine("\t\tComplete to receive data from command.");

                    }


                    // After each pitch feature, the measured data is marked as present and
                    // assigned to the evaluation object, so evaluation always sees the teeth
                    // collected so far.
                    fm.mesBevel.IsPitchMeasured = true;
                    fm.evaBevel.bvMeasure = fm.mesBevel;
                    // When chkGenerate is checked, tip objects are attached to the pitch feature
                    // data before evaluation.
                    if (chkGenerate.Checked)
                        AssignTipObjToMeasPitch(ref fm.evaBevel.bvMeasure.measFeatures.featPitch);


                    if (fm.bCreateLogFile)
                        fm.logWriter.WriteLine("\t\tAutoEval = {0}", fm.mesBevel.measParams.AutoEval);


                    // With AutoEval on, pitch and runout are evaluated after every pitch feature,
                    // and reports are created only if EvalPitchRunout returns true.
                    if (fm.mesBevel.measParams.AutoEval)
                    {
                        if (fm.bCreateLogFile)
                            fm.logWriter.WriteLine("\t\tAbout to AutoEval pitch measured data", fm.mesBevel.measParams.AutoEval);


                        if (EvalPitchRunout(fm.evaBevel) == true)
                            CreatePitchReports(fm.evaBevel);


                        if (fm.bCreateLogFile)
                            fm.logWriter.WriteLine("\t\tComplete to AutiEval pitch.");


                    }
                }
            }

        }



     
        /// <summary>
        /// TopoPartProgram_OnObjectExecuted event handler used during Measurment & evaluation process
        /// </summary>
        /// <param name="Command"></param>
        private void topoPartProgram_OnObjectExecuted(Command Command)
        {
            FormMain fm = (FormMain)this.MdiParent;
            BevelGear mtg = (BevelGear)fm.bevelGears[0];
            PointData pointP = null;
            PointData pointN = null;
            // Selects the data source. Without analog scanning, discrete feature hits are read
            // into a whole flank grid. With analog scanning, each basic scan command supplies one
            // grid row.
            bool bAnalogScan = fm.mesBevel.measParams.UseAnalogScan;
            // Collects the raw points of one scan command before they are reduced to one row of
            // currentColumns points.
            System.Collections.ArrayList mVecScanPoints = new System.Collections.ArrayList();

            if (fm.bCreateLogFile)
                fm.logWriter.WriteLine("\t\ttopoPartProgram_OnObjectExecuted() is called.Command tID = {0}, Command Type = {1}", Command.ID, Command.Type.ToString());

            double tX = 0, tY = 0, tZ = 0, tI = 0, tJ = 0, tK = 0;
            int hitNumbers = 0;
            int iC = -1;

            // Alignment and tip commands are tracked here in the same way as in the pitch handler.
            if (Command.IsAlignment)
            {
                AlignCmnd tmpAlign = Command.AlignmentCommand;
                fm.currentMatrix = tmpAlign.MachineToPartMatrix;
                fm.currentCoordName = tmpAlign.ID;

            }
            if (Command.IsActiveTip)
            {
                ActiveTip tmpAT = Command.ActiveTipCommand;
                fm.currentActiveTipName = tmpAT.TipID;
            }

            string tmpID = null;

            if (bAnalogScan == false)
            {
                if (Command.IsFeature)
                {
                    FeatCmd tmpFeatCmd = Command.FeatureCommand;
                    tmpID = Command.ID;

                    // The flank, the column count and the tooth number are all parsed from the
                    // feature ID by the CheckFeat helpers.
                    if (CheckFeatType(tmpFeatCmd.ID) == FeatType.Topography)
                    {
                        currentFeatName = tmpFeatCmd.ID;
                        currentFlank = CheckFeatFlank(tmpFeatCmd.ID);
                        currentColumns = CheckMasterFlankCol(tmpFeatCmd.ID);
                        iC = CheckFeatToothNo(tmpFeatCmd.ID);
                        // A tooth number different from the last one starts a new PointsMatrix,
                        // sized by the line and column counts of featTopograph. It is added to
                        // MeasuredData before its points are written, and measuredFlankNum
                        // restarts at 1. A repeated tooth number counts as another flank of the
                        // same tooth.
                        if (iC != currentToothNo)
                        {
                            //If currentToothNo=0, this is the first tooth topographic measurement for the mastergear
                            //If currentToothNo=1, this is the first tooth topographic measurement for the pinion
                            //If (currentToothNo != 1 and currentToothNo !=0) The counter is set to the next current tooth number
                            //Topography measurement generates currentPointsMatrixData as a structure to hold measured data

                            currentToothData = new PointsMatrix(iC, fm.mesBevel.measFeatures.featTopograph.ConvexLinesNum, fm.mesBevel.measFeatures.featTopograph.ConvexColumnsNum,
                                fm.mesBevel.measFeatures.featTopograph.ConcaveLinesNum, fm.mesBevel.measFeatures.featTopograph.ConcaveColumnsNum);
                            fm.mesBevel.measFeatures.featTopograph.MeasuredData.Add(currentToothData);
                            measuredFlankNum = 1;
                            fm.mesBevel.IsTopographyMeasured = true;
                            currentToothNo = iC;
                        }
                        else
                        {
                            measuredFlankNum++;
                        }


                        hitNumbers = tmpFeatCmd.NumHits;
                        int offset = 0;
                        // Hits fill the flank grid row by row: row = (hitNo-1)/currentColumns and
                        // column = (hitNo-1)%currentColumns. Example with 5 columns: hitNo 5 goes
                        // to [0,4] and hitNo 7 to [1,1]. Because hitNo is set back to 0 after each
                        // feature, one feature fills one flank grid starting at [0,0] when hitNo
                        // is 0 on entry.
                        for (int j = 1; j <= hitNumbers; j++)
                        {

                            // Obtain the data points and their normals
                            pointP = tmpFeatCmd.GetHit(j, FHITDATA_TYPES.FHITDATA_CART_COORDS, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT, "TEMPALIGN:tempalign", ENUM_PLANE_TYPE.PLANE_NONE);
                            pointN = tmpFeatCmd.GetHit(j, FHITDATA_TYPES.FHITDATA_IJK_COORDS, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT, "TEMPALIGN:tempalign", ENUM_PLANE_TYPE.PLANE_NONE);
                            tX = pointP.X;
                            tY = pointP.Y;
                            tZ = pointP.Z;
                            tI = pointN.I;
                            tJ = pointN.J;
                            tK = pointN.K;

                            hitNo++;

                            //The following code is specific to the specific cutting method and Enumerated Type FlankMode
                            if (currentFlank == FlankMode.ConvexFlank)
                            {
                                offset = currentColumns;
                                int row = (hitNo - 1) / offset;
                                int column = (hitNo - 1) % offset;
                                currentToothData.ConvexPoints[row, column] = new DrarenoBevelPoint(tX, tY, tZ,
                                    tI, tJ, tK, row, column, PointType.TouchPoint, FlankMode.ConvexFlank, currentToothNo);
                            }
                            else if (currentFlank == FlankMode.ConcaveFlank)
                            {
                                offset = currentColumns;
                                int row = (hitNo - 1) / offset;
                                int column = (hitNo - 1) % offset;
                                currentToothData.ConcavePoints[row, column] = new DrarenoBevelPoint(tX, tY, tZ,
                                   tI, tJ, tK, row, column, PointType.TouchPoint, FlankMode.ConcaveFlank, currentToothNo);
                            }
                        }


                        hitNo = 0;



                        // A tooth is complete after two flank features when both flanks are
                        // measured, or after one otherwise. At that point indexTopo counts
                        // completed teeth, the measurement is passed to the evaluation object, and
                        // measuredFlankNum returns to 0.
                        if (fm.mesBevel.measFeatures.featTopograph.Flank == FlankMode.BothFlanks)
                        {
                            if (measuredFlankNum == 2)
                            {
                                indexTopo++;

                                fm.evaBevel.bvMeasure = fm.mesBevel;
                                if (chkGenerate.Checked)
                                    AssignTipObjToMeasTopo(ref fm.evaBevel.bvMeasure.measFeatures.featTopograph);

                                //Evaluate Topography Data
                                if (fm.mesBevel.measParams.AutoEval)
                                {
                                    // Each completed tooth that evaluates successfully gets its
                                    // own report at index indexTopo-1.
                                    if (EvalTopography(fm.evaBevel) == true)
                                        CreateTopographyReports(fm.evaBevel, indexTopo - 1);

                                    // After the last listed tooth a summary report is requested
                                    // with index -1. For example, with four teeth this happens
                                    // when indexTopo reaches 4, after the report for index 3.
                                    if (indexTopo == fm.mesBevel.measFeatures.featTopograph.TeethNumbers.Length)
                                      {
                                        CreateTopographyReports(fm.evaBevel, -1);
                                    }
                        
                                }
                                measuredFlankNum = 0;
                                return;
                            }
                        }
                        else
                            if (measuredFlankNum == 1)
                            {
                                indexTopo++;
                                fm.evaBevel.bvMeasure = fm.mesBevel;
                                if (chkGenerate.Checked)
                                    AssignTipObjToMeasTopo(ref fm.evaBevel.bvMeasure.measFeatures.featTopograph);

                                //Evaluate Topography Data
                                if (fm.mesBevel.measParams.AutoEval)
                                {
                                    if (EvalTopography(fm.evaBevel) == true)
                                        CreateTopographyReports(fm.evaBevel, indexTopo - 1);

                                    if (indexTopo == fm.mesBevel.measFeatures.featTopograph.TeethNumbers.Length)
                                    {
                                        CreateTopographyReports(fm.evaBevel, -1);
                                    }

                                }
                                measuredFlankNum = 0;
                                return;
                            }
                            else
                            {
                                // In single-flank mode, any flank count other than 1 returns
                                // without evaluating.
                                return;
                                //we have not finished measuring two flanks for a tooth, so do not evaluate and set isMeasured flag to true
                            }
                    }
                }

            }

            else   //Analog scan: need to obtian measured points from commnad result, then call EvalTopo
            {
                // Only basic scan commands are read here. Each one is a single measured line whose
                // 1-based row number is parsed from the command ID by CheckMasterFlankRowIndex.
                if (Command.IsBasicScan)
                {
                    var tmpScanCmd = Command.BasicScanCommand;
                    tmpID = Command.ID;



                    if (CheckFeatType(tmpID) == FeatType.Topography)
                    {
                        currentFeatName = tmpID;
                        currentFlank = CheckFeatFlank(tmpID);
                        currentColumns = CheckMasterFlankCol(tmpID);
                        currentRowIndex = CheckMasterFlankRowIndex(tmpID);
                        iC = CheckFeatToothNo(tmpID);
                        // A new tooth number starts a new PointsMatrix and resets indexTopo, which
                        // in this branch counts scan lines of the current tooth. currentToothIndex
                        // advances and serves as a 1-based index into NominalData.
                        if (iC != currentToothNo)
                        {
                            //If currentToothNo=0, this is the first tooth topographic measurement for the mastergear
                            //If currentToothNo=1, this is the first tooth topographic measurement for the pinion
                            //If (currentToothNo != 1 and currentToothNo !=0) The counter is set to the next current tooth number
                            //Topography measurement generates currentPointsMatrixData as a structure to hold measured data
                            currentToothData = new PointsMatrix(iC, fm.mesBevel.measFeatures.featTopograph.ConvexLinesNum, fm.mesBevel.measFeatures.featTopograph.ConvexColumnsNum,
                                fm.mesBevel.measFeatures.featTopograph.ConcaveLinesNum, fm.mesBevel.measFeatures.featTopograph.ConcaveColumnsNum);
                            fm.mesBevel.measFeatures.featTopograph.MeasuredData.Add(currentToothData);
                            fm.mesBevel.IsTopographyMeasured = true;
                            indexTopo = 0;
                            currentToothNo = iC;
                            currentToothIndex++;
                        }

                        indexTopo++;

                        //Get the measured points for one measured line in an AnalogScan Command
                        int tmpHitNumbers = Convert.ToInt32(Command.GetText(ENUM_FIELD_TYPES.NumHits, 0));
                        FeatCmd newFcmd = Command.FeatureCommand;

                        for (int j = 1; j <= tmpHitNumbers; j++)
                        {
                            pointP = newFcmd.GetHit(j, FHITDATA_TYPES.FHITDATA_CART_COORDS, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT, "TEMPALIGN:tempalign", ENUM_PLANE_TYPE.PLANE_NONE);
                            tX = pointP.X;
                            tY = pointP.Y;
                            tZ = pointP.Z;

                            pointN = newFcmd.GetHit(j, FHITDATA_TYPES.FHITDATA_IJK_COORDS, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT, "TEMPALIGN:tempalign", ENUM_PLANE_TYPE.PLANE_NONE);
                            tI = pointN.I;
                            tJ = pointN.J;
                            tK = pointN.K;

                            DrarenoBevelPoint btmp = new DrarenoBevelPoint(tX, tY, tZ, tI, tJ, tK, currentRowIndex,
                                j + 1, PointType.TouchPoint, currentFlank, iC);
                            mVecScanPoints.Add(btmp);
                        }
                        //calculate deviations of the measured trace to the nominal topography


                        DrarenoBevelPoint[] nominalBp = new DrarenoBevelPoint[currentColumns];
                        DrarenoBevelPoint[] measureBp = null;
                        DrarenoBevelPoint[,] refData = null;

                        // The flank parsed from the command ID decides which nominal grid the line
                        // is compared with.
                        if (currentFlank == FlankMode.ConvexFlank)
                        {

                            refData = ((PointsMatrix)fm.mesBevel.measFeatures.featTopograph.NominalData[currentToothIndex - 1]).ConvexPoints;
                        }


                        if (currentFlank == FlankMode.ConcaveFlank)
                        {

                            refData = ((PointsMatrix)fm.mesBevel.measFeatures.featTopograph.NominalData[currentToothIndex - 1]).ConcavePoints;
                        }


                        for (int rr = 0; rr < currentColumns; rr++)
                        {
                            nominalBp[rr] = refData[currentRowIndex - 1, rr];
                        }


                        // In ExecMode 1, FindBestData picks points from the scan by comparing them
                        // with the nominal row; otherwise GetScanData derives the row from the
                        // scan points alone. Either way, at least currentColumns points must come
                        // back, because the copy loop indexes that many.
                        if (ExecMode == 1)   //scan point
                            measureBp = FindBestData(mVecScanPoints, nominalBp);
                        else
                            measureBp = GetScanData(mVecScanPoints);


                        mVecScanPoints.Clear();  //reset the ArrayList


                        //store the measured points
                        if (currentFlank == FlankMode.ConvexFlank)
                        {
                            // Copies each returned point into grid row currentRowIndex-1, keeping
                            // the row, column, type, orientation and tooth number that the
                            // returned point already carries.
                            for (int j = 0; j < currentColumns; j++)
                            {
                                currentToothData.ConvexPoints[currentRowIndex - 1, j] = new DrarenoBevelPoint(measureBp[j].X, measureBp[j].Y, measureBp[j].Z,
                                    measureBp[j].I, measureBp[j].J, measureBp[j].K, measureBp[j].Row,
                                    measureBp[j].Col, measureBp[j].Type, measureBp[j].Orientation, measureBp[j].ToothNo);
                            }
                        }
                        else if (currentFlank == FlankMode.ConcaveFlank)
                        {
                            for (int j = 0; j < currentColumns; j++)
                            {
                                currentToothData.ConcavePoints[currentRowIndex - 1, j] = new DrarenoBevelPoint(measureBp[j].X, measureBp[j].Y, measureBp[j].Z,
                                    measureBp[j].I, measureBp[j].J, measureBp[j].K, measureBp[j].Row,
                                    measureBp[j].Col, measureBp[j].Type, measureBp[j].Orientation, measureBp[j].ToothNo);
                            }



                        }


                        // A tooth counts as complete once its line count reaches the lines
                        // expected for the measured flanks. For example, with both flanks, 5
                        // convex and 5 concave lines, evaluation starts after the tenth scan of
                        // that tooth. In this branch tip objects are assigned whether or not
                        // chkGenerate is checked.
                        if (fm.mesBevel.measFeatures.featTopograph.Flank == FlankMode.BothFlanks)
                        {
                            if (indexTopo >= fm.mesBevel.measFeatures.featTopograph.ConvexLinesNum + fm.mesBevel.measFeatures.featTopograph.ConcaveLinesNum)
                            {

                                fm.evaBevel.bvMeasure = fm.mesBevel;
                                AssignTipObjToMeasTopo(ref fm.evaBevel.bvMeasure.measFeatures.featTopograph);
                                //Evaluate Topography Data
                                if (fm.mesBevel.measParams.AutoEval)
                                {
                                    if (EvalTopography(fm.evaBevel) == true)
                                        CreateTopographyReports(fm.evaBevel, currentToothIndex - 1);

                                    // After the last listed tooth, a summary report with index -1
                                    // is created and currentToothIndex returns to 0, so a
                                    // following run indexes NominalData from its start again.
                                    if (currentToothIndex == fm.mesBevel.measFeatures.featTopograph.TeethNumbers.Length)
                                    {
                                        CreateTopographyReports(fm.evaBevel, -1);
                                        currentToothIndex = 0;
                                        return;
                                    }
                                }
                            }


                        }
                        else if (fm.mesBevel.measFeatures.featTopograph.Flank == FlankMode.ConvexFlank)
                        {
                            // With only the convex flank measured, the tooth is complete after
                            // ConvexLinesNum lines.
                            if (indexTopo >= fm.mesBevel.measFeatures.featTopograph.ConvexLinesNum)
                            {

                                fm.evaBevel.bvMeasure = fm.mesBevel;
                                AssignTipObjToMeasTopo(ref fm.evaBevel.bvMeasure.measFeatures.featTopograph);
                                //Evaluate Topography Data
                                if (fm.mesBevel.measParams.AutoEval)
                                {
                                    if (EvalTopography(fm.evaBevel) == true)
                                        CreateTopographyReports(fm.evaBevel, currentToothIndex - 1);

                                    if (currentToothIndex == fm.mesBevel.measFeatures.featTopograph.TeethNumbers.Length)
                                    {
                                        CreateTopographyReports(fm.evaBevel, -1);
                                        currentToothIndex = 0;
                                        return;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Any other flank setting is treated as concave only, and completes
                            // after ConcaveLinesNum lines.
                            if (indexTopo >= fm.mesBevel.measFeatures.featTopograph.ConcaveLinesNum)
                            {

                                fm.evaBevel.bvMeasure = fm.mesBevel;
                                AssignTipObjToMeasTopo(ref fm.evaBevel.bvMeasure.measFeatures.featTopograph);
                                //Evaluate Topography Data
                                if (fm.mesBevel.measParams.AutoEval)
                                {
                                    if (EvalTopography(fm.evaBevel) == true)
                                        CreateTopographyReports(fm.evaBevel, currentToothIndex - 1);

                                    // Unlike the two branches above, this one does not return
                                    // after the summary report; control simply reaches the end of
                                    // the method.
                                    if (currentToothIndex == fm.mesBevel.measFeatures.featTopograph.TeethNumbers.Length)
                                    {
                                        CreateTopographyReports(fm.evaBevel, -1);
                                        currentToothIndex = 0;
                                    }
                                }
                            }

                        }
                      

                    }
                }
            }

        }

    }
}
