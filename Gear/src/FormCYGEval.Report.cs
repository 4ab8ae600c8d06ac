/*
 * Evaluates pitch, runout, dimension over balls, span over teeth and tooth thickness for a
 * cylindrical gear from probed flank points, and sends the results to a plot server as text
 * commands. All inputs are read from the shared objects on GearMainWindow, and lengths are
 * converted to mm first. Each flank point is then turned into an angle on the base circle, and
 * per-tooth deviation rows are built in three arrays. Extremes, spreads and averages come next,
 * and GearQual supplies the tolerance and grade lookups. The results go to the report page as
 * table cells, labels, curves and frame scales, ending with a sync command. The page is loaded and
 * set up at the start, before any value is sent, and the method returns early when pitch data is
 * absent or a point lies on or inside the base circle.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Resources;



namespace RalraNor.Gear
{
	/// <summary>
	/// Summary description for FormCYGEval.
	/// </summary>
	public partial class FormCYGEval : System.Windows.Forms.Form
	{
        /// <summary>
        /// Runs the whole evaluation in one pass, in a fixed order: load the page, convert the
        /// parameters, reduce each flank point to an angle, build the pitch rows, find the
        /// extremes, derive the ball and runout values, look up tolerances and grades, and then
        /// write to the plotter. Later steps reuse columns and temporary variables set by earlier
        /// ones, so the steps cannot be reordered freely. Nothing is returned. Every result reaches
        /// the report only through WriteToPlotterServer and the Draw...Curve calls.
        /// </summary>
        public void EvalPitchRunoutWithIndividualPitchError()
        {
            // When no pitch data is present the method stops before the report page is loaded, so
            // the plot server receives no command at all from this call.
            if (!IsPitchDataAvailable()) { return; }

            // Every input comes from these objects on GearMainWindow. They must already hold the
            // gear definition and the finished measurement, because the method reads them without
            // checking for null.
            CylinderGear.Lib.CylGear cylGear = GearMainWindow.cylinderGear;
            CylinderGear.Lib.CYGBasicParam bsPara = cylGear.BasicParams;
            CYGMeasure mesCylGear = GearMainWindow.mesCylGear;
            CylinderGear.Lib.CYGMeasParams mesParam = mesCylGear.measParams;

            SpiralBevelGear.Plot.BevelPlotServer plotServer = GearMainWindow.svrBevelReport.PlotServer;
            ASCIIEncoding encoding = new ASCIIEncoding();

            // Loads the pitch and runout page layout from the XML path and then prepares it. Every
            // later command names a field on this page (T1, T2, T5, T6, T7, T9, PLOFLD1, PLOFLD2,
            // VER and others), so this must happen before any value is written.
            LoadPitchRunoutPageWithIndividualPitchError(GearMainWindow.pathPlotSrvXmlFile);
            SetupReportPage();

            System.Resources.ResourceManager rmGear =
                new System.Resources.ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());

            // featPitch supplies both the probed flank points and all pitch evaluation parameters.
            // featTipRoot supplies only the finished tip and root circle results that are shown
            // near the end.
            CylinderGear.Lib.CYGPitch featPitch = mesCylGear.measFeatures.featPitch;
            CylinderGear.Lib.CYGTipRoot featTipRoot = mesCylGear.measFeatures.featTipRoot;

            // x and y are not coordinates here. They are later set to ±1 sign factors for the
            // helix hand and for external versus internal teeth.
            double x, y, unitToMm, mmToRad;
            double centerX = 0.0;
            int i, j, k, n;
            int heightUnit = 0;

            // A unit other than mm or inch keeps heightUnit 0 and is treated as inch.
            if (bsPara.Unit == CylinderGear.Lib.CYGearUnit.mm)
            {
                heightUnit = 1;             // Height unit: mm
            }
            else if (bsPara.Unit == CylinderGear.Lib.CYGearUnit.inch)
            {
                heightUnit = 0;             // Height unit: inch
            }

            // Every measured coordinate, the probe radius, the ball size and the face width are
            // multiplied by unitToMm, so all of the geometry below runs in mm. Example: a 1.5 inch
            // coordinate becomes 38.1 mm. Results shown in the gear's own unit are divided by it
            // again.
            if (heightUnit == 0)
            {
                unitToMm = 25.4;                // for inch
            }
            else
            {
                unitToMm = 1.0;                 // for mm		
            }

            // These three values are read in the user's unit. The addendum modifier only shifts
            // the reference radius for the ball contact, and the face width only feeds r_nom and
            // the face width cell.
            double addendumModifier = bsPara.AddendumModifier;
            double faceWidth = bsPara.FaceWidth;
            double normMODULE = bsPara.NormModule;

            // map inch to mm while gear is in inch unit
            if (heightUnit == 0)
            {
                // For inch gears this field holds the diametral pitch. 25.4 / P gives the module
                // in mm. Example: P = 10 gives 2.54 mm.
                normMODULE = 25.4 / normMODULE;
            }

            // The tooth count sets the size of every per-tooth array and the nominal angular
            // pitch. The pressure angle is kept in degrees for the report label and converted to
            // radians below.
            int teethNum = bsPara.ToothNum;
            double pressureAngle = bsPara.PressAngle;

            // The k value is read again into tolKValue further down. This copy is only passed on
            // to GearQual.
            int tolCumKValue = featPitch.EvaParams.TolCumKValue;
            int hand = 1;                                       // 0: External, 1: Internal

            if (bsPara.Orientation == CylinderGear.Lib.CYGearOrientation.External)
            {
                hand = 0;
            }
            else
            {
                hand = 1;
            }

            // The helix angle is kept as entered, except for HelixDirection.None, which forces it
            // to 0 so that a spur gear gets no helix correction. Any other direction value leaves
            // lead at 0 and keeps the angle as it is.
            double helicalAngle = bsPara.HelixAngle;
            int lead = 0;

            switch (bsPara.HelixDirection)
            {
                case CylinderGear.Lib.CYGearHelixDirection.None:
                    lead = 0;
                    helicalAngle = 0.0;
                    break;

                case CylinderGear.Lib.CYGearHelixDirection.Left:
                    lead = 1;           // left
                    break;

                case CylinderGear.Lib.CYGearHelixDirection.Right:
                    lead = 2;           // right
                    break;
            }

            // n_Teeth is used for array sizes and indices, and toothNum is the same count as a
            // double for the geometric formulas.
            int n_Teeth = teethNum;
            double toothNum = teethNum;

            double alfa_n = pressureAngle;

            // The pressure angle and helix angle are entered in degrees and converted to radians
            // here. Math.Abs drops the helix angle's sign, so the hand of the helix reaches the
            // formulas only through x, set from lead below.
            double alfa_t = alfa_n * DEG2RAD;
            double beta = Math.Abs(helicalAngle);
            double beta_t = beta * DEG2RAD;

            // r_nom is the face width in mm. It is used only as an argument to the GearQual
            // lookups.
            double r_nom = unitToMm * faceWidth;
            double rpitch = CalcPitchCircleDiameter();

            // x is -1 for a left-hand helix and +1 for right hand or no helix. It flips the axial
            // part of the flank normal and the direction of the helix correction.
            if (lead == 1)
            {
                x = -1.0;           // left
            }
            else
            {
                x = 1.0;
            }

            // y is +1 for external and -1 for internal teeth. It reverses the side on which the
            // probe radius is removed, the direction of the flank normal, the addendum shift of
            // the reference radius and the sign of the ball term in the measure over balls.
            if (hand == 0)       // External
            {
                y = 1.0;
            }
            else                // Internal
            {
                y = -1.0;
            }

            if (heightUnit == 0)
            {
                // Factor from mm to 0.0001 inch: 1 mm = 393.7 such units.
                mmToRad = 10000.0 / 25.4;
            }
            else
            {
                // Factor from mm to µm for a metric gear. Every deviation reported as a pitch or
                // runout value is multiplied by this factor.
                mmToRad = 1000.0;
            }

            double DIN_Mag;

            if (heightUnit == 0)
            {
                // Tolerances are entered in mm or inch and scaled to µm or 0.0001 inch for
                // comparison with the results.
                DIN_Mag = 10000.0;
            }
            else
            {
                DIN_Mag = 1000.0;
            }

            // A negative grade skips the tolerance lookups and leaves the grade cells blank. The
            // class lookups further down still run.
            int grade = GetQualityGrade();
            // The ball diameter is converted to mm here, and later it may be replaced by a derived
            // value.
            double ball_size = unitToMm * featPitch.EvaParams.BallSize;

            double plotMagnPitch = featPitch.EvaParams.PlotMagnPitch;
            // Zero magnification falls back to 100, so the scale labels and frame scales below
            // never divide by zero.
            if (plotMagnPitch == 0.0)
            {
                plotMagnPitch = 100.0;
            }

            // The runout plot magnification gets the same fallback to 100 as the pitch
            // magnification, for the same reason.
            double plotMagnRunout = featPitch.EvaParams.PlotMagnRunout;
            if (plotMagnRunout == 0.0)
            {
                plotMagnRunout = 100.0;
            }

            // The limits for measure over balls, span and thickness stay in the user's unit, not
            // mm. The measured values they are compared with are divided by unitToMm before the
            // comparison.
            bool evalDmOverBalls = featPitch.EvaParams.EvalDimensionOverBalls;
            double maxOverBalls = featPitch.EvaParams.MaxOverBall;
            double minOverBalls = featPitch.EvaParams.MinOverBall;

            bool evalSpanOverTeeth = featPitch.EvaParams.EvalSpanOverTeeth;
            int SpanedTeethNumber = featPitch.EvaParams.SpanedTeethNumber;
            double spanMax = featPitch.EvaParams.SpanMax;
            double spanMin = featPitch.EvaParams.SpanMin;

            bool evalTSWidth = featPitch.EvaParams.EvalThicknessSpaceWidth;
            double thickNominal = featPitch.EvaParams.ThickNom;
            double thickMax = featPitch.EvaParams.ThickMax;
            double thickMin = featPitch.EvaParams.ThickMin;

            // tolKValue is the tooth count k of the k-tooth span. It is used as the index offset
            // for column 5 of the pitch rows.
            int tolKValue = featPitch.EvaParams.TolCumKValue;
            // Fa holds the scaled TolAdjPitchError. It is the tolerance that is looked up, shown
            // and compared in the fu row of the table.
            double Fa = DIN_Mag * featPitch.EvaParams.TolAdjPitchError;
            double Fp = DIN_Mag * featPitch.EvaParams.TolCumPitchError;
            double Fpk = DIN_Mag * featPitch.EvaParams.TolCumKTeethPitchError;
            double fp = DIN_Mag * featPitch.EvaParams.TolIndPitchError;
            double Fr = DIN_Mag * featPitch.EvaParams.TolRunout;
            // zCoordInMm is the stored measuring Z. It decides the axial reference plane for the
            // helix correction of every point.
            double zCoordInMm = unitToMm * featPitch.MeasZCoord;

            // nGap is reused as a counter of included items for each average below: thickness,
            // span and measure over balls.
            int nGap = 0;

            // Each row is one tooth. After the flank loop, columns 0-2 hold the probe-corrected
            // point, 3-5 the flank normal, 6 the angle at the base circle and 7 the angle at the
            // pitch circle. The pitch step then overwrites 0 (cumulative deviation), 1 (adjacent
            // pitch), 2 (local variation) and 5 (k-tooth deviation). Columns 3 and 4 of left are
            // later overwritten with thickness and span.
            double[,] left = new double[n_Teeth, 8];
            double[,] right = new double[n_Teeth, 8];
            // Rows of the runout table. Column 0 is the ball center radius, 1 its angle, 2 the
            // runout deviation, 3 the measure over balls, and 4 and 5 the 1-based tooth numbers of
            // the pair measured. Twice n_Teeth rows are allocated, but the loops write only the
            // first n_Teeth.
            double[,] runout_RCir_Data = new double[2 * n_Teeth, 8];

            // The first form used here is tan(a_t) = tan(a_n) / cos(beta). The base diameter is
            // then z·m_n·cos(a_t) / cos(beta). Example: z = 20, m_n = 2, 20°, spur gives 40·cos20°
            // = 37.588 mm, base radius 18.794.
            double beta_b = Math.Atan(Math.Tan(alfa_t) / Math.Cos(beta_t));

            double rnom = toothNum * normMODULE * Math.Cos(beta_b) / Math.Cos(beta_t);

            // radius is the base radius used throughout: tooth angles are unrolled on it, and it
            // is the limit below which a point is rejected.
            double radius = 0.5 * rnom;

            // Base helix angle from sin(beta_b) = sin(beta)·cos(alpha). Example: a 20° helix with
            // 20° pressure gives sin = 0.34202·0.93969 = 0.32139, which is 18.747°. A spur gear
            // gives 0.
            double beta_ta = Math.Asin(Math.Sin(beta_t) * Math.Cos(alfa_t));

            // The pitch diameter z·m_n / cos(beta) replaces the value from
            // CalcPitchCircleDiameter. Everything below uses this one. Example: z = 20, m_n = 2,
            // spur gives 40 mm.
            rpitch = toothNum * normMODULE / Math.Cos(beta_t);

            // radiusp is the pitch radius. Every angular deviation is turned into an arc length on
            // this circle.
            double radiusp = 0.5 * rpitch;

            // Pressure angle on the pitch circle from cos(a) = rb / r. Example: 18.794 / 20 gives
            // 20°.
            double alfaT = Math.Acos(radius / radiusp);     // Radians

            // Involute function inv(a) = tan(a) - a. At 20° it is 0.01490 rad, or 0.8540°. Adding
            // it moves a flank angle from the base circle to the pitch circle.
            double invT = Math.Tan(alfaT) - alfaT;      // Radians

            double invT_yG = invT * RAD2DEG;

            //-----------------------------------------------------
            // Read X & Y Data of the right teeth points.
            // Read X & Y Data of the left teeth points.
            double[] pnt = new double[7];

            // Two passes, one per flank. s = +1 on the first and -1 on the second mirrors every
            // angle offset.
            for (k = 1; k < 3; k++)
            {
                double s;

                if (k == 1)
                {
                    s = 1.0;
                }
                else
                {
                    s = -1.0;
                }

                // Teeth are indexed 0 to n_Teeth - 1, so RightPoints and LeftPoints each need at
                // least n_Teeth entries.
                for (i = 0; i < n_Teeth; i++)
                {
                    double TipDiam, xP, xO, xPO, CIR_DIST, rO, yO, yN;
                    double zO;

                    //---------------------------------------------------------------
                    if (k == 1)
                    {
                        // The first pass reads RightPoints and its rows are stored in the array
                        // named left. The second pass reads LeftPoints into right. TipDiam holds
                        // half of the stored value in mm and is used as the probe radius.
                        pnt[0] = unitToMm * ((SpiralBevelGear.Lib.DrarenoBevelPoint)featPitch.RightPoints[i]).X;
                        pnt[1] = unitToMm * ((SpiralBevelGear.Lib.DrarenoBevelPoint)featPitch.RightPoints[i]).Y;
                        pnt[2] = unitToMm * ((SpiralBevelGear.Lib.DrarenoBevelPoint)featPitch.RightPoints[i]).Z;
                        TipDiam = unitToMm * ((SpiralBevelGear.Lib.DrarenoBevelPoint)featPitch.RightPoints[i]).TipDiam / 2.0;
                    }
                    else
                    {
                        pnt[0] = unitToMm * ((SpiralBevelGear.Lib.DrarenoBevelPoint)featPitch.LeftPoints[i]).X;
                        pnt[1] = unitToMm * ((SpiralBevelGear.Lib.DrarenoBevelPoint)featPitch.LeftPoints[i]).Y;
                        pnt[2] = unitToMm * ((SpiralBevelGear.Lib.DrarenoBevelPoint)featPitch.LeftPoints[i]).Z;
                        TipDiam = unitToMm * ((SpiralBevelGear.Lib.DrarenoBevelPoint)featPitch.RightPoints[i]).TipDiam / 2.0;
                    }

                    // Radial distance of the point from the gear axis, measured in the XY plane
                    // because Z is the axis. Example: (3, 4) gives 5.
                    xP = Math.Sqrt(Math.Pow(pnt[0], 2) + Math.Pow(pnt[1], 2));

                    // A point at or inside the base circle has no involute through it. The method
                    // returns at once. By then the report page has already been loaded and set up,
                    // but no values or curves have been sent.
                    if (xP > radius)
                    {
                        // Tangent length from the point to the base circle, sqrt(r² - rb²).
                        // Example: r = 20 and rb = 18.794 give sqrt(400 - 353.21) = 6.840 mm.
                        CIR_DIST = Math.Sqrt(xP * xP - Math.Pow(radius, 2));
                        // Polar angle of the point in degrees. Example: (0, 20) gives 90°, and (0,
                        // -20) also gives 90° from Acos until the check below maps it to 270°.
                        xO = Math.Acos(pnt[0] / xP) * RAD2DEG;

                        // Acos gives only 0..180°, so points with negative Y are mapped to
                        // 180..360°.
                        if (pnt[1] < 0.0)
                        {
                            xO = 360.0 - xO;
                        }

                        // Angle of the tangent point on the base circle, offset by acos(rb / r).
                        // The sign s picks the side, so the two flanks go opposite ways.
                        xPO = xO + s * Math.Acos(radius / xP) * RAD2DEG;

                        // Unrolls the involute: the tangent length, less the probe radius along
                        // the base helix, divided by rb gives the roll angle in degrees.
                        rO = xPO - s * (CIR_DIST - y * TipDiam * Math.Cos(beta_ta)) / radius * RAD2DEG;

                        // Unit normal of the flank at the contact point, tilted by the base helix
                        // angle. For a spur gear sin(beta_ta) = 0, so the Z part is 0.
                        pnt[3] = y * s * Math.Sin(xPO * DEG2RAD) * Math.Cos(beta_ta);
                        pnt[4] = -y * s * Math.Cos(xPO * DEG2RAD) * Math.Cos(beta_ta);
                        pnt[5] = y * s * x * Math.Sin(beta_ta);

                        // Moves the probe center onto the flank surface along the normal, by the
                        // radius read above (diameter halved).
                        pnt[0] = pnt[0] - TipDiam * pnt[3];
                        pnt[1] = pnt[1] - TipDiam * pnt[4];
                        pnt[2] = pnt[2] - TipDiam * pnt[5];

                        // The first point of the first pass sets the axial reference. A stored
                        // measuring Z within 0.1 mm of zero counts as unset, and the point's own Z
                        // is used instead.
                        if ((i == 0) && (k == 1))
                        {
                            if (Math.Abs(zCoordInMm) <= 0.1)
                            {
                                centerX = pnt[2];
                            }
                            else
                            {
                                centerX = zCoordInMm;
                            }
                        }

                        // Axial distance of this point from the reference plane. The reference
                        // point itself gets 0 and so gets no helix correction.
                        zO = centerX - pnt[2];

                        // Axial offset correction for the helix: a point zO away from the
                        // reference plane is turned by zO·tan(beta_b)/rb, converted to degrees. x
                        // gives the sign for the hand of the helix.
                        yO = rO + x * zO * Math.Tan(beta_ta) / radius * RAD2DEG;

                        // Slot 6 becomes column 6, the base-circle angle. This angle is the basis
                        // of the pitch, span and ball calculations.
                        pnt[6] = yO;

                        // Column 7 holds the flank angle moved to the pitch circle. Column 6 holds
                        // the angle at the base circle.
                        yN = yO + s * invT_yG;

                        // The row is filled only when the point passed the base-circle test. A
                        // rejected point ends the method before any row of a later tooth is
                        // written.
                        if (k == 1)
                        {
                            for (j = 0; j < 7; j++)
                            {
                                left[i, j] = pnt[j];
                            }

                            left[i, 7] = yN;
                        }
                        else
                        {
                            for (j = 0; j < 7; j++)
                            {
                                right[i, j] = pnt[j];
                            }

                            right[i, 7] = yN;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
            } //end for k

            //---------------------------------------------
            double AngRotate = left[0, 6];
            double AngRotate1 = right[0, 6];
            double AngInc = 360.0 / toothNum;

            // Tooth 0 has zero cumulative deviation by definition. Its adjacent pitch is filled
            // after the loops, once the last tooth is known. These writes also overwrite the X, Y
            // and normal Z values that the flank loop left in those columns.
            left[0, 0] = 0.0;
            left[0, 1] = 0.0;
            left[0, 5] = 0.0;

            right[0, 0] = 0.0;
            right[0, 1] = 0.0;
            right[0, 5] = 0.0;

            // for segment gears
            int[,] segmentRng = null;
            int rangeNo = 0;
            if (bsPara.IsSegmentGear)
            {
                segmentRng = GetSegmentRange(bsPara.SegmentIntervalsToothNo);
                rangeNo = segmentRng.Length / 2;
                for (int e = 0; e < rangeNo; e++)
                {
                    int sr = segmentRng[e, 0];
                    int er = segmentRng[e, 1];
                    for (int i1 = sr - 1; i1 < er; i1++)
                    {
                        double base_pitch = left[i1, 6];
                        // Folds an angle difference into the range -180 up to just under 180
                        // degrees, so a tooth measured just past 0/360 is not seen as a full turn
                        // off. The second "+ 360) % 360" is needed because C# % keeps the sign of
                        // the dividend. Example: -190 gives (-10 + 360) % 360 = 350, then 350 -
                        // 180 = 170. And 350 gives 530 % 360 = 170, then 170 - 180 = -10. The arc
                        // deviation is this angle times the pitch radius.
                        double result_1 = ((AngRotate - (base_pitch + i1 * AngInc) + 180) % 360 + 360) % 360 - 180;
                        // The folded angle times the pitch radius gives the cumulative deviation
                        // as an arc in mm. Example: 0.01° at r = 20 gives 20·0.0001745·... =
                        // 0.00349 mm.
                        double bb = radiusp * result_1 * DEG2RAD;

                        // The same cumulative deviation for the second array, measured against its
                        // own reference angle AngRotate1.
                        double base_pitch_1 = right[i1, 6];
                        double result_2 = ((AngRotate1 - (base_pitch_1 + i1 * AngInc) + 180) % 360 + 360) % 360 - 180;
                        double bb1 = radiusp * result_2 * DEG2RAD;

                        // Index of the tooth k teeth ahead, wrapped with Imod so the k-tooth span
                        // also works across the last tooth.
                        int ii = Imod((i1 + tolKValue), n_Teeth);

                        double base_pitch_2 = left[ii, 6];
                        double resultNext_1 = ((AngRotate - (base_pitch_2 + ii * AngInc) + 180) % 360 + 360) % 360 - 180;
                        double bbn = radiusp * resultNext_1 * DEG2RAD;

                        double base_pitch_3 = right[ii, 6];
                        double resultNext_2 = ((AngRotate1 - (base_pitch_3 + ii * AngInc) + 180) % 360 + 360) % 360 - 180;
                        double bb1n = radiusp * resultNext_2 * DEG2RAD;

                        // The first row of the whole gear stays the reference, so every deviation
                        // column is zeroed even when it lies inside a segment.
                        if (i1 == 0)
                        {
                            left[i1, 0] = 0.0;
                            right[i1, 0] = 0.0;
                            left[i1, 1] = 0.0;
                            right[i1, 1] = 0.0;
                            left[i1, 2] = 0.0;
                            right[i1, 2] = 0.0;
                            left[i1, 5] = 0.0;
                            right[i1, 5] = 0.0;
                        }
                        else
                        {
                            //work pitch lefthand side
                            left[i1, 0] = bb;
                            right[i1, 0] = bb1;

                            //real helix
                            if (!IsToothInSegmentRange(i1, segmentRng) || !IsToothInSegmentRange(ii + 1, segmentRng))
                            {
                                left[i1, 5] = 0.0;
                                right[i1, 5] = 0.0;
                                left[i1, 1] = 0.0;
                                right[i1, 1] = 0.0;
                                left[i1, 2] = 0.0;
                                right[i1, 2] = 0.0;
                            }
                            else
                            {
                                // The k-tooth deviation is the cumulative value k teeth ahead
                                // minus this one. Example: k = 3, with 0.004 at tooth 5 and -0.002
                                // at tooth 2, gives 0.006 mm for tooth 2.
                                left[i1, 5] = bbn - bb;
                                right[i1, 5] = bb1n - bb1;

                                //adjacent pitch
                                left[i1, 1] = bb - left[i1 - 1, 0];
                                right[i1, 1] = bb1 - right[i1 - 1, 0];

                                //local variation
                                left[i1, 2] = left[i1, 1] - left[i1 - 1, 1];
                                right[i1, 2] = right[i1, 1] - right[i1 - 1, 1];
                            }
                        }
                    } // end for i

                    // Teeth after the end of this segment are cleared, so values left from an
                    // earlier pass do not count.
                    for (int i2 = er; i2 < teethNum; i2++)
                    {
                        left[i2, 0] = 0.0;
                        left[i2, 1] = 0.0;
                        left[i2, 2] = 0.0;
                        left[i2, 5] = 0.0;
                        right[i2, 0] = 0.0;
                        right[i2, 1] = 0.0;
                        right[i2, 2] = 0.0;
                        right[i2, 5] = 0.0;
                    }
                } // end for e               
            }//end if
            else
            {
                // For a full gear the loop starts at tooth 1, so row 0 keeps the zeros set above.
                // Row 0's adjacent value is still 0 when tooth 1 reads it, which is why it is
                // recomputed after the loop.
                for (i = 1; i < n_Teeth; i++)
                {
                    double base_pitch = left[i, 6];
                    double result_1 = ((AngRotate - (base_pitch + i * AngInc) + 180) % 360 + 360) % 360 - 180;
                    double bb = radiusp * result_1 * DEG2RAD;

                    left[i, 0] = bb;

                    double base_pitch_1 = right[i, 6];
                    double result_2 = ((AngRotate1 - (base_pitch_1 + i * AngInc) + 180) % 360 + 360) % 360 - 180;
                    double bb1 = radiusp * result_2 * DEG2RAD;

                    right[i, 0] = bb1;

                    // j is reused here as the index of the tooth k ahead. Its later uses as a pair
                    // index in the runout code overwrite it.
                    j = Imod((i + tolKValue), n_Teeth);

                    double base_pitch_2 = left[j, 6];
                    double result_3 = ((AngRotate - (base_pitch_2 + j * AngInc) + 180) % 360 + 360) % 360 - 180;
                    double bbn = radiusp * result_3 * DEG2RAD;

                    left[i, 5] = bbn - bb;

                    double base_pitch_3 = right[j, 6];
                    double result_4 = ((AngRotate1 - (base_pitch_3 + j * AngInc) + 180) % 360 + 360) % 360 - 180;
                    double bb1n = radiusp * result_4 * DEG2RAD;

                    right[i, 5] = bb1n - bb1;

                    // Adjacent and local values for tooth i depend on row i - 1, which the
                    // ascending loop has just finished.
                    left[i, 1] = bb - left[i - 1, 0];
                    right[i, 1] = bb1 - right[i - 1, 0];
                    left[i, 2] = left[i, 1] - left[i - 1, 1];
                    right[i, 2] = right[i, 1] - right[i - 1, 1];
                }//end for i
            }

            // Closes the circle: the pitch of tooth 0 is taken from the last tooth. The local
            // variation of tooth 1 has to be redone because tooth 0's pitch was still 0 when the
            // loop ran.
            left[0, 1] = left[0, 0] - left[n_Teeth - 1, 0];
            left[0, 2] = left[0, 1] - left[n_Teeth - 1, 1];
            left[1, 2] = left[1, 1] - left[0, 1];

            right[0, 1] = right[0, 0] - right[n_Teeth - 1, 0];
            right[0, 2] = right[0, 1] - right[n_Teeth - 1, 1];
            right[1, 2] = right[1, 1] - right[0, 1];

            // Calculation of right graph
            double worm_part_const = (0.0);
            double worm_cum_const = (0.0);
            double worm_part_const1 = (0.0);
            double worm_cum_const1 = (0.0);

            double AbsCump1 = (0.0);
            double AbsCumm1 = (0.0);
            double AbsCump2 = (0.0);
            double AbsCumm2 = (0.0);

            double Loc1p = (0.0);
            double Loc1m = (0.0);
            double Loc2p = (0.0);
            double Loc2m = (0.0);

            double pitchArcLeft = (0.0);
            double pitchArcRight = (0.0);

            // AngPos values are 1-based tooth numbers of the extremes and are printed in brackets
            // after each label value. Their numbering is fixed only by where they are set in the
            // loop below.
            double AngPos6 = (0.0);
            double AngPos7 = (0.0);
            double AngPos10 = (0.0);
            double AngPos11 = (0.0);
            double AngPos14 = (0.0);
            double AngPos15 = (0.0);
            double AngPos18 = (0.0);
            double AngPos19 = (0.0);

            // Minimums start at 1e10 and maximums at -1e10, so the first tooth always replaces
            // them.
            double MinLeftCum = 1e+10;
            double MinLeftIncr = 1e+10;
            double MinLeftLoc = 1e+10;
            double Runout_z_m = 1e+10;

            double MinRightCum = 1e+10;
            double MinRightIncr = 1e+10;
            double MinRightLoc = 1e+10;
            double Runout_a_m = 1e+10;

            double MaxLeftCum = -1e+10;
            double MaxLeftIncr = -1e+10;
            double MaxLeftLoc = -1e+10;
            double Runout_z_p = -1e+10;

            double MaxRightCum = -1e+10;
            double MaxRightIncr = -1e+10;
            double MaxRightLoc = -1e+10;
            double Runout_a_p = -1e+10;

            // Nominal arc pitch on the pitch circle, π·d / z. Example: d = 40, z = 20 gives 6.2832
            // mm. It is used only for the absolute positions shown in the extended labels.
            double ka = 2.0 * radiusp * Math.PI / toothNum;
            pitchArcLeft = pitchArcRight = ka;

            // Strict > and < keep the first tooth that reaches an extreme, so ties report the
            // lowest tooth number. The thickness and dimension searches use <= and >= instead.
            for (i = 0; i < n_Teeth; i++)
            {
                if (left[i, 0] > MaxLeftCum)
                {
                    MaxLeftCum = left[i, 0];
                    AngPos15 = i + 1;
                    // Nominal position of this tooth along the pitch circle, and that position
                    // plus its deviation. Example: ka = 6.2832 and i = 4 give 31.416 mm, and with
                    // a 0.003 mm deviation 31.419 mm.
                    worm_part_const = ka * (i + 1);
                    AbsCump2 = worm_part_const + MaxLeftCum;
                }

                if (left[i, 0] < MinLeftCum)
                {
                    MinLeftCum = left[i, 0];
                    AngPos11 = i + 1;
                    worm_cum_const = ka * (i + 1);
                    AbsCumm2 = worm_cum_const + MinLeftCum;
                }

                if (right[i, 0] > MaxRightCum)
                {
                    MaxRightCum = right[i, 0];
                    AngPos7 = i + 1;
                    worm_part_const1 = ka * (i + 1);
                    AbsCump1 = worm_part_const1 + MaxRightCum;
                }

                if (right[i, 0] < MinRightCum)
                {
                    MinRightCum = right[i, 0];
                    AngPos19 = i + 1;
                    worm_cum_const1 = ka * (i + 1);
                    AbsCumm1 = worm_cum_const1 + MinRightCum;
                }

                if (left[i, 1] > MaxLeftIncr)
                {
                    MaxLeftIncr = left[i, 1];
                    AngPos6 = i + 1;
                    // Actual pitch length at the largest adjacent deviation: nominal pitch plus
                    // deviation. Example: 6.2832 + 0.004 = 6.2872 mm.
                    Loc2p = pitchArcLeft + MaxLeftIncr;
                }

                if (left[i, 1] < MinLeftIncr)
                {
                    MinLeftIncr = left[i, 1];
                    AngPos18 = i + 1;
                    Loc2m = pitchArcLeft + MinLeftIncr;
                }

                if (right[i, 1] > MaxRightIncr)
                {
                    MaxRightIncr = right[i, 1];
                    AngPos14 = i + 1;
                    Loc1p = pitchArcRight + MaxRightIncr;
                }

                if (right[i, 1] < MinRightIncr)
                {
                    MinRightIncr = right[i, 1];
                    AngPos10 = i + 1;
                    Loc1m = pitchArcRight + MinRightIncr;
                }

                // Local variation extremes feed only the fu values. No tooth position is kept for
                // them.
                if (left[i, 2] > MaxLeftLoc)
                {
                    MaxLeftLoc = left[i, 2];
                }

                if (left[i, 2] < MinLeftLoc)
                {
                    MinLeftLoc = left[i, 2];
                }

                if (right[i, 2] > MaxRightLoc)
                {
                    MaxRightLoc = right[i, 2];
                }

                if (right[i, 2] < MinRightLoc)
                {
                    MinRightLoc = right[i, 2];
                }

                // Extremes of the k-tooth deviation in column 5. Their spread becomes the Fpk
                // result.
                if (left[i, 5] > Runout_z_p)
                {
                    Runout_z_p = left[i, 5];
                }

                if (left[i, 5] < Runout_z_m)
                {
                    Runout_z_m = left[i, 5];
                }

                if (right[i, 5] > Runout_a_p)
                {
                    Runout_a_p = right[i, 5];
                }

                if (right[i, 5] < Runout_a_m)
                {
                    Runout_a_m = right[i, 5];
                }
            }//end for i

            // Deviations are in mm. mmToRad turns them into display units: µm for a metric gear
            // (×1000) and 0.0001 inch for an inch gear (×10000/25.4). Example: 0.012 mm becomes
            // 12.0 µm, or 4.7.
            double FpPos = (mmToRad * (MaxLeftCum - MinLeftCum));
            // Fpk is the spread of the k-tooth deviations, in display units.
            double FpkPos = (mmToRad * (Runout_z_p - Runout_z_m));
            // Individual pitch error is the larger absolute adjacent deviation. fk is the spread
            // from the smallest to the largest.
            double fpPos = (mmToRad * (Math.Max(Math.Abs(MaxLeftIncr), Math.Abs(MinLeftIncr))));
            double fkPos = (mmToRad * (MaxLeftIncr - MinLeftIncr));
            // fu is the larger absolute local variation, in display units.
            double fuPos = (mmToRad * (Math.Max(Math.Abs(MaxLeftLoc), Math.Abs(MinLeftLoc))));

            // The same five results for the second array, right, which holds the LeftPoints pass.
            // "Pos" values come from left and "Neg" values from right.
            double FpNeg = (mmToRad * (MaxRightCum - MinRightCum));
            double FpkNeg = (mmToRad * (Runout_a_p - Runout_a_m));
            double fpNeg = (mmToRad * (Math.Max(Math.Abs(MaxRightIncr), Math.Abs(MinRightIncr))));
            double fkNeg = (mmToRad * (MaxRightIncr - MinRightIncr));
            double fuNeg = (mmToRad * (Math.Max(Math.Abs(MaxRightLoc), Math.Abs(MinRightLoc))));

            // Thickness extremes start at ±1e10. The positions are 1-based tooth numbers and stay
            // 0 if no tooth qualifies.
            double thickActMax = -1e+10;
            double thickActMin = 1e+10;
            double thickActAvg = 0.0;
            int thickMaxPos = 0;
            int thickMinPos = 0;

            // Calculation of Graph Data
            double diff_val1, diff_val2, difference;

            for (i = 0; i < n_Teeth; i++)
            {
                // Column 7 holds the pitch-circle angles. For each index the two flank angles
                // bound one tooth, and the result is written into column 3 of left, replacing the
                // normal component stored there.
                diff_val2 = left[i, 7];
                diff_val1 = right[i, 7];
                // Tooth thickness on the pitch circle: the angle between the two flanks of a
                // tooth, times the pitch radius, times cos(beta) for the normal section. Example:
                // 9° at r = 20 with a spur gear gives 20·0.15708 = 3.1416 mm.
                difference = ((diff_val1 - diff_val2 + 180) % 360 + 360) % 360 - 180;
                double S_b_reva_1 = radiusp * Math.Abs(difference) * DEG2RAD * Math.Cos(beta_t);
                left[i, 3] = S_b_reva_1;
            } // end for i

            nGap = 0;
            for (i = 0; i < n_Teeth; i++)
            {
                // Only teeth in a segment count toward the thickness extremes and average. The
                // positions are 1-based tooth numbers.
                if (!bsPara.IsSegmentGear || IsToothInSegmentRange(i + 1, segmentRng))
                {
                    // With <= and >= a later tooth with an equal thickness takes over, so ties
                    // report the highest tooth number.
                    if (thickActMax <= left[i, 3])
                    {
                        thickActMax = left[i, 3];
                        thickMaxPos = i + 1;
                    }

                    if (thickActMin >= left[i, 3])
                    {
                        thickActMin = left[i, 3];
                        thickMinPos = i + 1;
                    }

                    nGap++;
                    thickActAvg += left[i, 3];
                }
            } //end for i

            // If no tooth qualifies, nGap is 0 and the double division yields NaN instead of
            // throwing.
            thickActAvg /= nGap;

            // Thickness values are returned to the gear's own unit for display and for comparison
            // with the entered limits. Example: 3.1416 mm on an inch gear gives 0.12369.
            thickActMax /= unitToMm;
            thickActMin /= unitToMm;
            thickActAvg /= unitToMm;

            // Span extremes start at ±1e10. The tooth positions start far outside any real tooth
            // number and stay there if no span qualifies.
            double SpanFpPos = -1e+10;
            double SpanFpNeg = 1e+10;
            double SpanFpa = 0.0;

            int ka1, kb1;
            int spanMinFirst = 1000000;
            int spanMaxFirst = -10000000;
            int spanMinLast = 1000000;
            int spanMaxLast = -10000000;

            int EvalSpan = SpanedTeethNumber;

            // A span needs at least two teeth. Below that the span values keep their ±1e10
            // starting values.
            if (EvalSpan >= 2)
            {
                // Each span starts at tooth i. It uses the right-array angle of its first tooth
                // and the left-array angle of its last tooth, both at the base circle.
                for (i = 0; i < n_Teeth; i++)
                {
                    ka1 = i;
                    // Last tooth of the span, wrapped. Example: z = 20, span 3 starting at 19
                    // gives 1.
                    kb1 = Imod(i + EvalSpan - 1, n_Teeth);
                    diff_val2 = right[ka1, 6];
                    diff_val1 = left[kb1, 6];
                    difference = ((diff_val1 - diff_val2 + 180) % 360 + 360) % 360 - 180;
                    // The span is measured on the base circle, from the angle between the outer
                    // flanks of the first and last tooth times the base radius and cos(beta_b).
                    double S_b = radius * Math.Abs(difference) * DEG2RAD * Math.Cos(beta_ta);
                    // Example: a 45° angle at rb = 18.794 on a spur gear gives 18.794·0.7854 =
                    // 14.761 mm. The value is stored in the user's unit in column 4 of left.
                    left[i, 4] = S_b / unitToMm;
                }//end for i

                nGap = 0;
                for (i = 0; i < n_Teeth; i++)
                {
                    // For segment gears a span counts only when both its first and its last tooth,
                    // as 1-based numbers, lie in a segment. A span that crosses a gap is skipped.
                    if (bsPara.IsSegmentGear)
                    {
                        ka1 = i;
                        kb1 = Imod(i + EvalSpan - 1, n_Teeth);

                        if (!IsToothInSegmentRange(ka1 + 1, segmentRng) || !IsToothInSegmentRange(kb1 + 1, segmentRng))
                        {
                            continue;
                        }
                    }

                    if (left[i, 4] > SpanFpPos)
                    {
                        SpanFpPos = left[i, 4];
                        spanMaxFirst = i + 1;
                        // Last tooth number of the span, 1-based and wrapped. Example: z = 20,
                        // start 19 (i = 18) and span 3 give Imod(20, 20) + 1 = 1.
                        spanMaxLast = Imod(i + EvalSpan - 1, n_Teeth) + 1;
                    }

                    if (left[i, 4] < SpanFpNeg)
                    {
                        SpanFpNeg = left[i, 4];
                        spanMinFirst = i + 1;
                        spanMinLast = Imod(i + EvalSpan - 1, n_Teeth) + 1;
                    }

                    SpanFpa += left[i, 4];
                    nGap++;
                }//end for i

                // Average span over the spans that were counted. If none were counted, nGap is 0
                // and the double division gives NaN.
                SpanFpa /= nGap;
            } //end if

            // flagcal stays 0 while the ball evaluation is valid. Setting it to 1 drops the runout
            // curve, Fr, the measure over balls and the runout frame scale, while the pitch
            // results remain.
            int flagcal;

            // Several Tbl variables are reused for unrelated values in turn. TblnSPERS is the ball
            // iteration term, then the Newton result, then the largest measure over balls.
            // TblnSPZS is the involute target, then the smallest measure. TblSL14 is the Newton
            // variable, then a ball radius. TbllDSs is the reference radius, then the third ball
            // radius.
            double TblnSPERS, TblnSPZS, Tbltan_alfa;
            flagcal = 0;
            double TblSP = 0.0;
            TblnSPERS = 0.0;
            TblnSPZS = 0.0;
            double Tbltan_alf = 0.0;
            int dimMaxPos1 = 0;
            int dimMaxPos2 = 0;
            int dimMinPos1 = 0;
            int dimMinPos2 = 0;
            double TblnSPs = 0.0;
            double TblSL14 = 0.0;
            double TbllDSs = 0.0;
            double ActEPmax_diS = 0.0;
            double ActESM_diS = 0.0;
            int j1 = 0;

            // A ball diameter entered as 0.1 mm or less is taken as unset, and one is derived
            // instead.
            if (ball_size <= 0.1)
            {
                // Only gap 0 is used to derive the ball size, and the result is applied to every
                // gap.
                i = 0;

                // The gap is bounded by right[i, 6] and a left-array flank. For external teeth
                // that flank belongs to the previous tooth, reached through Imod. For internal
                // teeth it has the same index.
                if (y > 0.0)
                {
                    j1 = Imod(i - 1, n_Teeth);
                    diff_val2 = left[j1, 6];
                }
                else
                {
                    j1 = i;
                    diff_val2 = left[i, 6];
                }

                diff_val1 = right[i, 6];
                difference = ((diff_val2 - diff_val1 + 180) % 360 + 360) % 360 - 180;

                // alpha is half of the angular gap width, in degrees.
                double alpha = 0.50 * Math.Abs(difference);
                // Radius used for the ball contact: pitch radius shifted by the addendum
                // modification times the module. It moves outward for external gears and inward
                // for internal ones, through y.
                double radiusToReference = radiusp + y * addendumModifier * normMODULE;

                // A reference circle at or inside the base circle has no involute point, so the
                // ball measure is skipped.
                if (radiusToReference <= radius)
                {
                    flagcal = 1;
                }
                else
                {
                    // ToHeel is the pressure angle at the reference radius, in degrees, from cos =
                    // rb / r.
                    double ToHeel = Math.Acos(radius / radiusToReference) * RAD2DEG;

                    // sqrt(r² - rb²) / rb is tan(ToHeel), so the two y terms together add
                    // y·inv(ToHeel) in degrees to the half gap. At 20° that is 0.854°.
                    double inner_radius = alpha + y * Math.Sqrt(radiusToReference * radiusToReference - radius * radius) / radius * RAD2DEG - y * ToHeel;

                    double f_alpha;
                    double DT_Blade = 0.0;
                    double ss_temp1 = 0.0;
                    double T_b_temp = 0.0;
                    double step_b = 0.0;
                    n = 0;

                    // Iteration that derives a ball diameter when none was entered (ball_size <=
                    // 0.1 mm). It corrects the helix angle offset DT_Blade until the step is at
                    // most 0.001, for at most 19 passes. The diameter taken is 2·f_alpha from the
                    // last pass.
                    do
                    {
                        n = n + 1;

                        // Half chord at the reference radius for the current angular offset. It is
                        // divided by the helix-tilted cosine term to get the ball radius candidate
                        // f_alpha.
                        TblnSPERS = radiusToReference * Math.Sin((inner_radius - DT_Blade) * DEG2RAD);

                        T_b_temp = ss_temp1;

                        double cos_total = Math.Cos((ToHeel + y * inner_radius - y * DT_Blade) * DEG2RAD);

                        double DQHS_Blade = -cos_total * Math.Cos(beta_ta);

                        f_alpha = -TblnSPERS / DQHS_Blade;

                        step_b = T_b_temp - (TblnSPERS * (-Math.Sin(beta_ta))) / DQHS_Blade;

                        // The axial step is turned into an angle through tan(beta_b) over the base
                        // circumference. For a spur gear sin(beta_b) = 0, so the first step_b is 0
                        // and the loop ends after one pass.
                        DT_Blade = DT_Blade - step_b * Math.Tan(beta_ta) / (2.0 * Math.PI * radius) * 360.0;
                        ss_temp1 = T_b_temp - step_b;
                    }
                    while ((Math.Abs(step_b) > 0.001) && (n < 19));

                    if (n < 20)
                    {
                        // The ball diameter in mm is twice the radius found in the final pass. The
                        // report prints it later, divided back into the user's unit.
                        ball_size = 2.0 * f_alpha;
                    }
                    else
                    {
                        flagcal = 1;
                    }
                }
            } //end if

            if (flagcal == 0)
            {
                // Each gap gets its own ball. The gap flanks are chosen the same way as for gap 0
                // above.
                for (i = 0; i < n_Teeth; i++)
                {
                    if (y > 0.0)
                    {
                        j1 = Imod(i - 1, n_Teeth);
                        diff_val2 = left[j1, 6];
                    }
                    else
                    {
                        j1 = i;
                        diff_val2 = left[i, 6];
                    }

                    diff_val1 = right[i, 6];
                    difference = ((diff_val2 - diff_val1 + 180) % 360 + 360) % 360 - 180;

                    // YNOT is the signed half gap angle and YP the angle halfway between the two
                    // flanks. YP becomes the polar angle of the ball center.
                    double YNOT = 0.5 * y * difference;
                    double YP = diff_val1 + 0.5 * difference;

                    // Involute target in degrees: the ball radius over cos(beta_b), divided by rb,
                    // minus the half gap angle. The y factor keeps the target positive for both
                    // external and internal teeth.
                    TblnSPs = y * (0.5 * ball_size / Math.Cos(beta_ta) / radius * RAD2DEG - YNOT);

                    // A non-positive involute target means the ball cannot sit in this gap. The
                    // ball evaluation is dropped for all gaps.
                    if (TblnSPs <= 0.0)
                    {
                        flagcal = 1;
                        break;
                    }

                    ActESM_diS = 1.0e-7;
                    ActEPmax_diS = 1.0e+10;
                    // Newton works in radians, so the target is converted once here before the
                    // iteration.
                    TblnSPZS = TblnSPs * DEG2RAD;
                    TblSL14 = 1.200;
                    n = 0;

                    do
                    {
                        n++;
                        // Newton iteration that solves inv(phi) = tan(phi) - phi = TblnSPZS for
                        // the pressure angle phi at the ball center. The derivative of tan(phi) -
                        // phi is tan²(phi), which is the divisor. It starts at 1.2 rad and stops
                        // once a step is at most 1e-7 rad, or after 20 passes.
                        TblnSPERS = TblSL14 - (Math.Tan(TblSL14) - TblSL14 - TblnSPZS) / (Math.Tan(TblSL14) * Math.Tan(TblSL14));
                        ActEPmax_diS = Math.Abs(TblnSPERS - TblSL14);
                        TblSL14 = TblnSPERS;
                    }
                    while ((ActEPmax_diS > ActESM_diS) && (n < 20));

                    // If Newton has not converged after 20 passes, the whole ball and runout
                    // evaluation is dropped (flagcal = 1). The pitch results are still reported.
                    if (n >= 20)
                    {
                        flagcal = 1;
                        break;
                    }

                    // Radius of the ball center, rb / cos(phi). Column 1 keeps the angle midway
                    // between the two flanks of the gap. Together the two columns give the ball
                    // position in polar form.
                    runout_RCir_Data[i, 0] = radius / Math.Cos(TblnSPERS);
                    runout_RCir_Data[i, 1] = YP;
                } // end for i
            }

            if (flagcal == 0)
            {
                // Runout is each ball radius minus the radius of gap 0, so only the max - min
                // spread matters.
                TbllDSs = runout_RCir_Data[0, 0];
                ActEPmax_diS = -1.0e+10;
                ActESM_diS = 1.0e+10;

                for (i = 0; i < n_Teeth; i++)
                {
                    if (bsPara.IsSegmentGear)
                    {
                        // Gaps outside the segments are excluded from the runout spread. Their
                        // deviation row is set to 0.
                        if (!IsToothInSegmentRange(i + 1, segmentRng))
                        {
                            runout_RCir_Data[i, 2] = 0.0;
                            continue;
                        }
                        else
                        {
                            runout_RCir_Data[i, 2] = (runout_RCir_Data[i, 0] - TbllDSs);
                        }
                    }
                    else
                    {
                        runout_RCir_Data[i, 2] = (runout_RCir_Data[i, 0] - TbllDSs);
                    }

                    // Only included gaps take part in the max/min, so zeroed rows of segment gaps
                    // do not pull the spread toward 0.
                    ActEPmax_diS = Math.Max(ActEPmax_diS, runout_RCir_Data[i, 2]);
                    ActESM_diS = Math.Min(ActESM_diS, runout_RCir_Data[i, 2]);
                }//end for i

                // Fr is the spread of the ball radii, in display units. Example: 0.015 mm gives
                // 15.0 on a metric gear and 5.9 on an inch gear.
                TblSP = ActEPmax_diS - ActESM_diS;
                TblSP *= mmToRad;

                int ki = 0;

                // With an even tooth count each gap has an exactly opposite gap n/2 away. Only the
                // first n/2 gaps are visited, because the second half would repeat the same pairs.
                if (Imod(n_Teeth, 2) == 0)
                {
                    for (i = 0; i < n_Teeth / 2; i++)
                    {
                        // Opposite gap index. Example: z = 20 and i = 3 give 13.
                        j = Imod((i + n_Teeth / 2), n_Teeth);

                        if (bsPara.IsSegmentGear)
                        {
                            if (!IsToothInSegmentRange(i + 1, segmentRng) || !IsToothInSegmentRange(j + 1, segmentRng))
                            {
                                continue;
                            }
                        }

                        TblSL14 = runout_RCir_Data[i, 0];

                        diff_val2 = runout_RCir_Data[i, 1];

                        double TSWCLPM_x = runout_RCir_Data[j, 0];

                        diff_val1 = runout_RCir_Data[j, 1];

                        difference = ((diff_val1 - diff_val2 + 180) % 360 + 360) % 360 - 180;

                        // Law of cosines on two ball centers: d² = r1² + r2² - 2·r1·r2·cos(delta).
                        // Example: r1 = r2 = 20 and delta = 180° give 40. Adding y·ball_size gives
                        // the outer measure for an external gear (y = +1) and the inner measure
                        // for an internal one (y = -1).
                        double dist = Math.Sqrt(TblSL14 * TblSL14 + TSWCLPM_x * TSWCLPM_x - 2.0 * Math.Cos(difference * DEG2RAD) * TblSL14 * TSWCLPM_x);

                        double TSWCLPM_a = dist + y * ball_size;

                        // The measure is stored in the user's unit. The tooth numbers are 1-based
                        // and stored as doubles in columns 4 and 5.
                        runout_RCir_Data[i, 3] = TSWCLPM_a / unitToMm;
                        runout_RCir_Data[i, 4] = i + 1.0f;
                        runout_RCir_Data[i, 5] = j + 1.0f;
                    }
                }
                else if (Imod(n_Teeth, 2) == 1)
                {
                    // With an odd tooth count no gap is exactly opposite. Each gap i is paired
                    // with the two nearest ones, j = i + n/2 and k = i + n/2 + 1, and both results
                    // are stored in sequence. ki starts at -1 so the first write lands at row 0,
                    // and it wraps with Imod so the 2·((n+1)/2) = n + 1 writes stay inside n rows.
                    ki = -1;
                    for (i = 0; i < (n_Teeth + 1) / 2; i++)
                    {
                        // Example: z = 21 gives n / 2 = 10 by integer division, so gap 0 pairs
                        // with 10 and 11.
                        j = Imod((i + n_Teeth / 2), n_Teeth);

                        k = Imod((i + n_Teeth / 2 + 1), n_Teeth);

                        if (bsPara.IsSegmentGear)
                        {
                            if (!IsToothInSegmentRange(i + 1, segmentRng) || !IsToothInSegmentRange(j + 1, segmentRng) || !IsToothInSegmentRange(k + 1, segmentRng))
                            {
                                continue;
                            }
                        }

                        TblSL14 = runout_RCir_Data[i, 0];

                        diff_val2 = runout_RCir_Data[i, 1];

                        double TSWCLPM_x = runout_RCir_Data[j, 0];

                        diff_val1 = runout_RCir_Data[j, 1];

                        TbllDSs = runout_RCir_Data[k, 0];

                        double TSWCLPM_diff2 = runout_RCir_Data[k, 1];

                        difference = ((diff_val1 - diff_val2 + 180) % 360 + 360) % 360 - 180;

                        double dist = Math.Sqrt(TblSL14 * TblSL14 + TSWCLPM_x * TSWCLPM_x - 2.0 * Math.Cos(difference * DEG2RAD) * TblSL14 * TSWCLPM_x);

                        double TSWCLPM_a = dist + y * ball_size;

                        ki++;

                        runout_RCir_Data[ki, 3] = TSWCLPM_a / unitToMm;
                        runout_RCir_Data[ki, 4] = i + 1.0f;
                        runout_RCir_Data[ki, 5] = j + 1.0f;

                        // Second pair, gap i with gap k, computed with the same law of cosines as
                        // the first pair.
                        double diff = ((TSWCLPM_diff2 - diff_val2 + 180) % 360 + 360) % 360 - 180;

                        double ka_2 = Math.Sqrt(TblSL14 * TblSL14 + TbllDSs * TbllDSs - 2.0 * Math.Cos(diff * DEG2RAD) * TblSL14 * TbllDSs);

                        TSWCLPM_a = ka_2 + y * ball_size;

                        ki++;

                        ki = Imod(ki, n_Teeth);
                        runout_RCir_Data[ki, 3] = TSWCLPM_a / unitToMm;
                        runout_RCir_Data[ki, 4] = i + 1.0f;
                        runout_RCir_Data[ki, 5] = k + 1.0f;
                    }//end for i
                }//end else if

                // The largest and smallest measures over balls start at ±1e10 so the first scanned
                // row replaces them. Tbltan_alf collects the sum for the average.
                TblnSPERS = -1.0e+10;
                TblnSPZS = 1.0e+10;
                Tbltan_alf = 0.0;

                // Number of measure rows to scan: n/2 for even counts and n for odd counts, which
                // matches how many rows the pairing loops above filled.
                if (Imod(n_Teeth, 2) == 0)
                {
                    Tbltan_alfa = n_Teeth / 2.0;
                }
                else
                {
                    Tbltan_alfa = n_Teeth;
                }

                nGap = 0;
                // The checks below mirror the segment tests of the pairing loops, so a pair
                // skipped there is skipped here as well.
                for (i = 0; i < Tbltan_alfa; i++)
                {
                    if (bsPara.IsSegmentGear)
                    {
                        if (Imod(n_Teeth, 2) == 0)
                        {
                            j = Imod(i + n_Teeth / 2, n_Teeth);

                            if (!IsToothInSegmentRange(i + 1, segmentRng))
                            {
                                continue;
                            }

                            if (!IsToothInSegmentRange(j + 1, segmentRng))
                            {
                                continue;
                            }
                        }
                        else
                        {
                            j = Imod(i + n_Teeth / 2, n_Teeth);
                            k = Imod(i + n_Teeth / 2 + 1, n_Teeth);
                            if (!IsToothInSegmentRange(i + 1, segmentRng) || !IsToothInSegmentRange(j + 1, segmentRng) || !IsToothInSegmentRange(k + 1, segmentRng))
                            {
                                continue;
                            }
                        }
                    }

                    // "<=" and ">=" let a later row with an equal value take over, so ties report
                    // the last pair scanned. The pair numbers are stored as floats and rounded
                    // back with + 0.5.
                    if (TblnSPERS <= runout_RCir_Data[i, 3])
                    {
                        TblnSPERS = runout_RCir_Data[i, 3];
                        dimMaxPos1 = (int)(runout_RCir_Data[i, 4] + 0.5);
                        dimMaxPos2 = (int)(runout_RCir_Data[i, 5] + 0.5);
                    }

                    if (TblnSPZS >= runout_RCir_Data[i, 3])
                    {
                        TblnSPZS = runout_RCir_Data[i, 3];
                        dimMinPos1 = (int)(runout_RCir_Data[i, 4] + 0.5);
                        dimMinPos2 = (int)(runout_RCir_Data[i, 5] + 0.5);
                    }

                    // The average covers only the scanned rows. If none were scanned, nGap is 0
                    // and the result is NaN.
                    Tbltan_alf += runout_RCir_Data[i, 3];
                    nGap++;
                }//end for i

                Tbltan_alf /= nGap;
            } //end if (FLAGCAL == 0)

            // Runout rows for the gaps between segments are cleared, so the curve shows no value
            // there.
            if (flagcal == 0 && bsPara.IsSegmentGear)
            {
                for (int iseg = 0; iseg < rangeNo; iseg++)
                {
                    // end is the 1-based last tooth of a segment, which as a 0-based row is the
                    // first tooth after it. next is the 0-based row of the next segment's first
                    // tooth. Example: segments 1-5 and 11-15 with z = 20 clear rows 5-9 and 15-19.
                    int end = segmentRng[iseg, 1];
                    int next;
                    if (iseg < rangeNo - 1)
                    {
                        next = segmentRng[iseg + 1, 0] - 1;
                    }
                    else
                    {
                        next = bsPara.ToothNum;
                    }
                    for (int iy = end; iy < next; iy++)
                    {
                        runout_RCir_Data[iy, 2] = 0.0;
                    }
                }
            }

            //--------------------------------------

            int iii = (int)bsPara.QualityStandard;
            // gradeResult receives the grade that GearQual computes for the tolerance lookups. The
            // tolerances Fp, Fpk, fp, Fa and Fr are passed by ref and may be replaced by values
            // from the standard.
            int gradeResult = grade;
                   
            // Tolerance Evaluation
            
            if (grade >= 0)
            {
                //T Fp
                GearQual(iii, "T", "Fp", ref gradeResult, ref Fp, FpPos, normMODULE, beta, rpitch, r_nom, toothNum, heightUnit, tolCumKValue);

                //T Fpk
                GearQual(iii, "T", "Fpk", ref gradeResult, ref Fpk, FpkPos, normMODULE, beta, rpitch, r_nom, toothNum, heightUnit, tolCumKValue);

                //T fp
                GearQual(iii, "T", "fp", ref gradeResult, ref fp, fpPos, normMODULE, beta, rpitch, r_nom, toothNum, heightUnit, tolCumKValue);

                //T fu
                GearQual(iii, "T", "fu", ref gradeResult, ref Fa, fuPos, normMODULE, beta, rpitch, r_nom, toothNum, heightUnit, tolCumKValue);

                //T Fr
                if (flagcal == 0)
                {
                    // Runout is looked up only when the ball radii exist. Otherwise Fr keeps the
                    // scaled entered tolerance.
                    GearQual(iii, "T", "Fr", ref gradeResult, ref Fr, TblSP, normMODULE, beta, rpitch, r_nom, toothNum, heightUnit, tolCumKValue);
                }
            }

            // Each class result starts at -2. After GearQual, a value >= 0 is printed as a number,
            // -1 prints "XX" (or "**" for runout), and anything else leaves the cell empty.
            // rightFlank only receives the tolerance from these calls and is not used afterward.
            double rightFlank = 0.0;
            int rightInterval = -2;
            int leftInterval = -2;
            int rightIntervalk = -2;
            int leftIntervalk = -2;
            int rightFlankAng = -2;
            int leftFlankAng = -2;
            int rightFlankAngk = -2;
            int leftFlankAngk = -2;
            int segmentSP = -2;

            //Q Fp
            GearQual(iii, "Q", "Fp", ref rightInterval, ref rightFlank, FpPos, normMODULE, beta, rpitch, r_nom, toothNum, heightUnit, tolCumKValue);

            //Q Fp
            GearQual(iii, "Q", "Fp", ref leftInterval, ref rightFlank, FpNeg, normMODULE, beta, rpitch, r_nom, toothNum, heightUnit, tolCumKValue);

            //Q Fpk
            GearQual(iii, "Q", "Fpk", ref rightIntervalk, ref rightFlank, FpkPos, normMODULE, beta, rpitch, r_nom, toothNum, heightUnit, tolCumKValue);

            //Q Fpk
            GearQual(iii, "Q", "Fpk", ref leftIntervalk, ref rightFlank, FpkNeg, normMODULE, beta, rpitch, r_nom, toothNum, heightUnit, tolCumKValue);

            //Q fp
            GearQual(iii, "Q", "fp", ref rightFlankAng, ref rightFlank, fpPos, normMODULE, beta, rpitch, r_nom, toothNum, heightUnit, tolCumKValue);

            //Q fp
            GearQual(iii, "Q", "fp", ref leftFlankAng, ref rightFlank, fpNeg, normMODULE, beta, rpitch, r_nom, toothNum, heightUnit, tolCumKValue);

            //Q fu
            GearQual(iii, "Q", "fu", ref rightFlankAngk, ref rightFlank, fuPos, normMODULE, beta, rpitch, r_nom, toothNum, heightUnit, tolCumKValue);

            //Q fu
            GearQual(iii, "Q", "fu", ref leftFlankAngk, ref rightFlank, fuNeg, normMODULE, beta, rpitch, r_nom, toothNum, heightUnit, tolCumKValue);

            if (flagcal == 0)
            {
                // The runout class is requested only when the ball radii exist.
                GearQual(iii, "Q", "Fr", ref segmentSP, ref rightFlank, TblSP, normMODULE, beta, rpitch, r_nom, toothNum, heightUnit, tolCumKValue);
            }

            if (featPitch.ReportSetting.IsGridLineDrawn)
            {
                // Thirty horizontal grid lines, 5 units apart from 0 to 145 and 180 long, in the
                // pitch field. Eight lines from 0 to 35 follow in the runout field. They are drawn
                // directly through the plot server, not as text commands.
                for (int u = 0; u < 30; u++)
                {
                    GearMainWindow.svrBevelReport.PlotServer.DrawLine("PLOFLD1", "GridPen", 0.0f, u * 5.0f, 180.0f, u * 5.0f);
                }

                for (int v = 0; v < 8; v++)
                {
                    GearMainWindow.svrBevelReport.PlotServer.DrawLine("PLOFLD2", "GridPen", 0.0f, v * 5.0f, 180.0f, v * 5.0f);
                }
            }

            string content;
            string cmdstr;

            // Values are placed between double quotes in the plot command, so a value that
            // contains a quote would split the command.
            content = "AddString  \"T1\",\"" + GearMainWindow.evaCylGear.plotInfo.ProgramNo + "\", 1, 3";
            // Header fields go to table T1. The trailing pair of numbers differs for each entry
            // and sets where it is placed.
            WriteToPlotterServer(content);

            content = "AddString  \"T1\",\"" + GearMainWindow.evaCylGear.plotInfo.Notation + "\", 2, 3";
            WriteToPlotterServer(content);

            content = "AddString  \"T1\",\"" + GearMainWindow.evaCylGear.plotInfo.DrawingNo + "\", 3, 3";
            WriteToPlotterServer(content);

            content = "AddString  \"T1\",\"" + GearMainWindow.evaCylGear.plotInfo.SerialNumber + "\", 4, 3";
            WriteToPlotterServer(content);

            content = "AddString  \"T1\",\"" + GearMainWindow.evaCylGear.plotInfo.PartNumber + "\", 5, 3";
            WriteToPlotterServer(content);

            content = "AddString  \"T1\",\"" + GearMainWindow.evaCylGear.plotInfo.MachineID + "\", 6, 3";
            WriteToPlotterServer(content);

            //2nd
            content = "AddString  \"T1\",\"" + GearMainWindow.evaCylGear.plotInfo.Inspector + "\", 1, 9";
            WriteToPlotterServer(content);

            content = "AddString  \"T1\",\"" + GearMainWindow.evaCylGear.plotInfo.DateTime + "\", 2, 9";
            WriteToPlotterServer(content);

            content = "AddString  \"T1\",\"" + GetCurrentStandardName() + "\", 3, 9";
            WriteToPlotterServer(content);


            //Added here for PlotServer 5.0.3, 2008-7-15
            object ss = GearMainWindow.regKeys["CustomBuildNumber"];
            // The registry value must parse as an integer. 0 selects the short max/min labels and
            // 1 the extended labels with absolute positions. Any other value draws no pitch
            // labels.
            int iver = 0;
            iver = Convert.ToInt32(ss.ToString());

            if (iver == 0)
            {
                // Short label: max and min in display units with their 1-based tooth numbers.
                // Example: 0.0042 mm at tooth 7 on a metric gear gives "max: 4.2(7)". The field
                // named ...Left receives the values of the right array.
                content = string.Format("max: {0:F1}({1})   min: {2:F1}({3})",
                mmToRad * MaxRightIncr, (int)AngPos14, mmToRad * MinRightIncr, (int)AngPos10);
                cmdstr = "DrawString \"T2\\IndividualPitchLeft\", \"" + content + "\", 2, 1, 0, 0, 0, \"AR\", 1.6, \"Black\", 131074, 0";
                WriteToPlotterServer(cmdstr);

                content = string.Format("max: {0:F1}({1})   min: {2:F1}({3})",
                mmToRad * MaxLeftIncr, (int)AngPos6, mmToRad * MinLeftIncr, (int)AngPos18);
                cmdstr = "DrawString \"T2\\IndividualPitchRight\", \"" + content + "\", 2, 1, 0, 0, 0, \"AR\", 1.6, \"Black\", 131074, 0";
                WriteToPlotterServer(cmdstr);

                content = string.Format("max: {0:F1}({1})   min: {2:F1}({3})",
                mmToRad * MaxRightCum, (int)AngPos7, mmToRad * MinRightCum, (int)AngPos19);
                cmdstr = "DrawString \"T2\\CumulativePitchLeft\", \"" + content + "\", 2, 1, 0, 0, 0, \"AR\", 1.6, \"Black\", 131074, 0";
                WriteToPlotterServer(cmdstr);

                content = string.Format("max: {0:F1}({1})   min: {2:F1}({3})",
                mmToRad * MaxLeftCum, (int)AngPos15, mmToRad * MinLeftCum, (int)AngPos11);
                cmdstr = "DrawString \"T2\\CumulativePitchRight\", \"" + content + "\", 2, 1, 0, 0, 0, \"AR\", 1.6, \"Black\", 131074, 0";
                WriteToPlotterServer(cmdstr);
            }
            else if (iver == 1)
            {
                // Extended label: the bracket adds the nominal pitch and the actual pitch length
                // at the max and at the min. Example: 6.2832 mm and 6.2874 mm print as
                // 6283.2(6287.4) on a metric gear.
                content = string.Format("max: {0:F1}({1})   min: {2:F1}({3})   [{4:F1}({5:F1}),{6:F1}({7:F1})]",
                mmToRad * MaxRightIncr, (int)AngPos14, mmToRad * MinRightIncr, (int)AngPos10, mmToRad * pitchArcRight, mmToRad * Loc1p, mmToRad * pitchArcRight, mmToRad * Loc1m);
                cmdstr = "DrawString \"T2\\IndividualPitchLeft\", \"" + content + "\", 2, 1, 0, 0, 0, \"AR\", 1.6, \"Black\", 131074, 0";
                WriteToPlotterServer(cmdstr);

                content = string.Format("max: {0:F1}({1})   min: {2:F1}({3})   [{4:F1}({5:F1}),{6:F1}({7:F1})]",
                mmToRad * MaxLeftIncr, (int)AngPos6, mmToRad * MinLeftIncr, (int)AngPos18, mmToRad * pitchArcLeft, mmToRad * Loc2p, mmToRad * pitchArcLeft, mmToRad * Loc2m);
                cmdstr = "DrawString \"T2\\IndividualPitchRight\", \"" + content + "\", 2, 1, 0, 0, 0, \"AR\", 1.6, \"Black\", 131074, 0";
                WriteToPlotterServer(cmdstr);

                // Extended cumulative label: the bracket shows the nominal arc position of the
                // extreme tooth and that position plus its deviation, both in display units.
                content = string.Format("max: {0:F1}({1})   min: {2:F1}({3})   [{4:F1}({5:F1}), {6:F1}({7:F1})]",
                mmToRad * MaxRightCum, (int)AngPos7, mmToRad * MinRightCum, (int)AngPos19, mmToRad * worm_part_const1, mmToRad * AbsCump1, mmToRad * worm_cum_const1, mmToRad * AbsCumm1);
                cmdstr = "DrawString \"T2\\CumulativePitchLeft\", \"" + content + "\", 2, 1, 0, 0, 0, \"AR\", 1.6, \"Black\", 131074, 0";
                WriteToPlotterServer(cmdstr);

                content = string.Format("max: {0:F1}({1})   min: {2:F1}({3})   [{4:F1}({5:F1}), {6:F1}({7:F1})]",
                mmToRad * MaxLeftCum, (int)AngPos15, mmToRad * MinLeftCum, (int)AngPos11, mmToRad * worm_part_const, mmToRad * AbsCump2, mmToRad * worm_cum_const, mmToRad * AbsCumm2);
                cmdstr = "DrawString \"T2\\CumulativePitchRight\", \"" + content + "\", 2, 1, 0, 0, 0, \"AR\", 1.6, \"Black\", 131074, 0";
                WriteToPlotterServer(cmdstr);
            }

            content = string.Format("{0}", n_Teeth);
            cmdstr = "AddString  \"T1\",\"" + content + "\", 1, 6";
            WriteToPlotterServer(cmdstr);

            // The module cell shows the raw entered value, which for inch gears is the diametral
            // pitch, not the converted normMODULE.
            content = string.Format("{0:F3}", bsPara.NormModule);

            // For the zh-CHS culture no caption is sent. The value in column 6 is still written.
            if (GearMainWindow.culture != "zh-CHS")
            {
                if (bsPara.Unit == CylinderGear.Lib.CYGearUnit.inch)
                {
                    cmdstr = "AddString  \"T1\",\"Norm. Diametral Pitch\", 2, 4";
                }
                else
                {
                    cmdstr = "AddString  \"T1\",\"Norm. Module\", 2, 4";
                }
                WriteToPlotterServer(cmdstr);
            }
            cmdstr = "AddString  \"T1\",\"" + content + "\", 2, 6";
            WriteToPlotterServer(cmdstr);

            content = string.Format("{0:F3}", bsPara.AddendumModifier);
            cmdstr = "AddString  \"T1\",\"" + content + "\", 4, 9";
            WriteToPlotterServer(cmdstr);

            // Pressure angle and helix angle are printed in degrees with five decimals. The helix
            // angle is printed as its absolute value.
            content = string.Format("{0:F5}", alfa_n);
            cmdstr = "AddString  \"T1\", \"" + content + "\", 3, 6";
            WriteToPlotterServer(cmdstr);

            content = string.Format("{0:F5}", beta);
            cmdstr = "AddString  \"T1\", \"" + content + "\", 4, 6";
            WriteToPlotterServer(cmdstr);

            // Hand label: S for no helix, LH for left and RH for right or any other direction.
            if (lead == 0)
            {
                cmdstr = "AddString  \"T1\", \"S\", 5, 6";
            }
            else if (lead == 1)
            {
                cmdstr = "AddString  \"T1\", \"LH\", 5, 6";
            }
            else
            {
                cmdstr = "AddString  \"T1\", \"RH\", 5, 6";
            }
            WriteToPlotterServer(cmdstr);

            // Face width is printed in the user's unit, before the mm conversion.
            content = string.Format("{0:F3}", faceWidth);
            cmdstr = "AddString  \"T1\", \"" + content + "\", 6, 6";
            WriteToPlotterServer(cmdstr);

            //------------------------------------------------------------------------
            FileInfo fi = new FileInfo(System.Windows.Forms.Application.ExecutablePath);

            // Version label: the assembly version and the executable's last write time, with the
            // local default formatting.
            content = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            cmdstr = "DrawString \"VER\", \"PC-DMIS GEAR v" + content + " ( " + fi.LastWriteTime.ToString() + " )     -  CONTOSO INSTRUMENTS\", 3, 0, 0, 0, 90, \"AR\", 1.8, \"Black\", 131074, 0";
            WriteToPlotterServer(cmdstr);

            // The measurement timestamp and the unit name are printed with ToString, so their
            // format follows the current culture and the enum names.
            content = mesCylGear.MeasDataTime.ToString();

            cmdstr = "DrawString \"DATETIME\", \"[ " + content + " ]\", 1, 10, 0, 0, 90, \"AR\", 1.8, \"Black\", 131074, 0";
            WriteToPlotterServer(cmdstr);

            content = bsPara.Unit.ToString();
            cmdstr = "DrawString \"UNIT\", \"[ " + content + " ]\", 1, 0, 0, 0, 90, \"AR\", 1.8, \"Black\", 131074, 0";
            WriteToPlotterServer(cmdstr);

            // There is no default case. A standard that is not listed leaves content holding the
            // unit string from the unit label above, and that string is then printed as the
            // standard.
            switch (bsPara.QualityStandard)
            {
                case CylinderGear.Lib.CYGQualityStandard.DIN:
                    content = "DIN 3962";
                    break;
                case CylinderGear.Lib.CYGQualityStandard.AGMA:
                    content = "AGMA 2000-A88";
                    break;
                case CylinderGear.Lib.CYGQualityStandard.ISO:
                    content = "ISO";
                    break;
                case CylinderGear.Lib.CYGQualityStandard.JIS:
                    content = "JIS";
                    break;
            }

            cmdstr = "DrawString \"STANDARD\", \"[ " + content + " ]\", 1, 0, 0, 0, 90, \"AR\", 1.8, \"Black\", 131074, 0";
            WriteToPlotterServer(cmdstr);

            if (heightUnit == 1)
            {
                // Scale label of the plot field in µm: 10000 / magnification, rounded. Example:
                // magnification 100 gives ±100.
                content = string.Format("{0}", (int)(10000.0 / plotMagnPitch + 0.5));
                cmdstr = "DrawString \"PLOFLD1\\PV1\", \"" + content + " @@03BCm\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0}", -(int)(10000.0 / plotMagnPitch + 0.5));
                cmdstr = "DrawString \"PLOFLD1\\NV1\", \"" + content + " @@03BCm\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0}", (int)(10000.0 / plotMagnPitch + 0.5));
                cmdstr = "DrawString \"PLOFLD1\\PV2\", \"" + content + " @@03BCm\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0}", -(int)(10000.0 / plotMagnPitch + 0.5));
                cmdstr = "DrawString \"PLOFLD1\\NV2\", \"" + content + " @@03BCm\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0}", (int)(10000.0 / plotMagnPitch + 0.5));
                cmdstr = "DrawString \"PLOFLD1\\PV3\", \"" + content + " @@03BCm\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0}", -(int)(10000.0 / plotMagnPitch + 0.5));
                cmdstr = "DrawString \"PLOFLD1\\NV3\", \"" + content + " @@03BCm\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0}", (int)(10000.0 / plotMagnPitch + 0.5));
                cmdstr = "DrawString \"PLOFLD1\\PV4\", \"" + content + " @@03BCm\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0}", -(int)(10000.0 / plotMagnPitch + 0.5));
                cmdstr = "DrawString \"PLOFLD1\\NV4\", \"" + content + " @@03BCm\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(cmdstr);

                // The runout field PLOFLD2 uses its own magnification, so the two plot fields can
                // have different scales.
                content = string.Format("{0}", (int)(10000.0 / plotMagnRunout + 0.5));
                cmdstr = "DrawString \"PLOFLD2\\PV5\", \"" + content + " @@03BCm\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0}", -(int)(10000.0 / plotMagnRunout + 0.5));
                cmdstr = "DrawString \"PLOFLD2\\NV5\", \"" + content + " @@03BCm\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(cmdstr);
            }
            else
            {
                // Inch scale: the same value divided by 2.54, in 0.0001 inch. Example:
                // magnification 100 gives 39.
                content = string.Format("{0}", (int)(10000.0 / plotMagnPitch / 2.54 + 0.5));
                cmdstr = "DrawString \"PLOFLD1\\PV1\", \"" + content + " x10-4 @@0022\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0}", -(int)(10000.0 / plotMagnPitch / 2.54 + 0.5));
                cmdstr = "DrawString \"PLOFLD1\\NV1\", \"" + content + " x10-4 @@0022\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0}", (int)(10000.0 / plotMagnPitch / 2.54 + 0.5));
                cmdstr = "DrawString \"PLOFLD1\\PV2\", \"" + content + " x10-4 @@0022\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0}", -(int)(10000.0 / plotMagnPitch / 2.54 + 0.5));
                cmdstr = "DrawString \"PLOFLD1\\NV2\", \"" + content + " x10-4 @@0022\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0}", (int)(10000.0 / plotMagnPitch / 2.54 + 0.5));
                cmdstr = "DrawString \"PLOFLD1\\PV3\", \"" + content + " x10-4 @@0022\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0}", -(int)(10000.0 / plotMagnPitch / 2.54 + 0.5));
                cmdstr = "DrawString \"PLOFLD1\\NV3\", \"" + content + " x10-4 @@0022\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0}", (int)(10000.0 / plotMagnPitch / 2.54 + 0.5));
                cmdstr = "DrawString \"PLOFLD1\\PV4\", \"" + content + " x10-4 @@0022\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0}", -(int)(10000.0 / plotMagnPitch / 2.54 + 0.5));
                cmdstr = "DrawString \"PLOFLD1\\NV4\", \"" + content + " x10-4 @@0022\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0}", (int)(10000.0 / plotMagnRunout / 2.54 + 0.5));
                cmdstr = "DrawString \"PLOFLD2\\PV5\", \"" + content + " x10-4 @@0022\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0}", -(int)(10000.0 / plotMagnRunout / 2.54 + 0.5));
                cmdstr = "DrawString \"PLOFLD2\\NV5\", \"" + content + " x10-4 @@0022\", 0, 0, 30, 5, 0, \"AR\", 3, \"Black\", 131073, 0";
                WriteToPlotterServer(cmdstr);
            }

            // Under DIN the individual pitch row is captioned "fp", and under all other standards
            // "fpt".
            if (bsPara.QualityStandard == CylinderGear.Lib.CYGQualityStandard.DIN)
            {
                cmdstr = "AddString  \"T5\", \"fp\", 1, 2";
                WriteToPlotterServer(cmdstr);
            }
            else
            {
                cmdstr = "AddString  \"T5\", \"fpt\", 1, 2";
                WriteToPlotterServer(cmdstr);
            }

            // Column 3 holds the Neg results, which come from the array right. Each is formatted
            // with one decimal in display units.
            content = string.Format("{0:F1}", fpNeg);
            cmdstr = "AddString  \"T5\", \"" + content + "\", 1, 3";
            WriteToPlotterServer(cmdstr);

            content = string.Format("{0:F1}", FpNeg);
            cmdstr = "AddString  \"T5\", \"" + content + "\", 2, 3";
            WriteToPlotterServer(cmdstr);

            content = string.Format("{0:F1}", FpkNeg);
            cmdstr = "AddString  \"T5\", \"" + content + "\", 3, 3";
            WriteToPlotterServer(cmdstr);

            content = string.Format("{0:F1}", fuNeg);
            cmdstr = "AddString  \"T5\", \"" + content + "\", 4, 3";
            WriteToPlotterServer(cmdstr);

            content = string.Format("{0:F1}", fkNeg);
            cmdstr = "AddString  \"T5\", \"" + content + "\", 5, 3";
            WriteToPlotterServer(cmdstr);

            // A limit flag is drawn only when a tolerance is actually set (above 0.01). A zero
            // tolerance never flags.
            if ((fpNeg > fp) && (fp > 0.01))
            {
                cmdstr = "AddString  \"T5\", \"@@25C4\", 1, 4";
                WriteToPlotterServer(cmdstr);
            }

            if ((FpNeg > Fp) && (Fp > 0.01))
            {

                cmdstr = "AddString  \"T5\", \"@@25C4\", 2, 4";
                WriteToPlotterServer(cmdstr);
            }

            if ((FpkNeg > Fpk) && (Fpk > 0.01))
            {

                cmdstr = "AddString  \"T5\", \"@@25C4\", 3, 4";
                WriteToPlotterServer(cmdstr);
            }

            if ((fuNeg > Fa) && (Fa > 0.01))
            {
                cmdstr = "AddString  \"T5\", \"@@25C4\", 4, 4";
                WriteToPlotterServer(cmdstr);
            }

            // Letters for the grade columns by standard index: 0, 1, 2, 3. The table rows show
            // only where the standard has a letter, and a blank entry hides the grade.
            string[] qualstr = new string[5] { " ", " ", " ", " ", " " };

            // Letter slots map to table rows as follows: slot 0 to row 1, slot 1 to row 2, slot 2
            // to rows 3 and 4, slot 3 to row 5, and slot 4 to the runout row in T7. An index
            // outside 0-3 leaves every slot blank.
            if (iii == 0)
            {
                qualstr[0] = "A";
                qualstr[4] = "A";
            }
            else if (iii == 1)
            {
                qualstr[0] = "D";
                qualstr[1] = "D";
                qualstr[2] = "D";
                qualstr[4] = "D";
            }
            else if (iii == 2)
            {
                qualstr[0] = "I";
                qualstr[1] = "I";
                qualstr[4] = "I";
            }
            else if (iii == 3)
            {
                qualstr[0] = "J";
                qualstr[1] = "J";
                qualstr[4] = "J";
            }

            content = "AddString  \"T5\", \"" + qualstr[0] + "\", 1, 5";
            WriteToPlotterServer(content);

            content = "AddString  \"T5\", \"" + qualstr[0] + "\", 1, 8";
            WriteToPlotterServer(content);

            content = "AddString  \"T5\", \"" + qualstr[0] + "\", 1, 12";
            WriteToPlotterServer(content);

            content = "AddString  \"T5\", \"" + qualstr[0] + "\", 1, 15";
            WriteToPlotterServer(content);

            content = "AddString  \"T5\", \"" + qualstr[1] + "\", 2, 5";
            WriteToPlotterServer(content);

            content = "AddString  \"T5\", \"" + qualstr[1] + "\", 2, 8";
            WriteToPlotterServer(content);

            content = "AddString  \"T5\", \"" + qualstr[1] + "\", 2, 12";
            WriteToPlotterServer(content);

            content = "AddString  \"T5\", \"" + qualstr[1] + "\", 2, 15";
            WriteToPlotterServer(content);

            content = "AddString  \"T5\", \"" + qualstr[2] + "\", 3, 5";
            WriteToPlotterServer(content);

            content = "AddString  \"T5\", \"" + qualstr[2] + "\", 3, 8";
            WriteToPlotterServer(content);

            content = "AddString  \"T5\", \"" + qualstr[2] + "\", 3, 12";
            WriteToPlotterServer(content);

            content = "AddString  \"T5\", \"" + qualstr[2] + "\", 3, 15";
            WriteToPlotterServer(content);

            content = "AddString  \"T5\", \"" + qualstr[2] + "\", 4, 5";
            WriteToPlotterServer(content);

            content = "AddString  \"T5\", \"" + qualstr[2] + "\", 4, 8";
            WriteToPlotterServer(content);

            content = "AddString  \"T5\", \"" + qualstr[2] + "\", 4, 12";
            WriteToPlotterServer(content);

            content = "AddString  \"T5\", \"" + qualstr[2] + "\", 4, 15";
            WriteToPlotterServer(content);

            content = "AddString  \"T5\", \"" + qualstr[3] + "\", 5, 5";
            WriteToPlotterServer(content);

            content = "AddString  \"T5\", \"" + qualstr[3] + "\", 5, 8";
            WriteToPlotterServer(content);

            content = "AddString  \"T5\", \"" + qualstr[3] + "\", 5, 12";
            WriteToPlotterServer(content);

            content = "AddString  \"T5\", \"" + qualstr[3] + "\", 5, 15";
            WriteToPlotterServer(content);

            // Class cells for the Neg results go in column 6, and for the Pos results in column
            // 13.
            if (leftFlankAng >= 0)
            {
                content = string.Format("{0}", leftFlankAng);
                cmdstr = "AddString  \"T5\", \"" + content + "\", 1, 6";
                WriteToPlotterServer(cmdstr);
            }
            else if (leftFlankAng == -1)
            {
                content = string.Format("{0}", "XX");
                cmdstr = "AddString  \"T5\", \"" + content + "\", 1, 6";
                WriteToPlotterServer(cmdstr);
            }

            if (leftInterval >= 0)
            {
                content = string.Format("{0}", leftInterval);
                cmdstr = "AddString  \"T5\", \"" + content + "\", 2, 6";
                WriteToPlotterServer(cmdstr);
            }
            else if (leftInterval == -1)
            {
                content = string.Format("{0}", "XX");
                cmdstr = "AddString  \"T5\", \"" + content + "\", 2, 6";
                WriteToPlotterServer(cmdstr);
            }

            if (leftIntervalk >= 0)
            {
                content = string.Format("{0}", leftIntervalk);
                cmdstr = "AddString  \"T5\", \"" + content + "\", 3, 6";
                WriteToPlotterServer(cmdstr);
            }
            else if (leftIntervalk == -1)
            {
                content = string.Format("{0}", "XX");
                cmdstr = "AddString  \"T5\", \"" + content + "\", 3, 6";
                WriteToPlotterServer(cmdstr);
            }

            if (leftFlankAngk >= 0)
            {
                content = string.Format("{0}", leftFlankAngk);
                cmdstr = "AddString  \"T5\", \"" + content + "\", 4, 6";
                WriteToPlotterServer(cmdstr);
            }
            else if (leftFlankAngk == -1)
            {
                content = string.Format("{0}", "XX");
                cmdstr = "AddString  \"T5\", \"" + content + "\", 4, 6";
                WriteToPlotterServer(cmdstr);
            }

            if (rightFlankAng >= 0)
            {
                content = string.Format("{0}", rightFlankAng);
                cmdstr = "AddString  \"T5\", \"" + content + "\", 1, 13";
                WriteToPlotterServer(cmdstr);
            }
            else if (rightFlankAng == -1)
            {
                content = string.Format("{0}", "XX");
                cmdstr = "AddString  \"T5\", \"" + content + "\", 1, 13";
                WriteToPlotterServer(cmdstr);
            }

            if (rightInterval >= 0)
            {
                content = string.Format("{0}", rightInterval);
                cmdstr = "AddString  \"T5\", \"" + content + "\", 2, 13";
                WriteToPlotterServer(cmdstr);
            }
            else if (rightInterval == -1)
            {
                content = string.Format("{0}", "XX");
                cmdstr = "AddString  \"T5\", \"" + content + "\", 2, 13";
                WriteToPlotterServer(cmdstr);
            }

            if (rightIntervalk >= 0)
            {
                content = string.Format("{0}", rightIntervalk);
                cmdstr = "AddString  \"T5\", \"" + content + "\", 3, 13";
                WriteToPlotterServer(cmdstr);
            }
            else if (rightIntervalk == -1)
            {
                content = string.Format("{0}", "XX");
                cmdstr = "AddString  \"T5\", \"" + content + "\", 3, 13";
                WriteToPlotterServer(cmdstr);
            }

            if (rightFlankAngk >= 0)
            {
                content = string.Format("{0}", rightFlankAngk);
                cmdstr = "AddString  \"T5\", \"" + content + "\", 4, 13";
                WriteToPlotterServer(cmdstr);
            }
            else if (rightFlankAngk == -1)
            {
                content = string.Format("{0}", "XX");
                cmdstr = "AddString  \"T5\", \"" + content + "\", 4, 13";
                WriteToPlotterServer(cmdstr);
            }

            // Each tolerance is written twice, once in column 7 and once in column 14, so both
            // sides of the table show the same limit.
            content = string.Format("{0:F1}", fp);
            cmdstr = "AddString  \"T5\", \"" + content + "\", 1, 7";
            WriteToPlotterServer(cmdstr);
            cmdstr = "AddString  \"T5\", \"" + content + "\", 1, 14";
            WriteToPlotterServer(cmdstr);
            content = string.Format("{0:F1}", Fp);
            cmdstr = "AddString  \"T5\", \"" + content + "\", 2, 7";
            WriteToPlotterServer(cmdstr);
            cmdstr = "AddString  \"T5\", \"" + content + "\", 2, 14";
            WriteToPlotterServer(cmdstr);
            content = string.Format("{0:F1}", Fpk);
            cmdstr = "AddString  \"T5\", \"" + content + "\", 3, 7";
            WriteToPlotterServer(cmdstr);
            cmdstr = "AddString  \"T5\", \"" + content + "\", 3, 14";
            WriteToPlotterServer(cmdstr);
            content = string.Format("{0:F1}", Fa);
            cmdstr = "AddString  \"T5\", \"" + content + "\", 4, 7";
            WriteToPlotterServer(cmdstr);
            cmdstr = "AddString  \"T5\", \"" + content + "\", 4, 14";
            WriteToPlotterServer(cmdstr);

            // The entered grade appears only in rows that have a grade letter under the current
            // standard.
            if (grade >= 0)
            {
                content = string.Format("{0}", grade);

                if (qualstr[0] != " ")
                {
                    cmdstr = "AddString  \"T5\",\"" + content + "\", 1, 9";
                    WriteToPlotterServer(cmdstr);

                    cmdstr = "AddString  \"T5\",\"" + content + "\", 1, 16";
                    WriteToPlotterServer(cmdstr);
                }

                if (qualstr[1] != " ")
                {
                    cmdstr = "AddString  \"T5\",\"" + content + "\", 2, 9";
                    WriteToPlotterServer(cmdstr);

                    cmdstr = "AddString  \"T5\",\"" + content + "\", 2, 16";
                    WriteToPlotterServer(cmdstr);
                }

                if (qualstr[1] != " ")
                {
                    cmdstr = "AddString  \"T5\",\"" + content + "\", 3, 9";
                    WriteToPlotterServer(cmdstr);

                    cmdstr = "AddString  \"T5\",\"" + content + "\", 3, 16";
                    WriteToPlotterServer(cmdstr);
                }

                if (qualstr[2] != " ")
                {
                    cmdstr = "AddString  \"T5\",\"" + content + "\", 4, 9";
                    WriteToPlotterServer(cmdstr);

                    cmdstr = "AddString  \"T5\",\"" + content + "\", 4, 16";
                    WriteToPlotterServer(cmdstr);
                }
            }
            //---------------------------------
            content = string.Format("{0:F1}", fpPos);
            cmdstr = "AddString  \"T5\", \"" + content + "\", 1, 10";
            WriteToPlotterServer(cmdstr);

            content = string.Format("{0:F1}", FpPos);
            cmdstr = "AddString  \"T5\", \"" + content + "\", 2, 10";
            WriteToPlotterServer(cmdstr);

            content = string.Format("{0:F1}", FpkPos);
            cmdstr = "AddString  \"T5\", \"" + content + "\", 3, 10";
            WriteToPlotterServer(cmdstr);

            content = string.Format("{0:F1}", fuPos);
            cmdstr = "AddString  \"T5\", \"" + content + "\", 4, 10";
            WriteToPlotterServer(cmdstr);

            content = string.Format("{0:F1}", fkPos);
            cmdstr = "AddString  \"T5\", \"" + content + "\", 5, 10";
            WriteToPlotterServer(cmdstr);

            if ((fpPos > fp) && (fp > 0.01))
            {
                cmdstr = "AddString  \"T5\", \"@@25C4\", 1, 11";
                WriteToPlotterServer(cmdstr);
            }

            if ((FpPos > Fp) && (Fp > 0.01))
            {
                cmdstr = "AddString  \"T5\", \"@@25C4\", 2, 11";
                WriteToPlotterServer(cmdstr);
            }

            if ((FpkPos > Fpk) && (Fpk > 0.01))
            {

                cmdstr = "AddString  \"T5\", \"@@25C4\", 3, 11";
                WriteToPlotterServer(cmdstr);
            }

            if ((fuPos > Fa) && (Fa > 0.01))
            {

                cmdstr = "AddString  \"T5\", \"@@25C4\", 4, 11";
                WriteToPlotterServer(cmdstr);
            }


            // The runout row of table T7 is filled only when the ball evaluation succeeded.
            // Otherwise the row stays empty.
            if (flagcal == 0)
            {
                content = string.Format("{0:F1}", TblSP);
                cmdstr = "AddString  \"T7\", \"" + content + "\", 1, 3";
                WriteToPlotterServer(cmdstr);

                if ((TblSP > Fr) && (Fr > 0.01))
                {
                    cmdstr = "AddString  \"T7\", \"@@25C4\", 1, 4";
                    WriteToPlotterServer(cmdstr);
                }

                cmdstr = "AddString  \"T7\", \"" + qualstr[4] + "\", 1, 5";
                WriteToPlotterServer(cmdstr);

                cmdstr = "AddString  \"T7\", \"" + qualstr[4] + "\", 1, 8";
                WriteToPlotterServer(cmdstr);

                // For runout a class of -1 prints "**" instead of "XX".
                if (segmentSP >= 0)
                {
                    content = string.Format("{0}", segmentSP);
                    cmdstr = "AddString  \"T7\", \"" + content + "\", 1, 6";
                    WriteToPlotterServer(cmdstr);
                }
                else if (segmentSP == -1)
                {
                    content = string.Format("{0}", "**");
                    cmdstr = "AddString  \"T7\", \"" + content + "\", 1, 6";
                    WriteToPlotterServer(cmdstr);
                }

                content = string.Format("{0:F1}", Fr);
                cmdstr = "AddString  \"T7\", \"" + content + "\", 1, 7";
                WriteToPlotterServer(cmdstr);

                if ((grade >= 0) && (qualstr[4] != " "))
                {
                    content = string.Format("{0}", grade);
                    cmdstr = "AddString  \"T7\", \"" + content + "\", 1, 9";
                    WriteToPlotterServer(cmdstr);
                }
            }

            //--------------------------------
            content = string.Format("Ball diameter: {0:F4}", ball_size / unitToMm);
            cmdstr = "DrawString \"T6\\BallDiameter\", \"" + content + "\", 2, 1, 0, 0, 0, \"AR\", 1.6, \"Black\", 131074, 0";
            WriteToPlotterServer(cmdstr);

            if (flagcal == 0)
            {
                // Dimension over balls is not reported for segment gears, even when it is
                // requested.
                if (evalDmOverBalls && !bsPara.IsSegmentGear)
                {
                    content = string.Format("({0:F4},{1:F4})", maxOverBalls, minOverBalls);
                    cmdstr = "AddString  \"T9\", \"" + content + "\", 1, 2";
                    WriteToPlotterServer(cmdstr);

                    // The range of the measure over balls is the largest minus the smallest pair
                    // value, in the user's unit.
                    content = string.Format("{0:F4}", TblnSPERS - TblnSPZS);
                    cmdstr = "AddString  \"T9\", \"" + content + "\", 1, 3";
                    WriteToPlotterServer(cmdstr);

                    content = string.Format("{0:F4}", TblnSPERS);
                    cmdstr = "AddString  \"T9\", \"" + content + "\", 1, 4";
                    WriteToPlotterServer(cmdstr);

                    // The limits are compared directly with the measured values, both in the
                    // user's unit. A value above the max or below the min gets the flag string.
                    if ((TblnSPERS > maxOverBalls) || (TblnSPERS < minOverBalls))
                    {
                        cmdstr = "AddString  \"T9\", \"@@25C4\", 1, 5";
                        WriteToPlotterServer(cmdstr);
                    }

                    content = string.Format("({0},{1})", dimMaxPos1, dimMaxPos2);
                    cmdstr = "AddString  \"T9\", \"" + content + "\", 1, 6";
                    WriteToPlotterServer(cmdstr);

                    content = string.Format("{0:F4}", TblnSPZS);
                    cmdstr = "AddString  \"T9\", \"" + content + "\", 1, 7";
                    WriteToPlotterServer(cmdstr);

                    if ((TblnSPZS > maxOverBalls) || (TblnSPZS < minOverBalls))
                    {
                        cmdstr = "AddString  \"T9\", \"@@25C4\", 1, 8";
                        WriteToPlotterServer(cmdstr);
                    }

                    content = string.Format("({0},{1})", dimMinPos1, dimMinPos2);
                    cmdstr = "AddString  \"T9\", \"" + content + "\", 1, 9";
                    WriteToPlotterServer(cmdstr);

                    content = string.Format("{0:F4}", Tbltan_alf);
                    cmdstr = "AddString  \"T9\", \"" + content + "\", 1, 10";
                    WriteToPlotterServer(cmdstr);

                    if ((Tbltan_alf > maxOverBalls) || (Tbltan_alf < minOverBalls))
                    {
                        cmdstr = "AddString  \"T9\", \"@@25C4\", 1, 11";
                        WriteToPlotterServer(cmdstr);
                    }
                }//end if (EvalDIMOverBall == 1)
            } // end if (FLAGCAL == 0)


            if (evalSpanOverTeeth)
            {
                content = string.Format("({0:F4},{1:F4})", spanMax, spanMin);
                cmdstr = "AddString  \"T9\", \"" + content + "\", 2, 2";
                WriteToPlotterServer(cmdstr);

                // The span range is the largest minus the smallest span, in the user's unit.
                content = string.Format("{0:F4}", SpanFpPos - SpanFpNeg);
                cmdstr = "AddString  \"T9\", \"" + content + "\", 2, 3";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0:F4}", SpanFpPos);
                cmdstr = "AddString  \"T9\", \"" + content + "\", 2, 4";
                WriteToPlotterServer(cmdstr);

                if ((SpanFpPos > spanMax) || (SpanFpPos < spanMin))
                {
                    cmdstr = "AddString  \"T9\", \"@@25C4\", 2, 5";
                    WriteToPlotterServer(cmdstr);
                }

                content = string.Format("({0},{1})", spanMaxFirst, spanMaxLast);
                cmdstr = "AddString  \"T9\", \"" + content + "\", 2, 6";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0:F4}", SpanFpNeg);
                cmdstr = "AddString  \"T9\", \"" + content + "\", 2, 7";
                WriteToPlotterServer(cmdstr);

                if ((SpanFpNeg > spanMax) || (SpanFpNeg < spanMin))
                {
                    cmdstr = "AddString  \"T9\", \"@@25C4\", 2, 8";
                    WriteToPlotterServer(cmdstr);
                }

                content = string.Format("({0},{1})", spanMinFirst, spanMinLast);
                cmdstr = "AddString  \"T9\", \"" + content + "\", 2, 9";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0:F4}", SpanFpa);
                cmdstr = "AddString  \"T9\", \"" + content + "\", 2, 10";
                WriteToPlotterServer(cmdstr);

                if ((SpanFpa > spanMax) || (SpanFpa < spanMin))
                {
                    cmdstr = "AddString  \"T9\", \"@@25C4\", 2, 11";
                    WriteToPlotterServer(cmdstr);
                }
            } // end if (EvalSpanOverTeeth == 1)

            if (evalTSWidth)
            {
                // Max and min tolerances are shown only when both are above 0.1. Otherwise a
                // nominal between 0.1 and 1000 is shown instead, and no out-of-limit flags are
                // drawn.
                if ((thickMax > 0.1) && (thickMin > 0.1))
                {
                    content = string.Format("({0:F4},{1:F4})", thickMax, thickMin);
                    cmdstr = "AddString  \"T9\", \"" + content + "\", 3, 2";
                    WriteToPlotterServer(cmdstr);
                }
                else if ((Math.Abs(thickNominal) > 0.1) && (Math.Abs(thickNominal) < 1000.0))
                {
                    content = string.Format("{0:F4}", thickNominal);
                    cmdstr = "AddString  \"T9\", \"" + content + "\", 3, 2";
                    WriteToPlotterServer(cmdstr);
                }

                // The thickness range is the largest minus the smallest thickness. The tooth
                // positions that follow are 1-based.
                content = string.Format("{0:F4}", thickActMax - thickActMin);
                cmdstr = "AddString  \"T9\", \"" + content + "\", 3, 3";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0:F4}", thickActMax);
                cmdstr = "AddString  \"T9\", \"" + content + "\", 3, 4";
                WriteToPlotterServer(cmdstr);

                if ((thickMax > 0.1) && (thickMin > 0.1))
                {
                    if ((thickActMax > thickMax) || (thickActMax < thickMin))
                    {
                        cmdstr = "AddString  \"T9\", \"@@25C4\", 3, 5";
                        WriteToPlotterServer(cmdstr);
                    }
                }

                content = string.Format("{0}", thickMaxPos);
                cmdstr = "AddString  \"T9\", \"" + content + "\", 3, 6";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0:F4}", thickActMin);
                cmdstr = "AddString  \"T9\", \"" + content + "\", 3, 7";
                WriteToPlotterServer(cmdstr);

                if ((thickMax > 0.1) && (thickMin > 0.1))
                {
                    if ((thickActMin > thickMax) || (thickActMin < thickMin))
                    {
                        cmdstr = "AddString  \"T9\", \"@@25C4\", 3, 8";
                        WriteToPlotterServer(cmdstr);
                    }
                }

                content = string.Format("{0}", thickMinPos);
                cmdstr = "AddString  \"T9\", \"" + content + "\", 3, 9";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0:F4}", thickActAvg);
                cmdstr = "AddString  \"T9\", \"" + content + "\", 3, 10";
                WriteToPlotterServer(cmdstr);

                if ((thickMax > 0.1) && (thickMin > 0.1))
                {
                    if ((thickActAvg > thickMax) || (thickActAvg < thickMin))
                    {
                        cmdstr = "AddString  \"T9\", \"@@25C4\", 3, 11";
                        WriteToPlotterServer(cmdstr);
                    }
                }
            } // end if (EvalTSW_Thickness == 1)


            // TIP CIRCLE
            
            if (featTipRoot.TipTeethNumber != 0 && chkTipRootCir.Checked)
            {

                double TipAvgDiameter = featTipRoot.majDiam;
                double TipRoundness = featTipRoot.actRoundness;
                double TipRunout = featTipRoot.actRunout;
                double TipDiameterNominal = featTipRoot.TipDiamCircle;
                // Tip limits are the nominal circle diameter plus the upper and lower tolerances.
                double TipMaxOverBall = featTipRoot.TipDiamCircle + featTipRoot.TipUpperTol;
                double TipMinOverBall = featTipRoot.TipDiamCircle + featTipRoot.TipLowerTol;

                // The limits are the nominal diameter plus the upper and lower tolerances. They
                // are shown, and checked, only when both are above 0.1.
                if (TipMaxOverBall > 0.1 && TipMinOverBall > 0.1)
                {
                    content = string.Format("({0:F4},{1:F4})", TipMaxOverBall, TipMinOverBall);
                    cmdstr = "AddString  \"T9\", \"" + content + "\", 4, 2";
                    WriteToPlotterServer(cmdstr);
                }
                else if ((System.Math.Abs(TipDiameterNominal) > 0.1) && (System.Math.Abs(TipDiameterNominal) < 1000.0))
                {
                    content = string.Format("{0:F4}", TipDiameterNominal);
                    cmdstr = "AddString  \"T9\", \"" + content + "\", 4, 2";
                    WriteToPlotterServer(cmdstr);
                }

                // Column 3 shows roundness minus runout. Roundness goes in column 4, runout in
                // column 7 and the average diameter in column 10, and each is checked against the
                // same two limits.
                content = string.Format("{0:F4}", TipRoundness - TipRunout);
                cmdstr = "AddString  \"T9\", \"" + content + "\", 4, 3";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0:F4}", TipRoundness);
                cmdstr = "AddString  \"T9\", \"" + content + "\", 4, 4";
                WriteToPlotterServer(cmdstr);

                if (TipMaxOverBall > 0.1 && TipMinOverBall > 0.1)
                {
                    if (TipRoundness > TipMaxOverBall || TipRoundness < TipMinOverBall)
                    {
                        cmdstr = "AddString  \"T9\", \"@@25C4\", 4, 5";
                        WriteToPlotterServer(cmdstr);
                    }
                }

                content = string.Format("{0:F4}", TipRunout);
                cmdstr = "AddString  \"T9\", \"" + content + "\", 4, 7";
                WriteToPlotterServer(cmdstr);

                if (TipMaxOverBall > 0.1 && TipMinOverBall > 0.1)
                {
                    if (TipRunout > TipMaxOverBall || TipRunout < TipMinOverBall)
                    {
                        cmdstr = "AddString  \"T9\", \"@@25C4\", 4, 8";
                        WriteToPlotterServer(cmdstr);
                    }
                }

                content = string.Format("{0:F4}", TipAvgDiameter);
                cmdstr = "AddString  \"T9\", \"" + content + "\", 4, 10";
                WriteToPlotterServer(cmdstr);

                if (TipMaxOverBall > 0.1 && TipMinOverBall > 0.1)
                {
                    if (TipAvgDiameter > TipMaxOverBall || TipAvgDiameter < TipMinOverBall)
                    {
                        cmdstr = "AddString  \"T9\", \"@@25C4\", 4, 11";
                        WriteToPlotterServer(cmdstr);
                    }
                }
            }

            // ROOT CIRCLE
            
            if (featTipRoot.RootTeethNumber != 0 && chkTipRootCir.Checked)
            {
                // The root values come from minDiam, actRCirX and actRCirY, and are laid out the
                // same way as the tip row, in row 5.
                double RootAvgDiameter = featTipRoot.minDiam;
                double RootRoundness = featTipRoot.actRCirX;
                double RootRunout = featTipRoot.actRCirY;
                double RootDiameterNominal = featTipRoot.RootDiamCircle;
                double RootMaxOverBall = featTipRoot.RootDiamCircle + featTipRoot.RootUpperTol;
                double RootMinOverBall = featTipRoot.RootDiamCircle + featTipRoot.RootLowerTol;

                if (RootMaxOverBall > 0.1 && RootMinOverBall > 0.1)
                {
                    content = string.Format("({0:F4},{1:F4})", RootMaxOverBall, RootMinOverBall);
                    cmdstr = "AddString  \"T9\", \"" + content + "\", 5, 2";
                    WriteToPlotterServer(cmdstr);
                }
                else if ((System.Math.Abs(RootDiameterNominal) > 0.1) && (System.Math.Abs(RootDiameterNominal) < 1000.0))
                {
                    content = string.Format("{0:F4}", RootDiameterNominal);
                    cmdstr = "AddString  \"T9\", \"" + content + "\", 5, 2";
                    WriteToPlotterServer(cmdstr);
                }

                content = string.Format("{0:F4}", RootRoundness - RootRunout);
                cmdstr = "AddString  \"T9\", \"" + content + "\", 5, 3";
                WriteToPlotterServer(cmdstr);

                content = string.Format("{0:F4}", RootRoundness);
                cmdstr = "AddString  \"T9\", \"" + content + "\", 5, 4";
                WriteToPlotterServer(cmdstr);

                if (RootMaxOverBall > 0.1 && RootMinOverBall > 0.1)
                {
                    if (RootRoundness > RootMaxOverBall || RootRoundness < RootMinOverBall)
                    {
                        cmdstr = "AddString  \"T9\", \"@@25C4\", 5, 5";
                        WriteToPlotterServer(cmdstr);
                    }
                }

                content = string.Format("{0:F4}", RootRunout);
                cmdstr = "AddString  \"T9\", \"" + content + "\", 5, 7";
                WriteToPlotterServer(cmdstr);

                if (RootMaxOverBall > 0.1 && RootMinOverBall > 0.1)
                {
                    if (RootRunout > RootMaxOverBall || RootRunout < RootMinOverBall)
                    {
                        cmdstr = "AddString  \"T9\", \"@@25C4\", 5, 8";
                        WriteToPlotterServer(cmdstr);
                    }
                }

                content = string.Format("{0:F4}", RootAvgDiameter);
                cmdstr = "AddString  \"T9\", \"" + content + "\", 5, 10";
                WriteToPlotterServer(cmdstr);

                if (RootMaxOverBall > 0.1 && RootMinOverBall > 0.1)
                {
                    if (RootAvgDiameter > RootMaxOverBall || RootAvgDiameter < RootMinOverBall)
                    {
                        cmdstr = "AddString  \"T9\", \"@@25C4\", 5, 11";
                        WriteToPlotterServer(cmdstr);
                    }
                }
            }//TIP ROOT


            // The pitch curves are drawn from the finished rows: the array right is drawn as
            // Side.Right and left as Side.Left.
            DrawIndividualPitchErrorCurve(right, CylinderGear.Lib.Side.Right);
            DrawCumulativePitchErrorCurve(right, CylinderGear.Lib.Side.Right);
            DrawIndividualPitchErrorCurve(left, CylinderGear.Lib.Side.Left);
            DrawCumulativePitchErrorCurve(left, CylinderGear.Lib.Side.Left);

            if (flagcal == 0)
            {
                // The runout curve uses column 2, which was cleared for gaps between segments.
                DrawRunoutErrorCurve(runout_RCir_Data);
            }

            if (flagcal == 0)   // Calculation is performed correctly
            {
                // Frame scale is 10 / magnification. Example: 100 gives 0.100. The runout frame is
                // scaled only when runout was computed.
                double dPitch = 10.0 / plotMagnPitch;
                content = string.Format("{0:F3}", dPitch);
                cmdstr = "SetFramePScale \"PLOFLD1\", 1, " + content + ", 50, 0";
                WriteToPlotterServer(cmdstr);

                double dRunout = 10.0 / plotMagnRunout;
                content = string.Format("{0:F3}", dRunout);
                cmdstr = "SetFramePScale \"PLOFLD2\", 1, " + content + ", 50, 0";
                WriteToPlotterServer(cmdstr);
            }
            else
            {
                double dPitch = 10.0 / plotMagnPitch;
                content = string.Format("{0:F3}", dPitch);
                cmdstr = "SetFramePScale \"PLOFLD1\", 1, " + content + ", 50, 0";
                WriteToPlotterServer(cmdstr);
            }

            // Sent last, after every table entry and curve.
            cmdstr = "Sync 2";
            WriteToPlotterServer(cmdstr);
        }//end
	}
}
