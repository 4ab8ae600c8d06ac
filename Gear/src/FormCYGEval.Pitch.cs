/*
 * Evaluates pitch, run-out, tooth thickness, span over teeth and dimension over balls for a
 * cylindrical gear from one probed point per flank per tooth, and writes the results as text and
 * drawing commands to the report plot server. EvalPitchRunoutWithAdjacentPitchError reads the
 * design data and measured features from GearMainWindow's shared state and turns each point into
 * an involute base angle referred to one axial plane. From those angles it derives cumulative,
 * single, adjacent and k-tooth pitch deviations per flank, then solves ball-centre radii for
 * run-out and over-ball distances. For segment gears every statistic is limited to the tooth
 * ranges returned by GetSegmentRange. The page is loaded and set up before any text is written,
 * grade lookups run before printing, and the curves, frame scales and a closing Sync come last.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using RalraNor.Gear.CylinderGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Lib;
using DockingManagerExtender;
using PCDLRN;

namespace RalraNor.Gear
{
	public partial class FormCYGEval : System.Windows.Forms.Form
	{
        /// <summary>
        /// Runs the whole evaluation in one pass. It returns at once when no pitch data is present,
        /// and it returns part way through the point loop when a probed point lies inside the base
        /// circle. Per-tooth working values live in two n×8 arrays, one per flank, plus a 2n×8
        /// run-out array. The drawing helpers at the end receive these arrays only after every
        /// column has been filled.
        /// </summary>
        public void EvalPitchRunoutWithAdjacentPitchError()
        {

            // The guard sits before the page is loaded, so a missing data set leaves the plot
            // server untouched and the previous report as it was.
            if (IsPitchDataAvailable() == false)
            {
                return;
            }

            // Get a reference to the gear in question
            CylGear curGear = GearMainWindow.cylinderGear;
            // basicParam carries the design values and mesdata the probed features. Both are only
            // read in this method, and nothing is written back to them.
            CYGBasicParam basicParam = curGear.BasicParams;
            CYGMeasure mesdata = GearMainWindow.mesCylGear;

            // Load page info of svr..xml
            LoadPitchRunoutPageWithAdjacentPitchError(GearMainWindow.pathPlotSrvXmlFile);

            // Setup
            SetupReportPage();

            // define variable
            CYGPitch measPitch = mesdata.measFeatures.featPitch;
            // measTipRoot is used only for the tip and root circle rows near the end of the
            // report.
            CYGTipRoot measTipRoot = mesdata.measFeatures.featTipRoot;
            // zRef is the axial reference plane. It is fixed by the first right-flank point and
            // then used to untwist every point of both flanks, so both flanks share one plane.
            double zRef = 0.0;
            // i, j and k are reused across many loops. j is also set to 0 on its own to select the
            // first tooth in the ball-diameter search.
            int i = 0, j = 0, k = 0;// variable in loop
            // count is reset and reused as the divisor for the thickness, span and over-ball
            // averages, each counting only the teeth that pass the segment filter.
            int count = 0;
            // 0 selects inch handling and 1 selects mm. A unit that is neither keeps the initial 0
            // and therefore follows every inch branch below.
            int unit_opiton = 0;
            if (basicParam.Unit == CYGearUnit.inch)
            {
                unit_opiton = 0;
            }
            else if (basicParam.Unit == CYGearUnit.mm)
            {
                unit_opiton = 1;
            }

            // dMeasUnit : conversion of the measured coordinates
            double dMeasUnit;
            // With inch input, every coordinate and length is multiplied by 25.4, so the geometry
            // below always runs in mm. Results are divided by dMeasUnit again before printing, so
            // they come back in the input unit.
            if (unit_opiton == 0)
            {
                dMeasUnit = 25.4;
            }
            else
            {
                dMeasUnit = 1.0;
            }

            // The addendum modifier feeds only the contact circle of the ball-size search and the
            // report line that prints it.
            double dAddModify = basicParam.AddendumModifier;
            double dFaceWidth = basicParam.FaceWidth;
            double dPitchModule = basicParam.NormModule;
            if (unit_opiton == 0)
            {
                // In inch mode the field holds a normal diametral pitch, as the report label
                // further down shows. 25.4 / P turns it into a module in mm; for example, P = 10
                // gives 2.54 mm. This keeps B and pitchRadius in mm, like the scaled coordinates.
                dPitchModule = 25.4 / dPitchModule; // For plot P/D .
            }

            int iPitchTeeth = basicParam.ToothNum;
            double dPressAngle = basicParam.PressAngle;
            // iTeethSpace is the same k that drives the k-pitch columns. It is passed unchanged to
            // every GearQual call.
            int iTeethSpace = measPitch.EvaParams.TolCumKValue;
            int iOrientat = 1;

            // iOrientat only feeds dZDir below: 0 for external teeth and 1 for every other
            // orientation.
            if (basicParam.Orientation == CYGearOrientation.External)
            {
                iOrientat = 0;
            }
            else
            {
                iOrientat = 1;
            }
            double dPitchHelixAngle = basicParam.HelixAngle;

            // 函数体内部区分RH or LH
            int iRLHand = 0;
            // A spur gear (None) forces the helix angle to 0, so H and every helix term vanish and
            // the hand prints as S. A direction outside the three cases keeps iRLHand 0 but leaves
            // the angle as entered.
            switch (basicParam.HelixDirection)
            {
                case CYGearHelixDirection.None:
                    iRLHand = 0;
                    dPitchHelixAngle = 0.0;
                    break;
                case CYGearHelixDirection.Left:
                    iRLHand = 1;
                    break;
                case CYGearHelixDirection.Right:
                    iRLHand = 2;
                    break;
             }

            // Every working array is sized by the tooth count, and RightPoints and LeftPoints are
            // read at each index below it, so both point lists must hold at least this many
            // entries.
            int iPitchCnt = iPitchTeeth; // Teeth cnt .
            double dPitchTeeth = iPitchTeeth;

            double dPitchAngle = dPressAngle;
            double dPitchAngleRad = dPitchAngle * DEG2RAD;
            double dPitchHelixAngleAbs = Math.Abs(dPitchHelixAngle);
            // The magnitude of β is used here. The hand is carried separately by dHelixDir, so
            // left and right gears share all the trigonometry.
            double dPitchHelixAngleRad = dPitchHelixAngleAbs * DEG2RAD; // 分度圆螺旋角
            // dWheelWidth is the face width converted to mm. It is used only as an input to the
            // GearQual lookups.
            double dWheelWidth = dMeasUnit * dFaceWidth;
            double pcdPitchModule;
            pcdPitchModule = CalcPitchCircleDiameter();

            double dHelixDir;
            // dHelixDir is −1 for a left hand and +1 for right hand and spur. It sets the sign of
            // the axial part of the flank normal and of the helix untwist applied to each point.
            if (iRLHand == 1) 
            {
                dHelixDir = -1.0;
            }
            else
            {
                dHelixDir = 1.0;
            }

            double dZDir;
            // dZDir flips the side of every construction for internal teeth. It affects the offset
            // along the normal, the normal's sign, the contact circle (outside or inside the pitch
            // circle), the sign of the ball-centre involute, the over-ball sign and which flanks
            // bound a space.
            if (iOrientat == 0)
            {// Convexial
                dZDir = 1.0;
            }
            else
            {
                dZDir = -1.0;  // Concave
            }

            // factor from measured unit to plotted unit
            double dPlotFactor;
            // Deviations come out in mm. ×1000 gives µm, and the inch factor equals 10000 / 25.4,
            // so 1 mm becomes 393.7 ten-thousandths of an inch. For example, 0.0035 mm prints as
            // 3.5 in mm mode or as 1.4 in inch mode.
            if (unit_opiton == 0)
            {
                dPlotFactor = 393.7007874015748;
            }
            else
            {
                dPlotFactor = 1000.0;
            }

            // factor for the tolerances
            double dUnitConv;
            // Tolerances are entered in the input unit. ×1000 turns mm into µm and ×10000 turns
            // inches into ten-thousandths of an inch, which is the same unit dPlotFactor produces,
            // so value and tolerance compare directly.
            if (unit_opiton == 0)
            {
                dUnitConv = 10000.0;
            }
            else
            {
                dUnitConv = 1000.0;
            }

            // A negative required grade skips the tolerance lookups and the printing of required
            // grades further down.
            int iQualityGrade = GetQualityGrade();

            // The ball diameter is in mm. A value of 0.1 or less is treated as not given, and a
            // diameter is then computed from the tooth geometry before run-out is evaluated.
            double dBallDiam = dMeasUnit * measPitch.EvaParams.BallSize;
            double pitchPlotPv = measPitch.EvaParams.PlotMagnPitch;
            // A magnification of zero is replaced by 100 because the scale labels divide 10000 by
            // it and the frame scales divide 10 by it.
            if (pitchPlotPv == 0)
            {
                pitchPlotPv = 100;
            }
            double fianlPlotPv = measPitch.EvaParams.PlotMagnRunout;
            if (fianlPlotPv == 0)
            {
                fianlPlotPv = 100;
            }
            bool evalDimOverBalls = measPitch.EvaParams.EvalDimensionOverBalls;
            double maxOverBall = measPitch.EvaParams.MaxOverBall;
            double minOverBall = measPitch.EvaParams.MinOverBall;
            bool evalSpanOverTeeth = measPitch.EvaParams.EvalSpanOverTeeth;
            int spanedTeethNumber = measPitch.EvaParams.SpanedTeethNumber;
            double spanMax = measPitch.EvaParams.SpanMax;
            double spanMin = measPitch.EvaParams.SpanMin;
            bool evalThicknessSpaceWidth = measPitch.EvaParams.EvalThicknessSpaceWidth;
            double thickNom = measPitch.EvaParams.ThickNom;
            double thickMax = measPitch.EvaParams.ThickMax;
            double thickMin = measPitch.EvaParams.ThickMin;
            // k pairs tooth j with tooth j + k in the k-pitch columns. With k = 3 on a 20-tooth
            // gear, tooth 18 pairs with the tooth at index 1 through Imod.
            int tolCumKValue = measPitch.EvaParams.TolCumKValue;
            // All tolerances are converted before any comparison. The T-mode GearQual calls
            // further down take them by ref and may replace them.
            double tolPitchVar = dUnitConv * measPitch.EvaParams.TolAdjPitchError;  //相邻齿距偏差tolPitchVar
            double tolTotalPitch = dUnitConv * measPitch.EvaParams.TolCumPitchError; //齿距累积偏差 tolTotalPitch
            double tolKPitchVar = dUnitConv * measPitch.EvaParams.TolCumKTeethPitchError;  //k跨齿距累积偏差tolKPitchVar
            double tolSinglePitch = dUnitConv * measPitch.EvaParams.TolIndPitchError;  // 单个齿距偏差tolSinglePitch
            double tolRunout = dUnitConv * measPitch.EvaParams.TolRunout; //径向跳动
            // dZering is the requested measuring plane in mm. A magnitude of 0.1 or less means the
            // plane is taken from the first right-flank point instead.
            double dZering = dMeasUnit * measPitch.MeasZCoord;

            // Evaluation 开始
            int spanTeeth = 0;
            // Columns 0–2 first hold the offset XYZ and are later overwritten with cumulative,
            // single and adjacent deviations. Columns 3–5 first hold the normal and later the
            // thickness (right array only), the span (right array only) and the k-pitch. Column 6
            // holds the untwisted base angle and column 7 the pitch-circle angle. In runoutPoints,
            // column 0 is the ball-centre radius, 1 the centre angle, 2 the run-out, 3 the
            // over-ball distance, and 4 and 5 the tooth numbers.
            double[,] measPointsR = new double[iPitchCnt, 8];
            double[,] measPointsL = new double[iPitchCnt, 8];
            double[,] runoutPoints = new double[2 * iPitchCnt, 8];

            // alpha is the transverse pressure angle, from tan αt = tan αn / cos β. For a spur
            // gear it equals the normal pressure angle.
            double alpha = Math.Atan(Math.Tan(dPitchAngleRad) / Math.Cos(dPitchHelixAngleRad));
            // a_tem is the base diameter z·mn·cos αt / cos β. For example, z = 20, mn = 2, α = 20°
            // and β = 0 give 40·0.93969 = 37.588 mm, so B = 18.794 mm.
            double a_tem = dPitchTeeth * dPitchModule * Math.Cos(alpha) / Math.Cos(dPitchHelixAngleRad);
            double B = 0.5 * a_tem; // base radius

            // H is the base helix angle, from sin βb = sin β·cos αn. It is 0 for a spur gear,
            // which removes every helix term below.
            double H = Math.Asin(Math.Sin(dPitchHelixAngleRad) * Math.Cos(dPitchAngleRad));

            // This is the pitch diameter z·mn / cos β, 40 mm in the example above. The same value
            // is passed to every GearQual call.
            pcdPitchModule = dPitchTeeth * dPitchModule / Math.Cos(dPitchHelixAngleRad);

            double pitchRadius = 0.5 * pcdPitchModule;
            // C is the transverse pressure angle at the pitch circle. In the example, acos(18.794
            // / 20) = 20°, and its involute is tan C − C = 0.36397 − 0.34907 = 0.014904 rad.
            double C = Math.Acos(B / pitchRadius);
            double involute = Math.Tan(C) - C;
            // displace is that involute in degrees, 0.8540° in the example. It is the turn between
            // the point where the involute leaves the base circle and the point where it crosses
            // the pitch circle.
            double displace = involute * RAD2DEG;

            double sides;
            double[] edge = new double[7];
            // Pass 1 reads the right flanks with sides = +1, and pass 2 reads the left flanks with
            // sides = −1. sides mirrors every roll direction, so one formula serves both flanks.
            for (int flg = 1; flg < 3; flg++)
            {
                if (flg == 1)
                {
                    sides = 1.0;
                }
                else
                {
                    sides = -1.0;
                }
                for (j = 0; j < iPitchCnt; j++)
                {
                    double edgeCoord;
                    if (flg == 1)
                    {
                        // Each stored point is cast to DrarenoBevelPoint, and its coordinates are
                        // scaled to mm before use.
                        edge[0] = dMeasUnit * ((SpiralBevelGear.Lib.DrarenoBevelPoint)measPitch.RightPoints[j]).X;
                        edge[1] = dMeasUnit * ((SpiralBevelGear.Lib.DrarenoBevelPoint)measPitch.RightPoints[j]).Y;
                        edge[2] = dMeasUnit * ((SpiralBevelGear.Lib.DrarenoBevelPoint)measPitch.RightPoints[j]).Z;
                        // edgeCoord is half of the point's TipDiam value, scaled to mm. It is the
                        // distance the point is moved along the flank normal. The left-flank
                        // branch also reads this value from RightPoints.
                        edgeCoord = dMeasUnit * ((SpiralBevelGear.Lib.DrarenoBevelPoint)measPitch.RightPoints[j]).TipDiam / 2.0;
                    }
                    else
                    {
                        edge[0] = dMeasUnit * ((SpiralBevelGear.Lib.DrarenoBevelPoint)measPitch.LeftPoints[j]).X;
                        edge[1] = dMeasUnit * ((SpiralBevelGear.Lib.DrarenoBevelPoint)measPitch.LeftPoints[j]).Y;
                        edge[2] = dMeasUnit * ((SpiralBevelGear.Lib.DrarenoBevelPoint)measPitch.LeftPoints[j]).Z;
                        edgeCoord = dMeasUnit * ((SpiralBevelGear.Lib.DrarenoBevelPoint)measPitch.RightPoints[j]).TipDiam / 2.0;
                    }
                    // majDist is the radial distance of the point in the transverse (XY) plane.
                    double majDist = Math.Sqrt(Math.Pow(edge[0], 2.0) + Math.Pow(edge[1], 2.0));
                    // An involute exists only outside the base circle, and r ≤ B would put a
                    // negative number under the root below. The method then returns with the page
                    // already loaded and set up, so no values, curves or closing Sync are written.
                    if (majDist > B)  /// 当测量点大于基圆处为有效点 .
                    {
                        // The roll length is the tangent length from the point to the base circle.
                        // For example, r = 20 and B = 18.794 give √(400 − 353.21) = 6.840 mm.
                        double rollLength = Math.Sqrt(majDist * majDist - Math.Pow(B, 2.0));
                        // acos only yields 0–180°, so points with negative Y are mirrored to
                        // 180–360°. For example, (−10, −10) gives 135°, which becomes 225°.
                        double rotateAngle = Math.Acos(edge[0] / majDist) * RAD2DEG;
                        if (edge[1] < 0.0) /// 当前是第3/4像限,使用360度系统标识此点
                        {
                            rotateAngle = 360.0 - rotateAngle;
                        }
                        // normalAngle is the direction of the point where the tangent touches the
                        // base circle, on the side of the point that sides selects.
                        double normalAngle = rotateAngle + sides * Math.Acos(B / majDist) * RAD2DEG;
                        // Rolling back by (rollLength − dZDir·edgeCoord·cos H) / B radians gives
                        // the angle at which this involute leaves the base circle. The offset is
                        // removed in the transverse plane before the angle is found. With
                        // edgeCoord = 0, 6.840 / 18.794 = 0.3640 rad, or 20.85° behind
                        // normalAngle.
                        double baseAngle = normalAngle - sides * (rollLength - dZDir * edgeCoord * Math.Cos(H)) / B * RAD2DEG;

                        // This is the flank unit normal. The transverse part is scaled by cos H
                        // and the axial part is sin H with the helix sign, and dZDir·sides turns
                        // it over for internal teeth and for the left flank.
                        edge[3] = dZDir * sides * Math.Sin(normalAngle * DEG2RAD) * Math.Cos(H);
                        edge[4] = -dZDir * sides * Math.Cos(normalAngle * DEG2RAD) * Math.Cos(H);
                        edge[5] = dZDir * sides * dHelixDir * Math.Sin(H);
                        // The point is moved by edgeCoord against the normal. Of the moved
                        // coordinates, only Z is used later, for zRef and the untwist, because
                        // columns 0–2 are overwritten by the deviations.
                        edge[0] = edge[0] - edgeCoord * edge[3];
                        edge[1] = edge[1] - edgeCoord * edge[4];
                        edge[2] = edge[2] - edgeCoord * edge[5];

                        // zRef is set only once, at tooth 0 of the right flank. Every later point
                        // of either flank is untwisted to that same plane.
                        if (j == 0 && flg == 1)
                        {
                            // A near-zero requested Z means the plane of the first moved point is
                            // used. Any other value is taken as given, already in mm.
                            if (Math.Abs(dZering) <= 0.1)
                            {
                                zRef = edge[2];
                            }
                            else
                            {
                                zRef = dZering;
                            }
                        }

                        // 螺旋齿轮Z位置修正
                        double correctedAngle = baseAngle + dHelixDir * (zRef - edge[2]) * Math.Tan(H) / B * RAD2DEG;
                        // The line above turns each base angle to the zRef plane by the axial
                        // offset × tan H / B radians. For example, H = 10°, B = 18.794 and a point
                        // 5 mm below zRef give 0.0469 rad, or 2.688°.
                        edge[6] = correctedAngle;
                        // Adding sides·displace moves from the base-circle start of the involute
                        // to its pitch-circle crossing: +0.854° for the right flank and −0.854°
                        // for the left flank in the example. The thickness is measured between
                        // these angles.
                        double displaceDeg = correctedAngle + sides * displace;

                        // Both flanks keep all seven edge values plus the pitch-circle angle in
                        // column 7. Only columns 6 and 7 survive unchanged to the end.
                        if (flg == 1)
                        {
                            for (k = 0; k < 7; k++)
                            {
                                measPointsR[j, k] = edge[k];
                            }
                            measPointsR[j, 7] = displaceDeg;
                        }
                        else
                        {
                            for (k = 0; k < 7; k++)
                            {
                                measPointsL[j, k] = edge[k];
                            }
                            measPointsL[j, 7] = displaceDeg;
                        }
                    }
                    else /// 假如有无效点，视为点测量错误结束测量
                    {
                        return;
                    }
                } // end j
            }	// end flg

            // The untwisted base angles of tooth 0 are the zero reference for every cumulative
            // deviation on their flank.
            double oriOfdisRun1 = measPointsR[0, 6];
            double oriOfdisRun2 = measPointsL[0, 6];

            // 计算所有齿距偏差
            double toothAngle = 360.0 / dPitchTeeth;
            // Row 0 is the reference tooth, so its cumulative, single and k-pitch values start at
            // 0. The solid-gear loop therefore begins at tooth 1.
            measPointsR[0, 0] = 0.0;
            measPointsR[0, 1] = 0.0;
            measPointsR[0, 5] = 0.0;
            measPointsL[0, 0] = 0.0;
            measPointsL[0, 1] = 0.0;
            measPointsL[0, 5] = 0.0;

            //----------Segment Gear Process begin--------------------------------------------
            int[,] SectorRange = null;
            // SectorRange stays null for solid gears. Every later use of it is guarded by
            // IsSegmentGear.
            int iSegnumber = 0;
            if (basicParam.IsSegmentGear)
            {
                // Each row holds the 1-based first and last tooth of one range, which is why the
                // inner loop runs j from start − 1 to end − 1.
                SectorRange = GetSegmentRange(basicParam.SegmentIntervalsToothNo);
                // Length counts every element of the two-column array, so halving it gives the
                // number of ranges. For example, two ranges hold 4 elements, giving 2.
                iSegnumber = SectorRange.Length / 2;

                for (i = 0; i < iSegnumber; i++)
                {
                    int startTooth = SectorRange[i, 0];
                    int endTooth = SectorRange[i, 1];

                    // Within a range, the same per-tooth formulas as for a solid gear are applied,
                    // with extra zeroing at range borders.
                    for (j = startTooth - 1; j < endTooth; j++)
                    {
                        double value1 = measPointsR[j, 6];
                        double value2 = measPointsL[j, 6];
                        // The +180, %360, +360, %360, −180 chain maps any angle into [−180, 180)
                        // despite C#'s sign-keeping %. For example, 350 gives −10 and −350 gives
                        // 10, so a tooth near the 0/360 seam does not jump by a full turn.
                        double temp1 = ((oriOfdisRun1 - (value1 + j * toothAngle) + 180.0) % 360.0 + 360.0) % 360.0 - 180.0;
                        double temp2 = pitchRadius * temp1 * DEG2RAD;
                        double temp3 = ((oriOfdisRun2 - (value2 + j * toothAngle) + 180.0) % 360.0 + 360.0) % 360.0 - 180.0;
                        double temp4 = pitchRadius * temp3 * DEG2RAD;
                        // iLoc is the k-partner of tooth j, taken through Imod with the tooth
                        // count. Its angles come straight from column 6, so rows not yet processed
                        // can be read.
                        int iLoc = Imod(j + tolCumKValue, iPitchCnt);

                        double value3 = measPointsR[iLoc, 6];
                        double value4 = measPointsL[iLoc, 6];
                        double temp5 = ((oriOfdisRun1 - (value3 + iLoc * toothAngle) + 180.0) % 360.0 + 360.0) % 360.0 - 180.0;
                        double temp6 = pitchRadius * temp5 * DEG2RAD;
                        double temp7 = ((oriOfdisRun2 - (value4 + iLoc * toothAngle) + 180.0) % 360.0 + 360.0) % 360.0 - 180.0;
                        double temp8 = pitchRadius * temp7 * DEG2RAD;

                        // Tooth 0 stays the zero reference inside a segment too. Its thickness
                        // column is not touched here.
                        if (j == 0)
                        {
                            measPointsR[j, 0] = 0.0;
                            measPointsL[j, 0] = 0.0;
                            measPointsR[j, 1] = 0.0;
                            measPointsL[j, 1] = 0.0;
                            measPointsR[j, 2] = 0.0;
                            measPointsL[j, 2] = 0.0;
                            measPointsR[j, 5] = 0.0;
                            measPointsL[j, 5] = 0.0;
                        }
                        else
                        {
                            measPointsR[j, 0] = temp2;
                            measPointsL[j, 0] = temp4;
                            // With the 1-based numbering used by the other range checks, j here
                            // names the previous tooth. Single, adjacent and k-pitch values are
                            // kept only when the previous tooth and the k-partner lie inside a
                            // range, so no difference is taken across a gap.
                            if (!IsToothInSegmentRange(j, SectorRange) || !IsToothInSegmentRange(iLoc + 1, SectorRange))
                            {
                                measPointsR[j, 5] = 0.0;
                                measPointsL[j, 5] = 0.0;
                                measPointsR[j, 1] = 0.0;
                                measPointsL[j, 1] = 0.0;
                                measPointsR[j, 2] = 0.0;
                                measPointsL[j, 2] = 0.0;
                            }
                            else
                            {
                                measPointsR[j, 5] = temp6 - temp2;
                                measPointsL[j, 5] = temp8 - temp4;
                                // These reads use row j − 1, which the ascending loop has already
                                // filled in this range.
                                measPointsR[j, 1] = temp2 - measPointsR[j - 1, 0];
                                measPointsL[j, 1] = temp4 - measPointsL[j - 1, 0];
                                measPointsR[j, 2] = measPointsR[j, 1] - measPointsR[j - 1, 1];
                                measPointsL[j, 2] = measPointsL[j, 1] - measPointsL[j - 1, 1];
                            }
                        }
                    }
                    // The rows after each range's end are cleared. A later range's rows are
                    // recomputed afterwards because ranges are processed in order, so only gap
                    // rows and the rows after the last range keep these zeros.
                    for (j = endTooth; j < basicParam.ToothNum; j++)
                    {
                        measPointsR[j, 0] = 0.0;
                        measPointsR[j, 1] = 0.0;
                        measPointsR[j, 2] = 0.0;
                        measPointsR[j, 5] = 0.0;
                        measPointsL[j, 0] = 0.0;
                        measPointsL[j, 1] = 0.0;
                        measPointsL[j, 2] = 0.0;
                        measPointsL[j, 5] = 0.0;
                    }
                }
            }
            //------Segment Gear Process  end--------------------------------------------------

            else
            {
                // The loop must run in ascending order because columns 1 and 2 read row j − 1.
                // Column 6, which iLoc reads, is never changed here, so partners ahead of j are
                // read correctly.
                for (j = 1; j < iPitchCnt; j++)
                {
                    double value1 = measPointsR[j, 6];
                    double value2 = measPointsL[j, 6];
                    // Tooth j's base angle plus j·360/z is compared with tooth 0's angle. The
                    // wrapped difference is the angular pitch deviation of tooth j relative to
                    // tooth 0.
                    double temp1 = ((oriOfdisRun1 - (value1 + j * toothAngle) + 180.0) % 360.0 + 360.0) % 360.0 - 180.0;
                    // Multiplying the angle by pitchRadius in radians turns it into an arc at the
                    // pitch circle. For example, 0.01° at r = 20 gives 0.00349 mm, which prints as
                    // 3.5 µm.
                    double temp2 = pitchRadius * temp1 * DEG2RAD;
                    measPointsR[j, 0] = temp2;
                    double temp3 = ((oriOfdisRun2 - (value2 + j * toothAngle) + 180.0) % 360.0 + 360.0) % 360.0 - 180.0;
                    double temp4 = pitchRadius * temp3 * DEG2RAD;
                    measPointsL[j, 0] = temp4;
                    // Imod keeps the k-partner index within the tooth count, so the last k teeth
                    // pair with teeth near the start.
                    int iLoc = Imod(j + tolCumKValue, iPitchCnt);
                    double value3 = measPointsR[iLoc, 6];
                    double value4 = measPointsL[iLoc, 6];
                    double temp5 = ((oriOfdisRun1 - (value3 + iLoc * toothAngle) + 180.0) % 360.0 + 360.0) % 360.0 - 180.0;
                    double temp6 = pitchRadius * temp5 * DEG2RAD;
                    // The k-pitch is the cumulative deviation of the partner minus that of tooth
                    // j. Both are computed directly from angles, so the result does not depend on
                    // row order.
                    measPointsR[j, 5] = temp6 - temp2;
                    double temp7 = ((oriOfdisRun2 - (value4 + iLoc * toothAngle) + 180.0) % 360.0 + 360.0) % 360.0 - 180.0;
                    double temp8 = pitchRadius * temp7 * DEG2RAD;
                    measPointsL[j, 5] = temp8 - temp4;
                    // The single pitch deviation is the change in cumulative deviation from the
                    // previous tooth.
                    measPointsR[j, 1] = temp2 - measPointsR[j - 1, 0];
                    measPointsL[j, 1] = temp4 - measPointsL[j - 1, 0];
                    // The adjacent deviation is the change in single deviation from the previous
                    // tooth. Row 1's value is recomputed after the loop.
                    measPointsR[j, 2] = measPointsR[j, 1] - measPointsR[j - 1, 1];
                    measPointsL[j, 2] = measPointsL[j, 1] - measPointsL[j - 1, 1];
                }
            }
            // 死角修正
            measPointsR[0, 1] = measPointsR[0, 0] - measPointsR[iPitchCnt - 1, 0];
            // Row 0 closes the circle: its single deviation is cum[0] − cum[n−1], and its adjacent
            // deviation is single[0] − single[n−1]. On a 20-tooth gear, the last row used is 19.
            measPointsR[0, 2] = measPointsR[0, 1] - measPointsR[iPitchCnt - 1, 1];
            // Row 1's adjacent deviation was computed while row 0's single deviation was still 0,
            // so it is recomputed with the closing value.
            measPointsR[1, 2] = measPointsR[1, 1] - measPointsR[0, 1];
            measPointsL[0, 1] = measPointsL[0, 0] - measPointsL[iPitchCnt - 1, 0];
            measPointsL[0, 2] = measPointsL[0, 1] - measPointsL[iPitchCnt - 1, 1];
            measPointsL[1, 2] = measPointsL[1, 1] - measPointsL[0, 1];

            // 0 累积齿距偏差， 1 单个齿距偏差 ，2 相邻齿距偏差 ，5 跨k个齿距
            int adjMinPosR = 0;
            int kMinPosR = 0;
            int adjMinPosL = 0;
            int kMinPosL = 0;
            int adjMaxPosR = 0;
            int kMaxPosR = 0;
            int adjMaxPosL = 0;
            int kMaxPosL = 0;
            // The extremes start at ±1e10, so the first real value always replaces them. The
            // 1-based positions are filled only for the adjacent and k-pitch columns, which are
            // the ones printed with positions.
            double adjMinR = 1.0e+10;
            double singleMinR = 1.0e+10;
            double kMinR = 1.0e+10;
            double cumMinR = 1.0e+10;
            double adjMinL = 1.0e+10;
            double singleMinL = 1.0e+10;
            double kMinL = 1.0e+10;
            double cumMinL = 1.0e+10;
            double adjMaxR = -1.0e+10;
            double singleMaxR = -1.0e+10;
            double kMaxR = -1.0e+10;
            double cumMaxR = -1.0e+10;
            double adjMaxL = -1.0e+10;
            double singleMaxL = -1.0e+10;
            double kMaxL = -1.0e+10;
            double cumMaxL = -1.0e+10;
            // Every row is scanned, including rows cleared to 0 for segment gaps, and the same
            // loop serves both flanks.
            for (j = 0; j < iPitchCnt; j++)
            {
                if (measPointsR[j, 0] > cumMaxR)
                {
                    cumMaxR = measPointsR[j, 0];
                }
                if (measPointsR[j, 0] < cumMinR)
                {
                    cumMinR = measPointsR[j, 0];
                }
                if (measPointsL[j, 0] > cumMaxL)
                {
                    cumMaxL = measPointsL[j, 0];
                }
                if (measPointsL[j, 0] < cumMinL)
                {
                    cumMinL = measPointsL[j, 0];
                }
                // 单个齿距偏差
                if (measPointsR[j, 1] > singleMaxR)
                {
                    singleMaxR = measPointsR[j, 1];
                }
                if (measPointsR[j, 1] < singleMinR)
                {
                    singleMinR = measPointsR[j, 1];
                }
                if (measPointsL[j, 1] > singleMaxL)
                {
                    singleMaxL = measPointsL[j, 1];
                }
                if (measPointsL[j, 1] < singleMinL)
                {
                    singleMinL = measPointsL[j, 1];
                }
                //相邻齿距偏差
                if (measPointsR[j, 2] > adjMaxR)
                {
                    // Positions are stored 1-based for the report. A strict comparison keeps the
                    // first tooth when two teeth share an extreme.
                    adjMaxR = measPointsR[j, 2];
                    adjMaxPosR = j + 1;
                }
                if (measPointsR[j, 2] < adjMinR)
                {
                    adjMinR = measPointsR[j, 2];
                    adjMinPosR = j + 1;
                }
                if (measPointsL[j, 2] > adjMaxL)
                {
                    adjMaxL = measPointsL[j, 2];
                    adjMaxPosL = j + 1;
                }
                if (measPointsL[j, 2] < adjMinL)
                {
                    adjMinL = measPointsL[j, 2];
                    adjMinPosL = j + 1;
                }
                //跨K个齿距
                if (measPointsR[j, 5] > kMaxR)
                {
                    kMaxR = measPointsR[j, 5];
                    kMaxPosR = j + 1;
                }
                if (measPointsR[j, 5] < kMinR)
                {
                    kMinR = measPointsR[j, 5];
                    kMinPosR = j + 1;
                }
                if (measPointsL[j, 5] > kMaxL)
                {
                    kMaxL = measPointsL[j, 5];
                    kMaxPosL = j + 1;
                }
                if (measPointsL[j, 5] < kMinL)
                {
                    kMinL = measPointsL[j, 5];
                    kMinPosL = j + 1;
                }
            }
            // The total and k values are spreads (max − min), scaled to the plot unit. For
            // example, a cumulative max of 0.004 mm and min of −0.002 mm give 6.0 µm.
            double totalPitchR = dPlotFactor * (cumMaxR - cumMinR);
            double kPitchR = dPlotFactor * (kMaxR - kMinR);
            // The single and adjacent values are the largest magnitude on either sign, while
            // pitchRange below is the full spread of single deviations.
            double singlePitchR = dPlotFactor * Math.Max(Math.Abs(singleMaxR), Math.Abs(singleMinR));
            double pitchRangeR = dPlotFactor * (singleMaxR - singleMinR);
            double adjPitchR = dPlotFactor * Math.Max(Math.Abs(adjMaxR), Math.Abs(adjMinR));
            double totalPitchL = dPlotFactor * (cumMaxL - cumMinL);
            double kPitchL = dPlotFactor * (kMaxL - kMinL);
            double singlePitchL = dPlotFactor * Math.Max(Math.Abs(singleMaxL), Math.Abs(singleMinL));
            double pitchRangeL = dPlotFactor * (singleMaxL - singleMinL);
            double adjPitchL = dPlotFactor * Math.Max(Math.Abs(adjMaxL), Math.Abs(adjMinL));

            // 齿厚
            double angle1, angle2, angleDiff;
            double dActTseMax = -1.0e+10;
            double dActTseMin = 1.0e+10;
            double dActAveTse = 0.0;
            int tseMaxTooth = 0;
            int tseMinTooth = 0;
            for (j = 0; j < iPitchCnt; j++)
            {
                angle1 = measPointsR[j, 7];
                angle2 = measPointsL[j, 7];
                // The wrapped angle between the left and right pitch-circle crossings of one tooth
                // is the transverse angular thickness at the pitch circle.
                angleDiff = ((angle2 - angle1 + 180.0) % 360.0 + 360.0) % 360.0 - 180.0;
                // Arc × cos β gives the normal arc thickness. For example, z = 20, m = 2, β = 0
                // and a difference of 9° give 20·0.15708 = 3.1416 mm, half of π·m. The result is
                // stored only in the right array's column 3.
                measPointsR[j, 3] = pitchRadius * Math.Abs(angleDiff) * DEG2RAD * Math.Cos(dPitchHelixAngleRad);
            }
            // Only teeth inside a segment range count toward the extremes and the average.
            count = 0;
            for (j = 0; j < iPitchCnt; j++)
            {
                // Using <= and >= lets a later tooth replace an equal extreme, so ties report the
                // last such tooth.
                if (!basicParam.IsSegmentGear || IsToothInSegmentRange(j + 1, SectorRange))
                {
                    if (dActTseMax <= measPointsR[j, 3])
                    {
                        dActTseMax = measPointsR[j, 3];
                        tseMaxTooth = j + 1;
                    }
                    if (dActTseMin >= measPointsR[j, 3])
                    {
                        dActTseMin = measPointsR[j, 3];
                        tseMinTooth = j + 1;
                    }
                    count++;
                    dActAveTse += measPointsR[j, 3];
                }
            }
            // The average is taken over the counted teeth. Dividing by dMeasUnit then returns all
            // three values to the input unit; in inch mode, 3.1416 mm becomes 0.12368 in.
            dActAveTse /= count;
            dActTseMax /= dMeasUnit;
            dActTseMin /= dMeasUnit;
            dActAveTse /= dMeasUnit;

            // 公法线
            double spanMeasMax = -1.0e+10;
            double spanMeasMin = 1.0e+10;
            double spanMeasAve = 0.0;
            int spanMinTooth = 1000000;
            int spanMaxTooth = -10000000;
            int spanMinEnd = 1000000;
            int spanMaxEnd = -10000000;
            spanTeeth = spanedTeethNumber;
            // A span needs at least two teeth. Below that, the span extremes keep their ±1e10
            // start values and the average stays 0.
            if (spanTeeth >= 2)
            {
                for (j = 0; j < iPitchCnt; j++)
                {
                    int startIdx = j;
                    // The span runs from tooth j's left flank to the right flank of tooth j + k −
                    // 1, using the untwisted base angles in column 6.
                    int endIdx = Imod(j + spanTeeth - 1, iPitchCnt);
                    angle1 = measPointsL[startIdx, 6];
                    angle2 = measPointsR[endIdx, 6];
                    angleDiff = ((angle2 - angle1 + 180.0) % 360.0 + 360.0) % 360.0 - 180.0;
                    // The base-circle arc B·Δ·cos H is the span length in the normal plane. For
                    // example, B = 18.794, H = 0 and a 45° difference give 18.794·0.7854 = 14.761
                    // mm. It is stored in the input unit in column 4.
                    double spanLength = B * Math.Abs(angleDiff) * DEG2RAD * Math.Cos(H);
                    measPointsR[j, 4] = spanLength / dMeasUnit;
                }
                count = 0;
                for (j = 0; j < iPitchCnt; j++)
                {
                    if (basicParam.IsSegmentGear)
                    {
                        int startIdx = j;
                        int endIdx = Imod(j + spanTeeth - 1, iPitchCnt);
                        // For segment gears, a span counts only when both its first and last teeth
                        // lie inside a range.
                        if (!IsToothInSegmentRange(startIdx + 1, SectorRange) || !IsToothInSegmentRange(endIdx + 1, SectorRange))
                        {
                            continue;
                        }
                    }
                    // A strict comparison keeps the first tooth on ties. The end tooth is stored
                    // 1-based alongside the start tooth.
                    if (measPointsR[j, 4] > spanMeasMax)
                    {
                        spanMeasMax = measPointsR[j, 4];
                        spanMaxTooth = j + 1;
                        // The end tooth number is the same Imod index as above, plus one.
                        spanMaxEnd = Imod(j + spanTeeth - 1, iPitchCnt) + 1;
                    }
                    if (measPointsR[j, 4] < spanMeasMin)
                    {
                        spanMeasMin = measPointsR[j, 4];
                        spanMinTooth = j + 1;
                        spanMinEnd = Imod(j + spanTeeth - 1, iPitchCnt) + 1;
                    }
                    spanMeasAve += measPointsR[j, 4];
                    count++;
                }
                spanMeasAve /= count;
            }

            // 径向跳动
            int runoutFailed = 0;
            double runoutValue = 0.0;
            double ballMax = 0.0;
            double ballMin = 0.0;
            double ballAve = 0.0;
            int ballMaxTooth1 = 0;
            int ballMaxTooth2 = 0;
            int ballMinTooth1 = 0;
            int ballMinTooth2 = 0;
            int leftIdx;
            // With no usable ball diameter given, one is computed from the first tooth space so
            // that the ball contacts both flanks at the contact circle.
            if (dBallDiam <= 0.1)
            {
                // 未给定球径时计算球径
                j = 0;
                // For external teeth, a space is bounded by the previous tooth's right flank and
                // tooth j's left flank. For internal teeth, both flanks belong to tooth j.
                if (dZDir > 0.0)
                {
                    leftIdx = Imod(j - 1, iPitchCnt);
                }
                else
                {
                    leftIdx = j;
                }
                angle2 = measPointsR[leftIdx, 6];
                angle1 = measPointsL[j, 6];
                angleDiff = ((angle2 - angle1 + 180.0) % 360.0 + 360.0) % 360.0 - 180.0;
                // halfSpace is half the angular width of that space, in degrees.
                double halfSpace = 0.5 * Math.Abs(angleDiff);
                // The contact circle moves from the pitch circle by x·m, outward for external and
                // inward for internal teeth. For example, x = 0.2 and m = 2 give 20.4 or 19.6 mm.
                double contactRadius = pitchRadius + dZDir * dAddModify * dPitchModule;
                // The contact circle must lie outside the base circle, because acos(B / r) is only
                // defined there. Otherwise run-out is marked failed and no ball diameter is
                // computed.
                if (contactRadius <= B)
                {
                    runoutFailed = 1;
                }
                else
                {
                    // contactAngle is the pressure angle at the contact circle, in degrees.
                    double contactAngle = Math.Acos(B / contactRadius) * RAD2DEG;
                    // √(r² − B²) / B in degrees minus contactAngle is the involute of the contact
                    // pressure angle in degrees. startAngle is therefore the half space plus or
                    // minus that involute, depending on dZDir.
                    double startAngle = halfSpace + dZDir * Math.Sqrt(contactRadius * contactRadius - B * B) / B * RAD2DEG - dZDir * contactAngle;
                    double shiftAngle = 0.0;
                    double axialPos = 0.0;
                    double halfBall = 0.0;
                    double step;
                    int iter = 0;
                    // Each pass measures the distance from the contact circle to the flank along
                    // the flank normal and takes it as the ball radius. It then moves axially by
                    // the Z mismatch and turns the angle by the helix over that move. The loop
                    // stops when the axial step is 0.001 mm or less, or after 19 passes.
                    do
                    {
                        iter++;
                        // dist is the chordal offset of the contact point from the flank at the
                        // current angle.
                        double dist = contactRadius * Math.Sin((startAngle - shiftAngle) * DEG2RAD);
                        double prevAxial = axialPos;
                        double normalX = -Math.Cos((contactAngle + dZDir * startAngle - dZDir * shiftAngle) * DEG2RAD) * Math.Cos(H);
                        double normalZ = -Math.Sin(H);
                        // Dividing by the transverse normal component turns the offset into the
                        // distance along the normal, which is half the ball.
                        halfBall = -dist / normalX;
                        step = prevAxial - dist * normalZ / normalX;
                        // An axial move of s turns the helix by s·tan H / (2πB)·360 degrees. For a
                        // spur gear H = 0, so normalZ is 0, the first step is 0 and the loop ends
                        // after one pass.
                        shiftAngle -= step * Math.Tan(H) / (2.0 * Math.PI * B) * 360.0;
                        axialPos = prevAxial - step;
                    } while (Math.Abs(step) > 0.001 && iter < 19);
                    if (iter < 20)
                    {
                        // The ball diameter is kept in mm and is used for every tooth below as
                        // well as the printed value.
                        dBallDiam = 2.0 * halfBall;
                    }
                    else
                    {
                        runoutFailed = 1;
                    }
                }
            }
            if (runoutFailed == 0)
            {
                // A ball-centre position is solved for every tooth space. Any invalid space marks
                // run-out as failed and stops the loop.
                for (j = 0; j < iPitchCnt; j++)
                {
                    // The same flank pairing as in the ball search is used, so both describe the
                    // same space.
                    if (dZDir > 0.0)
                    {
                        leftIdx = Imod(j - 1, iPitchCnt);
                    }
                    else
                    {
                        leftIdx = j;
                    }
                    angle2 = measPointsR[leftIdx, 6];
                    angle1 = measPointsL[j, 6];
                    angleDiff = ((angle2 - angle1 + 180.0) % 360.0 + 360.0) % 360.0 - 180.0;
                    // The half space is signed by dZDir, so the involute formula below keeps one
                    // form for external and internal teeth.
                    double halfSpace = 0.5 * dZDir * angleDiff;
                    // The centre angle lies halfway across the space and is used as the polar
                    // angle of the ball centre.
                    double centerAngle = angle1 + 0.5 * angleDiff;
                    // invBall is the involute, in degrees, of the pressure angle at the ball
                    // centre: the ball radius over cos H and B, less the half space, signed by
                    // dZDir.
                    double invBall = dZDir * (0.5 * dBallDiam / Math.Cos(H) / B * RAD2DEG - halfSpace);
                    // A non-positive involute has no real pressure angle. It is treated as bad
                    // data, and run-out and over-ball output are then skipped.
                    if (invBall <= 0.0)
                    {
                        runoutFailed = 1; // 当测量数据存在无效数据时退出
                        break;
                    }
                    // The tolerance is in radians of pressure angle, and the loop allows 20
                    // passes.
                    double tolerance = 1.0e-7;
                    double delta = 1.0e+10;
                    double invRad = invBall * DEG2RAD;
                    double guess = 1.2;
                    double next;
                    int iter = 0;

                    // 使用牛顿法求球心所在的压力角
                    do
                    {
                        iter++;
                        // Newton's method solves tan φ − φ = inv. The derivative sec²φ − 1 equals
                        // tan²φ, and the start is 1.2 rad. For example, inv = 0.014904 converges
                        // to φ = 0.3491 rad, or 20°.
                        next = guess - (Math.Tan(guess) - guess - invRad) / Math.Pow(Math.Tan(guess), 2.0);
                        delta = Math.Abs(next - guess);
                        guess = next;
                    } while (delta > tolerance && iter < 20);

                    // Twenty passes without reaching the tolerance also mark run-out as failed.
                    if (iter >= 20)
                    {
                        runoutFailed = 1;
                        break;
                    }

                    // The ball-centre radius is B / cos φ; for example, 18.794 / cos 20° = 20.0
                    // mm.
                    runoutPoints[j, 0] = B / Math.Cos(next);
                    runoutPoints[j, 1] = centerAngle;
                }
            }
            if (runoutFailed == 0)
            {
                // Run-out is measured relative to tooth 0's ball-centre radius, and the printed
                // value is the spread of those differences in the plot unit.
                double ballRef = runoutPoints[0, 0];
                double runMax = -1.0e+10;
                double runMin = 1.0e+10;
                for (j = 0; j < iPitchCnt; j++)
                {
                    // For segment gears, teeth outside the ranges get 0 and are left out of the
                    // spread.
                    if (basicParam.IsSegmentGear)
                    {
                        if (!IsToothInSegmentRange(j + 1, SectorRange))
                        {
                            runoutPoints[j, 2] = 0.0;
                            continue;
                        }
                        runoutPoints[j, 2] = runoutPoints[j, 0] - ballRef;
                    }
                    else
                    {
                        runoutPoints[j, 2] = runoutPoints[j, 0] - ballRef;
                    }
                    runMax = Math.Max(runMax, runoutPoints[j, 2]);
                    runMin = Math.Min(runMin, runoutPoints[j, 2]);
                }
                // For example, radii of 20.003 and 19.998 mm give a spread of 0.005 mm, which
                // prints as 5.0 µm.
                runoutValue = runMax - runMin;
                runoutValue *= dPlotFactor;

                // 跨球距
                int pairIdx = 0;
                // With an even tooth count, each tooth in the first half pairs with the tooth
                // exactly half a turn ahead.
                if (Imod(iPitchCnt, 2) == 0)
                {
                    for (j = 0; j < iPitchCnt / 2; j++)
                    {
                        // For segment gears, a pair counts only when both teeth lie inside ranges.
                        int oppIdx = Imod(j + iPitchCnt / 2, iPitchCnt);
                        if (!basicParam.IsSegmentGear || IsToothInSegmentRange(j + 1, SectorRange) && IsToothInSegmentRange(oppIdx + 1, SectorRange))
                        {
                            double r1 = runoutPoints[j, 0];
                            angle1 = runoutPoints[j, 1];
                            double r2 = runoutPoints[oppIdx, 0];
                            angle2 = runoutPoints[oppIdx, 1];
                            angleDiff = ((angle2 - angle1 + 180.0) % 360.0 + 360.0) % 360.0 - 180.0;
                            // The distance between ball centres comes from the law of cosines on
                            // the two radii and the angle between them.
                            double chord = Math.Sqrt(r1 * r1 + r2 * r2 - 2.0 * Math.Cos(angleDiff * DEG2RAD) * r1 * r2);
                            // Adding dZDir·ball gives the outer distance over balls for external
                            // teeth and the inner distance for internal teeth. For example, radii
                            // of 20.5 at 180° and a 3.5 mm ball give 41 + 3.5 = 44.5 mm.
                            double ballDist = chord + dZDir * dBallDiam;
                            // The distance is stored in the input unit, and the tooth numbers are
                            // stored 1-based as doubles and read back with rounding.
                            runoutPoints[j, 3] = ballDist / dMeasUnit;
                            runoutPoints[j, 4] = j + 1;
                            runoutPoints[j, 5] = oppIdx + 1;
                        }
                    }
                }
                else if (Imod(iPitchCnt, 2) == 1)
                {
                    // With an odd tooth count, each tooth in the first (n + 1)/2 pairs with the
                    // two teeth nearest the opposite side. Results are packed one after another
                    // from row 0.
                    pairIdx = -1;
                    // For n = 5, the pairs are (1,3), (1,4), (2,4), (2,5), (3,5) and (3,1), so the
                    // sixth result names the same two teeth as the first.
                    for (j = 0; j < (iPitchCnt + 1) / 2; j++)
                    {
                        int oppIdx = Imod(j + iPitchCnt / 2, iPitchCnt);
                        // The second partner is one tooth further on. For the last j, it comes
                        // back through Imod to the start of the gear.
                        int oppIdx2 = Imod(j + iPitchCnt / 2 + 1, iPitchCnt);
                        if (!basicParam.IsSegmentGear || IsToothInSegmentRange(j + 1, SectorRange) && IsToothInSegmentRange(oppIdx + 1, SectorRange) && IsToothInSegmentRange(oppIdx2 + 1, SectorRange))
                        {
                            double r1 = runoutPoints[j, 0];
                            angle1 = runoutPoints[j, 1];
                            double r2 = runoutPoints[oppIdx, 0];
                            angle2 = runoutPoints[oppIdx, 1];
                            double r3 = runoutPoints[oppIdx2, 0];
                            double angle3 = runoutPoints[oppIdx2, 1];
                            angleDiff = ((angle2 - angle1 + 180.0) % 360.0 + 360.0) % 360.0 - 180.0;
                            double chord = Math.Sqrt(r1 * r1 + r2 * r2 - 2.0 * Math.Cos(angleDiff * DEG2RAD) * r1 * r2);
                            double ballDist = chord + dZDir * dBallDiam;
                            // pairIdx advances only for pairs that pass the segment check, so for
                            // segment gears the rows are filled in acceptance order.
                            pairIdx++;
                            runoutPoints[pairIdx, 3] = ballDist / dMeasUnit;
                            runoutPoints[pairIdx, 4] = j + 1;
                            runoutPoints[pairIdx, 5] = oppIdx + 1;
                            double angleDiff2 = ((angle3 - angle1 + 180.0) % 360.0 + 360.0) % 360.0 - 180.0;
                            double chord2 = Math.Sqrt(r1 * r1 + r3 * r3 - 2.0 * Math.Cos(angleDiff2 * DEG2RAD) * r1 * r3);
                            ballDist = chord2 + dZDir * dBallDiam;
                            pairIdx++;
                            // The second index of each step is passed through Imod with the tooth
                            // count before it is used as a row.
                            pairIdx = Imod(pairIdx, iPitchCnt);
                            runoutPoints[pairIdx, 3] = ballDist / dMeasUnit;
                            runoutPoints[pairIdx, 4] = j + 1;
                            runoutPoints[pairIdx, 5] = oppIdx2 + 1;
                        }
                    }
                }
                // Ties go to the later row because the comparisons use <= and >=.
                ballMax = -1.0e+10;
                ballMin = 1.0e+10;
                ballAve = 0.0;
                int pairCnt;
                // An even count yields n/2 pairs and an odd count yields n results, matching the
                // rows filled above.
                if (Imod(iPitchCnt, 2) == 0)
                {
                    pairCnt = iPitchCnt / 2;
                }
                else
                {
                    pairCnt = iPitchCnt;
                }
                count = 0;
                // For segment gears, the loop checks each row's own tooth and its opposite teeth
                // again before counting it.
                for (j = 0; j < pairCnt; j++)
                {
                    if (basicParam.IsSegmentGear)
                    {
                        if (Imod(iPitchCnt, 2) == 0)
                        {
                            int oppIdx = Imod(j + iPitchCnt / 2, iPitchCnt);
                            if (!IsToothInSegmentRange(j + 1, SectorRange) || !IsToothInSegmentRange(oppIdx + 1, SectorRange))
                            {
                                continue;
                            }
                        }
                        else
                        {
                            int oppIdx = Imod(j + iPitchCnt / 2, iPitchCnt);
                            int oppIdx2 = Imod(j + iPitchCnt / 2 + 1, iPitchCnt);
                            if (!IsToothInSegmentRange(j + 1, SectorRange) || !IsToothInSegmentRange(oppIdx + 1, SectorRange) || !IsToothInSegmentRange(oppIdx2 + 1, SectorRange))
                            {
                                continue;
                            }
                        }
                    }
                    if (ballMax <= runoutPoints[j, 3])
                    {
                        ballMax = runoutPoints[j, 3];
                        // Adding 0.5 before the cast rounds the stored tooth numbers back to
                        // integers.
                        ballMaxTooth1 = (int)(runoutPoints[j, 4] + 0.5);
                        ballMaxTooth2 = (int)(runoutPoints[j, 5] + 0.5);
                    }
                    if (ballMin >= runoutPoints[j, 3])
                    {
                        ballMin = runoutPoints[j, 3];
                        ballMinTooth1 = (int)(runoutPoints[j, 4] + 0.5);
                        ballMinTooth2 = (int)(runoutPoints[j, 5] + 0.5);
                    }
                    ballAve += runoutPoints[j, 3];
                    count++;
                }
                // The average is taken over the rows that were counted.
                ballAve /= count;

                // modify seg gear data
                if (basicParam.IsSegmentGear)
                {
                    // For segment gears, the run-out column is cleared from each range's end up to
                    // the tooth before the next range's start, so the run-out curve shows zeros in
                    // the gaps. For example, ranges 1–5 and 11–15 on 20 teeth clear teeth 6–10 and
                    // 16–20.
                    for (i = 0; i < iSegnumber; i++)
                    {
                        int endTooth = SectorRange[i, 1];
                        int next_end;
                        // The last range clears up to the final tooth.
                        if (i < iSegnumber - 1)
                        {
                            next_end = SectorRange[i + 1, 0] - 1;
                        }
                        else
                        {
                            next_end = basicParam.ToothNum;
                        }
                        // In 0-based terms, j runs from the last tooth of the range up to, but not
                        // including, the next range's first index.
                        for (j = endTooth; j < next_end; j++)
                        {
                            runoutPoints[j, 2] = 0.0;
                        }
                    }
                }
            }

            /// 设置图纸上评定质量(以评定值计算)
            int qtystd = (int)basicParam.QualityStandard;
            int evalgrd = iQualityGrade;
            // The T-mode lookups run only when a required grade is set. Each passes the tolerance
            // by ref so GearQual can change it, and each takes the right-flank value as its
            // measured input.
            if (iQualityGrade >= 0)
            {
                GearQual(qtystd, "T", "Fp", ref evalgrd, ref tolTotalPitch, totalPitchR, dPitchModule, dPitchHelixAngleAbs, pcdPitchModule, dWheelWidth, dPitchTeeth, unit_opiton, iTeethSpace);
                GearQual(qtystd, "T", "Fpk", ref evalgrd, ref tolKPitchVar, kPitchR, dPitchModule, dPitchHelixAngleAbs, pcdPitchModule, dWheelWidth, dPitchTeeth, unit_opiton, iTeethSpace);
                GearQual(qtystd, "T", "fp", ref evalgrd, ref tolSinglePitch, singlePitchR, dPitchModule, dPitchHelixAngleAbs, pcdPitchModule, dWheelWidth, dPitchTeeth, unit_opiton, iTeethSpace);
                GearQual(qtystd, "T", "fu", ref evalgrd, ref tolPitchVar, adjPitchR, dPitchModule, dPitchHelixAngleAbs, pcdPitchModule, dWheelWidth, dPitchTeeth, unit_opiton, iTeethSpace);
                // The run-out tolerance is looked up only when run-out was computed.
                if (runoutFailed == 0)
                {
                    GearQual(qtystd, "T", "Fr", ref evalgrd, ref tolRunout, runoutValue, dPitchModule, dPitchHelixAngleAbs, pcdPitchModule, dWheelWidth, dPitchTeeth, unit_opiton, iTeethSpace);
                }
            }
            // Each Q-mode grade starts at −2. −2 prints nothing, −1 prints XX and 0 or more prints
            // the grade. qualityLimit is shared scratch for the ref argument.
            double qualityLimit = 0.0;
            int gradeTotalR = -2;
            int gradeTotalL = -2;
            int gradeKR = -2;
            int gradeKL = -2;
            int gradeSingleR = -2;
            int gradeSingleL = -2;
            int gradeAdjR = -2;
            int gradeAdjL = -2;
            int gradeRunout = -2;
            // Each measure is graded separately for the right and left flanks using the same
            // standard, geometry and k.
            GearQual(qtystd, "Q", "Fp", ref gradeTotalR, ref qualityLimit, totalPitchR, dPitchModule, dPitchHelixAngleAbs, pcdPitchModule, dWheelWidth, dPitchTeeth, unit_opiton, iTeethSpace);
            GearQual(qtystd, "Q", "Fp", ref gradeTotalL, ref qualityLimit, totalPitchL, dPitchModule, dPitchHelixAngleAbs, pcdPitchModule, dWheelWidth, dPitchTeeth, unit_opiton, iTeethSpace);
            GearQual(qtystd, "Q", "Fpk", ref gradeKR, ref qualityLimit, kPitchR, dPitchModule, dPitchHelixAngleAbs, pcdPitchModule, dWheelWidth, dPitchTeeth, unit_opiton, iTeethSpace);
            GearQual(qtystd, "Q", "Fpk", ref gradeKL, ref qualityLimit, kPitchL, dPitchModule, dPitchHelixAngleAbs, pcdPitchModule, dWheelWidth, dPitchTeeth, unit_opiton, iTeethSpace);
            GearQual(qtystd, "Q", "fp", ref gradeSingleR, ref qualityLimit, singlePitchR, dPitchModule, dPitchHelixAngleAbs, pcdPitchModule, dWheelWidth, dPitchTeeth, unit_opiton, iTeethSpace);
            GearQual(qtystd, "Q", "fp", ref gradeSingleL, ref qualityLimit, singlePitchL, dPitchModule, dPitchHelixAngleAbs, pcdPitchModule, dWheelWidth, dPitchTeeth, unit_opiton, iTeethSpace);
            GearQual(qtystd, "Q", "fu", ref gradeAdjR, ref qualityLimit, adjPitchR, dPitchModule, dPitchHelixAngleAbs, pcdPitchModule, dWheelWidth, dPitchTeeth, unit_opiton, iTeethSpace);
            GearQual(qtystd, "Q", "fu", ref gradeAdjL, ref qualityLimit, adjPitchL, dPitchModule, dPitchHelixAngleAbs, pcdPitchModule, dWheelWidth, dPitchTeeth, unit_opiton, iTeethSpace);
            if (runoutFailed == 0)
            {
                GearQual(qtystd, "Q", "Fr", ref gradeRunout, ref qualityLimit, runoutValue, dPitchModule, dPitchHelixAngleAbs, pcdPitchModule, dWheelWidth, dPitchTeeth, unit_opiton, iTeethSpace);
            }

            // The grid draws 30 lines in PLOFLD1 at y = 0 to 145 in steps of 5, and 8 lines in
            // PLOFLD2 at y = 0 to 35, each from x = 0 to 180.
            if (measPitch.ReportSetting.IsGridLineDrawn)
            {
                for (i = 0; i < 30; i++)
                {
                    GearMainWindow.svrBevelReport.PlotServer.DrawLine("PLOFLD1", "GridPen", 0, (float)(i * 5), 180, (float)(i * 5));
                }

                for (i = 0; i < 8; i++)
                {
                    GearMainWindow.svrBevelReport.PlotServer.DrawLine("PLOFLD2", "GridPen", 0, (float)(i * 5), 180, (float)(i * 5));
                }
            }

            // Report header
            string str0 = "AddString  \"T1\",\"" + GearMainWindow.evaCylGear.plotInfo.ProgramNo + "\", 1, 3";
            // The header texts go to table T1 at row and column positions, one AddString command
            // per value.
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T1\",\"" + GearMainWindow.evaCylGear.plotInfo.Notation + "\", 2, 3";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T1\",\"" + GearMainWindow.evaCylGear.plotInfo.DrawingNo + "\", 3, 3";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T1\",\"" + GearMainWindow.evaCylGear.plotInfo.SerialNumber + "\", 4, 3";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T1\",\"" + GearMainWindow.evaCylGear.plotInfo.PartNumber + "\", 5, 3";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T1\",\"" + GearMainWindow.evaCylGear.plotInfo.MachineID + "\", 6, 3";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T1\",\"" + GearMainWindow.evaCylGear.plotInfo.Inspector + "\", 1, 9";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T1\",\"" + GearMainWindow.evaCylGear.plotInfo.DateTime + "\", 2, 9";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T1\",\"" + GetCurrentStandardName() + "\", 3, 9";
            WriteToPlotterServer(str0);

            object customBuild = GearMainWindow.regKeys["CustomBuildNumber"];
            // Convert.ToInt32 throws FormatException when the stored text is not an integer, which
            // would end the report before any values are printed.
            Convert.ToInt32(customBuild.ToString());

            // These labels show the adjacent-pitch extremes in the plot unit with one decimal,
            // each followed by its 1-based tooth position.
            string appver = string.Format("max: {0:F1}({1})   min: {2:F1}({3})", dPlotFactor * adjMaxL, adjMaxPosL, dPlotFactor * adjMinL, adjMinPosL);
            string strDraw = "DrawString \"T2\\AdjacentPitchLeft\", \"" + appver + "\", 2, 1, 0, 0, 0, \"AR\", 1.6, \"Black\", 131074, 0";
            WriteToPlotterServer(strDraw);

            appver = string.Format("max: {0:F1}({1})   min: {2:F1}({3})", dPlotFactor * adjMaxR, adjMaxPosR, dPlotFactor * adjMinR, adjMinPosR);
            strDraw = "DrawString \"T2\\AdjacentPitchRight\", \"" + appver + "\", 2, 1, 0, 0, 0, \"AR\", 1.6, \"Black\", 131074, 0";
            WriteToPlotterServer(strDraw);

            // The k-pitch labels use the same format, with the positions found in the k-pitch
            // scan.
            appver = string.Format("max: {0:F1}({1})   min: {2:F1}({3})", dPlotFactor * kMaxL, kMaxPosL, dPlotFactor * kMinL, kMinPosL);
            strDraw = "DrawString \"T2\\CumulativeKTeethPitchLeft\", \"" + appver + "\", 2, 1, 0, 0, 0, \"AR\", 1.6, \"Black\", 131074, 0";
            WriteToPlotterServer(strDraw);

            appver = string.Format("max: {0:F1}({1})   min: {2:F1}({3})", dPlotFactor * kMaxR, kMaxPosR, dPlotFactor * kMinR, kMinPosR);
            strDraw = "DrawString \"T2\\CumulativeKTeethPitchRight\", \"" + appver + "\", 2, 1, 0, 0, 0, \"AR\", 1.6, \"Black\", 131074, 0";
            WriteToPlotterServer(strDraw);

            // basic gear data
            appver = string.Format("{0}", iPitchCnt);
            // The tooth count goes to row 1, column 6 of T1.
            str0 = "AddString  \"T1\",\"" + appver + "\", 1, 6";
            WriteToPlotterServer(str0);

            appver = string.Format("{0:F3}", basicParam.NormModule);
            // The module or diametral pitch label in cell (2,4) is written only when the culture
            // is not zh-CHS. The raw NormModule value in cell (2,6) is always written,
            // unconverted.
            if (GearMainWindow.culture != "zh-CHS")
            {
                if (basicParam.Unit == CYGearUnit.inch)
                {
                    str0 = "AddString  \"T1\",\"Norm. Diametral Pitch\", 2, 4";
                }
                else
                {
                    str0 = "AddString  \"T1\",\"Norm. Module\", 2, 4";
                }
                WriteToPlotterServer(str0);
            }
            str0 = "AddString  \"T1\",\"" + appver + "\", 2, 6";
            WriteToPlotterServer(str0);

            // The addendum modifier is printed as entered, with three decimals.
            appver = string.Format("{0:F3}", basicParam.AddendumModifier);
            str0 = "AddString  \"T1\",\"" + appver + "\", 4, 9";
            WriteToPlotterServer(str0);

            // The pressure angle is printed in degrees, and the helix angle below as its
            // magnitude, since the hand gets its own cell.
            appver = string.Format("{0:F5}", dPitchAngle);
            str0 = "AddString  \"T1\", \"" + appver + "\", 3, 6";
            WriteToPlotterServer(str0);

            appver = string.Format("{0:F5}", dPitchHelixAngleAbs);
            str0 = "AddString  \"T1\", \"" + appver + "\", 4, 6";
            WriteToPlotterServer(str0);

            // iRLHand 0 prints S, 1 prints LH and any other value prints RH.
            if (iRLHand == 0)
            {
                str0 = "AddString  \"T1\", \"S\", 5, 6";
            }
            else if (iRLHand == 1)
            {
                str0 = "AddString  \"T1\", \"LH\", 5, 6";
            }
            else
            {
                str0 = "AddString  \"T1\", \"RH\", 5, 6";
            }
            WriteToPlotterServer(str0);

            // The face width is printed in the input unit, not the mm value used for grading.
            appver = string.Format("{0:F3}", dFaceWidth);
            str0 = "AddString  \"T1\", \"" + appver + "\", 6, 6";
            WriteToPlotterServer(str0);

            // Version Number
            System.IO.FileInfo fi = new System.IO.FileInfo(System.Windows.Forms.Application.ExecutablePath);
            // The version line combines the executing assembly's version with the last-write time
            // of the running executable.
            appver = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            strDraw = "DrawString \"VER\", \"PC-DMIS GEAR v";
			strDraw += appver;
			strDraw += " ( ";
			strDraw += fi.LastWriteTime.ToString();
			strDraw += " )     -  SAMPLE INSTRUMENTS\", 3, 0, 0, 0, 90, \"AR\", 1.8, \"Black\", 131074, 0";
            WriteToPlotterServer(strDraw);

            // Measurement Date Time.
            appver = mesdata.MeasDataTime.ToString();
            // The measurement time is printed with the default format of its ToString call.
            strDraw = "DrawString \"DATETIME\", \"[ " + appver + " ]\", 1, 10, 0, 0, 90, \"AR\", 1.8, \"Black\", 131074, 0";
            WriteToPlotterServer(strDraw);

            // unit.mm,inch
            appver = (basicParam.Unit).ToString();
            // The unit cell shows the enum name of the input unit.
            strDraw = "DrawString \"UNIT\", \"[ " + appver + " ]\", 1, 0, 0, 0, 90, \"AR\", 1.8, \"Black\", 131074, 0";
            WriteToPlotterServer(strDraw);

            // Standard/Grade
            CYGQualityStandard tmpGr = basicParam.QualityStandard;
            // An unmatched standard leaves appver holding the unit text set just above.
            switch (tmpGr)
            {
                case CYGQualityStandard.DIN:
                    appver = "DIN 3962";
                    break;
                case CYGQualityStandard.AGMA:
                    appver= "AGMA 2000-A88";
                    break;
                case CYGQualityStandard.ISO:
                     appver= "ISO";
                    break;
                case CYGQualityStandard.JIS:
                     appver= "JIS";
                    break;
            }
            // The standard name is drawn with the same layout as the unit and time lines.
            strDraw = "DrawString \"STANDARD\", \"[ " + appver + " ]\", 1, 0, 0, 0, 90, \"AR\", 1.8, \"Black\", 131074, 0";
            WriteToPlotterServer(strDraw);

            // The axis labels are 10000 divided by the magnification and rounded. Magnification
            // 100 gives 100 and 250 gives 40. The negative labels negate the rounded value so both
            // sides match.
            if (unit_opiton == 1)
            {// mm 
                // The four label pairs in PLOFLD1 use the pitch magnification.
                appver = string.Format("{0}", (int)(10000.0 / pitchPlotPv + 0.5));
                strDraw = "DrawString \"PLOFLD1\\PV1\", \"" + appver + " @@03BCm\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(strDraw);

                appver = string.Format("{0}", -(int)(10000.0 / pitchPlotPv + 0.5));
                strDraw = "DrawString \"PLOFLD1\\NV1\", \"" + appver + " @@03BCm\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(strDraw);

                appver = string.Format("{0}", (int)(10000.0 / pitchPlotPv + 0.5));
                strDraw = "DrawString \"PLOFLD1\\PV2\", \"" + appver + " @@03BCm\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(strDraw);

                appver = string.Format("{0}", -(int)(10000.0 / pitchPlotPv + 0.5));
                strDraw = "DrawString \"PLOFLD1\\NV2\", \"" + appver + " @@03BCm\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(strDraw);

                appver = string.Format("{0}", (int)(10000.0 / pitchPlotPv + 0.5));
                strDraw = "DrawString \"PLOFLD1\\PV3\", \"" + appver + " @@03BCm\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(strDraw);

                appver = string.Format("{0}", -(int)(10000.0 / pitchPlotPv + 0.5));
                strDraw = "DrawString \"PLOFLD1\\NV3\", \"" + appver + " @@03BCm\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(strDraw);

                appver = string.Format("{0}", (int)(10000.0 / pitchPlotPv + 0.5));
                strDraw = "DrawString \"PLOFLD1\\PV4\", \"" + appver + " @@03BCm\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(strDraw);

                appver = string.Format("{0}", -(int)(10000.0 / pitchPlotPv + 0.5));
                strDraw = "DrawString \"PLOFLD1\\NV4\", \"" + appver + " @@03BCm\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(strDraw);

                // The PLOFLD2 pair uses the run-out magnification instead.
                appver = string.Format("{0}", (int)(10000.0 / fianlPlotPv + 0.5));
                strDraw = "DrawString \"PLOFLD2\\PV5\", \"" + appver + " @@03BCm\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(strDraw);

                appver = string.Format("{0}", -(int)(10000.0 / fianlPlotPv + 0.5));
                strDraw = "DrawString \"PLOFLD2\\NV5\", \"" + appver + " @@03BCm\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(strDraw);
            }
            else
            {// in
                // Inch labels are additionally divided by 2.54, so magnification 100 gives 100 /
                // 2.54 = 39.37, which prints as 39.
                appver = string.Format("{0}", (int)(10000.0 / pitchPlotPv / 2.54 + 0.5));
                strDraw = "DrawString \"PLOFLD1\\PV1\", \"" + appver + " x10-4 @@0022\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(strDraw);

                appver = string.Format("{0}", -(int)(10000.0 / pitchPlotPv / 2.54 + 0.5));
                strDraw = "DrawString \"PLOFLD1\\NV1\", \"" + appver + " x10-4 @@0022\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(strDraw);

                appver = string.Format("{0}", (int)(10000.0 / pitchPlotPv / 2.54 + 0.5));
                strDraw = "DrawString \"PLOFLD1\\PV2\", \"" + appver + " x10-4 @@0022\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(strDraw);

                appver = string.Format("{0}", -(int)(10000.0 / pitchPlotPv / 2.54 + 0.5));
                strDraw = "DrawString \"PLOFLD1\\NV2\", \"" + appver + " x10-4 @@0022\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(strDraw);

                appver = string.Format("{0}", (int)(10000.0 / pitchPlotPv / 2.54 + 0.5));
                strDraw = "DrawString \"PLOFLD1\\PV3\", \"" + appver + " x10-4 @@0022\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(strDraw);

                appver = string.Format("{0}", -(int)(10000.0 / pitchPlotPv / 2.54 + 0.5));
                strDraw = "DrawString \"PLOFLD1\\NV3\", \"" + appver + " x10-4 @@0022\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(strDraw);

                appver = string.Format("{0}", (int)(10000.0 / pitchPlotPv / 2.54 + 0.5));
                strDraw = "DrawString \"PLOFLD1\\PV4\", \"" + appver + " x10-4 @@0022\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(strDraw);

                appver = string.Format("{0}", -(int)(10000.0 / pitchPlotPv / 2.54 + 0.5));
                strDraw = "DrawString \"PLOFLD1\\NV4\", \"" + appver + " x10-4 @@0022\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(strDraw);

                appver = string.Format("{0}", (int)(10000.0 / fianlPlotPv / 2.54 + 0.5));
                strDraw = "DrawString \"PLOFLD2\\PV5\", \"" + appver + " x10-4 @@0022\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(strDraw);

                appver = string.Format("{0}", -(int)(10000.0 / fianlPlotPv / 2.54 + 0.5));
                strDraw = "DrawString \"PLOFLD2\\NV5\", \"" + appver + " x10-4 @@0022\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(strDraw);
            }

            // The row 1 label of T5 depends on the standard: DIN gets one name and every other
            // standard the other.
            if (basicParam.QualityStandard == CYGQualityStandard.DIN)
            {
                str0 = "AddString  \"T5\", \"fp\", 1, 2";  // Pitch Error
                WriteToPlotterServer(str0);
            }
            else
            {
                str0 = "AddString  \"T5\", \"fpt\", 1, 2";
                WriteToPlotterServer(str0);
            }

            // left flank values
            appver = string.Format("{0:F1}", singlePitchL);
            // The left-flank values fill column 3 of T5 in rows 1–5: single, total, k, adjacent
            // and range, all in the plot unit.
            str0 = "AddString  \"T5\", \"" + appver + "\", 1, 3";
            WriteToPlotterServer(str0);

            appver = string.Format("{0:F1}", totalPitchL);
            str0 = "AddString  \"T5\", \"" + appver + "\", 2, 3";
            WriteToPlotterServer(str0);

            appver = string.Format("{0:F1}", kPitchL);
            str0 = "AddString  \"T5\", \"" + appver + "\", 3, 3";
            WriteToPlotterServer(str0);

            appver = string.Format("{0:F1}", adjPitchL);
            str0 = "AddString  \"T5\", \"" + appver + "\", 4, 3";
            WriteToPlotterServer(str0);

            appver = string.Format("{0:F1}", pitchRangeL);
            str0 = "AddString  \"T5\", \"" + appver + "\", 5, 3";
            WriteToPlotterServer(str0);

            // A marker is drawn next to a value that exceeds its tolerance. A tolerance of 0.01 or
            // less counts as unset and never draws a marker.
            if (singlePitchL > tolSinglePitch && tolSinglePitch > 0.01)
            {
                str0 = "AddString  \"T5\", \"@@25C4\", 1, 4";
                WriteToPlotterServer(str0);
            }
            if (totalPitchL > tolTotalPitch && tolTotalPitch > 0.01)
            {
                str0 = "AddString  \"T5\", \"@@25C4\", 2, 4";
                WriteToPlotterServer(str0);
            }
            if (kPitchL > tolKPitchVar && tolKPitchVar > 0.01)
            {
                str0 = "AddString  \"T5\", \"@@25C4\", 3, 4";
                WriteToPlotterServer(str0);
            }
            if (adjPitchL > tolPitchVar && tolPitchVar > 0.01)
            {
                str0 = "AddString  \"T5\", \"@@25C4\", 4, 4";
                WriteToPlotterServer(str0);
            }
            ///Setup quality grades
            string[] gr = new string[5] {" "," ", " "," "," "};
            
            // The letter slots map as follows: slot 0 to row 1, slot 1 to row 2, slot 2 to rows 3
            // and 4, slot 3 to row 5 and slot 4 to run-out. A slot left as " " prints blank. AGMA
            // fills only slots 0 and 4, and slot 3 is never set here.
            if (qtystd == (int)CYGQualityStandard.AGMA)
            {
                gr[0] = gr[4] = "A";
            }
            else if (qtystd == (int)CYGQualityStandard.DIN)
            {
                gr[0] = gr[1] = gr[2] = gr[4] = "D";
            }
            else if (qtystd == (int)CYGQualityStandard.ISO)
            {
                gr[0] = gr[1] = gr[4] = "I";
            }
            else if (qtystd == (int)CYGQualityStandard.JIS)
            {
                gr[0] = gr[1] = gr[4] = "J";
            }

            // Setup the quality grades
            str0 = "AddString  \"T5\", \"" + gr[0] + "\", 1, 5";
            // Each row's letter is written at columns 5, 8, 12 and 15.
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T5\", \"" + gr[0] + "\", 1, 8";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T5\", \"" + gr[0] + "\", 1, 12";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T5\", \"" + gr[0] + "\", 1, 15";
            WriteToPlotterServer(str0);

            str0 = "AddString  \"T5\", \"" + gr[1] + "\", 2, 5";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T5\", \"" + gr[1] + "\", 2, 8";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T5\", \"" + gr[1] + "\", 2, 12";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T5\", \"" + gr[1] + "\", 2, 15";
            WriteToPlotterServer(str0);

            str0 = "AddString  \"T5\", \"" + gr[2] + "\", 3, 5";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T5\", \"" + gr[2] + "\", 3, 8";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T5\", \"" + gr[2] + "\", 3, 12";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T5\", \"" + gr[2] + "\", 3, 15";
            WriteToPlotterServer(str0);

            str0 = "AddString  \"T5\", \"" + gr[2] + "\", 4, 5";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T5\", \"" + gr[2] + "\", 4, 8";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T5\", \"" + gr[2] + "\", 4, 12";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T5\", \"" + gr[2] + "\", 4, 15";
            WriteToPlotterServer(str0);

            str0 = "AddString  \"T5\", \"" + gr[3] + "\", 5, 5";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T5\", \"" + gr[3] + "\", 5, 8";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T5\", \"" + gr[3] + "\", 5, 12";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T5\", \"" + gr[3] + "\", 5, 15";
            WriteToPlotterServer(str0);

            // Left-flank grades go to column 6. The −2 start value prints nothing.
            if (gradeSingleL >= 0)
            {
                appver = string.Format("{0:D}", gradeSingleL);
                str0 = "AddString  \"T5\", \"" + appver + "\", 1, 6";
                WriteToPlotterServer(str0);
            }
            else if (gradeSingleL == -1)
            {
                // −1 from the lookup prints XX in place of a grade.
                appver = "XX";
                str0 = "AddString  \"T5\", \"" + appver + "\", 1, 6";
                WriteToPlotterServer(str0);
            }
            if (gradeTotalL >= 0)
            {
                appver = string.Format("{0:D}", gradeTotalL);
                str0 = "AddString  \"T5\", \"" + appver + "\", 2, 6";
                WriteToPlotterServer(str0);
            }
            else if (gradeTotalL == -1)
            {
                appver = "XX";
                str0 = "AddString  \"T5\", \"" + appver + "\", 2, 6";
                WriteToPlotterServer(str0);
            }
            if (gradeKL >= 0)
            {
                appver = string.Format("{0:D}", gradeKL);
                str0 = "AddString  \"T5\", \"" + appver + "\", 3, 6";
                WriteToPlotterServer(str0);
            }
            else if (gradeKL == -1)
            {
                appver = "XX";
                str0 = "AddString  \"T5\", \"" + appver + "\", 3, 6";
                WriteToPlotterServer(str0);

            }
            if (gradeAdjL >= 0)
            {
                appver = string.Format("{0:D}", gradeAdjL);
                str0 = "AddString  \"T5\", \"" + appver + "\", 4, 6";
                WriteToPlotterServer(str0);
            }
            else if (gradeAdjL == -1)
            {
                appver = "XX";
                str0 = "AddString  \"T5\", \"" + appver + "\", 4, 6";
                WriteToPlotterServer(str0);
            }
            // Right-flank grades go to column 13 with the same rules.
            if (gradeSingleR >= 0)
            {
                appver = string.Format("{0:D}", gradeSingleR);
                str0 = "AddString  \"T5\", \"" + appver + "\", 1, 13";
                WriteToPlotterServer(str0);
            }
            else if (gradeSingleR == -1)
            {
                appver = "XX";
                str0 = "AddString  \"T5\", \"" + appver + "\", 1, 13";
                WriteToPlotterServer(str0);
            }
            if (gradeTotalR >= 0)
            {
                appver = string.Format("{0:D}", gradeTotalR);
                str0 = "AddString  \"T5\", \"" + appver + "\", 2, 13";
                WriteToPlotterServer(str0);
            }
            else if (gradeTotalR == -1)
            {
                appver = "XX";
                str0 = "AddString  \"T5\", \"" + appver + "\", 2, 13";
                WriteToPlotterServer(str0);
            }
            if (gradeKR >= 0)
            {
                appver = string.Format("{0:D}", gradeKR);
                str0 = "AddString  \"T5\", \"" + appver + "\", 3, 13";
                WriteToPlotterServer(str0);
            }
            else if (gradeKR == -1)
            {
                appver = "XX";
                str0 = "AddString  \"T5\", \"" + appver + "\", 3, 13";
                WriteToPlotterServer(str0);

            }
            if (gradeAdjR >= 0)
            {
                appver = string.Format("{0:D}", gradeAdjR);
                str0 = "AddString  \"T5\", \"" + appver + "\", 4, 13";
                WriteToPlotterServer(str0);
            }
            else if (gradeAdjR == -1)
            {
                appver = "XX";
                str0 = "AddString  \"T5\", \"" + appver + "\", 4, 13";
                WriteToPlotterServer(str0);
            }

            // Tolerances
            appver = string.Format("{0:F1}", tolSinglePitch);
            // Both flanks share one tolerance, printed at column 7 for the left side and column 14
            // for the right side.
            str0 = "AddString  \"T5\", \"" + appver + "\", 1, 7";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T5\", \"" + appver + "\", 1, 14";
            WriteToPlotterServer(str0);

            appver = string.Format("{0:F1}", tolTotalPitch);
            str0 = "AddString  \"T5\", \"" + appver + "\", 2, 7";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T5\", \"" + appver + "\", 2, 14";
            WriteToPlotterServer(str0);

            appver = string.Format("{0:F1}", tolKPitchVar);
            str0 = "AddString  \"T5\", \"" + appver + "\", 3, 7";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T5\", \"" + appver + "\", 3, 14";
            WriteToPlotterServer(str0);

            appver = string.Format("{0:F1}", tolPitchVar);
            str0 = "AddString  \"T5\", \"" + appver + "\", 4, 7";
            WriteToPlotterServer(str0);
            str0 = "AddString  \"T5\", \"" + appver + "\", 4, 14";
            WriteToPlotterServer(str0);

            // Required quality grade
            if (iQualityGrade >= 0)
            {
                // The required grade goes to columns 9 and 16. Each row pair is written only when
                // its checked letter slot is not blank.
                appver = string.Format("{0:D}", iQualityGrade);
                // The blank test compares against the single-space string placed in the array at
                // creation.
                if (gr[0] != " ")
                {
                    str0 = "AddString  \"T5\",\"" + appver + "\", 1, 9";
                    WriteToPlotterServer(str0);
                    str0 = "AddString  \"T5\",\"" + appver + "\", 1, 16";
                    WriteToPlotterServer(str0);
                }
                if (gr[1] != " ")
                {
                    str0 = "AddString  \"T5\",\"" + appver + "\", 2, 9";
                    WriteToPlotterServer(str0);
                    str0 = "AddString  \"T5\",\"" + appver + "\", 2, 16";
                    WriteToPlotterServer(str0);
                }
                if (gr[1] != " ")
                {
                    str0 = "AddString  \"T5\",\"" + appver + "\", 3, 9";
                    WriteToPlotterServer(str0);
                    str0 = "AddString  \"T5\",\"" + appver + "\", 3, 16";
                    WriteToPlotterServer(str0);
                }
                if (gr[2] != " ")
                {
                    str0 = "AddString  \"T5\",\"" + appver + "\", 4, 9";
                    WriteToPlotterServer(str0);
                    str0 = "AddString  \"T5\",\"" + appver + "\", 4, 16";
                    WriteToPlotterServer(str0);
                }

            }

            // right flank values
            appver = string.Format("{0:F1}", singlePitchR);
            // The right-flank values fill column 10 in the same order as the left-flank values.
            str0 = "AddString  \"T5\", \"" + appver + "\", 1, 10";
            WriteToPlotterServer(str0);
            appver = string.Format("{0:F1}", totalPitchR);
            str0 = "AddString  \"T5\", \"" + appver + "\", 2, 10";
            WriteToPlotterServer(str0);
            appver = string.Format("{0:F1}", kPitchR);
            str0 = "AddString  \"T5\", \"" + appver + "\", 3, 10";
            WriteToPlotterServer(str0);
            appver = string.Format("{0:F1}", adjPitchR);
            str0 = "AddString  \"T5\", \"" + appver + "\", 4, 10";
            WriteToPlotterServer(str0);
            appver = string.Format("{0:F1}", pitchRangeR);
            str0 = "AddString  \"T5\", \"" + appver + "\", 5, 10";
            WriteToPlotterServer(str0);

            // The right-flank markers go to column 11 under the same tolerance rules.
            if (singlePitchR > tolSinglePitch && tolSinglePitch > 0.01)
            {
                str0 = "AddString  \"T5\", \"@@25C4\", 1, 11";
                WriteToPlotterServer(str0);
            }
            if (totalPitchR > tolTotalPitch && tolTotalPitch > 0.01)
            {
                str0 = "AddString  \"T5\", \"@@25C4\", 2, 11";
                WriteToPlotterServer(str0);
            }
            if (kPitchR > tolKPitchVar && tolKPitchVar > 0.01)
            {
                str0 = "AddString  \"T5\", \"@@25C4\", 3, 11";
                WriteToPlotterServer(str0);
            }
            if (adjPitchR > tolPitchVar && tolPitchVar > 0.01)
            {
                str0 = "AddString  \"T5\", \"@@25C4\", 4, 11";
                WriteToPlotterServer(str0);
            }
            // runout
            if (runoutFailed == 0)
            {
                // The run-out results in T7 are written only when run-out was computed.
                appver = string.Format("{0:F1}", runoutValue);
                str0 = "AddString  \"T7\", \"" + appver + "\", 1, 3";
                WriteToPlotterServer(str0);

                // The run-out marker follows the same rule as the pitch markers: it is drawn only
                // when the tolerance is above 0.01.
                if (runoutValue > tolRunout && tolRunout > 0.01)
                {
                    str0 = "AddString  \"T7\", \"@@25C4\", 1, 4";
                    WriteToPlotterServer(str0);
                }

                str0 = "AddString  \"T7\", \"" + gr[4] + "\", 1, 5";
                WriteToPlotterServer(str0);
                str0 = "AddString  \"T7\", \"" + gr[4] + "\", 1, 8";
                WriteToPlotterServer(str0);
                // The run-out grade uses the same −2 / −1 / 0-or-more convention, but −1 prints a
                // different placeholder.
                if (gradeRunout >= 0)
                {
                    appver = string.Format("{0:D}", gradeRunout);
                    str0 = "AddString  \"T7\", \"" + appver + "\", 1, 6";
                    WriteToPlotterServer(str0);

                }
                else if (gradeRunout == -1)
                {
                    appver = "**"; // "No Rating"
                    str0 = "AddString  \"T7\", \"" + appver + "\", 1, 6";
                    WriteToPlotterServer(str0);
                }
                // The tolerance shown is the one after any T-mode GearQual replacement.
                appver = string.Format("{0:F1}", tolRunout);
                str0 = "AddString  \"T7\", \"" + appver + "\", 1, 7";
                WriteToPlotterServer(str0);

                // The required grade is shown only when one is set and the run-out letter slot is
                // not blank.
                if ((iQualityGrade >= 0) && (gr[4] != " "))
                {
                    appver = string.Format("{0:D}", iQualityGrade);
                    str0 = "AddString  \"T7\", \"" + appver + "\", 1, 9";
                    WriteToPlotterServer(str0);
                }
            }
            // Ball diameter
            appver = string.Format("Ball diameter: {0:F4}", dBallDiam / dMeasUnit);
            // The ball diameter is printed in the input unit, whether it was given or computed. It
            // is printed even when run-out failed.
            str0 = "DrawString \"T6\\BallDiameter\", \"" + appver + "\", 2, 1, 0, 0, 0, \"AR\", 1.6, \"Black\", 131074, 0";
            WriteToPlotterServer(str0);
          
            // 跨球距仅在非扇形齿轮中评定和打印
            if (runoutFailed == 0)
            {
                // The over-ball results appear only for solid gears, only when enabled and only
                // when run-out succeeded.
                if (evalDimOverBalls && basicParam.IsSegmentGear == false)
                {
                    // The limits are printed as (max, min), exactly as entered.
                    appver = string.Format("({0:F4},{1:F4})", maxOverBall, minOverBall);
                    str0 = "AddString  \"T9\", \"" + appver + "\", 1, 2";
                    WriteToPlotterServer(str0);

                    // This cell shows the spread between the largest and smallest over-ball
                    // distances.
                    appver = string.Format("{0:F4}", ballMax - ballMin);
                    str0 = "AddString  \"T9\", \"" + appver + "\", 1, 3";
                    WriteToPlotterServer(str0);

                    appver = string.Format("{0:F4}", ballMax);
                    str0 = "AddString  \"T9\", \"" + appver + "\", 1, 4";
                    WriteToPlotterServer(str0);
                    // A marker is drawn when the value falls outside the limits on either side.
                    // The average below is checked the same way.
                    if (ballMax > maxOverBall || ballMax < minOverBall)
                    {
                        str0 = "AddString  \"T9\", \"@@25C4\", 1, 5";
                        WriteToPlotterServer(str0);
                    }

                    // The tooth pair is shown 1-based, as stored during pairing.
                    appver = string.Format("({0},{1})", ballMaxTooth1, ballMaxTooth2);
                    str0 = "AddString  \"T9\", \"" + appver + "\", 1, 6";
                    WriteToPlotterServer(str0);

                    appver = string.Format("{0:F4}", ballMin);
                    str0 = "AddString  \"T9\", \"" + appver + "\", 1, 7";
                    WriteToPlotterServer(str0);

                    if (ballMin > maxOverBall || ballMin < minOverBall)
                    {
                        str0 = "AddString  \"T9\", \"@@25C4\", 1, 8";
                        WriteToPlotterServer(str0);
                    }

                    appver = string.Format("({0},{1})", ballMinTooth1, ballMinTooth2);
                    str0 = "AddString  \"T9\", \"" + appver + "\", 1, 9";
                    WriteToPlotterServer(str0);

                    // The average is taken over the counted pairs.
                    appver = string.Format("{0:F4}", ballAve);
                    str0 = "AddString  \"T9\", \"" + appver + "\", 1, 10";
                    WriteToPlotterServer(str0);

                    if (ballAve > maxOverBall || ballAve < minOverBall)
                    {
                        str0 = "AddString  \"T9\", \"@@25C4\", 1, 11";
                        WriteToPlotterServer(str0);
                    }
                }

            }
            // span
            if (evalSpanOverTeeth == true)
            {
                // The span row mirrors the over-ball layout: limits, spread, max with marker and
                // teeth, min with marker and teeth, then the average.
                appver = string.Format("({0:F4},{1:F4})", spanMax, spanMin);
                str0 = "AddString  \"T9\", \"" + appver + "\", 2, 2";
                WriteToPlotterServer(str0);

                // The span values are already in the input unit, so no scaling happens here.
                appver = string.Format("{0:F4}", spanMeasMax - spanMeasMin);
                str0 = "AddString  \"T9\", \"" + appver + "\", 2, 3";
                WriteToPlotterServer(str0);

                appver = string.Format("{0:F4}", spanMeasMax);
                str0 = "AddString  \"T9\", \"" + appver + "\", 2, 4";
                WriteToPlotterServer(str0);

                if (spanMeasMax > spanMax || spanMeasMax < spanMin)
                {
                    str0 = "AddString  \"T9\", \"@@25C4\", 2, 5";
                    WriteToPlotterServer(str0);
                }

                // The start and end teeth of the span are printed as stored.
                appver = string.Format("({0},{1})", spanMaxTooth, spanMaxEnd);
                str0 = "AddString  \"T9\", \"" + appver + "\", 2, 6";
                WriteToPlotterServer(str0);

                appver = string.Format("{0:F4}", spanMeasMin);
                str0 = "AddString  \"T9\", \"" + appver + "\", 2, 7";
                WriteToPlotterServer(str0);

                if (spanMeasMin > spanMax || spanMeasMin < spanMin)
                {
                    str0 = "AddString  \"T9\", \"@@25C4\", 2, 8";
                    WriteToPlotterServer(str0);
                }

                appver = string.Format("({0},{1})", spanMinTooth, spanMinEnd);
                str0 = "AddString  \"T9\", \"" + appver + "\", 2, 9";
                WriteToPlotterServer(str0);

                appver = string.Format("{0:F4}", spanMeasAve);
                str0 = "AddString  \"T9\", \"" + appver + "\", 2, 10";
                WriteToPlotterServer(str0);

                if (spanMeasAve > spanMax || spanMeasAve < spanMin)
                {
                    str0 = "AddString  \"T9\", \"@@25C4\", 2, 11";
                    WriteToPlotterServer(str0);

                }


            }
            // tooth thickness
            if (evalThicknessSpaceWidth == true)
            {
                // The limits are shown when both exceed 0.1. Otherwise the nominal value is shown
                // if its magnitude lies between 0.1 and 1000. Markers below appear only when both
                // limits are set.
                if (thickMax > 0.1 && thickMin > 0.1)
                {
                    appver = string.Format("({0:F4},{1:F4})", thickMax, thickMin);
                    str0 = "AddString  \"T9\", \"" + appver + "\", 3, 2";
                    WriteToPlotterServer(str0);
                }
                else if (System.Math.Abs(thickNom) > 0.1 && System.Math.Abs(thickNom) < 1000.0)
                {
                    appver = string.Format("{0:F4}", thickNom);
                    str0 = "AddString  \"T9\", \"" + appver + "\", 3, 2";
                    WriteToPlotterServer(str0);
                }

                // This cell shows the spread between the thickest and thinnest counted teeth, in
                // the input unit.
                appver = string.Format("{0:F4}", dActTseMax - dActTseMin);
                str0 = "AddString  \"T9\", \"" + appver + "\", 3, 3";
                WriteToPlotterServer(str0);

                appver = string.Format("{0:F4}", dActTseMax);
                str0 = "AddString  \"T9\", \"" + appver + "\", 3, 4";
                WriteToPlotterServer(str0);
                if (thickMax > 0.1 && thickMin > 0.1)
                {
                    if (dActTseMax > thickMax || dActTseMax < thickMin)
                    {
                        str0 = "AddString  \"T9\", \"@@25C4\", 3, 5";
                        WriteToPlotterServer(str0);
                    }

                }

                // The tooth numbers are 1-based and, because of the tie rule, are the last teeth
                // reaching the extremes.
                appver = string.Format("{0}", tseMaxTooth);
                str0 = "AddString  \"T9\", \"" + appver + "\", 3, 6";
                WriteToPlotterServer(str0);


                appver = string.Format("{0:F4}", dActTseMin);
                str0 = "AddString  \"T9\", \"" + appver + "\", 3, 7";
                WriteToPlotterServer(str0);

                if (thickMax > 0.1 && thickMin > 0.1)
                {
                    if (dActTseMin > thickMax || dActTseMin < thickMin)
                    {
                        str0 = "AddString  \"T9\", \"@@25C4\", 3, 8";
                        WriteToPlotterServer(str0);
                    }
                }

                appver = string.Format("{0}", tseMinTooth);
                str0 = "AddString  \"T9\", \"" + appver + "\", 3, 9";
                WriteToPlotterServer(str0);

                appver = string.Format("{0:F4}", dActAveTse);
                str0 = "AddString  \"T9\", \"" + appver + "\", 3, 10";
                WriteToPlotterServer(str0);

                if (thickMax > 0.1 && thickMin > 0.1)
                {
                    if (dActAveTse > thickMax || dActAveTse < thickMin)
                    {
                        str0 = "AddString  \"T9\", \"@@25C4\", 3, 11";
                        WriteToPlotterServer(str0);
                    }
                }
            }

            // tip circle
            if (measTipRoot.TipTeethNumber != 0 && chkTipRootCir.Checked == true)
            {
                // The tip row is filled only when tip teeth were measured and the tip/root
                // checkbox is ticked. The limits are the nominal diameter plus each tolerance.
                double tip_measOD = measTipRoot.majDiam;
                double tip_measMaxErr = measTipRoot.actRoundness;
                double tip_measRunout = measTipRoot.actRunout;
                double tip_nom = measTipRoot.TipDiamCircle;
                // The upper and lower tolerances are added as stored, so their signs decide which
                // side of nominal each limit falls on.
                double tip_max = measTipRoot.TipDiamCircle + measTipRoot.TipUpperTol;
                double tip_min = measTipRoot.TipDiamCircle + measTipRoot.TipLowerTol;
                // The limit display follows the same rule as the thickness row.
                if (tip_max > 0.1 && tip_min > 0.1)
                {
                    appver = string.Format("({0:F4},{1:F4})", tip_max, tip_min);
                    str0 = "AddString  \"T9\", \"" + appver + "\", 4, 2";
                    WriteToPlotterServer(str0);
                }
                else if (System.Math.Abs(tip_nom) > 0.1 && System.Math.Abs(tip_nom) < 1000.0)
                {
                    appver = string.Format("{0:F4}", tip_nom);
                    str0 = "AddString  \"T9\", \"" + appver + "\", 4, 2";
                    WriteToPlotterServer(str0);
                }

                // Column 3 shows the difference between the two measured form values read just
                // above.
                appver = string.Format("{0:F4}", tip_measMaxErr - tip_measRunout);
                str0 = "AddString  \"T9\", \"" + appver + "\", 4, 3";
                WriteToPlotterServer(str0);


                appver = string.Format("{0:F4}", tip_measMaxErr);
                str0 = "AddString  \"T9\", \"" + appver + "\", 4, 4";
                WriteToPlotterServer(str0);

                if (tip_max > 0.1 && tip_min > 0.1)
                {
                    if (tip_measMaxErr > tip_max || tip_measMaxErr < tip_min)
                    {
                        str0 = "AddString  \"T9\", \"@@25C4\", 4, 5";
                        WriteToPlotterServer(str0);
                    }
                }

                appver = string.Format("{0:F4}", tip_measRunout);
                str0 = "AddString  \"T9\", \"" + appver + "\", 4, 7";

                WriteToPlotterServer(str0);

                if (tip_max > 0.1 && tip_min > 0.1)
                {
                    if (tip_measRunout > tip_max || tip_measRunout < tip_min)
                    {
                        str0 = "AddString  \"T9\", \"@@25C4\", 4, 8";
                        WriteToPlotterServer(str0);
                    }

                }

                // The measured diameter goes to column 10 and is checked against the diameter
                // limits.
                appver = string.Format("{0:F4}", tip_measOD);
                str0 = "AddString  \"T9\", \"" + appver + "\", 4, 10";
                WriteToPlotterServer(str0);

                if (tip_max > 0.1 && tip_min > 0.1)
                {
                    if (tip_measOD > tip_max || tip_measOD < tip_min)
                    {
                        str0 = "AddString  \"T9\", \"@@25C4\", 4, 11";
                        WriteToPlotterServer(str0);
                    }
                }
            }
            //The root circle
            if (measTipRoot.RootTeethNumber != 0 && chkTipRootCir.Checked == true)
            {
                // The root row uses the same layout as the tip row, with the minimum diameter and
                // the root fields.
                double root_measOD = measTipRoot.minDiam;
                double root_measMaxErr = measTipRoot.actRCirX;
                double root_measRunout = measTipRoot.actRCirY;
                double root_nom = measTipRoot.RootDiamCircle;
                double root_max = measTipRoot.RootDiamCircle + measTipRoot.RootUpperTol;
                double root_min = measTipRoot.RootDiamCircle + measTipRoot.RootLowerTol;
                if (root_max > 0.1 && root_min > 0.1)
                {
                    appver = string.Format("({0:F4},{1:F4})", root_max, root_min);
                    str0 = "AddString  \"T9\", \"" + appver + "\", 5, 2";
                    WriteToPlotterServer(str0);
                }
                else if (System.Math.Abs(root_nom) > 0.1 && System.Math.Abs(root_nom) < 1000)
                {
                    appver = string.Format("{0:F4}", root_nom);
                    str0 = "AddString  \"T9\", \"" + appver + "\", 5, 2";
                    WriteToPlotterServer(str0);
                }

                // As in the tip row, column 3 shows the difference of the two measured values.
                appver = string.Format("{0:F4}", root_measMaxErr - root_measRunout);
                str0 = "AddString  \"T9\", \"" + appver + "\", 5, 3";
                WriteToPlotterServer(str0);

                appver = string.Format("{0:F4}", root_measMaxErr);
                str0 = "AddString  \"T9\", \"" + appver + "\", 5, 4";
                WriteToPlotterServer(str0);

                if (root_max > 0.1 && root_min > 0.1)
                {
                    if (root_measMaxErr > root_max || root_measMaxErr < root_min)
                    {
                        str0 = "AddString  \"T9\", \"@@25C4\", 5, 5";
                        WriteToPlotterServer(str0);
                    }
                }

                // runout 
                appver = string.Format("{0:F4}", root_measRunout);
                str0 = "AddString  \"T9\", \"" + appver + "\", 5, 7";
                WriteToPlotterServer(str0);

                if (root_max > 0.1 && root_min > 0.1)
                {
                    if (root_measRunout > root_max || root_measRunout < root_min)
                    {
                        str0 = "AddString  \"T9\", \"@@25C4\", 5, 8";
                        WriteToPlotterServer(str0);
                    }
                }

                appver = string.Format("{0:F4}", root_measOD);
                str0 = "AddString  \"T9\", \"" + appver + "\", 5, 10";
                WriteToPlotterServer(str0);

                if (root_max > 0.1 && root_min > 0.1)
                {
                    if (root_measOD > root_max || root_measOD < root_min)
                    {
                        str0 = "AddString  \"T9\", \"@@25C4\", 5, 11";
                        WriteToPlotterServer(str0);
                    }
                }
            }

            // Graph painting
            DrawAdjacentPitchErrorCurve(measPointsL, CylinderGear.Lib.Side.Left);
            // The curves are drawn left flank first, then right, from the finished arrays.
            DrawKTeethCumulativePitchError(measPointsL, CylinderGear.Lib.Side.Left);
            DrawAdjacentPitchErrorCurve(measPointsR, CylinderGear.Lib.Side.Right);
            DrawKTeethCumulativePitchError(measPointsR, CylinderGear.Lib.Side.Right);

            // Runout painting
            if (runoutFailed == 0)
            {
                // The run-out curve is drawn only when every tooth space produced a ball centre.
                DrawRunoutErrorCurve(runoutPoints);
            }

            // Set the plotter's program scale
            if (runoutFailed == 0)
            {
                // The frame scale is 10 divided by the magnification; for example, 100 gives
                // 0.100. PLOFLD2 is scaled only when run-out succeeded.
                appver = string.Format("{0:F3}", (10.0 / pitchPlotPv));
                strDraw = "SetFramePScale \"PLOFLD1\", 1, " + appver + ", 50, 0";
                WriteToPlotterServer(strDraw);

                appver = string.Format("{0:F3}", (10.0 / fianlPlotPv));
                strDraw = "SetFramePScale \"PLOFLD2\", 1, " + appver + ", 50, 0";
                WriteToPlotterServer(strDraw);
            }
            else
            {
                appver = string.Format("{0:F3}", (10.0 / pitchPlotPv));
                strDraw = "SetFramePScale \"PLOFLD1\", 1, " + appver + ", 50, 0";
                WriteToPlotterServer(strDraw);
            }

            // Sync the plotter
            str0 = "Sync 2";
            // Sync 2 is the last command sent to the plot server, after every string, curve and
            // scale.
            WriteToPlotterServer(str0);
        }
    }

}
