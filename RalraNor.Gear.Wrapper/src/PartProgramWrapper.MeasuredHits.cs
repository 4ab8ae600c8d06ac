/*
 * Copies the hit points of a finished part program run into the gear objects held by
 * PartProgramWrapper. Two handlers each take a termination type and set isMeasFailed from it. The
 * cylindrical handler looks up commands by name, reads each hit's position and direction vector,
 * and refills cyPitch, cyProfile and cyHelix. The bevel handler walks every command in program
 * order. It treats a feature command as the start of a group and each hit command after it as a
 * point of that group. It appends the points to master-flank, topography and pitch matrices and
 * two reference points.
 */
#region Using directives

using System;

using PCDLRN;

using RalraNor.Gear.SpiralBevelGear.Lib;
using RalraNor.Gear.CylinderGear.Lib;

#endregion

namespace RalraNor.Gear
{
    #region Part Program Wrapper Class

    /// <summary>
    /// Provides a wrapper for part program descendants
    /// </summary>
    public partial class PartProgramWrapper
    {
        /// <summary>
        /// Angle conversion factors: 90 * DEG2RAD gives π/2, and π * RAD2DEG gives 180.
        /// </summary>
        public static double DEG2RAD = (Math.PI / 180.0);
        public static double RAD2DEG = (180.0 / Math.PI);

        #region Measurement Events

        /// <summary>
        /// Measure end event handler.
        /// </summary>
        /// <param name="TerminationType"></param>
        void partProgramGearHX_OnEndExecution(int TerminationType)
        {
            // The flag is reset at the start of every call, so a failure from an earlier run is
            // not carried into this one.
            isMeasFailed = false;

            // A termination type of 2 marks the run as failed and returns before any data is read,
            // so cyPitch, cyProfile and cyHelix keep whatever they held before.
            if (TerminationType == 2)
            {
                isMeasFailed = true;

                return;
            }

            PartProgram pp = null;
            Commands mycmds = null;
            PointData pData = null;
            PointData vData = null;
                        
            pp = partProgram;
            mycmds = pp.Commands;

            // Both named commands are expected to exist; item i of each holds the right-flank and
            // left-flank pitch feature for tooth i.
            Command tfr0pntmy = mycmds.Item("TFR0PNT");
            Command tfl0pntmy = mycmds.Item("TFL0PNT");
            // The pitch lists are cleared before refilling, so each run replaces the previous
            // points instead of adding to them.
            cyPitch.LeftPoints.Clear();
            cyPitch.RightPoints.Clear();
                        
            // cyToothNum decides how many items are read from both pitch commands, with items
            // counted from 1.
            for (int i = 1; i <= cyToothNum; i++)
            {
                Command tmc0r = tfr0pntmy.Item(i);
                FeatCmd featCmd = tmc0r.FeatureCommand;
                // Only hit 1 of each pitch feature is read: its position (CART_COORDS) and
                // direction vector (IJK_COORDS), both from the actual dataset in part coordinates
                // with the same remaining arguments.
                pData = featCmd.GetHit(1, FHITDATA_TYPES.FHITDATA_CART_COORDS, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT, "GEARALN:GEARALN", ENUM_PLANE_TYPE.PLANE_NONE);
                vData = featCmd.GetHit(1, FHITDATA_TYPES.FHITDATA_IJK_COORDS, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT, "GEARALN:GEARALN", ENUM_PLANE_TYPE.PLANE_NONE);

                // pData and vData are reused for every hit, so each point is built straight after
                // its own pair of GetHit calls.
                DrarenoBevelPoint rightPoint = new DrarenoBevelPoint(pData.X, pData.Y, pData.Z, vData.I, vData.J, vData.K);
                cyPitch.RightPoints.Add(rightPoint);

                Command tmc0l = tfl0pntmy.Item(i);
                featCmd = tmc0l.FeatureCommand;
                pData = featCmd.GetHit(1, FHITDATA_TYPES.FHITDATA_CART_COORDS, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT, "GEARALN:GEARALN", ENUM_PLANE_TYPE.PLANE_NONE);
                vData = featCmd.GetHit(1, FHITDATA_TYPES.FHITDATA_IJK_COORDS, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT, "GEARALN:GEARALN", ENUM_PLANE_TYPE.PLANE_NONE);

                DrarenoBevelPoint leftPoint = new DrarenoBevelPoint(pData.X, pData.Y, pData.Z, vData.I, vData.J, vData.K);
                cyPitch.LeftPoints.Add(leftPoint);
            }

            // Profile data is gathered only when the profile object has a nonzero tooth count;
            // with zero, MeasuredData keeps whatever an earlier run left there.
            if (cyProfile.TeethNumber != 0)
            {
                cyProfile.MeasuredData.Clear();

                Command profRComs = mycmds.Item("PROF_R");
                Command profLComs = mycmds.Item("PROF_L");

                // Both PROF_R and PROF_L must be found; if either is missing, MeasuredData stays
                // empty after the Clear above.
                if (profRComs != null && profLComs != null)
                {
                    for (int k = 1; k <= cyProfile.TeethNumber; k++)
                    {
                        // A ToothPoints entry is added for every tooth k before its hits are read,
                        // so a tooth whose feature is missing or has no hits still appears, with
                        // empty point lists.
                        ToothPoints profTP = new ToothPoints();
                        profTP.ToothIndex = k;

                        cyProfile.MeasuredData.Add(profTP);
                        Command profmycmdr = profRComs.Item(k);
                        Command profmycmdl = profLComs.Item(k);

                        if (profmycmdr != null)
                        {
                            // The hit count comes from the command's FIELD_HIT_COUNT text;
                            // Convert.ToInt32 throws if that text is not a number, and a count of
                            // 0 skips the loop.
                            int hitNums = Convert.ToInt32(profmycmdr.GetText(ENUM_FIELD_TYPES.FIELD_HIT_COUNT, 0));

                            FeatCmd featCmd = profmycmdr.FeatureCommand;

                            if (featCmd != null)
                            {
                                // Hits are numbered from 1: a count of 3 reads hits 1, 2 and 3
                                // into RightPoints in that order.
                                for (int hi = 1; hi <= hitNums; hi++)
                                {
                                    pData = featCmd.GetHit(hi, FHITDATA_TYPES.FHITDATA_CART_COORDS, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT, "GEARALN:GEARALN", ENUM_PLANE_TYPE.PLANE_NONE);
                                    vData = featCmd.GetHit(hi, FHITDATA_TYPES.FHITDATA_IJK_COORDS, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT, "GEARALN:GEARALN", ENUM_PLANE_TYPE.PLANE_NONE);

                                    DrarenoBevelPoint profPoint = new DrarenoBevelPoint(pData.X, pData.Y, pData.Z, vData.I, vData.J, vData.K);
                                    profTP.RightPoints.Add(profPoint);
                                }
                            }
                        }

                        // The left feature is read the same way into LeftPoints; the flanks are
                        // checked separately, so one can be filled while the other stays empty.
                        if (profmycmdl != null)
                        {
                            int hitNums = Convert.ToInt32(profmycmdl.GetText(ENUM_FIELD_TYPES.FIELD_HIT_COUNT, 0));

                            FeatCmd featCmd = profmycmdl.FeatureCommand;

                            if (featCmd != null)
                            {
                                for (int hi = 1; hi <= hitNums; hi++)
                                {
                                    pData = featCmd.GetHit(hi, FHITDATA_TYPES.FHITDATA_CART_COORDS, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT, "GEARALN:GEARALN", ENUM_PLANE_TYPE.PLANE_NONE);
                                    vData = featCmd.GetHit(hi, FHITDATA_TYPES.FHITDATA_IJK_COORDS, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT, "GEARALN:GEARALN", ENUM_PLANE_TYPE.PLANE_NONE);

                                    DrarenoBevelPoint profPoint = new DrarenoBevelPoint(pData.X, pData.Y, pData.Z, vData.I, vData.J, vData.K);
                                    profTP.LeftPoints.Add(profPoint);
                                }
                            }
                        }
                    }
                }
            }

            // Helix data follows the profile pattern, using the LEAD_R and LEAD_L commands and
            // cyHelix.TeethNumber; zero teeth or a missing command leaves the list as described
            // for profile.
            if (cyHelix.TeethNumber != 0)
            {
                cyHelix.MeasuredData.Clear();

                Command leadRComs = mycmds.Item("LEAD_R");
                Command leadLComs = mycmds.Item("LEAD_L");

                if (leadRComs != null && leadLComs != null)
                {
                    for (int k = 1; k <= cyHelix.TeethNumber; k++)
                    {
                        ToothPoints leadTP = new ToothPoints();
                        leadTP.ToothIndex = k;

                        // As with profile, each tooth entry is added before its hits, with
                        // ToothIndex running from 1 to TeethNumber.
                        cyHelix.MeasuredData.Add(leadTP);
                        Command leadmycmdr = leadRComs.Item(k);
                        Command leadmycmdl = leadLComs.Item(k);

                        if (leadmycmdr != null)
                        {
                            int hitNums = Convert.ToInt32(leadmycmdr.GetText(ENUM_FIELD_TYPES.FIELD_HIT_COUNT, 0));

                            FeatCmd featCmd = leadmycmdr.FeatureCommand;

                            if (featCmd != null)
                            {
                                for (int hi = 1; hi <= hitNums; hi++)
                                {
                                    pData = featCmd.GetHit(hi, FHITDATA_TYPES.FHITDATA_CART_COORDS, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT, "GEARALN:GEARALN", ENUM_PLANE_TYPE.PLANE_NONE);
                                    vData = featCmd.GetHit(hi, FHITDATA_TYPES.FHITDATA_IJK_COORDS, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT, "GEARALN:GEARALN", ENUM_PLANE_TYPE.PLANE_NONE);

                                    DrarenoBevelPoint leadPoint = new DrarenoBevelPoint(pData.X, pData.Y, pData.Z, vData.I, vData.J, vData.K);
                                    leadTP.RightPoints.Add(leadPoint);
                                }
                            }
                        }

                        if (leadmycmdl != null)
                        {
                            int hitNums = Convert.ToInt32(leadmycmdl.GetText(ENUM_FIELD_TYPES.FIELD_HIT_COUNT, 0));

                            FeatCmd featCmd = leadmycmdl.FeatureCommand;

                            if (featCmd != null)
                            {
                                for (int hi = 1; hi <= hitNums; hi++)
                                {
                                    pData = featCmd.GetHit(hi, FHITDATA_TYPES.FHITDATA_CART_COORDS, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT, "GEARALN:GEARALN", ENUM_PLANE_TYPE.PLANE_NONE);
                                    vData = featCmd.GetHit(hi, FHITDATA_TYPES.FHITDATA_IJK_COORDS, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT, "GEARALN:GEARALN", ENUM_PLANE_TYPE.PLANE_NONE);

                                    DrarenoBevelPoint leadPoint = new DrarenoBevelPoint(pData.X, pData.Y, pData.Z, vData.I, vData.J, vData.K);
                                    leadTP.LeftPoints.Add(leadPoint);
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region bevel gear part program measure event handlers

        /// <summary>
        /// Rebuilds bevel-gear hit data in one pass over all commands. The fields currentFeatName,
        /// currentToothNo, currentFlank, hitNo, currentRows and currentColumns carry state from
        /// each feature command to the hit commands after it. This only works because the program
        /// lists a feature before its hits.
        /// </summary>
        private void BevelFeatures_OnEndExecution(int TerminationType)
        {
            // Type 2 marks failure and returns at once, and type 1 clears the flag. Any other
            // value leaves isMeasFailed unchanged, but the data is still collected.
            if (TerminationType == 2)
            {
                isMeasFailed = true;

                return;
            }

            if (TerminationType == 1)
            {
                isMeasFailed = false;
            }

            #region Computation For All Bevel Features

            // masterflankMeasuredData, TopographyData and PitchMeasuredData are only appended to
            // in this method, never cleared. Commands are numbered from 1, so i runs from 1 to
            // Count inclusive.
            Commands mycmds = partProgram.Commands;

            // currentFeatType is set by each feature command and read by the hits after it;
            // pitchPointsForCurrentTooth holds a pitch pair between its first and second hit.
            FeatType currentFeatType = FeatType.None;
            PointsMatrix pitchPointsForCurrentTooth = null;

            for (int i = 1; i < mycmds.Count + 1; i++)
            {
                Command mycmd = mycmds.Item(i);

                if (mycmd.IsFeature)
                {
                    FeatCmd cmdFeat = mycmd.FeatureCommand;
                    // Reference points are recognised by exact feature ID; an empty point is
                    // created here and filled by the hit that follows.
                    if (cmdFeat.ID == "REFPOINT_1")
                    {
                        this.currentFeatName = cmdFeat.ID;
                        this.RefPoint1 = new DrarenoBevelPoint();
                    }

                    if (cmdFeat.ID == "REFPOINT_2")
                    {
                        this.currentFeatName = cmdFeat.ID;
                        this.RefPoint2 = new DrarenoBevelPoint();
                    }

                    // Every branch, the default included, sets currentFeatName to the feature ID,
                    // so a reference feature still leaves its own name there for the hit checks
                    // below.
                    FeatType myFeatType = CheckFeatType(cmdFeat.ID);
                    switch (myFeatType)
                    {
                        case FeatType.MasterFlank:
                            currentFeatType = FeatType.MasterFlank;
                            this.currentFeatName = cmdFeat.ID;
                            this.currentToothNo = CheckFeatToothNo(cmdFeat.ID);
                            this.currentFlank = CheckFeatFlank(cmdFeat.ID);

                            int numberOfRows, numberOfColumns;
                            
                            // Row and column counts are taken from the feature ID; the new matrix
                            // goes to the end of the list, and this feature's hits always write
                            // into that last entry.
                            numberOfRows = CheckMasterFlankRow(cmdFeat.ID);
                            numberOfColumns = CheckMasterFlankCol(cmdFeat.ID);
                            
                            this.masterflankMeasuredData.Add(new PointsMatrix(this.currentToothNo, numberOfRows, numberOfColumns, numberOfRows, numberOfColumns));
                            // hitNo restarts at 0 for each master-flank, topography or pitch
                            // feature, so the first hit after it counts as 1.
                            this.hitNo = 0;
                            break;
                        case FeatType.Topography:
                            currentFeatType = FeatType.Topography;
                            this.currentFeatName = cmdFeat.ID;
                            this.currentToothNo = CheckFeatToothNo(cmdFeat.ID);
                            this.currentFlank = CheckFeatFlank(cmdFeat.ID);

                            // Unlike the master-flank case, rows and columns are kept in fields,
                            // because the topography hits below use currentColumns to place each
                            // point.
                            this.currentRows = CheckMasterFlankRow(cmdFeat.ID);
                            this.currentColumns = CheckMasterFlankCol(cmdFeat.ID);

                            this.TopographyData.Add(new PointsMatrix(this.currentToothNo, this.currentRows, this.currentColumns,
                                                                     this.currentRows, this.currentColumns));
                            this.hitNo = 0;
                            break;
                        // A pitch feature creates no matrix here; its odd-numbered hits create
                        // them.
                        case FeatType.Pitch:
                            currentFeatType = FeatType.Pitch;
                            this.currentFeatName = cmdFeat.ID;
                            this.hitNo = 0;
                            break;
                        // Any other feature turns point collection off, so its hits are ignored
                        // unless the feature is a reference point.
                        default:
                            currentFeatType = FeatType.None;
                            this.currentFeatName = cmdFeat.ID;
                            break;
                    }
                }

                if (mycmd.IsHit)
                {
                    // Each hit under a reference feature overwrites the whole point, so with
                    // several hits the last one wins; tooth, row and column are always set to 1.
                    if (this.currentFeatName == "REFPOINT_1")
                    {
                        this.RefPoint1.X = Convert.ToDouble(mycmd.GetText(ENUM_FIELD_TYPES.FIELD_NOMXAG, 0));
                        this.RefPoint1.Y = Convert.ToDouble(mycmd.GetText(ENUM_FIELD_TYPES.FIELD_NOMYAG, 0));
                        this.RefPoint1.Z = Convert.ToDouble(mycmd.GetText(ENUM_FIELD_TYPES.FIELD_NOMZAG, 0));
                        this.RefPoint1.I = Convert.ToDouble(mycmd.GetText(ENUM_FIELD_TYPES.FIELD_NOMI, 0));
                        this.RefPoint1.J = Convert.ToDouble(mycmd.GetText(ENUM_FIELD_TYPES.FIELD_NOMJ, 0));
                        this.RefPoint1.K = Convert.ToDouble(mycmd.GetText(ENUM_FIELD_TYPES.FIELD_NOMK, 0));
                        this.RefPoint1.Type = PointType.TouchPoint;
                        this.RefPoint1.ToothNo = 1;
                        this.RefPoint1.Row = 1;
                        this.RefPoint1.Col = 1;
                    }

                    if (this.currentFeatName == "REFPOINT_2")
                    {
                        this.RefPoint2.X = Convert.ToDouble(mycmd.GetText(ENUM_FIELD_TYPES.FIELD_NOMXAG, 0));
                        this.RefPoint2.Y = Convert.ToDouble(mycmd.GetText(ENUM_FIELD_TYPES.FIELD_NOMYAG, 0));
                        this.RefPoint2.Z = Convert.ToDouble(mycmd.GetText(ENUM_FIELD_TYPES.FIELD_NOMZAG, 0));
                        this.RefPoint2.I = Convert.ToDouble(mycmd.GetText(ENUM_FIELD_TYPES.FIELD_NOMI, 0));
                        this.RefPoint2.J = Convert.ToDouble(mycmd.GetText(ENUM_FIELD_TYPES.FIELD_NOMJ, 0));
                        this.RefPoint2.K = Convert.ToDouble(mycmd.GetText(ENUM_FIELD_TYPES.FIELD_NOMK, 0));
                        this.RefPoint2.Type = PointType.TouchPoint;
                        this.RefPoint2.ToothNo = 1;
                        this.RefPoint2.Row = 1;
                        this.RefPoint2.Col = 1;
                    }

                    if (currentFeatType != FeatType.None)
                    {
                        // Get the x, y, z, and i, j, k values of the hit point
                        double valX = Convert.ToDouble(mycmd.GetText(ENUM_FIELD_TYPES.FIELD_NOMXAG, 0));
                        double valY = Convert.ToDouble(mycmd.GetText(ENUM_FIELD_TYPES.FIELD_NOMYAG, 0));
                        double valZ = Convert.ToDouble(mycmd.GetText(ENUM_FIELD_TYPES.FIELD_NOMZAG, 0));
                        double valI = Convert.ToDouble(mycmd.GetText(ENUM_FIELD_TYPES.FIELD_NOMI, 0));
                        double valJ = Convert.ToDouble(mycmd.GetText(ENUM_FIELD_TYPES.FIELD_NOMJ, 0));
                        double valK = Convert.ToDouble(mycmd.GetText(ENUM_FIELD_TYPES.FIELD_NOMK, 0));

                        int col = 0;
                        switch (currentFeatType)
                        {
                            case FeatType.MasterFlank:
                                hitNo++;

                                if (this.currentFlank == FlankMode.ConvexFlank)
                                {
                                    // The column count depends on the master-flank step: 3 for
                                    // Manual9Points, or ConvexColumnsNum for DCCRefPoints and
                                    // DCCFinalPoints.
                                    if (this.masterFlank.Step == MasterFlankStep.Manual9Points)
                                    {
                                        col = 3;
                                    }
                                    else if (this.masterFlank.Step == MasterFlankStep.DCCRefPoints || this.masterFlank.Step == MasterFlankStep.DCCFinalPoints)
                                    {
                                        col = this.masterFlank.ConvexColumnsNum;
                                    }

                                    // Points fill the matrix row by row, with row = (hitNo - 1) /
                                    // col and column = (hitNo - 1) % col. With col 3, hit 5 gives
                                    // row 1, column 1, and hits 1 to 9 cover rows 0 to 2.
                                    int row = (((this.hitNo - 1) / col));
                                    int newcol = ((this.hitNo - 1) % col);

                                    ((PointsMatrix)this.masterflankMeasuredData[masterflankMeasuredData.Count - 1]).ConvexPoints[row, newcol] = new DrarenoBevelPoint(valX, valY, valZ, valI, valJ, valK, row, newcol, PointType.TouchPoint, FlankMode.ConvexFlank, this.currentToothNo);
                                }
                                else if (this.currentFlank == FlankMode.ConcaveFlank)
                                {
                                    // The concave flank uses the same placement, with
                                    // ConcaveColumnsNum in the DCC steps, and writes into
                                    // ConcavePoints of the last matrix.
                                    if (this.masterFlank.Step == MasterFlankStep.Manual9Points)
                                    {
                                        col = 3;
                                    }
                                    else if (this.masterFlank.Step == MasterFlankStep.DCCRefPoints || this.masterFlank.Step == MasterFlankStep.DCCFinalPoints)
                                    {
                                        col = this.masterFlank.ConcaveColumnsNum;
                                    }

                                    int row = (((this.hitNo - 1) / col));
                                    int newcol = ((this.hitNo - 1) % col);

                                    ((PointsMatrix)this.masterflankMeasuredData[masterflankMeasuredData.Count - 1]).ConcavePoints[row, newcol] = new DrarenoBevelPoint(valX, valY, valZ, valI, valJ, valK, row, newcol, PointType.TouchPoint, FlankMode.ConcaveFlank, this.currentToothNo);
                                }
                                break;

                            case FeatType.Topography:
                                hitNo++;

                                // Topography uses the same row-by-row rule with the feature's own
                                // column count. With currentColumns 4, hit 6 lands at row 1,
                                // column 1.
                                if (this.currentFlank == FlankMode.ConvexFlank)
                                {
                                    col = this.currentColumns;
                                    int hitrow = (((this.hitNo - 1) / col));
                                    // col first holds the column count and is overwritten here
                                    // with the column index, so hitrow must be computed before
                                    // this line.
                                    col = ((this.hitNo - 1) % col);

                                    ((PointsMatrix)this.TopographyData[TopographyData.Count - 1]).ConvexPoints[hitrow, col] = new DrarenoBevelPoint(valX, valY, valZ, valI, valJ, valK, hitrow, col, PointType.TouchPoint, FlankMode.ConvexFlank, this.currentToothNo);
                                }
                                else if (this.currentFlank == FlankMode.ConcaveFlank)
                                {
                                    col = this.currentColumns;

                                    int hitrow = ((this.hitNo - 1) / col);
                                    col = ((this.hitNo - 1) % col);

                                    ((PointsMatrix)this.TopographyData[TopographyData.Count - 1]).ConcavePoints[hitrow, col] = new DrarenoBevelPoint(valX, valY, valZ, valI, valJ, valK, hitrow, col, PointType.TouchPoint, FlankMode.ConcaveFlank, this.currentToothNo);
                                }
                                break;

                            case FeatType.Pitch:

                                this.hitNo++;

                                // Pitch hits come in pairs per tooth. An odd hit starts a matrix
                                // for tooth hitNo / 2 + 1, and the next even hit completes it as
                                // tooth hitNo / 2, so hits 3 and 4 both give tooth 2. When
                                // isConvexOnRightSide is false, the first hit of a pair is convex
                                // and the second concave.
                                if (this.isConvexOnRightSide == false)
                                {
                                    if ((this.hitNo % 2 == 0) && hitNo != 1)
                                    {
                                        // The even hit writes into the matrix made by the hit
                                        // before it, and only then is the pair appended; a pitch
                                        // feature with an odd hit count leaves its last matrix out
                                        // of PitchMeasuredData.
                                        pitchPointsForCurrentTooth.ConcavePoints[0, 0] = new DrarenoBevelPoint(valX, valY, valZ, valI, valJ, valK, 1, 1, PointType.TouchPoint, FlankMode.ConcaveFlank, this.hitNo / 2);

                                        this.PitchMeasuredData.Add(pitchPointsForCurrentTooth);
                                    }
                                    else
                                    {
                                        pitchPointsForCurrentTooth = new PointsMatrix(this.hitNo / 2 + 1, 1, 1, 1, 1);
                                        pitchPointsForCurrentTooth.ConvexPoints[0, 0] = new DrarenoBevelPoint(valX, valY, valZ, valI, valJ, valK, 1, 1, PointType.TouchPoint, FlankMode.ConvexFlank, this.hitNo / 2 + 1);
                                    }
                                }
                                else
                                {
                                    // With convex on the right side the flanks swap: the first hit
                                    // of each pair goes to ConcavePoints and the second to
                                    // ConvexPoints.
                                    if ((this.hitNo % 2 == 0) && hitNo != 1)
                                    {
                                        pitchPointsForCurrentTooth.ConvexPoints[0, 0] = new DrarenoBevelPoint(valX, valY, valZ, valI, valJ, valK, 1, 1, PointType.TouchPoint, FlankMode.ConvexFlank, this.hitNo / 2);

                                        this.PitchMeasuredData.Add(pitchPointsForCurrentTooth);
                                    }
                                    else
                                    {
                                        pitchPointsForCurrentTooth = new PointsMatrix(this.hitNo / 2 + 1, 1, 1, 1, 1);
                                        pitchPointsForCurrentTooth.ConcavePoints[0, 0] = new DrarenoBevelPoint(valX, valY, valZ, valI, valJ, valK, 1, 1, PointType.TouchPoint, FlankMode.ConcaveFlank, this.hitNo / 2 + 1);
                                    }
                                }
                                break;

                            default:
                                break;
                        }

                    }
                }
            }
            #endregion

            // After the scan, masterFlank receives the MasterFlankMeasuredData property value;
            // nothing is assigned when masterFlank is null.
            if (this.masterFlank != null)
            {
                this.masterFlank.MeasuredData = this.MasterFlankMeasuredData;
            }
        }
        #endregion
    }

    #endregion
}
