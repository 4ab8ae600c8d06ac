/*
 * Builds the profile and lead part of a cylindrical gear measurement routine. ScanProfileAndLead
 * reads the gear and measurement settings held by the MDI parent FormMain. It has
 * CalculateProfilePoints and CalculateLeadPoints fill arrays of nominal points, then writes
 * commands through prtWrapper. The output starts with named variables for the profile depth and
 * the helix start and end move points. Up to four guarded blocks follow in a fixed order: right
 * profile, right lead, left profile, left lead. Each block can set scan density and speed, opens
 * an IF from CreateIfString, may add a readout comment, moves and reorients the probe, emits the
 * scan through CreateProfileAndLead, and closes the IF.
 */
using System;
using System.Globalization;
using System.Data;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using RalraNor.Gear.CylinderGear.Lib;
using Gear;
using System.Reflection;


namespace RalraNor.Gear
{
    public partial class FormCYGMeasure : Form
    {
        /// <summary>
        /// Writes the profile and lead scan commands for both flanks and returns true on every
        /// path. All decisions come from objects reached through the MDI parent and from its
        /// registry keys, so the form must be a child of FormMain when this runs.
        /// </summary>
        public bool ScanProfileAndLead()
        {
            // Localized readout texts come from the Gear.strings resources of this assembly; they
            // are read only when the readout registry key is true.
            ResourceManager strResource = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            // The cast throws if the parent is another form type, and a null parent fails on the
            // next line when cylinderGear is read.
            FormMain mdi = (FormMain)MdiParent;
            CylGear gear = mdi.cylinderGear;
            CYGBasicParam basicParams = gear.BasicParams;
            CYGMeasure mesCylGear = mdi.mesCylGear;
            CYGMeasParams measParams = mesCylGear.measParams;
            CYGPitch pitch = mesCylGear.measFeatures.featPitch;
            CYGProfile profile = mesCylGear.measFeatures.featProfile;
            CYGHelix helix = mesCylGear.measFeatures.featHelix;
            CYGTipRoot tiproot = mesCylGear.measFeatures.featTipRoot;
            object objStr;
            // The value is lower-cased before it is compared with "true", so True and TRUE also
            // enable the per-tooth readout comments, and any other text turns them off.
            objStr = mdi.regKeys["DisplayCurrentToothNumberInPcdmisReadoutWindow"];
            string str = objStr.ToString();
            str = str.ToLower();
            bool displayCurrentToothNoInReadout = str.Equals("true") ? true : false;
            // pData arrays hold profile points and pPoints arrays hold lead points, one pair per
            // flank; each is filled only when its feature is measured.
            point6[] pDataR = null;
            point6[] pDataL = null;
            point6[] pPointsR = null;
            point6[] pPointsL = null;
            // vectorR and vectorL are the probe directions passed to InsertTipCommand. vectorL is
            // also used as a temporary buffer for the helix move points before it is set to the
            // left direction.
            double[] vectorR = new double[3];
            double[] vectorL = new double[3];
            // Angular pitch in degrees. A 20-tooth gear gives 18, and half of it (9) sets the
            // sideways tilt of both probe vectors. A ToothNum of zero gives Infinity.
            double angleSector = 360.0 / basicParams.ToothNum;
            string strExpression;

            // Start and end are stored in the unit chosen by InvoluteDefineType and are turned
            // into diameters the same way as in CalculateProfilePoints. Both conversions must stay
            // in step, because the point-count density below uses this span. A define type not
            // listed here keeps the raw values.
            double dStart = profile.StartDiameter;
            double dEnd = profile.EndDiameter;
            if (basicParams.InvoluteDefineType == InvoluteInputType.Diameter)
            {
                dStart = profile.StartDiameter;
                dEnd = profile.EndDiameter;


            }
            else if (basicParams.InvoluteDefineType == InvoluteInputType.RollLength)
            {
                // Roll length and roll angle inputs are converted to diameters against the base
                // circle diameter.
                dStart = GearMath.ConvertFromRollLengthToDiam(profile.StartDiameter, basicParams.BaseCircleDiam);
                dEnd = GearMath.ConvertFromRollLengthToDiam(profile.EndDiameter, basicParams.BaseCircleDiam);
            }
            else if (basicParams.InvoluteDefineType == InvoluteInputType.RollAngle)
            {
                dStart = GearMath.ConvertFromRollAngleToDiam(profile.StartDiameter, basicParams.BaseCircleDiam);
                dEnd = GearMath.ConvertFromRollAngleToDiam(profile.EndDiameter, basicParams.BaseCircleDiam);
            }

            // The arrays are sized even when a feature is skipped. Their elements stay null unless
            // the calculation runs, and they are read only inside the same MeasureNow and
            // TeethNumber guards.
            pDataR = new point6[profile.PointsNumber];
            pDataL = new point6[profile.PointsNumber];
            pPointsR = new point6[helix.PointsNumber];
            pPointsL = new point6[helix.PointsNumber];
            // calculate points
            // if profile is scanned
            if ((profile.MeasureNow) && (profile.TeethNumber != 0))
            {
                // Fills both profile arrays with nominal involute points and normals at the
                // profile Z.
                CalculateProfilePoints(ref pDataR, ref pDataL);
            }
            // if helix is scanned
            if ((helix.MeasureNow) && (helix.TeethNumber != 0))
            {
                // Fills both lead arrays by ref. The results are later emitted as LEAD_R and
                // LEAD_L.
                CalculateLeadPoints(ref pPointsR, ref pPointsL);
            }
            // set insertion to the end
            prtWrapper.SetInsertionAtEnd();
            // Sign applied to the radial x component of the probe vectors: +1 for external gears,
            // -1 for internal gears, so the probe faces the flanks from the other radial side.
            double orientation = 1.0;
            if (basicParams.Orientation == CYGearOrientation.Internal)
            {
                orientation = -1.0;
            }
            // calculate vector for right side
            // if angle A is active
            if (measParams.AAngle > 0)
            {
                vectorR[0] = Math.Cos((90.0 - measParams.AAngle) * DEG2RAD) * orientation;
                vectorR[1] = -Math.Sin((angleSector / 2.0) * DEG2RAD);
                vectorR[2] = Math.Sin((90.0 - measParams.AAngle) * DEG2RAD);
                GearMath.Normalize(ref vectorR);
            }
            else
            {
                // Without an A angle the vector lies in the XY plane at half the angular pitch.
                // For 20 teeth it is (0.988, -0.156, 0), already unit length; internal gears
                // negate both components.
                vectorR[0] = Math.Cos((angleSector / 2.0) * DEG2RAD) * orientation;
                vectorR[1] = -Math.Sin((angleSector / 2.0) * DEG2RAD) * orientation;
                vectorR[2] = 0.0;
                GearMath.Normalize(ref vectorR);
            }

            // create profile moves and measure profiles
            if ((profile.MeasureNow) && (profile.TeethNumber != 0))
            {
                // Defines PROF_ZDEPTH so the move commands below can refer to the profile Z by
                // name. Invariant culture keeps a dot as the decimal separator.
                prtWrapper.InsertVariableCommand("PROF_ZDEPTH", profile.ZCoordMeas.ToString(CultureInfo.InvariantCulture));
            }
            if ((helix.MeasureNow) && (helix.TeethNumber != 0))
            {
                // Defines the helix Z range and four named move points, using flank index 0 for
                // the RIGHT names and 1 for the LEFT names. vectorL is passed by ref as the buffer
                // for each point and is only set to the left probe vector after the right-flank
                // blocks, so this block must stay ahead of that assignment.
                prtWrapper.InsertVariableCommand("HELIX_START_ZDEPTH", helix.StartZCoord.ToString(CultureInfo.InvariantCulture));
                prtWrapper.InsertVariableCommand("HELIX_END_ZDEPTH", helix.EndZCoord.ToString(CultureInfo.InvariantCulture));
                CalculateHelixMovePoint(ref vectorL, 0, measParams.ClearanceDistance, helix.StartZCoord);
                prtWrapper.InsertPointArray(vectorL, "HELIX_STARTZ_RIGHT");
                CalculateHelixMovePoint(ref vectorL, 0, measParams.ClearanceDistance, helix.EndZCoord);
                prtWrapper.InsertPointArray(vectorL, "HELIX_ENDZ_RIGHT");
                CalculateHelixMovePoint(ref vectorL, 1, measParams.ClearanceDistance, helix.StartZCoord);
                prtWrapper.InsertPointArray(vectorL, "HELIX_STARTZ_LEFT");
                CalculateHelixMovePoint(ref vectorL, 1, measParams.ClearanceDistance, helix.EndZCoord);
                prtWrapper.InsertPointArray(vectorL, "HELIX_ENDZ_LEFT");
            }

            // START RIGHT FLANK
            // if profile right flank is scanned
            double unit;
            double pointDistance;
            double pd;
            bool usePointNumberToDefScan;
            // Writes the PROF_R scan. It runs when MeasFlank is Both or Left, while the PROF_L
            // block further down runs for Both or Right.
            if ((profile.MeasureNow) && (profile.TeethNumber != 0))
            {
                if ((profile.MeasFlank == GearFlanks.Both) || (profile.MeasFlank == GearFlanks.Left))
                {
                    // Density and speed are written only for analog scanning with an analog probe;
                    // otherwise the block goes straight to the IF.
                    if ((measParams.UseAnalogProbe) && (measParams.IsAnalogScan))
                    {
                        unit = 1.0;
                        if (gear.BasicParams.Unit != CYGearUnit.mm)
                        {
                            unit = 25.4;
                        }
                        usePointNumberToDefScan = false;
                        // The UsePointNumberToDefScan key is read again in each of the four
                        // blocks, with the same lower-case comparison.
                        objStr = mdi.regKeys["UsePointNumberToDefScan"];
                        str = objStr.ToString();
                        str = str.ToLower();
                        usePointNumberToDefScan = str.Equals("true") ? true : false;
                        if (usePointNumberToDefScan == false)
                        {
                            // Default mode uses ScanDensity as entered, divided by 25.4 for non-mm
                            // gears; for example 10 becomes about 0.3937.
                            pointDistance = profile.ScanDensity;
                            pointDistance /= unit;
                        }
                        else
                        {
                            // Point-count mode gives points per unit of radial travel, which is
                            // half the diameter span. Diameters 90 to 100 with 20 points give pd =
                            // 5 and density 4. Equal start and end diameters make pd zero and the
                            // density Infinity.
                            pd = Math.Abs(dEnd - dStart) / 2.0f;
                            pointDistance = profile.PointsNumber / pd;
                        }
                        prtWrapper.InsertPointDensityCommand(pointDistance.ToString(CultureInfo.InvariantCulture));
                        prtWrapper.SetInsertionAtEnd();
                        prtWrapper.InsertScanSpeedCommand(profile.ScanSpeed.ToString(CultureInfo.InvariantCulture));
                        prtWrapper.SetInsertionAtEnd();
                    }
                    // The IF expression built from the selected teeth wraps the moves and the scan
                    // of this flank; InsertIfEndCommand closes it at the end of the block.
                    strExpression = CreateIfString(true, profile.TeethNumber, profile.TeethList, basicParams.ToothNum);
                    prtWrapper.InsertIfCommand(strExpression);
                    if (displayCurrentToothNoInReadout)
                    {
                        // Produces a quoted localized text followed by a space and then + I, so
                        // the readout shows the text followed by the value of I.
                        prtWrapper.InsertCommentReadoutCommand("\"" + (strResource.GetString("MeasuringProfileRightSideTooth")) + " \" + I");
                    }
                    prtWrapper.SetInsertionAtEnd();
                    // if moveup is not active
                    if (measParams.UserSingleOneTip == false)
                    {
                        // if move up when rotating tip is used
                        if (measParams.MoveUpWhenRotatingtip || measParams.UseDiffPrb4ProfNLead)
                        {
                            // if use different probes for profile and lead is not 
                            // active
                            if (measParams.UseDiffPrb4ProfNLead == false)
                            {
                                prtWrapper.InsertMovePoint("PIT_MOVEPOINT_RIGHT[1]", "PIT_MOVEPOINT_RIGHT[2]", "PROF_ZDEPTH");
                            }
                            prtWrapper.InsertMovePoint("PIT_MOVEPOINT_RIGHT[1]", "PIT_MOVEPOINT_RIGHT[2]", "CLEARHEIGHT");
                            prtWrapper.InsertTipCommand(vectorR, measParams.ProbeHasWrist);
                            prtWrapper.InsertMovePoint("PIT_MOVEPOINT_RIGHT[1]", "PIT_MOVEPOINT_RIGHT[2]", "CLEARHEIGHT");
                        }
                        // if pitch is going to be 
                        // measured
                        else if (pitch.MeasureNow)
                        {
                            prtWrapper.InsertMovePoint("PIT_MOVEPOINT_RIGHT[1]", "PIT_MOVEPOINT_RIGHT[2]", "PIT_MOVEPOINT_RIGHT[3]");
                            prtWrapper.InsertTipCommand(vectorR, measParams.ProbeHasWrist);
                        }
                        else
                        {
                            // Otherwise the tip is changed at CLEARHEIGHT above the pit move
                            // point.
                            prtWrapper.InsertMovePoint("PIT_MOVEPOINT_RIGHT[1]", "PIT_MOVEPOINT_RIGHT[2]", "CLEARHEIGHT");
                            prtWrapper.InsertTipCommand(vectorR, measParams.ProbeHasWrist);
                            prtWrapper.InsertMovePoint("PIT_MOVEPOINT_RIGHT[1]", "PIT_MOVEPOINT_RIGHT[2]", "CLEARHEIGHT");
                        }
                        // Every branch ends at the full PIT_MOVEPOINT_RIGHT position, which is
                        // where the scan starts.
                        prtWrapper.InsertMovePoint("PIT_MOVEPOINT_RIGHT[1]", "PIT_MOVEPOINT_RIGHT[2]", "PIT_MOVEPOINT_RIGHT[3]");
                        prtWrapper.SetInsertionAtEnd();
                    }
                    else
                    {
                        prtWrapper.InsertMovePoint("PIT_MOVEPOINT_RIGHT[1]", "PIT_MOVEPOINT_RIGHT[2]", "PIT_MOVEPOINT_RIGHT[3]");
                    }
                    // Emits PROF_R from pDataR, then returns to the pit point so the probe leaves
                    // the flank along its approach path.
                    CreateProfileAndLead(pDataR, "PROF_R", profile.PointsNumber);
                    prtWrapper.InsertMovePoint("PIT_MOVEPOINT_RIGHT[1]", "PIT_MOVEPOINT_RIGHT[2]", "PIT_MOVEPOINT_RIGHT[3]");
                    prtWrapper.SetInsertionAtEnd();
                    prtWrapper.InsertIfEndCommand();
                }
            }
            // if right side lead is scanned
            if ((helix.TeethNumber != 0) && (helix.MeasureNow))
            {
                // The right lead block follows the profile block, using the helix settings and
                // HELIX_STARTZ_RIGHT as the approach point. It also runs for Both or Left.
                if ((helix.MeasFlank == GearFlanks.Both) || (helix.MeasFlank == GearFlanks.Left))
                {
                    if ((measParams.UseAnalogProbe) && (measParams.IsAnalogScan))
                    {
                        unit = 1.0;
                        if (gear.BasicParams.Unit != CYGearUnit.mm)
                        {
                            unit = 25.4;
                        }
                        usePointNumberToDefScan = false;
                        objStr = mdi.regKeys["UsePointNumberToDefScan"];
                        str = objStr.ToString();
                        str = str.ToLower();
                        usePointNumberToDefScan = str.Equals("true") ? true : false;
                        if (usePointNumberToDefScan == false)
                        {
                            pointDistance = helix.ScanDensity;
                            pointDistance /= unit;
                        }
                        else
                        {
                            // Point-count mode for lead gives points per unit of axial length. For
                            // example, 20 points between Z 0 and Z 40 gives 0.5. Equal Z values
                            // give Infinity.
                            pd = Math.Abs(helix.StartZCoord - helix.EndZCoord);
                            pointDistance = helix.PointsNumber / pd;
                        }
                        prtWrapper.InsertPointDensityCommand(pointDistance.ToString(CultureInfo.InvariantCulture));
                        prtWrapper.SetInsertionAtEnd();
                        prtWrapper.InsertScanSpeedCommand(helix.ScanSpeed.ToString(CultureInfo.InvariantCulture));
                        prtWrapper.SetInsertionAtEnd();
                    }
                    strExpression = CreateIfString(true, helix.TeethNumber, helix.TeethList, basicParams.ToothNum);
                    prtWrapper.InsertIfCommand(strExpression);
                    if (displayCurrentToothNoInReadout)
                    {
                        prtWrapper.InsertCommentReadoutCommand("\"" + (strResource.GetString("MeasuringLeadRightSideTooth")) + " \" + I");
                    }
                    prtWrapper.SetInsertionAtEnd();
                    // if moveup is not active
                    if (measParams.UserSingleOneTip == false)
                    {
                        // if move up when rotating tip is used
                        if (measParams.MoveUpWhenRotatingtip || measParams.UseDiffPrb4ProfNLead)
                        {
                            // if use different probes for profile and lead is not 
                            // active
                            if (measParams.UseDiffPrb4ProfNLead == false)
                            {
                                // Here the first move goes to the full HELIX_STARTZ_RIGHT
                                // position, since the helix point already carries its start Z.
                                prtWrapper.InsertMovePoint("HELIX_STARTZ_RIGHT[1]", "HELIX_STARTZ_RIGHT[2]", "HELIX_STARTZ_RIGHT[3]");
                            }
                            prtWrapper.InsertMovePoint("HELIX_STARTZ_RIGHT[1]", "HELIX_STARTZ_RIGHT[2]", "CLEARHEIGHT");
                            prtWrapper.InsertTipCommand(vectorR, measParams.ProbeHasWrist);
                            prtWrapper.InsertMovePoint("HELIX_STARTZ_RIGHT[1]", "HELIX_STARTZ_RIGHT[2]", "CLEARHEIGHT");
                        }
                        // if pitch is going to be 
                        // measured
                        else if (pitch.MeasureNow)
                        {
                            prtWrapper.InsertMovePoint("HELIX_STARTZ_RIGHT[1]", "HELIX_STARTZ_RIGHT[2]", "HELIX_STARTZ_RIGHT[3]");
                            prtWrapper.InsertTipCommand(vectorR, measParams.ProbeHasWrist);
                        }
                        else
                        {
                            prtWrapper.InsertMovePoint("HELIX_STARTZ_RIGHT[1]", "HELIX_STARTZ_RIGHT[2]", "CLEARHEIGHT");
                            prtWrapper.InsertTipCommand(vectorR, measParams.ProbeHasWrist);
                            prtWrapper.InsertMovePoint("HELIX_STARTZ_RIGHT[1]", "HELIX_STARTZ_RIGHT[2]", "CLEARHEIGHT");
                        }

                        prtWrapper.InsertMovePoint("HELIX_STARTZ_RIGHT[1]", "HELIX_STARTZ_RIGHT[2]", "HELIX_STARTZ_RIGHT[3]");
                        prtWrapper.SetInsertionAtEnd();
                    }
                    else
                    {
                        prtWrapper.InsertMovePoint("HELIX_STARTZ_RIGHT[1]", "HELIX_STARTZ_RIGHT[2]", "HELIX_STARTZ_RIGHT[3]");
                    }
                    CreateProfileAndLead(pPointsR, "LEAD_R", helix.PointsNumber);
                    // After the lead scan the probe leaves at the helix end point instead of
                    // returning to the start point.
                    prtWrapper.InsertMovePoint("HELIX_ENDZ_RIGHT[1]", "HELIX_ENDZ_RIGHT[2]", "HELIX_ENDZ_RIGHT[3]");
                    prtWrapper.InsertIfEndCommand();
                }
            }
            // END RIGHT FLANK
            // START LEFT FLANK if profile left flank is scanned
            // calculate vector for left side
            // if angle A is greater than 0
            if (measParams.AAngle > 0)
            {
                // With an A angle, the left vector differs from the right one only by its zero y
                // component.
                vectorL[0] = Math.Cos((90.0 - measParams.AAngle) * DEG2RAD) * orientation;
                vectorL[1] = 0.0;
                vectorL[2] = Math.Sin((90.0 - measParams.AAngle) * DEG2RAD);
                GearMath.Normalize(ref vectorL);
            }
            else
            {
                // Without an A angle it mirrors vectorR: y = +sin(half sector), and both x and y
                // carry the orientation sign.
                vectorL[0] = Math.Cos((angleSector / 2.0) * DEG2RAD) * orientation;
                vectorL[1] = Math.Sin((angleSector / 2.0) * DEG2RAD) * orientation;
                vectorL[2] = 0.0;
                GearMath.Normalize(ref vectorL);
            }
            if ((profile.MeasureNow) && (profile.TeethNumber != 0))
            {
                // Writes PROF_L. The move-up branch adds a move to the full PIT_MOVEPOINT_LEFT
                // position between the PROF_ZDEPTH move and the rise to CLEARHEIGHT; the rest
                // matches the right-flank block.
                if ((profile.MeasFlank == GearFlanks.Both) || (profile.MeasFlank == GearFlanks.Right))
                {
                    if ((measParams.UseAnalogProbe) && (measParams.IsAnalogScan))
                    {
                        unit = 1.0;
                        if (gear.BasicParams.Unit != CYGearUnit.mm)
                        {
                            unit = 25.4;
                        }
                        usePointNumberToDefScan = false;
                        objStr = mdi.regKeys["UsePointNumberToDefScan"];
                        str = objStr.ToString();
                        str = str.ToLower();
                        usePointNumberToDefScan = str.Equals("true") ? true : false;
                        if (usePointNumberToDefScan == false)
                        {
                            pointDistance = profile.ScanDensity;
                            pointDistance /= unit;
                        }
                        else
                        {
                            pd = Math.Abs(dEnd - dStart) / 2.0f;
                            pointDistance = profile.PointsNumber / pd;
                        }
                        prtWrapper.InsertPointDensityCommand(pointDistance.ToString(CultureInfo.InvariantCulture));
                        prtWrapper.SetInsertionAtEnd();
                        prtWrapper.InsertScanSpeedCommand(profile.ScanSpeed.ToString(CultureInfo.InvariantCulture));
                        prtWrapper.SetInsertionAtEnd();
                    }
                    strExpression = CreateIfString(true, profile.TeethNumber, profile.TeethList, basicParams.ToothNum);
                    prtWrapper.InsertIfCommand(strExpression);
                    if (displayCurrentToothNoInReadout)
                    {
                        prtWrapper.InsertCommentReadoutCommand("\"" + (strResource.GetString("MeasuringProfileLeftSideTooth")) + " \" + I");
                    }
                    prtWrapper.SetInsertionAtEnd();
                    // if moveup is not active
                    if (measParams.UserSingleOneTip == false)
                    {
                        // if move up when rotating tip is used
                        if (measParams.MoveUpWhenRotatingtip || measParams.UseDiffPrb4ProfNLead)
                        {
                            // if use different probes for profile and lead is not 
                            // active
                            if (measParams.UseDiffPrb4ProfNLead == false)
                            {
                                prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "PROF_ZDEPTH");
                            }
                            prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "PIT_MOVEPOINT_LEFT[3]");
                            prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "CLEARHEIGHT");
                            prtWrapper.InsertTipCommand(vectorL, measParams.ProbeHasWrist);
                            prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "CLEARHEIGHT");
                        }
                        // if pitch is going to be 
                        // measured
                        else if (pitch.MeasureNow)
                        {
                            prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "PIT_MOVEPOINT_LEFT[3]");
                            prtWrapper.InsertTipCommand(vectorL, measParams.ProbeHasWrist);
                        }
                        else
                        {
                            prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "CLEARHEIGHT");
                            prtWrapper.InsertTipCommand(vectorL, measParams.ProbeHasWrist);
                            prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "CLEARHEIGHT");
                        }
                        prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "PIT_MOVEPOINT_LEFT[3]");
                        prtWrapper.SetInsertionAtEnd();
                    }
                    else
                    {
                        prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "PIT_MOVEPOINT_LEFT[3]");
                    }
                    CreateProfileAndLead(pDataL, "PROF_L", profile.PointsNumber);
                    prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "PIT_MOVEPOINT_LEFT[3]");
                    prtWrapper.SetInsertionAtEnd();
                    prtWrapper.InsertIfEndCommand();
                }
            }
            // if left side lead is scanned
            if ((helix.MeasureNow) && (helix.TeethNumber != 0))
            {
                // The left lead block approaches at HELIX_STARTZ_LEFT and leaves at
                // HELIX_ENDZ_LEFT, guarded by Both or Right.
                if ((helix.MeasFlank == GearFlanks.Both) || (helix.MeasFlank == GearFlanks.Right))
                {
                    if ((measParams.UseAnalogProbe) && (measParams.IsAnalogScan))
                    {
                        unit = 1.0;
                        if (gear.BasicParams.Unit != CYGearUnit.mm)
                        {
                            unit = 25.4;
                        }
                        usePointNumberToDefScan = false;
                        objStr = mdi.regKeys["UsePointNumberToDefScan"];
                        str = objStr.ToString();
                        str = str.ToLower();
                        usePointNumberToDefScan = str.Equals("true") ? true : false;
                        if (usePointNumberToDefScan == false)
                        {
                            pointDistance = helix.ScanDensity;
                            pointDistance /= unit;
                        }
                        else
                        {
                            pd = Math.Abs(helix.StartZCoord - helix.EndZCoord);
                            pointDistance = helix.PointsNumber / pd;
                        }
                        prtWrapper.InsertPointDensityCommand(pointDistance.ToString(CultureInfo.InvariantCulture));
                        prtWrapper.SetInsertionAtEnd();
                        prtWrapper.InsertScanSpeedCommand(helix.ScanSpeed.ToString(CultureInfo.InvariantCulture));
                        prtWrapper.SetInsertionAtEnd();
                    }
                    strExpression = CreateIfString(true, helix.TeethNumber, helix.TeethList, basicParams.ToothNum);
                    prtWrapper.InsertIfCommand(strExpression);
                    if (displayCurrentToothNoInReadout)
                    {
                        prtWrapper.InsertCommentReadoutCommand("\"" + (strResource.GetString("MeasuringLeadLeftSideTooth")) + " \" + I");
                    }
                    prtWrapper.SetInsertionAtEnd();
                    // if moveup is not active
                    if (measParams.UserSingleOneTip == false)
                    {
                        // if move up when rotating tip is used
                        if (measParams.MoveUpWhenRotatingtip || measParams.UseDiffPrb4ProfNLead)
                        {
                            // if use different probes for profile and lead is not 
                            // active
                            if (measParams.UseDiffPrb4ProfNLead == false)
                            {
                                prtWrapper.InsertMovePoint("HELIX_STARTZ_LEFT[1]", "HELIX_STARTZ_LEFT[2]", "HELIX_STARTZ_LEFT[3]");
                            }
                            prtWrapper.InsertMovePoint("HELIX_STARTZ_LEFT[1]", "HELIX_STARTZ_LEFT[2]", "CLEARHEIGHT");
                            prtWrapper.InsertTipCommand(vectorL, measParams.ProbeHasWrist);
                            prtWrapper.InsertMovePoint("HELIX_STARTZ_LEFT[1]", "HELIX_STARTZ_LEFT[2]", "CLEARHEIGHT");
                        }
                        // if pitch is going to be 
                        // measured
                        else if (pitch.MeasureNow)
                        {
                            prtWrapper.InsertMovePoint("HELIX_STARTZ_LEFT[1]", "HELIX_STARTZ_LEFT[2]", "HELIX_STARTZ_LEFT[3]");
                            prtWrapper.InsertTipCommand(vectorL, measParams.ProbeHasWrist);
                        }
                        else
                        {
                            prtWrapper.InsertMovePoint("HELIX_STARTZ_LEFT[1]", "HELIX_STARTZ_LEFT[2]", "CLEARHEIGHT");
                            prtWrapper.InsertTipCommand(vectorL, measParams.ProbeHasWrist);
                            prtWrapper.InsertMovePoint("HELIX_STARTZ_LEFT[1]", "HELIX_STARTZ_LEFT[2]", "CLEARHEIGHT");
                        }

                        prtWrapper.InsertMovePoint("HELIX_STARTZ_LEFT[1]", "HELIX_STARTZ_LEFT[2]", "HELIX_STARTZ_LEFT[3]");
                        prtWrapper.SetInsertionAtEnd();
                    }
                    else
                    {
                        prtWrapper.InsertMovePoint("HELIX_STARTZ_LEFT[1]", "HELIX_STARTZ_LEFT[2]", "HELIX_STARTZ_LEFT[3]");
                    }
                    CreateProfileAndLead(pPointsL, "LEAD_L", helix.PointsNumber);
                    prtWrapper.SetInsertionAtEnd();
                    prtWrapper.InsertMovePoint("HELIX_ENDZ_LEFT[1]", "HELIX_ENDZ_LEFT[2]", "HELIX_ENDZ_LEFT[3]");
                    prtWrapper.SetInsertionAtEnd();
                    prtWrapper.InsertIfEndCommand();
                }
            }
            // END LEFT FLANK
            return true;
        }
        /// <summary>
        /// Fills pDataR and pDataL with PointsNumber nominal involute points and normals at the
        /// profile Z. Diameters are spaced evenly from start to end, and the grid point nearest the
        /// pitch circle is moved onto it. Each point sits at the half-thickness angle given by the
        /// involute formula. Returns true on every path. Both arrays must already have at least
        /// PointsNumber slots, because the loop writes every index.
        /// </summary>
        public bool CalculateProfilePoints(ref point6[] pDataR, ref point6[] pDataL)
        {
            FormMain mdi = (FormMain)MdiParent;
            CylGear gear = mdi.cylinderGear;
            CYGBasicParam basicParams = gear.BasicParams;
            CYGMeasure mesCylGear = mdi.mesCylGear;
            CYGMeasParams measParams = mesCylGear.measParams;
            CYGPitch pitch = mesCylGear.measFeatures.featPitch;
            CYGProfile profile = mesCylGear.measFeatures.featProfile;
            CYGHelix helix = mesCylGear.measFeatures.featHelix;
            CYGTipRoot tiproot = mesCylGear.measFeatures.featTipRoot;

            double roll;
            // 0: inner, i: current, n-1: outer
            double dData;
            // increment value between diameters
            double dAngle;
            // angle value between diameters
            int i;
            // The pitch circle diameter is the reference for scaling the helix angle and for the
            // thickness formula.
            double dPitchDiameter = CalcPitchCircleDiameter();
            // Transverse pressure angle in degrees; it is converted to radians where used.
            double dPressureAngle = basicParams.TransvPressureAngle;
            double dStart = profile.StartDiameter;
            double dEnd = profile.EndDiameter;
            if (basicParams.InvoluteDefineType == InvoluteInputType.Diameter)
            {
                dStart = profile.StartDiameter;
                dEnd = profile.EndDiameter;

            }
            else if (basicParams.InvoluteDefineType == InvoluteInputType.RollLength)
            {
                dStart = GearMath.ConvertFromRollLengthToDiam(profile.StartDiameter, basicParams.BaseCircleDiam);
                dEnd = GearMath.ConvertFromRollLengthToDiam(profile.EndDiameter, basicParams.BaseCircleDiam);
            }
            else if (basicParams.InvoluteDefineType == InvoluteInputType.RollAngle)
            {
                dStart = GearMath.ConvertFromRollAngleToDiam(profile.StartDiameter, basicParams.BaseCircleDiam);
                dEnd = GearMath.ConvertFromRollAngleToDiam(profile.EndDiameter, basicParams.BaseCircleDiam);
            }
            // Step between diameters. PointsNumber must be at least 2, because 1 makes the divisor
            // zero. For example, 90 to 100 with 11 points gives 1.0.
            dData = (dEnd - dStart) / (profile.PointsNumber - 1);
            // One-based index of the grid point nearest the pitch diameter, rounded half up. Pitch
            // 95.4 gives temp 5.4 and index 6, so i = 5 (diameter 95) becomes 95.4. Pitch 95.6
            // gives index 7 and replaces 96.
            int pitchIndex = (int)((dPitchDiameter - dStart) / dData) + 1;
            double temp = (dPitchDiameter - dStart) / dData;
            if ((temp - (int)temp) >= 0.5)
            {
                pitchIndex++;
            }
            // calculate points
            double spaceWidth;
            // Internal gears use the space width and external gears the calculated tooth thickness
            // as the pitch-circle arc that the thickness at each diameter is derived from.
            if (basicParams.Orientation == CYGearOrientation.Internal)
            {
                spaceWidth = basicParams.SpaceWidth;
            }
            else
            {
                spaceWidth = basicParams.CalcToothThickness;
            }
            for (i = 0; i < profile.PointsNumber; i++)
            {
                // Evenly spaced diameter. The pitch-index point is set exactly to the pitch
                // diameter, so a point lies on the pitch circle whenever it falls inside the
                // range.
                double currentDiameter = dStart + (i * dData);
                if (i == (pitchIndex - 1))
                {
                    currentDiameter = dPitchDiameter;
                }
                // Helix angle at this diameter from tan(b_d) = (d/dp) tan(b), in radians and
                // negated for left-hand helices. Its sine becomes the axial k component of the
                // normal.
                dAngle = Math.Atan((currentDiameter / dPitchDiameter) * (Math.Tan(basicParams.HelixAngle * DEG2RAD)));
                // Transverse pressure angle at this diameter, in radians. Diameters below the base
                // circle push the acos argument above 1 and give NaN.
                double pressureAngle = Math.Acos(basicParams.BaseCircleDiam / currentDiameter);
                if (basicParams.HelixDirection == CYGearHelixDirection.Left)
                {
                    dAngle *= -1.0;
                }
                // Involute function tan(a) - a at the reference pressure angle (inv1) and at the
                // current diameter (inv2).
                double inv1 = Math.Tan((dPressureAngle) * DEG2RAD) - (dPressureAngle) * DEG2RAD;
                double inv2 = Math.Tan(pressureAngle) - pressureAngle;
                // Arc thickness at diameter d: s*(d/dp) - d*(inv2 - inv1). Dividing it by d gives
                // half the angular thickness, since an arc s at radius d/2 spans 2s/d radians.
                // With s = 6 and d = dp = 100 the involutes cancel, so roll = 6 and angle = 0.06
                // rad.
                roll = (spaceWidth * (currentDiameter / dPitchDiameter)) - ((currentDiameter) * (inv2 - inv1));
                double angle = roll / currentDiameter;
                // 2.0f is a float literal promoted to double, so this is simply half the diameter.
                double radius = currentDiameter / 2.0f;
                // allocate points
                pDataL[i] = new point6();
                pDataR[i] = new point6();
                // if it is normal gear
                if (basicParams.Orientation == CYGearOrientation.Internal)
                {
                    // Internal gears: the left point sits at +angle and the right point at -angle
                    // from the x axis. The i and j components are scaled by sqrt(1 - k^2), using
                    // the k of point 0 of the same array, which iteration 0 sets just before
                    // reading it.
                    pDataL[i].xyzijk[0] = radius * Math.Cos(-angle);
                    pDataL[i].xyzijk[1] = -radius * Math.Sin(-angle);
                    pDataL[i].xyzijk[2] = profile.ZCoordMeas;
                    pDataL[i].xyzijk[5] = -Math.Sin(dAngle);
                    pDataL[i].xyzijk[3] = -Math.Sin(pressureAngle - angle) *
                        Math.Sqrt(1 - Math.Pow(pDataL[0].xyzijk[5], 2));
                    pDataL[i].xyzijk[4] = -Math.Cos(pressureAngle - angle) *
                        Math.Sqrt(1 - Math.Pow(pDataL[0].xyzijk[5], 2));
                    pDataR[i].xyzijk[0] = radius * Math.Cos(-angle);
                    pDataR[i].xyzijk[1] = radius * Math.Sin(-angle);
                    pDataR[i].xyzijk[2] = profile.ZCoordMeas;
                    pDataR[i].xyzijk[5] = Math.Sin(dAngle);
                    pDataR[i].xyzijk[3] = -Math.Sin(pressureAngle - angle) *
                        Math.Sqrt(1 - Math.Pow(pDataR[0].xyzijk[5], 2));
                    pDataR[i].xyzijk[4] = Math.Cos(pressureAngle - angle) *
                        Math.Sqrt(1 - Math.Pow(pDataR[0].xyzijk[5], 2));
                }
                else
                {
                    // External gears rotate the section by heightAngle to follow the helix from
                    // the pitch measurement Z to the profile Z, with the sign flipped for
                    // right-hand helices. A Z difference of 10 with a 20-degree helix gives
                    // heightDiff 3.64, and at radius 50 heightAngle is about 0.0727 rad.
                    double helixAngle = basicParams.HelixAngle;
                    if (basicParams.HelixDirection == CYGearHelixDirection.Right)
                    {
                        helixAngle *= -1;
                    }
                    double heightDiff = (profile.ZCoordMeas - pitch.MeasZCoord) * Math.Tan(helixAngle * Math.PI / 180.0f);
                    double heightAngle = Math.Atan(heightDiff / radius);

                    // Left flank at +half thickness plus the helix rotation. Its normal uses
                    // pressureAngle - angle, with the same point-0 scaling as the internal case.
                    angle = roll / currentDiameter;
                    angle += heightAngle;


                    pDataL[i].xyzijk[0] = radius * Math.Cos(angle);
                    pDataL[i].xyzijk[1] = radius * Math.Sin(angle);
                    pDataL[i].xyzijk[2] = profile.ZCoordMeas;
                    pDataL[i].xyzijk[5] = Math.Sin(dAngle);
                    pDataL[i].xyzijk[3] = Math.Sin(pressureAngle - angle) * Math.Sqrt(1 - Math.Pow(pDataL[0].xyzijk[5], 2));
                    pDataL[i].xyzijk[4] = Math.Cos(pressureAngle - angle) * Math.Sqrt(1 - Math.Pow(pDataL[0].xyzijk[5], 2));


                    // Right flank at -half thickness plus the same rotation. Its j and k signs are
                    // the opposite of the left formulas.
                    angle = -(roll / currentDiameter);
                    angle += heightAngle;

                    pDataR[i].xyzijk[0] = radius * Math.Cos(angle);
                    pDataR[i].xyzijk[1] = radius * Math.Sin(angle);
                    pDataR[i].xyzijk[2] = profile.ZCoordMeas;
                    pDataR[i].xyzijk[5] = -Math.Sin(dAngle);
                    pDataR[i].xyzijk[3] = Math.Sin(pressureAngle - angle) * Math.Sqrt(1 - Math.Pow(pDataR[0].xyzijk[5], 2));
                    pDataR[i].xyzijk[4] = -Math.Cos(pressureAngle - angle) * Math.Sqrt(1 - Math.Pow(pDataR[0].xyzijk[5], 2));
                }
            }
            return true;
        }
    }
}
