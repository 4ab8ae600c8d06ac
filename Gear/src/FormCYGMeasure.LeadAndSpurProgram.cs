#region reference
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using RalraNor.Gear.SpiralBevelGear.Lib;
using RalraNor.Gear.CylinderGear.Lib;
#endregion

namespace RalraNor.Gear
{
    public partial class FormCYGMeasure : System.Windows.Forms.Form
    {
        //-------------------------------------------------------------------
        // Public Methods
        //-------------------------------------------------------------------
        public bool CalculateLeadPoints(ref point6[] pDataR, ref point6[] pDataL)
        {
            // The form has to be an MDI child of a FormMain. The method fills pDataR and pDataL in
            // place with PointsNumber points each, so the caller must pass arrays at least that
            // long; they are not reallocated. It always returns true. Each point sits on radius
            // pcd/2, with heights stepping by |StartZ - EndZ| / (PointsNumber - 1) down from EndZ.
            FormMain MainForm = (FormMain)MdiParent;
            CylGear cylGear = MainForm.cylinderGear;
            CYGBasicParam basicParams = cylGear.BasicParams;

            CYGMeasure cylGearMes = MainForm.mesCylGear;
            CYGMeasParams measParams = cylGearMes.measParams;
            CYGPitch pitchParams = cylGearMes.measFeatures.featPitch;
            CYGProfile profParams = cylGearMes.measFeatures.featProfile;
            CYGHelix leadParams = cylGearMes.measFeatures.featHelix;
            CYGTipRoot tipRootParams = cylGearMes.measFeatures.featTipRoot;
            double bottomP, topP, endZ;
            endZ = leadParams.EndZCoord;
            // topP is the Z span as a positive length, so its value does not depend on whether
            // StartZCoord lies above or below EndZCoord.
            topP = System.Math.Abs(leadParams.StartZCoord - leadParams.EndZCoord);
            int tmpNum = leadParams.PointsNumber;
            // tmpNum1 is PointsNumber rounded up to half: 5 points give 3, and 4 points give 2.
            int tmpNum1 = tmpNum - tmpNum / 2;
            int above0, equal0, i;
            double residual_p, new_p, index, pcd, hel_lead, real_lead;
            double add_p, diameter, xs, Effective_c, AngleOfPitchP, new_z;
            double residual_p1, residual_p2;
            point6[] up_point = null;
            point6[] down_point = null;

            // bottomP lies tmpNum1 steps below endZ. Example: StartZ 0, EndZ 20, 5 points gives a
            // step of 20/4 = 5 and tmpNum1 = 3, so bottomP = 20 - 15 = 5.
            bottomP = endZ - tmpNum1 * (topP / (tmpNum - 1));
            down_point = new point6[leadParams.PointsNumber];
            up_point = new point6[leadParams.PointsNumber];

            // Number of intervals from bottomP up to endZ, scaled to PointsNumber - 1. It is forced to
            // at least 1 so that the division by above0 below never divides by zero.
            above0 = (int)System.Math.Round((-bottomP + endZ) / topP * (tmpNum - 1));/*from 0 to top*/
            if (above0 == 0)
            {
                above0 = 1;
            }
            // Intervals left below zero. With above0 = PointsNumber - 1 this is 0, and the
            // division into residual_p gives infinity or NaN, which the smaller-step test below then
            // replaces.
            equal0 = leadParams.PointsNumber - 1 - above0;/*from 0 to bottom*/

            tmpNum = above0 + 1;

            // With the example values, equal0 = 5 - 1 - 3 = 1, so residual_p = (20 - 20 + 5) / 1 =
            // 5, which is exactly one step.
            residual_p = (topP - endZ + bottomP) / equal0;
            // The alternative step is (20 - 5) / 3 = 5. That is not smaller, so 5 is kept. The
            // smaller of the two step sizes is always used.
            if (equal0 == 0 || (-bottomP + endZ) / (double)above0 < residual_p)
            {
                residual_p = (-bottomP + endZ) / above0;
            }

            // new_p = 5 + 5 * 3 = 20, which equals endZ, so the first generated point sits at
            // EndZ.
            new_p = bottomP + residual_p * above0;
            // diameter is set equal to pcd, so the pcd/diameter factor used in real_lead is 1.
            pcd = CalcPitchCircleDiameter();
            diameter = pcd;
            // Because pcd/pcd is 1, this returns the helix angle in radians for magnitudes under
            // 90 degrees: 20 degrees gives about 0.349.
            hel_lead = System.Math.Atan(pcd / (pcd) * System.Math.Tan(cylGear.BasicParams.HelixAngle * DEG2RAD));

            // A left-hand helix negates the angle, and a gear with no helix gets 0, which makes
            // every xs below zero as well.
            if (cylGear.BasicParams.HelixDirection == CYGearHelixDirection.Left)
            {
                /*left*/
                hel_lead *= -1;
            }
            if (cylGear.BasicParams.HelixDirection == CYGearHelixDirection.None)
            {
                /*zero*/
                hel_lead = 0;
            }


            // add_p is the width the two flanks' points straddle on the pitch circle: the space
            // width for external gears, and the calculated tooth thickness otherwise.
            if (cylGear.BasicParams.Orientation == CYGearOrientation.External)
            {
                add_p = cylGear.BasicParams.SpaceWidth;
            }
            else
            {
                add_p = cylGear.BasicParams.CalcToothThickness;
            }

            // acos(base diameter / pitch diameter) is the pressure angle on the pitch circle.
            // Example: 93.97 / 100 gives about 0.349 rad (20 degrees). A base diameter larger than
            // pcd gives NaN.
            index = System.Math.Acos(cylGear.BasicParams.BaseCircleDiam / (pcd));


            // This is the involute function tan(a) - a of that angle.
            AngleOfPitchP = System.Math.Tan(index) - index;/*inv(a*)*/
            double pressureAng = cylGear.BasicParams.TransvPressureAngle;
            // This is the same involute function applied to the transverse pressure angle, which
            // is given in degrees.
            Effective_c = System.Math.Tan(pressureAng * DEG2RAD) - pressureAng * DEG2RAD;


            // The width is corrected by pcd times the difference of the two involutes. When both
            // angles are equal the correction is zero and real_lead equals add_p.
            real_lead = add_p * (pcd / diameter) - (pcd) * (AngleOfPitchP - Effective_c);
            // An arc s on radius d/2 spans angle 2s/d, so s/d is half that angle. Example: a width
            // of 7.85 on a pcd of 100 puts each flank 0.0785 rad from the middle.
            residual_p1 = real_lead / (pcd);
            // residual_p2 is the pitch radius, used as the distance of every point from the axis.
            residual_p2 = (pcd) / 2;

            /*start the loop produce the point6 that have been deflected*/
            for (above0 = 0; above0 < leadParams.PointsNumber; above0++)
            {
                // new_z is the height above bottomP. The stored height new_z + bottomP equals endZ
                // - k * step, giving 20, 15, 10, 5, 0 in the example.
                new_z = new_p - residual_p * above0 - bottomP;
                // xs is the helix twist at this height, measured from bottomP: -new_z * tan(helix)
                // / radius. Example: new_z 15, 20 degrees, radius 50 gives about -0.109 rad.
                xs = 2 * new_z * System.Math.Tan(-hel_lead) / (pcd);
                if (cylGear.BasicParams.HelixDirection == CYGearHelixDirection.None)
                {
                    xs = 0;
                }

                // Each index gets new objects. xyzijk must have six entries: indices 0-2 take the
                // position and indices 3-5 a unit direction.
                up_point[above0] = new point6();
                down_point[above0] = new point6();
                // The internal and external branches produce identical positions and identical
                // third direction components. They differ only in the sign of the first two
                // direction components, on both flanks.
                if (cylGear.BasicParams.Orientation != CYGearOrientation.External)
                {
                    // The third component is -sin(helix). Scaling the horizontal pair by sqrt(1 -
                    // k^2), which is cos(helix), keeps the direction vector at unit length.
                    up_point[above0].xyzijk[5] = -System.Math.Sin(hel_lead);
                    up_point[above0].xyzijk[3] = System.Math.Sin(index - residual_p1 + xs) * System.Math.Sqrt(1 - System.Math.Pow(up_point[above0].xyzijk[5], 2));
                    up_point[above0].xyzijk[4] = -System.Math.Cos(index - residual_p1 + xs) * System.Math.Sqrt(1 - System.Math.Pow(up_point[above0].xyzijk[5], 2));
                    // The up point lies residual_p1 radians on one side of the X axis, turned by
                    // the helix twist xs. Its direction is offset from it by the pitch-circle
                    // pressure angle index.
                    up_point[above0].xyzijk[0] = residual_p2 * System.Math.Cos(-residual_p1 + xs);
                    up_point[above0].xyzijk[1] = residual_p2 * System.Math.Sin(-residual_p1 + xs);
                    up_point[above0].xyzijk[2] = new_z + bottomP;

                    // The down point mirrors the up point: its third component is +sin(helix) and
                    // its position angle is +residual_p1 + xs. The sqrt reads the up point's
                    // component, which has the same square.
                    down_point[above0].xyzijk[5] = System.Math.Sin(hel_lead);
                    down_point[above0].xyzijk[3] = -System.Math.Sin(-index + residual_p1 + xs) * System.Math.Sqrt(1 - System.Math.Pow(up_point[above0].xyzijk[5], 2));
                    down_point[above0].xyzijk[4] = System.Math.Cos(-index + residual_p1 + xs) * System.Math.Sqrt(1 - System.Math.Pow(up_point[above0].xyzijk[5], 2));
                    down_point[above0].xyzijk[0] = residual_p2 * System.Math.Cos(residual_p1 + xs);
                    down_point[above0].xyzijk[1] = residual_p2 * System.Math.Sin(residual_p1 + xs);
                    down_point[above0].xyzijk[2] = new_z + bottomP;
                }
                else
                {
                    // The external-gear points use the same positions and heights as the internal
                    // branch, but with both horizontal direction components negated.
                    up_point[above0].xyzijk[5] = -System.Math.Sin(hel_lead);
                    up_point[above0].xyzijk[3] = -System.Math.Sin(index - residual_p1 + xs) * System.Math.Sqrt(1 - System.Math.Pow(up_point[above0].xyzijk[5], 2));
                    up_point[above0].xyzijk[4] = System.Math.Cos(index - residual_p1 + xs) * System.Math.Sqrt(1 - System.Math.Pow(up_point[above0].xyzijk[5], 2));
                    up_point[above0].xyzijk[0] = residual_p2 * System.Math.Cos(-residual_p1 + xs);
                    up_point[above0].xyzijk[1] = residual_p2 * System.Math.Sin(-residual_p1 + xs);
                    up_point[above0].xyzijk[2] = new_z + bottomP;

                    // In this branch the down flank's horizontal direction uses the angle index -
                    // residual_p1 - xs, with both signs negative.
                    down_point[above0].xyzijk[5] = System.Math.Sin(hel_lead);
                    down_point[above0].xyzijk[3] = -System.Math.Sin(index - residual_p1 - xs) * System.Math.Sqrt(1 - System.Math.Pow(up_point[above0].xyzijk[5], 2));
                    down_point[above0].xyzijk[4] = -System.Math.Cos(index - residual_p1 - xs) * System.Math.Sqrt(1 - System.Math.Pow(up_point[above0].xyzijk[5], 2));
                    down_point[above0].xyzijk[0] = residual_p2 * System.Math.Cos(residual_p1 + xs);
                    down_point[above0].xyzijk[1] = residual_p2 * System.Math.Sin(residual_p1 + xs);
                    down_point[above0].xyzijk[2] = new_z + bottomP;
                }



            }

            // The copy runs from the last generated index to the first. pDataR[0] takes
            // up_point[PointsNumber-1], which in the example sits at z = 0, and the output climbs
            // to EndZ.
            i = 0;

            /*thansfer the data up_point and down_point to the data need to return. */
            for (above0 = leadParams.PointsNumber; above0 > 0; above0--)
            {
                // New point6 objects are stored in the caller's arrays and their six values are
                // copied one by one. The caller's arrays therefore do not share objects with
                // up_point or down_point. Right-side data comes from up_point and left-side data
                // from down_point.
                pDataL[i] = new point6();
                pDataR[i] = new point6();
                for (equal0 = 0; equal0 < 6; equal0++)
                {
                    pDataR[i].xyzijk[equal0] = up_point[above0 - 1].xyzijk[equal0];
                    pDataL[i].xyzijk[equal0] = down_point[above0 - 1].xyzijk[equal0];
                }
                i++;
            }
            return true;
        }
        //-------------------------------------------------------------------
        // Private Methods For Program Generation
        //-------------------------------------------------------------------	
        private bool GenerateInitProgram(double[] data)
        {
            // Inserts the program's one-time setup commands in a fixed order. data is passed
            // straight to InsertTipCommand together with the ProbeHasWrist setting. Insertion is
            // then switched to the end of the program, and the method returns true.
            FormMain MainForm = (FormMain)MdiParent;

            // Operator-facing texts are looked up by key in the "Gear.strings" resources, so they
            // follow the UI culture.
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            CylGear cylGear = MainForm.cylinderGear;
            CYGBasicParam basicParams = cylGear.BasicParams;

            CYGMeasure cylGearMes = MainForm.mesCylGear;
            CYGMeasParams measParams = cylGearMes.measParams;

            PCDLRN.Application p_application = MainForm.pcdApplication;
            PCDLRN.IPartPrograms partPrograms = p_application.PartPrograms;

            // The alignment name is the file name with its last four characters removed, so
            // "base.aln" becomes "base". A file name shorter than four characters makes Remove
            // throw ArgumentOutOfRangeException.
            FileInfo tmpFile = new FileInfo(measParams.AlignmentFile);
            string _aliName = tmpFile.Name.Remove(tmpFile.Name.Length - 4, 4);
            string aliId = GetAlignID(measParams.AlignmentFile);



            // The operator prompt is inserted before the alignment recall and the DCC switch.
            prtWrapper.InsertCommentOperatorCommand(rm.GetString("AutoMoveSafePos"));
            prtWrapper.InsertAlignmentRecall(_aliName, aliId, false);

            prtWrapper.InsertManDCCMode(ManualDCCMode.DCC);

            // Each nProgValue step is followed by Application.DoEvents so the form can repaint
            // while commands are inserted.
            nProgValue = 4;
            Application.DoEvents();

            string clearHeightStr = "CLEARHEIGHT";
            // ClearanceHeight is written with the invariant culture so the number always uses '.'
            // as its decimal separator. The clear plane refers to the CLEARHEIGHT variable by
            // name, and later moves name it too.
            prtWrapper.InsertVariableCommand(clearHeightStr, measParams.ClearanceHeight.ToString(CultureInfo.InvariantCulture));
            prtWrapper.InsertClearPlane(0, clearHeightStr, 0, clearHeightStr, true, true);

            prtWrapper.InsertTipCommand(data, measParams.ProbeHasWrist);


            nProgValue = 6;
            Application.DoEvents();

            // Fly mode comes from the form's checkbox. The remaining values are formatted with the
            // invariant culture, as above.
            prtWrapper.InsertFlyMode(chkCYGFlyOn.Checked, measParams.FlyRad);
            prtWrapper.InsertMoveSpeedCommand(measParams.MoveSpeed.ToString(CultureInfo.InvariantCulture));
            prtWrapper.InsertTouchSpeedCommand(measParams.TouchSpeed.ToString(CultureInfo.InvariantCulture));

            nProgValue = 8;
            Application.DoEvents();

            prtWrapper.InsertPrehitCommand(measParams.PrehitDist.ToString(CultureInfo.InvariantCulture));
            prtWrapper.InsertRetractCommand(measParams.RetractDist.ToString(CultureInfo.InvariantCulture));
            prtWrapper.InsertCheckDistCommand(measParams.CheckDist.ToString(CultureInfo.InvariantCulture));

            prtWrapper.SetInsertionAtEnd();	// set order to INS_BOTTOM

            return true;
        }


        //-------------------------------------------------------------------
        // Private Tool Methods for Program Generation
        //------------------------------------------------------------------
        private int[,] GetSegmentRange(string strRange)
        {
            // Parses a comma list of tooth numbers or ranges into rows of [start, end], in the
            // order written: "1-5, 8" gives {{1,5},{8,8}}. A single number fills both columns.
            FormMain MainForm = (FormMain)MdiParent;
            CylGear cylGear = MainForm.cylinderGear;
            CYGBasicParam basicParams = cylGear.BasicParams;

            int p = basicParams.ToothNum;
            char[] delimChar = { ',' };
            char[] delimChar1 = { '-' };

            // The split is capped at ToothNum pieces, so any further commas stay in the last
            // piece, and converting that piece then throws FormatException.
            string[] wordArr = strRange.Split(delimChar, p);
            int wordCnt = wordArr.Length;
            int[,] segArray = new int[wordCnt, 2];
            for (int i = 0; i < wordCnt; i++)
            {
                string subStr = wordArr[i];
                string[] strArray = subStr.Split(delimChar1, 2);
                // Empty or non-numeric text throws FormatException. "3-4-5" splits into "3" and
                // "4-5", and converting the second part throws as well.
                segArray[i, 0] = Convert.ToInt32(strArray[0].Trim());
                if (strArray.Length > 1)
                {
                    segArray[i, 1] = Convert.ToInt32(strArray[1].Trim());
                }
                else
                {
                    segArray[i, 1] = Convert.ToInt32(strArray[0].Trim());
                }
            }

            return segArray;
        }

        /// <summary>
        /// Creates a new ModGearHXImp object on every call and returns the ID it reports for the
        /// alignment file path.
        /// </summary>
        private string GetAlignID(string alignFile)
        {
            string aliId = "";

            MODGEARHXFILELib.ModGearHXImp objJNTPRG = new MODGEARHXFILELib.ModGearHXImpClass();
            aliId = objJNTPRG.GetAlignID(alignFile);

            return aliId;
        }

        private string CreateIfStringforSegment(int[,] segArray)
        {
            if (segArray == null || segArray.Length == 0)
            {
                return "";
            }

            int j = 0;
            int m = 0;
            int n = 0;
            // Length of a two-dimensional array counts every element, so dividing by the two
            // columns gives the row count.
            int arrayRowCnt = segArray.Length / 2;
            string subString = "";
            string result = "";

            for (j = 0; j < arrayRowCnt; j++)
            {
                m = segArray[j, 0];
                n = segArray[j, 1];
                subString = string.Format("((I>={0})AND(I<={1}))", m, n);
                result += subString;
                if (arrayRowCnt > 1 && j != arrayRowCnt - 1)
                {
                    result += "OR";
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a condition on segment boundary teeth. first=true takes each row's start tooth
        /// unless it is 1, and first=false takes each row's end tooth. yes gives "==" terms joined
        /// by OR, otherwise "&lt;&gt;" terms joined by AND.
        /// </summary>
        private string CreateIfStringforSegLandF(int[,] segArray, bool yes, bool first)
        {
            if (segArray == null || segArray.Length == 0)
            {
                return "";
            }
            int j, k;

            int m = 0;
            int n = 0;
            int arrayRowCnt = segArray.Length / 2;
            string subString = "";
            string result = "";

            for (j = 0; j < arrayRowCnt; j++)
            {
                m = segArray[j, 0];
                n = segArray[j, 1];

                // Only k == m or k == n ever produces text, so the loop just reaches the row ends.
                // A row whose start exceeds its end produces nothing.
                for (k = m; k <= n; k++)
                {
                    // Tooth 1 is never emitted as a start: {{1,5},{8,10}} with first=true gives
                    // "(I==8)". A single segment starting at 1 gives "", which
                    // GenerateExternSpurProgram checks for.
                    if (k == m && m != 1)
                    {
                        if (first)
                        {
                            // The joiner is left off only for the last row. Whether a row gets a
                            // joiner depends on its position, not on whether any later row emits
                            // text.
                            if (j == arrayRowCnt - 1)
                            {
                                if (yes)
                                {
                                    subString = string.Format("(I=={0})", k);
                                }
                                else
                                {
                                    subString = string.Format("(I<>{0})", k);
                                }
                            }
                            else
                            {
                                if (yes)
                                {
                                    subString = string.Format("(I=={0})OR", k);
                                }
                                else
                                {
                                    subString = string.Format("(I<>{0})AND", k);
                                }
                            }
                            result += subString;
                        }
                    }

                    // End teeth example: {{1,5},{8,10}} gives "(I==5)OR(I==10)" when yes is true,
                    // and "(I<>5)AND(I<>10)" otherwise.
                    if (k == n && !first)
                    {
                        if (j == arrayRowCnt - 1)
                        {
                            if (yes)
                            {
                                subString = string.Format("(I=={0})", k);
                            }
                            else
                            {
                                subString = string.Format("(I<>{0})", k);
                            }
                        }
                        else
                        {
                            if (yes)
                            {
                                subString = string.Format("(I=={0})OR", k);
                            }
                            else
                            {
                                subString = string.Format("(I<>{0})AND", k);
                            }
                        }
                        result += subString;
                    }
                }
            }

            return result;

        }

        private bool GenerateExternSpurProgram()
        {
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            FormMain MainForm = (FormMain)MdiParent;
            CylGear cylGear = MainForm.cylinderGear;
            CYGBasicParam basicParams = cylGear.BasicParams;

            CYGMeasure cylGearMes = MainForm.mesCylGear;
            CYGMeasParams measParams = cylGearMes.measParams;
            CYGPitch pitchParams = cylGearMes.measFeatures.featPitch;
            CYGProfile profParams = cylGearMes.measFeatures.featProfile;
            CYGHelix leadParams = cylGearMes.measFeatures.featHelix;
            CYGTipRoot tipRootParams = cylGearMes.measFeatures.featTipRoot;



            // The setting is compared after lowercasing, so "True" and "TRUE" both enable the
            // tooth number readout; any other text disables it.
            object regKeyValue = MainForm.regKeys["DisplayCurrentToothNumberInPcdmisReadoutWindow"];
            string ss = regKeyValue.ToString();
            ss = ss.ToLower();
            bool displayCurToothNum = (ss == "true");



            // Get parameters.
            double toothRotAngle = 360.0 / basicParams.ToothNum;
            double[] leftDir = new double[] { 0, 0, 0 };
            double[] rightDir = new double[] { 0, 0, 0 };
            double[] tipDir;
            int[,] tmpSegmentArray = null;
            string tmpStr;

            // The original alignment's name and ID are kept so it can be recalled before the
            // second probe's loop and once more at the very end.
            FileInfo tmpFile = new FileInfo(measParams.AlignmentFile);
            string originAliName = tmpFile.Name.Remove(tmpFile.Name.Length - 4, 4);
            string originAliId = GetAlignID(measParams.AlignmentFile);

            // tipDir starts vertical. It stays (0,0,1) when UserSingleOneTip is set, which is the
            // value the segment-entry tip command then uses.
            tipDir = new double[] { 0, 0, 1 };

            /*
             * Prepare the Reference Alignment Name
             *************************************/
            string rlName = prtWrapper.InsertSaveAlign ( "TEMPALN" );


            /*
             * Prepare working points for pitch
             *********************************/
            double[] workPoint = new double[6];
            // These names become point array variables in the generated program. The moves below
            // address their elements as [1], [2] and [3].
            string pleftMovePntName = "PIT_MOVEPOINT_LEFT";
            string prightMovePntName = "PIT_MOVEPOINT_RIGHT";

            // workPoint is a single buffer shared by both calls, so each result has to be inserted
            // before the next calculation overwrites it. Side 0 fills the right array and side 1
            // the left array.
            CalculatePitchMovePoint(ref workPoint, 0, measParams.ClearanceDistance, -9999);
            prtWrapper.InsertPointArray(workPoint, prightMovePntName);
            CalculatePitchMovePoint(ref workPoint, 1, measParams.ClearanceDistance, -9999);
            prtWrapper.InsertPointArray(workPoint, pleftMovePntName);
            /*
             * Measuring pitch left side
             */
            if (pitchParams.MeasureNow)
            {
                // Move to clearance height for first tooth's left side
                prtWrapper.InsertMovePoint(pleftMovePntName + "[1]",
                                                    pleftMovePntName + "[2]",
                                                    "CLEARHEIGHT");
                // Move to measuring point for first tooth's left side
                prtWrapper.InsertMovePoint(pleftMovePntName + "[1]",
                                                    pleftMovePntName + "[2]",
                                                    pleftMovePntName + "[3]");

                prtWrapper.InsertVariableCommand("I", "1");

                // If the first tooth is not tooth 1, then the last tooth is not (ToothNum - 1) tooth
                string tmpSubStr = "";
                if (basicParams.IsSegmentGear)
                {
                    tmpSegmentArray = GetSegmentRange(basicParams.SegmentIntervalsToothNo);
                    // A segmented gear loops up to the end of the last row as written, so
                    // "1-5,8-10" gives "I<=10". Otherwise the loop runs up to ToothNum.
                    tmpSubStr = string.Format("I<={0}", tmpSegmentArray[tmpSegmentArray.Length / 2 - 1, 1]);
                }
                else
                {
                    tmpSubStr = string.Format("I<={0}", basicParams.ToothNum);
                }

                // This opens the tooth loop. It is closed by the InsertWhileCommand("", true) that
                // follows the alignment rotation and the I+1 step.
                prtWrapper.InsertWhileCommand(tmpSubStr, false);

                // Only the text before the first '.' of the saved alignment name is kept. That
                // stripped name is reused later with ":TEMPALN" appended.
                string[] tmpStrArray = rlName.Split(new char[] { '.' }, 2);

                //delete the tempory alignment's appendings.
                rlName = tmpStrArray[0];
                // Because this recall sits inside the loop, each pass starts from TEMPALN. The end
                // of the pass rotates TEMPALN by one tooth and saves it again.
                prtWrapper.InsertAlignmentRecall(rlName, "TEMPALN", false);

                // This is a cancellation checkpoint. Returning here leaves the while loop open in
                // the partly generated program.
                nProgValue = 15;
                if (prtWrapper.frmMsg.StopNow)
                {
                    return false;
                }
                Application.DoEvents();
                if (displayCurToothNum)
                {
                    // The inserted text is a quoted literal followed by + I, so the readout shows
                    // the message followed by the current tooth number.
                    prtWrapper.InsertCommentReadoutCommand("\"" + rm.GetString("MeasuringPitchLeftSideTooth") + " \" + I");
                }

                // Change Tip's direction if user doesn't select one tip for all purpose.
                if (!measParams.UserSingleOneTip)
                {
                    // An A angle above 0.01 tilts the tip in the XZ plane: A = 30 gives (0.5, 0,
                    // 0.866).
                    if (measParams.AAngle > 0.01)
                    {
                        tipDir[0] = System.Math.Cos((90 - measParams.AAngle) * System.Math.PI / 180);
                        tipDir[1] = 0;
                        tipDir[2] = System.Math.Sin((90 - measParams.AAngle) * System.Math.PI / 180);
                        GearMath.Normalize(ref tipDir);
                    }
                    else
                    {
                        // Otherwise the tip lies horizontal at half the tooth pitch angle. With 20
                        // teeth that is 360/20/2 = 9 degrees. The external sign makes it (-0.988,
                        // -0.156, 0).
                        double mult = 1.0;
                        if (basicParams.Orientation == CYGearOrientation.External)
                        {
                            mult = -1.0;
                        }

                        tipDir[0] = System.Math.Cos(toothRotAngle / 2.0 * DEG2RAD) * mult;
                        tipDir[1] = System.Math.Sin(toothRotAngle / 2.0 * DEG2RAD) * mult;
                        tipDir[2] = 0;
                        GearMath.Normalize(ref tipDir);
                    }


                    if (!measParams.UseDiffPrb4ProfNLead)
                    {
                        string tmpIfString;

                        // When profile or lead teeth are selected, repositioning and the tip
                        // change are wrapped in the condition built from their tooth lists.
                        // Pitch-only runs use the I==1 branch instead.
                        if ((profParams.TeethNumber != 0 && profParams.MeasureNow) ||
                            (leadParams.TeethNumber != 0 && leadParams.MeasureNow))
                        {
                            if (profParams.TeethNumber != 0 && profParams.MeasureNow &&
                                leadParams.TeethNumber != 0 && leadParams.MeasureNow)
                            {
                                tmpIfString = CreateBeginningIfString(profParams.TeethList,
                                                                    leadParams.TeethList,
                                                                    basicParams.ToothNum);
                            }
                            else if (profParams.TeethNumber != 0 && profParams.MeasureNow)
                            {
                                tmpIfString = CreateBeginningIfString(true,
                                                                        profParams.TeethNumber,
                                                                        profParams.TeethList,
                                                                        basicParams.ToothNum);
                            }
                            else
                            {
                                tmpIfString = CreateBeginningIfString(true,
                                                                        leadParams.TeethNumber,
                                                                        leadParams.TeethList,
                                                                        basicParams.ToothNum);
                            }
                            prtWrapper.InsertIfCommand(tmpIfString);

                            /* 
                            * If only measure pitch, then first tooth don't have profile or lead teeth,
                            * the begin point is clearHeight, else the begin point is measuringPoint.
                            */
                            if (!pitchParams.MeasureNow)
                            {
                                prtWrapper.InsertMovePoint(pleftMovePntName + "[1]",
                                                                    pleftMovePntName + "[2]",
                                                                    "CLEARHEIGHT");
                            }
                            else
                            {
                                prtWrapper.InsertMovePoint(pleftMovePntName + "[1]",
                                                                    pleftMovePntName + "[2]",
                                                                    pleftMovePntName + "[3]");
                            }
                            /*
                            * If user select Pitch "Measure", measure the pitch at the measuring point, and 
                            * change tip's direction in the matial plane. 
                            */
                            if (pitchParams.MeasureNow)
                            {
                                // With MoveUpWhenRotatingtip set, the tip command is placed
                                // between two moves to CLEARHEIGHT. Otherwise it is inserted at
                                // the current position.
                                if (measParams.MoveUpWhenRotatingtip)
                                {
                                    prtWrapper.InsertMovePoint(pleftMovePntName + "[1]",
                                        pleftMovePntName + "[2]",
                                        "CLEARHEIGHT");


                                    prtWrapper.InsertTipCommand(tipDir, measParams.ProbeHasWrist);
                                    prtWrapper.InsertMovePoint(pleftMovePntName + "[1]",
                                                                        pleftMovePntName + "[2]",
                                                                        "CLEARHEIGHT");
                                }
                                else
                                {
                                    prtWrapper.InsertTipCommand(tipDir, measParams.ProbeHasWrist);

                                }


                            }
                            /*
                            * If only measure profile, lead or both of them, the last operations is 
                            * move to measuring point for first tooth's left leak.
                            */
                            prtWrapper.InsertMovePoint(pleftMovePntName + "[1]",
                                                                pleftMovePntName + "[2]",
                                                                pleftMovePntName + "[3]");
                            prtWrapper.InsertIfEndCommand();
                        }
                        else
                        {
                            // In pitch-only runs the tip orientation is set only on the first
                            // pass, and later teeth keep it.
                            prtWrapper.InsertIfCommand("I==1");
                            if (measParams.MoveUpWhenRotatingtip)
                            {
                                prtWrapper.InsertMovePoint(pleftMovePntName + "[1]",
                                pleftMovePntName + "[2]",
                                "CLEARHEIGHT");
                                prtWrapper.InsertTipCommand(tipDir, measParams.ProbeHasWrist);
                                prtWrapper.InsertMovePoint(pleftMovePntName + "[1]",
                                                                        pleftMovePntName + "[2]",
                                                                        pleftMovePntName + "[3]");
                            }
                            else
                            {
                                prtWrapper.InsertTipCommand(tipDir, measParams.ProbeHasWrist);
                            }


                            prtWrapper.InsertMovePoint(pleftMovePntName + "[1]",
                                                                pleftMovePntName + "[2]",
                                                                pleftMovePntName + "[3]");
                            prtWrapper.InsertIfEndCommand();
                        }
                    }
                }
                else
                {
                    // With a single tip for all purposes no tip command is inserted; the listed
                    // teeth only get the repositioning move.
                    if ((profParams.MeasureNow && profParams.TeethNumber != 0) ||
                        (leadParams.MeasureNow && leadParams.TeethNumber != 0))
                    {
                        String ss1;
                        if (profParams.TeethNumber != 0 && profParams.MeasureNow && leadParams.TeethNumber != 0 && leadParams.MeasureNow)
                        {
                            ss1 = CreateBeginningIfString(profParams.TeethList, leadParams.TeethList, basicParams.ToothNum);
                        }
                        else if (profParams.MeasureNow && profParams.TeethNumber != 0)
                        {
                            ss1 = CreateBeginningIfString(true, profParams.TeethNumber, profParams.TeethList, basicParams.ToothNum);
                        }
                        else
                        {
                            ss1 = CreateBeginningIfString(true, leadParams.TeethNumber, leadParams.TeethList, basicParams.ToothNum);
                        }
                        prtWrapper.InsertIfCommand(ss1);
                        if (!pitchParams.MeasureNow)
                        {
                            prtWrapper.InsertMovePoint(pleftMovePntName + "[1]", pleftMovePntName + "[2]", "CLEARHEIGHT");
                        }
                        else
                        {
                            prtWrapper.InsertMovePoint(pleftMovePntName + "[1]", pleftMovePntName + "[2]", pleftMovePntName + "[3]");
                        }
                        prtWrapper.InsertIfEndCommand();
                    }
                }

                nProgValue = 20;
                if (prtWrapper.frmMsg.StopNow)
                {
                    return false;
                }
                Application.DoEvents();

                //Generate if code to skip the segmented tooth.

                //If the gear is segmented gear, then generate segment-skipping code.
                if (basicParams.IsSegmentGear)
                {
                    string tmpStr1 = "";
                    tmpStr1 = CreateIfStringforSegment(tmpSegmentArray);
                    prtWrapper.InsertIfCommand(tmpStr1);
                    // At the first tooth of each segment other than tooth 1, the probe retracts to
                    // clearance height, sets the tip and returns to the measuring point.
                    tmpStr1 = CreateIfStringforSegLandF(tmpSegmentArray, true, true);
                    if (tmpStr1 != "")
                    {
                        prtWrapper.InsertIfCommand(tmpStr1);
                        prtWrapper.InsertMovePoint(pleftMovePntName + "[1]",
                                                            pleftMovePntName + "[2]",
                                                            "CLEARHEIGHT");
                        prtWrapper.InsertTipCommand(tipDir, measParams.ProbeHasWrist);
                        prtWrapper.InsertMovePoint(pleftMovePntName + "[1]",
                                                            pleftMovePntName + "[2]",
                                                            "CLEARHEIGHT");
                        prtWrapper.InsertMovePoint(pleftMovePntName + "[1]",
                                                            pleftMovePntName + "[2]",
                                                            pleftMovePntName + "[3]");
                        prtWrapper.InsertIfEndCommand();
                    }

                }

                /*
               * Measure the TFL0
               */
                string strAlName = "TFL0PNT";
                // TFL0 is measured on every pass, or on every segment tooth when the gear is
                // segmented.
                MeasureTFL0Point(strAlName, rightDir);

                prtWrapper.InsertCommentDocumentCommand("The end of TFL0PNT");


                /*
               * Measure the RRRPNT
               */

                if (tipRootParams.MeasureNow && tipRootParams.RootTeethNumber != 0)
                {
                    // Root points are measured only on teeth from RootTeethList, using half the
                    // tooth pitch angle.
                    tmpStr = CreateIfString(true,
                                                            tipRootParams.RootTeethNumber,
                                                            tipRootParams.RootTeethList,
                                                            basicParams.ToothNum);

                    prtWrapper.InsertIfCommand(tmpStr);
                    if (displayCurToothNum)
                    {
                        prtWrapper.InsertCommentReadoutCommand("\"" + rm.GetString("MeasuringRootTooth") + " \" + I");
                    }

                    strAlName = "RRRPNT";
                    MeasureRRRPoint(strAlName, toothRotAngle / 2);

                    prtWrapper.InsertIfEndCommand();

                }


                // Between the root and tip measurements, the probe goes back to the left measuring
                // point.
                prtWrapper.InsertMovePoint(pleftMovePntName + "[1]",
                                                    pleftMovePntName + "[2]",
                                                    pleftMovePntName + "[3]");

                /*
                * Measure the RODPNT
                */

                if (tipRootParams.MeasureNow && tipRootParams.TipTeethNumber != 0)
                {
                    // Tip points are measured only on teeth from TipTeethList.
                    tmpStr = CreateIfString(true,
                                                            tipRootParams.TipTeethNumber,
                                                            tipRootParams.TipTeethList,
                                                            basicParams.ToothNum);

                    prtWrapper.InsertIfCommand(tmpStr);
                    if (displayCurToothNum)
                    {
                        prtWrapper.InsertCommentReadoutCommand("\"" + rm.GetString("MeasuringTipTooth") + " \" + I");
                    }

                    strAlName = "RODPNT";

                    MeasureRODPoint(strAlName, toothRotAngle / 2);
                    prtWrapper.InsertIfEndCommand();

                }

                /*
                 * Measure the pitch right side
                 */
                if (displayCurToothNum)
                {
                    prtWrapper.InsertCommentReadoutCommand("\"" + rm.GetString("MeasuringPitchRightSideTooth") + " \" + I");
                }
                // The probe moves to the right-side measuring point before the right-flank tip
                // change and the TFR0 measurement.
                prtWrapper.InsertMovePoint(prightMovePntName + "[1]",
                                                    prightMovePntName + "[2]",
                                                    prightMovePntName + "[3]");

                // Change Tip's direction if user doesn't select one tip for all purpose.
                if (!measParams.UserSingleOneTip)
                {
                    // The right side follows the left side's tip rules, but the test here is A > 0
                    // and the Y component is negated: 20 teeth external gives (-0.988, 0.156, 0).
                    if (measParams.AAngle > 0)
                    {
                        tipDir[0] = System.Math.Cos((90 - measParams.AAngle) * DEG2RAD);
                        tipDir[1] = 0;
                        tipDir[2] = System.Math.Sin((90 - measParams.AAngle) * DEG2RAD);
                        GearMath.Normalize(ref tipDir);
                    }
                    else
                    {
                        double mult = 1.0;
                        if (basicParams.Orientation == CYGearOrientation.External)
                        {
                            mult = -1.0;
                        }
                        tipDir[0] = System.Math.Cos(toothRotAngle / 2 * DEG2RAD) * mult;
                        tipDir[1] = -System.Math.Sin(toothRotAngle / 2 * DEG2RAD) * mult;
                        tipDir[2] = 0;
                        GearMath.Normalize(ref tipDir);
                    }

                    if (measParams.MoveUpWhenRotatingtip)
                    {
                        prtWrapper.InsertMovePoint(prightMovePntName + "[1]",
                                                           prightMovePntName + "[2]",
                                                           "CLEARHEIGHT");
                        prtWrapper.InsertTipCommand(tipDir, measParams.ProbeHasWrist);
                        prtWrapper.InsertMovePoint(prightMovePntName + "[1]",
                                                           prightMovePntName + "[2]",
                                                           "CLEARHEIGHT");

                    }
                    else
                    {
                        prtWrapper.InsertTipCommand(tipDir, measParams.ProbeHasWrist);

                    }
                    prtWrapper.InsertMovePoint(prightMovePntName + "[1]",
                                                        prightMovePntName + "[2]",
                                                        prightMovePntName + "[3]");
                }

                nProgValue = 25;
                if (prtWrapper.frmMsg.StopNow)
                {
                    return false;
                }
                Application.DoEvents();

                /*
                  * Measure the TFR0
                  */
                strAlName = "TFR0PNT";
                // After TFR0, an optional IF returns the probe to the right measuring point. It is
                // skipped when CalcIFConditionString returns an empty string.
                MeasureTFR0Point(strAlName, leftDir);
                string tmp1Str = CalcIFConditionString();
                if (tmp1Str != String.Empty)
                {
                    prtWrapper.InsertIfCommand(tmp1Str);
                    prtWrapper.InsertMovePoint(prightMovePntName + "[1]",
                                                       prightMovePntName + "[2]",
                                                       prightMovePntName + "[3]");
                    prtWrapper.InsertIfEndCommand();
                }

                prtWrapper.InsertCommentDocumentCommand("The end of TFR0PNT");
                nProgValue = 30;
                if (prtWrapper.frmMsg.StopNow)
                {
                    return false;
                }
                Application.DoEvents();

                if ((profParams.TeethNumber != 0 && profParams.MeasureNow) ||
                    (leadParams.TeethNumber != 0 && leadParams.MeasureNow))
                {
                    if (!measParams.UseDiffPrb4ProfNLead)
                    {
                        CreateCode4ProfileNLead();
                    }
                }
                nProgValue = 50;
                if (prtWrapper.frmMsg.StopNow)
                {
                    return false;
                }
                Application.DoEvents();

                /*
                 * Add the end to the all teeth's profile and lead measuring
                 */


                if (basicParams.IsSegmentGear)
                {
                    string tmpStr1 = "";

                    // At each segment's last tooth the probe moves to the measuring point and then
                    // up to clearance height. Unlike the segment-start case, no empty check is
                    // made here.
                    tmpStr1 = CreateIfStringforSegLandF(tmpSegmentArray, true, false);
                    prtWrapper.InsertIfCommand(tmpStr1);
                    prtWrapper.InsertMovePoint(pleftMovePntName + "[1]",
                                                        pleftMovePntName + "[2]",
                                                        pleftMovePntName + "[3]");
                    prtWrapper.InsertMovePoint(pleftMovePntName + "[1]",
                                                        pleftMovePntName + "[2]",
                                                        "CLEARHEIGHT");
                    prtWrapper.InsertIfEndCommand();
                }
                else
                {
                    // A non-segmented gear retracts after its last tooth: the probe moves to the
                    // right point and then to the clear plane.
                    tmpStr = string.Format("I=={0}", basicParams.ToothNum);
                    prtWrapper.InsertIfCommand(tmpStr);
                    prtWrapper.InsertMovePoint(prightMovePntName + "[1]",
                                                        prightMovePntName + "[2]",
                                                        prightMovePntName + "[3]");

                    prtWrapper.InsertClearPlaneMove();
                    prtWrapper.InsertIfEndCommand();
                }

                if (basicParams.IsSegmentGear)
                {
                    // This closes the segment IF opened before TFL0.
                    prtWrapper.InsertIfEndCommand();

                }



                /*
                 * Rotate the reference alignment
                 */
                rlName = rlName + ":" + "TEMPALN";
                // The alignment is built from TEMPALN, rotated about ZPLUS by the text expression
                // "-360/N" ("-360/20" for 20 teeth) and saved again as TEMPALN. The returned name
                // feeds the next recall.
                prtWrapper.InsertStartupAlign(rlName, "TEMPALN", true);

                tmpStr = string.Format("-360/{0}", basicParams.ToothNum);
                prtWrapper.InsertRotateOffsetAlign("ZPLUS", tmpStr);

                prtWrapper.InsertEndAlign();
                rlName = prtWrapper.InsertSaveAlign("TEMPALN");

                /*
                 * Create the while instruction
                 */
                tmpStr = "I+1";
                prtWrapper.InsertVariableCommand("I", tmpStr);
                prtWrapper.InsertWhileCommand("", true);
                nProgValue = 55;
                if (prtWrapper.frmMsg.StopNow)
                {
                    return false;
                }
                /*
                 * Measure the profile and lead of other teeth's all sides
                 */
                if (measParams.UseDiffPrb4ProfNLead)
                {
                    if ((profParams.TeethNumber != 0 && profParams.MeasureNow) ||
                        (leadParams.TeethNumber != 0 && leadParams.MeasureNow))
                    {
                        FileInfo _probeFileInfo = new FileInfo(measParams.ProbeFile4ProfNLead);
                        string hcfName = _probeFileInfo.Name.Remove(_probeFileInfo.Name.Length - 4, 4);

                        prtWrapper.InsertLoadProbe(hcfName);
                        /*
                         * Begin to create p/l measurement code for t-probe
                         */
                        prtWrapper.InsertAlignmentRecall(originAliName, originAliId, false);

                        rlName = prtWrapper.InsertSaveAlign("TEMPALN");

                        prtWrapper.InsertVariableCommand("I", "1");

                        tmpStr = string.Format("I<={0}", basicParams.ToothNum);
                        prtWrapper.InsertWhileCommand(tmpStr, false);

                        int nTmp = rlName.Length;
                        // Here the saved name is stripped of its last four characters, not split
                        // at '.' as in the pitch loop.
                        rlName = rlName.Remove(nTmp - 4, 4);
                        prtWrapper.InsertAlignmentRecall(rlName, "TEMPALN", false);
                        CreateCode4ProfileNLead();

                        rlName = rlName + ":" + "TEMPALN";
                        prtWrapper.InsertStartupAlign(rlName, "TEMPALN", true);

                        tmpStr = string.Format("-360/{0}", basicParams.ToothNum);
                        prtWrapper.InsertRotateOffsetAlign("ZPLUS", tmpStr);

                        prtWrapper.InsertEndAlign();

                        rlName = prtWrapper.InsertSaveAlign("TEMPALN");

                        tmpStr = "I+1";
                        prtWrapper.InsertVariableCommand("I", tmpStr);
                        prtWrapper.InsertWhileCommand("", true);
                    }
                }
            }
            else
            {
                // Without a pitch measurement, a single loop runs profile and lead only. It starts
                // from the TEMPALN saved at the beginning and rotates the alignment one tooth per
                // pass in the same way.
                if ((profParams.TeethNumber != 0 && profParams.MeasureNow) ||
                    (leadParams.TeethNumber != 0 && leadParams.MeasureNow))
                {
                    prtWrapper.InsertVariableCommand("I", "1");

                    tmpStr = string.Format("I<={0}", basicParams.ToothNum);
                    prtWrapper.InsertWhileCommand(tmpStr, false);
                    int tmpInt = rlName.Length;
                    rlName = rlName.Remove(tmpInt - 4, 4);
                    prtWrapper.InsertAlignmentRecall(rlName, "TEMPALN", false);
                    CreateCode4ProfileNLead();

                    rlName = rlName + ":" + "TEMPALN";
                    prtWrapper.InsertStartupAlign(rlName, "TEMPALN", true);

                    tmpStr = string.Format("-360/{0}", basicParams.ToothNum);
                    prtWrapper.InsertRotateOffsetAlign("ZPLUS", tmpStr);

                    prtWrapper.InsertEndAlign();

                    rlName = prtWrapper.InsertSaveAlign("TEMPALN");

                    tmpStr = "I+1";
                    prtWrapper.InsertVariableCommand("I", tmpStr);
                    prtWrapper.InsertWhileCommand("", true);
                }

            }

            // The original alignment is recalled last, so commands after this point use the
            // starting coordinate system. DoExternalCalculations and MarkAll then run, and
            // progress is set to 100.
            prtWrapper.InsertAlignmentRecall(originAliName, originAliId, false);
            DoExternalCalculations();
            prtWrapper.MarkAll();

            nProgValue = 100;
            Application.DoEvents();
            return true;
        }

    }
}
