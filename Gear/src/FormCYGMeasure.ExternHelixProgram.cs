/*
 * Writes a gear measurement program into the open PC-DMIS part program through prtWrapper, then
 * runs DoHelixCalculations and returns true; it returns false as soon as the progress dialog's
 * StopNow flag is set. When pitch is measured, it emits a WHILE loop over the teeth that does four
 * things in each pass: it recalls a temporary alignment TEMPALN, orients the probe tip and probes
 * left and right flank points plus optional root and tip points. It then derives pitch-circle
 * flank points TF_L and TF_R through generated helix and involute expressions, and saves TEMPALN
 * rotated by one tooth pitch for the next pass. Profile and lead code from CreateCode4ProfileNLead
 * goes inside that loop when one probe serves everything, or into a second loop after a probe
 * change. Without pitch it gets a loop of its own. Progress is reported through nProgValue, and
 * the original alignment is recalled before the helix calculations run.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.IO;
using System.Resources;
using System.Reflection;
using RalraNor.Gear.CylinderGear.Lib;
using PCDLRN;
using Application = System.Windows.Forms.Application;

namespace RalraNor.Gear
{
    public partial class FormCYGMeasure : Form
    {
       /// <summary>
        /// Generate Extern Helix Program
        /// </summary>
        private bool GenerateExternHelixProgram()
        {
            // Holds the condition text for the generated IF blocks; the same variable is reused
            // for the segment, transition, root and tip conditions, so each value must be consumed
            // by its InsertIfCommand before the next one is built.
            string endString; //string used to end if and goto statements
            string strTmp;

            //Resource Manager
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            CYGPitch featP;
            CYGProfile featPr;
            CYGHelix featH;
            CYGTipRoot featTR;

            FormMain frmMain;
            CylGear cylinderGear;
            CYGBasicParam basicParams;
            CYGMeasure mesCylGear;
            CYGMeasParams measParams;

            // MdiParent must be a FormMain; another form type throws InvalidCastException, and a
            // null parent fails on the first member access just below.
            frmMain = (FormMain)MdiParent;
            cylinderGear = frmMain.cylinderGear;
            basicParams = cylinderGear.BasicParams;
            mesCylGear = frmMain.mesCylGear;
            measParams = mesCylGear.measParams;
            featP = mesCylGear.measFeatures.featPitch;
            featPr = mesCylGear.measFeatures.featProfile;
            featH = mesCylGear.measFeatures.featHelix;
            featTR = mesCylGear.measFeatures.featTipRoot;

            //allow user to display/hide current tooth number readout
            object dispCurToothInCGRopt;
            string showMeasToothMsgString;
            // The setting is read as text and lower-cased, so "True", "TRUE" and "true" all enable
            // the readout messages and any other text disables them; a null value would throw at
            // ToString.
            dispCurToothInCGRopt = frmMain.regKeys["DisplayCurrentToothNumberInPcdmisReadoutWindow"];
            showMeasToothMsgString = dispCurToothInCGRopt.ToString();

            //convert string to all lower case to compare correctly
            showMeasToothMsgString = showMeasToothMsgString.ToLower();
            bool displayToothNoMsg = (showMeasToothMsgString == "true" ? true : false);

            // Computed once in C# and then embedded as a literal number in the generated TF_R and
            // TF_L expressions and in the H1_RAD helix-angle formulas.
            double pitchCircleDiam = CalcPitchCircleDiameter();         //pitch diameter

            // Receives each generic or constructed feature command returned by prtWrapper, so that
            // its fields can be filled in before the next feature is inserted.
            PCDLRN.Command g = null;// DMIS command

            double toothAngle;              //size of tooth 360 deg/n Teeth
            string ifstring, whilestring, cmdString, whlendStr;
            // Filled only for segment gears; it feeds both the WHILE upper bound and the segment
            // IF conditions, and it stays null otherwise.
            int[,] segIntvlRangeArray = null;     //hold list of tooth range for each interval

            // TFL0Pnt and TFR0Pnt are filled by the flank measurement calls and later supply the
            // I, J, K vector fields of the derived flank features, each written with seven
            // decimals.
            double[] TFL0Pnt = new double[3], TFR0Pnt = new double[3], TFKPnt = new double[3];
            FileInfo itemInfo;
            itemInfo = new FileInfo(mesCylGear.measParams.AlignmentFile);
            // Drops the last four characters of the alignment file name, so "GEAR01.aln" gives
            // "GEAR01"; a file name shorter than four characters would throw
            // ArgumentOutOfRangeException.
            string aliasName = itemInfo.Name.Remove(itemInfo.Name.Length - 4, 4);
            string orgAlgName = GetAlignID(mesCylGear.measParams.AlignmentFile);

            //get 360Degree size of a tooth's arc
            toothAngle = 360.0 / basicParams.ToothNum;

            // Saves the current alignment as TEMPALN before any loop code, so the first recall
            // inside the loop has something to recall; the returned name is trimmed by four
            // characters before it is used in a recall.
            string tmpAlgnName = prtWrapper.InsertSaveAlign("TEMPALN");

            double[] srchDir = { 0, 0, 1 };
            // tipDir refers to the same array as srchDir, not to a copy, so every write to tipDir
            // below also changes srchDir.
            double[] tipDir = srchDir;

            double[] tmpArray;
            tmpArray = new double[6];
            string pitPntsZ, pitPntsZneg;

            // The left array is filled from side index 1 and the right array from side index 0, as
            // the two calls below show.
            pitPntsZ = "PIT_MOVEPOINT_LEFT";
            pitPntsZneg = "PIT_MOVEPOINT_RIGHT";

            // Calculate pitch point
            this.CalculatePitchMovePoint(ref tmpArray, 0, measParams.ClearanceDistance, -9999);
            prtWrapper.InsertPointArray(tmpArray, pitPntsZneg);
            this.CalculatePitchMovePoint(ref tmpArray, 1, measParams.ClearanceDistance, -9999);
            prtWrapper.InsertPointArray(tmpArray, pitPntsZ);

            // Pitch measurement selects the full per-tooth loop; the else branch only generates a
            // profile and lead loop, and generates nothing at all when neither of those features
            // is active.
            if (featP.MeasureNow == true)
            {
                // ORIG and XYPL are constructed before the loop because the level, translate and
                // rotate alignment at the end of each pass refers to them.
                prtWrapper.InsertConstPoint("ORIG", OBTYPE.OBTYP_POINT);
                prtWrapper.InsertConstPlane("XYPL", OBTYPE.OBTYP_PLANE);

                prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "CLEARHEIGHT");
                prtWrapper.InsertVariableCommand("I", "1");
                //for segmented gears, J is used to keep track of first gear in segment
                //when aligning
                if (cylinderGear.BasicParams.IsSegmentGear)
                {
                    prtWrapper.InsertVariableCommand("J", "1");
                }
                if (cylinderGear.BasicParams.IsSegmentGear)
                {
                    //calculate middle point of each segment
                    segIntvlRangeArray = GetSegmentRange(basicParams.SegmentIntervalsToothNo);
                    // A rectangular array's Length counts every element, so Length/2 is the row
                    // count of this two-column table and the index selects the last row's upper
                    // bound; with 3 rows, Length is 6 and row 2, column 1 is used.
                    whilestring = string.Format(CultureInfo.InvariantCulture, "I<={0}", segIntvlRangeArray[(segIntvlRangeArray.Length / 2 - 1), 1]);
                }
                else
                {
                    // For a whole gear the loop runs from tooth 1 through ToothNum.
                    whilestring = string.Format(CultureInfo.InvariantCulture, "I<={0}", basicParams.ToothNum);
                }
                // Opens the generated WHILE; the matching ENDWHILE is emitted by
                // InsertWhileCommand("", true) after TEMPALN has been re-saved.
                prtWrapper.InsertWhileCommand(whilestring, false);

                tmpAlgnName = tmpAlgnName.Substring(0, tmpAlgnName.Length - 4);
                // Each pass recalls the TEMPALN saved by the previous pass, which is rotated by
                // one tooth, so the probing code in the body is written once in tooth-one
                // coordinates.
                prtWrapper.InsertAlignmentRecall(tmpAlgnName, "TEMPALN", false);

                //disply tooth number currently being measured in readout window
                if (displayToothNoMsg)
                {
                    // Builds a PC-DMIS expression: the quoted localized text followed by + I, so
                    // the readout shows the message with the current tooth number appended.
                    prtWrapper.InsertCommentReadoutCommand("\"" + rm.GetString("MeasuringPitchLeftSideTooth") + " \" + I");
                }

                // An A angle above 0.01 degrees is treated as an angled probe. For A = 30 and 36
                // teeth, the vector (0.5, sin 5° ≈ 0.0872, 0.866) normalizes to about (0.498,
                // 0.0869, 0.863).
                if (measParams.AAngle > 0.01)
                {
                    tipDir[0] = Math.Cos((90 - measParams.AAngle) * DEG2RAD);
                    tipDir[1] = Math.Sin(toothAngle / 2 * DEG2RAD);
                    tipDir[2] = Math.Sin((90 - measParams.AAngle) * DEG2RAD);
                    GearMath.Normalize(ref tipDir);
                }
                else // probe not angled
                {
                    double scDir;

                    scDir = 1;
                    // The scDir factor of -1 reverses the whole horizontal direction for internal
                    // orientation; with 20 teeth the half angle is 9 degrees, giving (0.9877,
                    // 0.1564, 0) for scDir = 1, which is already unit length.
                    if (basicParams.Orientation == CYGearOrientation.Internal)
                    {
                        scDir = -1;
                    }

                    tipDir[0] = Math.Cos(toothAngle / 2 * DEG2RAD) * scDir;
                    tipDir[1] = Math.Sin(toothAngle / 2 * DEG2RAD) * scDir;
                    tipDir[2] = 0;
                    GearMath.Normalize(ref tipDir);
                }

                // nProgValue reports progress; each StopNow check returns false and leaves the
                // commands inserted so far in the part program, and DoEvents lets the dialog
                // process the stop request between stages.
                nProgValue = 15;

                if (prtWrapper.frmMsg.StopNow == true)
                {
                    return false;
                }
                Application.DoEvents();

                //here calculate the string
                if (cylinderGear.BasicParams.IsSegmentGear && featP.MeasureNow == true)
                {
                    this.CalculatePitchMovePoint(ref TFKPnt, 1, measParams.ClearanceDistance, measParams.ClearanceHeight);
                    endString = CreateIfStringforSegment(segIntvlRangeArray);
                    prtWrapper.InsertIfCommand(endString);
                }

                // When one probe measures pitch, profile and lead, the tip is set inside an IF
                // covering the profile and lead teeth; the else branch below sets it only on the
                // first tooth.
                if (((featPr.TeethNumber != 0 && featPr.MeasureNow == true) || (featH.TeethNumber != 0 && featH.MeasureNow == true)) &&
                    !measParams.UseDiffPrb4ProfNLead)
                {
                    if (featPr.TeethNumber != 0 && featPr.MeasureNow == true &&
                        featH.TeethNumber != 0 && featH.MeasureNow == true)
                    {
                        // Profile and lead are both active, so the two-list overload combines both
                        // tooth lists into one condition.
                        cmdString = CreateBeginningIfString(featPr.TeethList, featH.TeethList, basicParams.ToothNum);
                    }
                    else if (featPr.TeethNumber != 0 && featPr.MeasureNow == true)
                    {
                        cmdString = CreateBeginningIfString(true, featPr.TeethNumber, featPr.TeethList, basicParams.ToothNum);
                    }
                    else
                    {
                        cmdString = CreateBeginningIfString(true, featH.TeethNumber, featH.TeethList, basicParams.ToothNum);
                    }
                    prtWrapper.InsertIfCommand(cmdString);

                    // With UserSingleOneTip set, no tip command is written, and the generated IF
                    // block stays empty.
                    if (!measParams.UserSingleOneTip)
                    {
                        if (cylinderGear.BasicParams.IsSegmentGear && featP.MeasureNow == false)
                        {
                            prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "CLEARHEIGHT");
                        }
                        else
                        {
                            prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "PIT_MOVEPOINT_LEFT[3]");
                        }

                        // MoveUpWhenRotatingtip adds a retreat to clearance height at the left
                        // pitch X and Y before and after the tip command, so that the tip does not
                        // rotate at measuring height.
                        if (measParams.MoveUpWhenRotatingtip == true)
                        {
                            prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "CLEARHEIGHT");
                            prtWrapper.InsertTipCommand(tipDir, measParams.ProbeHasWrist);
                            prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "CLEARHEIGHT");
                        }
                        else
                        {
                            prtWrapper.InsertTipCommand(tipDir, measParams.ProbeHasWrist);
                        }

                        if (cylinderGear.BasicParams.IsSegmentGear && featP.MeasureNow == false)
                        {
                            prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "CLEARHEIGHT");
                        }
                        else
                        {
                            prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "PIT_MOVEPOINT_LEFT[3]");
                        }
                    }
                    prtWrapper.InsertIfEndCommand();
                }
                else
                {
                    // The tip command and the move to the left pitch point are generated only for
                    // the first tooth, since tipDir is the same value on every pass.
                    prtWrapper.InsertIfCommand("I==1");
                    if (!measParams.UserSingleOneTip)
                    {
                        if (measParams.MoveUpWhenRotatingtip == true)
                        {
                            prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "CLEARHEIGHT");
                            prtWrapper.InsertTipCommand(tipDir, measParams.ProbeHasWrist);
                            prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "CLEARHEIGHT");
                        }
                        else
                        {
                            prtWrapper.InsertTipCommand(tipDir, measParams.ProbeHasWrist);
                        }
                    }
                    prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "PIT_MOVEPOINT_LEFT[3]");
                    prtWrapper.InsertIfEndCommand();
                }

                nProgValue = 20;

                if (prtWrapper.frmMsg.StopNow == true)
                {
                    return false;
                }
                Application.DoEvents();

                if (cylinderGear.BasicParams.IsSegmentGear)
                {
                    this.CalculatePitchMovePoint(ref TFKPnt, 1, measParams.ClearanceDistance, measParams.ClearanceHeight);
                    // An empty condition string means no segment start needs the tip and move
                    // sequence, so the whole IF block is skipped.
                    endString = CreateIfStringforSegLandF(segIntvlRangeArray, true, true);
                    if (endString != "")
                    {
                        prtWrapper.InsertIfCommand(endString);
                        prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "CLEARHEIGHT");
                        prtWrapper.InsertTipCommand(tipDir, measParams.ProbeHasWrist);
                        prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "CLEARHEIGHT");
                        prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "PIT_MOVEPOINT_LEFT[3]");
                        prtWrapper.InsertIfEndCommand();

                    }
                    // Emitted as an assignment in every pass of the generated loop for segment
                    // gears, setting J to the current value of I.
                    prtWrapper.InsertVariableCommand("J", "I");
                }


                //********** Left Flank *************
                strTmp = "TFL0PNT";
                // Probes the left flank point under the name TFL0PNT and fills TFL0Pnt, whose
                // vector is copied into TFL0_CH and TF_L further down.
                MeasureTFL0Point(strTmp, TFL0Pnt);


                prtWrapper.InsertCommentDocumentCommand("The end of TFL0PNT");

                // The root point is measured only when the tip-root feature is active and has root
                // teeth; its IF condition limits it to the teeth listed there.
                if (featTR.MeasureNow == true && featTR.RootTeethNumber != 0)
                {
                    // The root test is built from RootTeethList and its count comes from
                    // RootTeethNumber.
                    endString = CreateIfString(true, featTR.RootTeethNumber, featTR.RootTeethList, basicParams.ToothNum);
                    prtWrapper.InsertIfCommand(endString);

                    //disply tooth number currently being measured in readout window
                    if (displayToothNoMsg)
                    {
                        prtWrapper.InsertCommentReadoutCommand("\"" + rm.GetString("MeasuringRootTooth") + " \" + I");
                    }

                    strTmp = "RRRPNT";
                    // Root and tip probing both receive half the tooth angle, for example 5
                    // degrees for 36 teeth.
                    MeasureRRRPoint(strTmp, toothAngle / 2);
                    prtWrapper.InsertIfEndCommand();
                }
                // Returns to the left pitch move point between the root and tip checks, whether or
                // not a root point was probed.
                prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "PIT_MOVEPOINT_LEFT[3]");
                if (featTR.MeasureNow == true && featTR.TipTeethNumber != 0)
                {
                    endString = CreateIfString(true, featTR.TipTeethNumber, featTR.TipTeethList, basicParams.ToothNum);

                    prtWrapper.InsertIfCommand(endString);
                    
                    //disply tooth number currently being measured in readout window
                    if (displayToothNoMsg)
                    {
                        prtWrapper.InsertCommentReadoutCommand("\"" + rm.GetString("MeasuringTipTooth") + " \" + I");
                    }

                    strTmp = "RODPNT";
                    MeasureRODPoint(strTmp, toothAngle / 2);
                    prtWrapper.InsertIfEndCommand();
                }

                //disply tooth number currently being measured in readout window
                if (displayToothNoMsg)
                {
                    prtWrapper.InsertCommentReadoutCommand("\"" + rm.GetString("MeasuringPitchRightSideTooth") + " \" + I");
                }

                if (!measParams.UserSingleOneTip)
                {
                    // Right flank tip vector: the same formulas as for the left flank with the Y
                    // component negated, so both sides use the same half-tooth angle in opposite
                    // directions.
                    if (measParams.AAngle > 0.01)
                    {
                        tipDir[0] = Math.Cos((90 - measParams.AAngle) * DEG2RAD);
                        tipDir[1] = -Math.Sin(toothAngle / 2 * DEG2RAD);
                        tipDir[2] = Math.Sin((90 - measParams.AAngle) * DEG2RAD);
                        GearMath.Normalize(ref tipDir);
                    }
                    else
                    {
                        double scDir;

                        scDir = 1;
                        if (cylinderGear.BasicParams.Orientation == CYGearOrientation.Internal)
                        {
                            scDir = -1;
                        }

                        tipDir[0] = Math.Cos(toothAngle / 2 * DEG2RAD) * scDir;
                        tipDir[1] = -Math.Sin(toothAngle / 2 * DEG2RAD) * scDir;
                        tipDir[2] = 0;
                        GearMath.Normalize(ref tipDir);
                    }

                    // The probe is brought to the right pitch move point both before and after the
                    // tip command.
                    prtWrapper.InsertMovePoint("PIT_MOVEPOINT_RIGHT[1]", "PIT_MOVEPOINT_RIGHT[2]", "PIT_MOVEPOINT_RIGHT[3]");
                    if (measParams.MoveUpWhenRotatingtip)
                    {
                        prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "CLEARHEIGHT");
                        prtWrapper.InsertTipCommand(tipDir, measParams.ProbeHasWrist);
                        prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "CLEARHEIGHT");
                    }
                    else
                    {
                        prtWrapper.InsertTipCommand(tipDir, measParams.ProbeHasWrist);
                    }
                    prtWrapper.InsertMovePoint("PIT_MOVEPOINT_RIGHT[1]", "PIT_MOVEPOINT_RIGHT[2]", "PIT_MOVEPOINT_RIGHT[3]");

                }
                //********** Right Flank *************
                nProgValue = 35;

                if (prtWrapper.frmMsg.StopNow == true)
                {
                    return false;
                }
                Application.DoEvents();

                strTmp = "TFR0PNT";
                // Probes the right flank point TFR0PNT and fills TFR0Pnt, which supplies the
                // vectors of TFR0_CH and TF_R.
                MeasureTFR0Point(strTmp, TFR0Pnt);

                if (!measParams.UseDiffPrb4ProfNLead)
                {
                    // An empty condition means no extra move to the right pitch point is
                    // generated.
                    ifstring = CalcIFConditionString();
                    if (ifstring != string.Empty)
                    {
                        prtWrapper.InsertIfCommand(ifstring);
                        prtWrapper.InsertMovePoint("PIT_MOVEPOINT_RIGHT[1]", "PIT_MOVEPOINT_RIGHT[2]", "PIT_MOVEPOINT_RIGHT[3]");
                        prtWrapper.InsertIfEndCommand();
                    }
                }
                prtWrapper.InsertCommentDocumentCommand("The end of TFR0PNT");

                nProgValue = 40;

                if (prtWrapper.frmMsg.StopNow == true)
                {
                    return false;
                }
                Application.DoEvents();

                //here we need to calculate the fillet point, first needs to determine
                //helix direction

                double alpha;

                // Signed helix angle in radians: 20 degrees gives 0.3491, and a left-hand helix
                // gives -0.3491.
                alpha = basicParams.HelixAngle * DEG2RAD;
                if (basicParams.HelixDirection == CYGearHelixDirection.Left)
                    alpha *= -1;

                // Converts the measured point to radius and angle; ATAN(Y/X) yields only -90 to 90
                // degrees, so it holds while the point's X is positive, and X must not be zero.
                prtWrapper.InsertVariableCommand("TFR0_U", "SQRT(TFR0PNT.X^2+TFR0PNT.Y^2)");
                prtWrapper.InsertVariableCommand("TFR0_V", "ATAN(TFR0PNT.Y/TFR0PNT.X)");
                // Helix angle at radius U from tan βu = 2U/d · tan β; alpha is written as a
                // literal with four decimals.
                prtWrapper.InsertVariableCommand("H1_RAD", string.Format(CultureInfo.InvariantCulture, "ATAN(2*TFR0_U/{0} * TAN({1:F4}))", pitchCircleDiam, alpha));
                // Angular shift along the helix from the measured Z to the pitch measuring Z: for
                // Z difference 10, U = 50 and βu = 20°, the shift is 10 · 0.364 / 50 ≈ 0.0728 rad.
                prtWrapper.InsertVariableCommand("ANG_1", "(TFR0PNT.Z - " + featP.MeasZCoord.ToString(CultureInfo.InvariantCulture) + ") * TAN(H1_RAD)/TFR0_U");
                prtWrapper.InsertVariableCommand("NEWV", "TFR0_V - ANG_1");
              
                // TFR0_CH is the measured point moved along the helix into the pitch Z plane; it
                // keeps radius U and the shifted angle NEWV, and it copies the measured vector
                // into both design and measured fields.
                g = prtWrapper.InsertGenericFeat("TFR0_CH");
                g.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FT_IS_PT_OR_VEC, 0);
                g.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FT_IS_CIRCLE, 0);
                g.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FT_IS_BOUNDING_PT_VEC, 0);

                g.SetExpression("TFR0_U*COS(NEWV)", ENUM_FIELD_TYPES.ENUM_FT_DESIGN_X, 0);
                g.SetExpression("TFR0_U*COS(NEWV)", ENUM_FIELD_TYPES.ENUM_FT_MEAS_X, 0);
                g.SetExpression("TFR0_U*SIN(NEWV)", ENUM_FIELD_TYPES.ENUM_FT_DESIGN_Y, 0);
                g.SetExpression("TFR0_U*SIN(NEWV)", ENUM_FIELD_TYPES.ENUM_FT_MEAS_Y, 0);
                g.PutText(featP.MeasZCoord.ToString(CultureInfo.InvariantCulture), (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_DESIGN_Z, 0);
                g.PutText(featP.MeasZCoord.ToString(CultureInfo.InvariantCulture), (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_MEAS_Z, 0);
                strTmp = string.Format(CultureInfo.InvariantCulture, "{0:F7}", TFR0Pnt[0]);
                g.PutText(strTmp, (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_DESIGN_I, 0);
                g.PutText(strTmp, (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_MEAS_I, 0);
                strTmp = string.Format(CultureInfo.InvariantCulture, "{0:F7}", TFR0Pnt[1]);
                g.PutText(strTmp, (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_DESIGN_J, 0);
                g.PutText(strTmp, (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_MEAS_J, 0);
                strTmp = string.Format(CultureInfo.InvariantCulture, "{0:F7}", TFR0Pnt[2]);
                g.PutText(strTmp, (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_DESIGN_K, 0);
                g.PutText(strTmp, (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_MEAS_K, 0);

                // Involute of the transverse pressure angle, tan φ − φ: 20 degrees gives 0.36397 −
                // 0.34907 ≈ 0.0149, written rounded to four decimals.
                strTmp = (Math.Tan(basicParams.TransvPressureAngle * DEG2RAD) - (basicParams.TransvPressureAngle) * DEG2RAD).ToString("F4", CultureInfo.InvariantCulture);
                prtWrapper.InsertVariableCommand("INVPHI", strTmp);

                prtWrapper.InsertVariableCommand("TFR0_CH_U", "SQRT(TFR0_CH.X^2+TFR0_CH.Y^2)");
                prtWrapper.InsertVariableCommand("TFR0_CH_V", "ATAN(TFR0_CH.Y/TFR0_CH.X)");
                // Pressure angle at radius U from acos(db / 2U); a radius below half the base
                // diameter makes the ACOS argument exceed 1.
                strTmp = "ACOS(" + basicParams.BaseCircleDiam.ToString(CultureInfo.InvariantCulture) + @"/(2*TFR0_CH_U))";
                prtWrapper.InsertVariableCommand("PHIR", strTmp);
                // Involute difference between the point's radius and the pitch circle: db = 93.97
                // and U = 52 give PHIR ≈ 0.4426 rad, inv ≈ 0.0314, and DANGR ≈ 0.0165 rad.
                prtWrapper.InsertVariableCommand("DANGR", "TAN(PHIR) - PHIR - INVPHI");
                // NEWV is redefined here, so TFR0_CH must already have consumed the previous
                // value; the right flank subtracts DANGR and the left flank later adds DANGL.
                prtWrapper.InsertVariableCommand("NEWV", "TFR0_CH_V - DANGR");
               
                // TF_R places the right flank point on the pitch circle, radius pitchCircleDiam/2,
                // at the involute-corrected angle, in the pitch Z plane.
                g = prtWrapper.InsertGenericFeat("TF_R");
                g.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FT_IS_PT_OR_VEC, 0);
                g.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FT_IS_CIRCLE, 0);
                g.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FT_IS_BOUNDING_PT_VEC, 0);
                strTmp = pitchCircleDiam.ToString(CultureInfo.InvariantCulture) + "/2*COS(NEWV)";
                g.SetExpression(strTmp, ENUM_FIELD_TYPES.ENUM_FT_DESIGN_X, 0);
                g.SetExpression(strTmp, ENUM_FIELD_TYPES.ENUM_FT_MEAS_X, 0);
                strTmp = pitchCircleDiam.ToString(CultureInfo.InvariantCulture) + "/2*SIN(NEWV)";
                g.SetExpression(strTmp, ENUM_FIELD_TYPES.ENUM_FT_DESIGN_Y, 0);
                g.SetExpression(strTmp, ENUM_FIELD_TYPES.ENUM_FT_MEAS_Y, 0);
                g.PutText(featP.MeasZCoord.ToString(CultureInfo.InvariantCulture), (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_DESIGN_Z, 0);
                g.PutText(featP.MeasZCoord.ToString(CultureInfo.InvariantCulture), (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_MEAS_Z, 0);
                strTmp = string.Format(CultureInfo.InvariantCulture, "{0:F7}", TFR0Pnt[0]);
                g.PutText(strTmp, (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_DESIGN_I, 0);
                g.PutText(strTmp, (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_MEAS_I, 0);
                strTmp = string.Format(CultureInfo.InvariantCulture, "{0:F7}", TFR0Pnt[1]);
                g.PutText(strTmp, (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_DESIGN_J, 0);
                g.PutText(strTmp, (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_MEAS_J, 0);
                strTmp = string.Format(CultureInfo.InvariantCulture, "{0:F7}", TFR0Pnt[2]);
                g.PutText(strTmp, (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_DESIGN_K, 0);
                g.PutText(strTmp, (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_MEAS_K, 0);


                ////////////////////////////TFL 0 Point///////////////////////////////////
                prtWrapper.InsertVariableCommand("TFL0_U", "SQRT(TFL0PNT.X^2+TFL0PNT.Y^2)");
                prtWrapper.InsertVariableCommand("TFL0_V", "ATAN(TFL0PNT.Y/TFL0PNT.X)");

                //here we need to calculate the angle offset.**************We take just the one average point we know
                //this is all done in the local coordinate system.
                prtWrapper.InsertVariableCommand("H1_RAD", string.Format(CultureInfo.InvariantCulture, "ATAN(2*TFL0_U/{0} * TAN({1:F4}))", pitchCircleDiam.ToString(CultureInfo.InvariantCulture), alpha));
                prtWrapper.InsertVariableCommand("ANG_1", "(TFL0PNT.Z - " + featP.MeasZCoord.ToString(CultureInfo.InvariantCulture) + ") * TAN(H1_RAD)/TFL0_U");
                prtWrapper.InsertVariableCommand("NEWV", "TFL0_V - ANG_1");

                g = prtWrapper.InsertGenericFeat("TFL0_CH");
                g.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FT_IS_PT_OR_VEC, 0);
                g.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FT_IS_CIRCLE, 0);
                g.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FT_IS_BOUNDING_PT_VEC, 0);

                g.SetExpression("TFL0_U*COS(NEWV)", ENUM_FIELD_TYPES.ENUM_FT_DESIGN_X, 0);
                g.SetExpression("TFL0_U*COS(NEWV)", ENUM_FIELD_TYPES.ENUM_FT_MEAS_X, 0);
                g.SetExpression("TFL0_U*SIN(NEWV)", ENUM_FIELD_TYPES.ENUM_FT_DESIGN_Y, 0);
                g.SetExpression("TFL0_U*SIN(NEWV)", ENUM_FIELD_TYPES.ENUM_FT_MEAS_Y, 0);
                g.PutText(featP.MeasZCoord.ToString(CultureInfo.InvariantCulture), (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_DESIGN_Z, 0);
                g.PutText(featP.MeasZCoord.ToString(CultureInfo.InvariantCulture), (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_MEAS_Z, 0);
                strTmp = string.Format(CultureInfo.InvariantCulture, "{0:F7}", TFL0Pnt[0]);
                g.PutText(strTmp, (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_DESIGN_I, 0);
                g.PutText(strTmp, (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_MEAS_I, 0);
                strTmp = string.Format(CultureInfo.InvariantCulture, "{0:F7}", TFL0Pnt[1]);
                g.PutText(strTmp, (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_DESIGN_J, 0);
                g.PutText(strTmp, (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_MEAS_J, 0);
                strTmp = string.Format(CultureInfo.InvariantCulture, "{0:F7}", TFL0Pnt[2]);
                g.PutText(strTmp, (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_DESIGN_K, 0);
                g.PutText(strTmp, (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_MEAS_K, 0);

                strTmp = (Math.Tan(basicParams.TransvPressureAngle * DEG2RAD) - (basicParams.TransvPressureAngle) * DEG2RAD).ToString("F4", CultureInfo.InvariantCulture);
                prtWrapper.InsertVariableCommand("INVPHI", strTmp);

                prtWrapper.InsertVariableCommand("TFL0_CH_U", "SQRT(TFL0_CH.X^2+TFL0_CH.Y^2)");
                prtWrapper.InsertVariableCommand("TFL0_CH_V", "ATAN(TFL0_CH.Y/TFL0_CH.X)");
                strTmp = "ACOS(" + (basicParams.BaseCircleDiam).ToString(CultureInfo.InvariantCulture) + @"/(2*TFL0_CH_U))";
                prtWrapper.InsertVariableCommand("PHIL", strTmp);
                prtWrapper.InsertVariableCommand("DANGL", "TAN(PHIL) - PHIL - INVPHI");
                // The involute correction is added on this flank, the mirror of the subtraction
                // used for TF_R.
                prtWrapper.InsertVariableCommand("NEWV", "TFL0_CH_V + DANGL");
              
                g = prtWrapper.InsertGenericFeat("TF_L");
                g.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FT_IS_PT_OR_VEC, 0);
                g.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FT_IS_CIRCLE, 0);
                g.SetToggleString(1, ENUM_FIELD_TYPES.ENUM_FT_IS_BOUNDING_PT_VEC, 0);
                strTmp = pitchCircleDiam.ToString(CultureInfo.InvariantCulture) + "/2*COS(NEWV)";
                g.SetExpression(strTmp, ENUM_FIELD_TYPES.ENUM_FT_DESIGN_X, 0);
                g.SetExpression(strTmp, ENUM_FIELD_TYPES.ENUM_FT_MEAS_X, 0);
                strTmp = pitchCircleDiam.ToString(CultureInfo.InvariantCulture) + "/2*SIN(NEWV)";
                g.SetExpression(strTmp, ENUM_FIELD_TYPES.ENUM_FT_DESIGN_Y, 0);
                g.SetExpression(strTmp, ENUM_FIELD_TYPES.ENUM_FT_MEAS_Y, 0);
                g.PutText(featP.MeasZCoord.ToString(CultureInfo.InvariantCulture), (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_DESIGN_Z, 0);
                g.PutText(featP.MeasZCoord.ToString(CultureInfo.InvariantCulture), (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_MEAS_Z, 0);
                strTmp = string.Format(CultureInfo.InvariantCulture, "{0:F7}", TFL0Pnt[0]);
                g.PutText(strTmp, (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_DESIGN_I, 0);
                g.PutText(strTmp, (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_MEAS_I, 0);
                strTmp = string.Format(CultureInfo.InvariantCulture, "{0:F7}", TFL0Pnt[1]);
                g.PutText(strTmp, (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_DESIGN_J, 0);
                g.PutText(strTmp, (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_MEAS_J, 0);
                strTmp = string.Format(CultureInfo.InvariantCulture, "{0:F7}", TFL0Pnt[2]);
                g.PutText(strTmp, (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_DESIGN_K, 0);
                g.PutText(strTmp, (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_MEAS_K, 0);


                nProgValue = 45;


                if (prtWrapper.frmMsg.StopNow == true)
                {
                    return false;
                }
                Application.DoEvents();

                //********** Profile Lead Point *************
                if ((featH.MeasureNow == true && featH.TeethNumber != 0) ||
                    (featPr.MeasureNow == true && featPr.TeethNumber != 0))
                {
                    if (!measParams.UseDiffPrb4ProfNLead)
                    {
                        CreateCode4ProfileNLead();
                    }
                }
                nProgValue = 75;

                if (prtWrapper.frmMsg.StopNow == true)
                {
                    return false;
                }
                Application.DoEvents();

                //move to transition point
                if (cylinderGear.BasicParams.IsSegmentGear)
                {
                    // At the end of a segment, the probe moves to the right pitch point and then
                    // to clearance height; for a whole gear the equivalent move happens only on
                    // the last tooth, I == ToothNum.
                    endString = CreateIfStringforSegLandF(segIntvlRangeArray, true, false);
                    prtWrapper.InsertIfCommand(endString);
                    prtWrapper.InsertMovePoint("PIT_MOVEPOINT_RIGHT[1]", "PIT_MOVEPOINT_RIGHT[2]", "PIT_MOVEPOINT_RIGHT[3]");
                    prtWrapper.InsertMovePoint("PIT_MOVEPOINT_RIGHT[1]", "PIT_MOVEPOINT_RIGHT[2]", "CLEARHEIGHT");
                    prtWrapper.InsertIfEndCommand();
                }
                else
                {
                    whilestring = string.Format(CultureInfo.InvariantCulture, "I=={0}", cylinderGear.BasicParams.ToothNum);
                    prtWrapper.InsertIfCommand(whilestring);
                    prtWrapper.InsertMovePoint("PIT_MOVEPOINT_RIGHT[1]", "PIT_MOVEPOINT_RIGHT[2]", "PIT_MOVEPOINT_RIGHT[3]");
                    prtWrapper.InsertClearPlaneMove();
                    prtWrapper.InsertIfEndCommand();
                }
                // Closes the segment IF opened before the tip setup; its condition matches the one
                // used to open it.
                if (cylinderGear.BasicParams.IsSegmentGear && featP.MeasureNow == true)
                {
                    prtWrapper.InsertIfEndCommand();
                }

                // SYM_T is constructed from the left and right pitch-circle flank points, and the
                // alignment below rotates its X axis toward it; segment gears reference the [J]
                // entries.
                g = prtWrapper.InsertConstPoint("SYM_T", OBTYPE.OBTYP_PT_XYZ);


                if (cylinderGear.BasicParams.IsSegmentGear)
                {
                    g.PutText("TF_L[J]", (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_REF_ID, 1);
                    g.PutText("TF_R[J]", (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_REF_ID, 2);
                }
                else
                {
                    g.PutText("TF_L", (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_REF_ID, 1);
                    g.PutText("TF_R", (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_REF_ID, 2);
                }


                // Starts the new alignment from the TEMPALN saved in this pass, named
                // "name:TEMPALN" with the trimmed name.
                whlendStr = string.Format(CultureInfo.InvariantCulture, "{0}:TEMPALN", tmpAlgnName);
                prtWrapper.InsertStartupAlign(whlendStr, "TEMPALN", true);

                // With pitch measured, the alignment is levelled on XYPL, its origin is translated
                // to ORIG, and X is rotated toward SYM_T before the tooth offset is applied.
                if (featP.MeasureNow == true)
                {
                    prtWrapper.InsertLevelAlign("ZPLUS", "XYPL");
                    prtWrapper.InsertTranslateAlign("ZAXIS", "ORIG");
                    prtWrapper.InsertTranslateAlign("XAXIS", "ORIG");
                    prtWrapper.InsertTranslateAlign("YAXIS", "ORIG");
                    prtWrapper.InsertRotateCircleAlign("XPLUS", "ORIG", "SYM_T", "ZPLUS");
                }

                // A whole gear rotates by one pitch per pass, for example -360/36 = -10 degrees; a
                // segment gear rotates by (I-J+1) pitches.
                if (!cylinderGear.BasicParams.IsSegmentGear)
                {
                    whlendStr = string.Format(CultureInfo.InvariantCulture, "-360/{0}", basicParams.ToothNum);
                }
                else
                {
                    whlendStr = string.Format(CultureInfo.InvariantCulture, "(I-J+1)*(-360)/{0}", basicParams.ToothNum);
                }
                prtWrapper.InsertRotateOffsetAlign("ZPLUS", whlendStr);
                prtWrapper.InsertEndAlign();
                // The rotated alignment is saved as TEMPALN so that the next pass recalls it at
                // the top of the loop.
                tmpAlgnName = prtWrapper.InsertSaveAlign("TEMPALN");

                whilestring = "I+1";
                prtWrapper.InsertVariableCommand("I", whilestring);
                prtWrapper.InsertWhileCommand("", true);

                // With a separate profile and lead probe, a second loop over all teeth follows the
                // pitch loop, after the probe is loaded by its file name minus four characters.
                if (measParams.UseDiffPrb4ProfNLead &&
                    (featPr.MeasureNow == true && featPr.TeethNumber != 0 ||
                     featH.MeasureNow == true && featH.TeethNumber != 0))
                {

                    // Profile Lead Point
                    FileInfo itemInfo1;
                    itemInfo1 = new FileInfo(measParams.ProbeFile4ProfNLead);
                    string aliasName1 = itemInfo1.Name.Remove(itemInfo1.Name.Length - 4, 4);
                    // only the program is changed; the probe object in PC-DMIS is not set up
                    prtWrapper.InsertLoadProbe(aliasName1);

                    // Go back to main align
                    prtWrapper.InsertAlignmentRecall(aliasName, orgAlgName, false);
                    tmpAlgnName = prtWrapper.InsertSaveAlign("TEMPALN");


                    prtWrapper.InsertVariableCommand("I", "1");
                    whilestring = string.Format(CultureInfo.InvariantCulture, "I<={0}", cylinderGear.BasicParams.ToothNum);
                    prtWrapper.InsertWhileCommand(whilestring, false);

                    // The name returned by the latest save is trimmed the same way as before it is
                    // used in the recall.
                    tmpAlgnName = tmpAlgnName.Substring(0, tmpAlgnName.Length - 4);
                    prtWrapper.InsertAlignmentRecall(tmpAlgnName, "TEMPALN", false);

                    CreateCode4ProfileNLead();

                    g = prtWrapper.InsertConstPoint("SYM_T", OBTYPE.OBTYP_PT_XYZ);

                    // In this loop the flank references are indexed by I, the counter of the
                    // second loop.
                    g.PutText("TF_L[I]", (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_REF_ID, 1);
                    g.PutText("TF_R[I]", (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_REF_ID, 2);


                    whlendStr = string.Format(CultureInfo.InvariantCulture, "{0}:TEMPALN", tmpAlgnName);
                    prtWrapper.InsertStartupAlign(whlendStr, "TEMPALN", true);

                    if (featP.MeasureNow == true)
                    {
                        prtWrapper.InsertLevelAlign("ZPLUS", "XYPL");
                        prtWrapper.InsertTranslateAlign("ZAXIS", "ORIG");
                        prtWrapper.InsertTranslateAlign("XAXIS", "ORIG");
                        prtWrapper.InsertTranslateAlign("YAXIS", "ORIG");
                        prtWrapper.InsertRotateCircleAlign("XPLUS", "ORIG", "SYM_T", "ZPLUS");
                    }

                    // This loop always rotates by one whole pitch per tooth, for segment gears as
                    // well.
                    whlendStr = string.Format(CultureInfo.InvariantCulture, "-360/{0}", basicParams.ToothNum);
                    prtWrapper.InsertRotateOffsetAlign("ZPLUS", whlendStr);
                    prtWrapper.InsertEndAlign();
                    tmpAlgnName = prtWrapper.InsertSaveAlign("TEMPALN");

                    whilestring = "I+1";
                    prtWrapper.InsertVariableCommand("I", whilestring);
                    prtWrapper.InsertWhileCommand("", true);
                }


            }
            else
            {
                if ((featH.MeasureNow == true && featH.TeethNumber != 0) ||
                    (featPr.MeasureNow == true && featPr.TeethNumber != 0))
                {


                    prtWrapper.InsertVariableCommand("I", "1");
                    whilestring = string.Format(CultureInfo.InvariantCulture, "I<={0}", cylinderGear.BasicParams.ToothNum);
                    prtWrapper.InsertWhileCommand(whilestring, false);

                    // Here tmpAlgnName is still the name from the first save, trimmed by four
                    // characters for the recall.
                    tmpAlgnName = tmpAlgnName.Substring(0, tmpAlgnName.Length - 4);
                    prtWrapper.InsertAlignmentRecall(tmpAlgnName, "TEMPALN", false);

                    CreateCode4ProfileNLead();

                    if (featP.MeasureNow == true)
                    {
                        g = prtWrapper.InsertConstPoint("SYM_T", OBTYPE.OBTYP_PT_XYZ);
                        g.PutText("TF_L[I]", (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_REF_ID, 1);
                        g.PutText("TF_R[I]", (PCDLRN.ENUM_FIELD_TYPES)ENUM_FIELD_TYPES.ENUM_FT_REF_ID, 2);
                    }

                    whlendStr = string.Format(CultureInfo.InvariantCulture, "{0}:TEMPALN", tmpAlgnName);
                    prtWrapper.InsertStartupAlign(whlendStr, "TEMPALN", true);


                    whlendStr = string.Format(CultureInfo.InvariantCulture, "-360/{0}", basicParams.ToothNum);
                    prtWrapper.InsertRotateOffsetAlign("ZPLUS", whlendStr);
                    prtWrapper.InsertEndAlign();
                    tmpAlgnName = prtWrapper.InsertSaveAlign("TEMPALN");

                    whilestring = "I+1";
                    prtWrapper.InsertVariableCommand("I", whilestring);
                    prtWrapper.InsertWhileCommand("", true);
                }


            }


            nProgValue = 95;


            if (prtWrapper.frmMsg.StopNow == true)
            {
                return false;
            }
            Application.DoEvents();

            // After all loops, the original alignment from the alignment file is recalled so that
            // the later commands use it.
            prtWrapper.InsertAlignmentRecall(aliasName, orgAlgName, false);

            // Helix calculations run only after all loop code exists, and MarkAll is the last step
            // before reporting success.
            DoHelixCalculations();
            prtWrapper.MarkAll();

            return true;
        }
    }
}
