/*
 * Evaluates the measured lead (helix) curves for one report page of a cylindrical gear and sends
 * the results to the plotter server as curves, scales and table text. EvalHelix reads the gear
 * data and the measured points from GearMainWindow and turns each flank's points into pairs of
 * axial position and deviation. FitLeadCurve and Poly then give the slope, form, total and crown
 * values, and GearQual grades them. LeadKChartPolygon, or the fit curve, supplies the reference
 * curve that is drawn next to each measured curve. The instance state PageNo and
 * HelixsNumberInOnePage choose which teeth are handled, and the page must be loaded and set up
 * before any drawing command.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using RalraNor.Gear.CylinderGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Plot;

namespace RalraNor.Gear
{
    /// <summary>
    /// Helix (lead) evaluation page, the counterpart of EvalProfile: the lead curves of up to four
    /// teeth go into "PLOFLD2" of the profile/lead page, the tooth numbers into table T3, the
    /// values per flank into T5 and the flank averages into T9.
    /// </summary>
    public partial class FormCYGEval : Form
    {
        /// <summary>
        /// Evaluates the teeth PageNo * 4 .. PageNo * 4 + HelixsNumberInOnePage - 1 of the helix
        /// data. Each point is compensated by the probe radius along the flank normal and turned
        /// into the angular start of the involute through it, with the nominal base helix twist
        /// taken out. Over the axial position that angle is the lead
        /// deviation: slope deviation fHB (fit rise over the evaluation range), form deviation
        /// ffB (spread about the fit), total deviation FB (spread about the nominal crown) and,
        /// with crown evaluation, the crowning.
        /// </summary>
        public void EvalHelix()
        {
            // Without lead data nothing is loaded, computed or drawn.
            if (!IsHelixLeadDataAvailable())
            {
                return;
            }

            CYGBasicParam basicParams = GearMainWindow.cylinderGear.BasicParams;
            CYGMeasure cylGearMeasure = GearMainWindow.mesCylGear;
            CYGHelix helixData = cylGearMeasure.measFeatures.featHelix;
            BevelPlotServer plotterServer = GearMainWindow.svrBevelReport.PlotServer;

            // The lead curves share the page with the profile curves; a page without profile
            // curves is loaded here.
            if (!IsProfileDataAvailable() || PageNo >= ProfilePagesNumber)
            {
                LoadProfileLeadPage(GearMainWindow.pathPlotSrvXmlFile);
                // Setup follows the load so the fields written below exist on the freshly loaded
                // page.
                SetupReportPage();
            }

            // The per-flank arrays below hold 8 slots, two per tooth, so this count is expected to
            // be at most 4.
            int maxLeadsOnePage = HelixsNumberInOnePage;
            if (helixData.TeethNumber <= 0 || maxLeadsOnePage <= 0)
            {
                return;
            }

            // iUnit is 1 for mm and 0 for inch, and it is passed on to every GearQual call.
            int iUnit = (basicParams.Unit == CYGearUnit.mm) ? 1 : 0;
            bool inch = (iUnit == 0);
            double normalModule = basicParams.NormModule;
            // In inch units the stored value is converted by 25.4 / value, so 10 gives 2.54.
            if (inch) normalModule = 25.4 / normalModule;
            double xScale, unifyXScale, unifyYScale, scaleFactor;
            // All geometry below runs in mm: xScale turns inch inputs into mm. unifyXScale turns
            // mm deviations into output units, 1000 for µm and 10000 / 25.4 for ten-thousandths of
            // an inch. unifyYScale brings the stored tolerances to the same output units.
            if (inch)
            {
                xScale = 25.4;
                unifyXScale = 393.7007874015748;
                unifyYScale = 10000;
                scaleFactor = 25.4;
            }
            else
            {
                xScale = 1;
                unifyXScale = 1000;
                unifyYScale = 1000;
                scaleFactor = 1;
            }

            double helixAngle = basicParams.HelixAngle;
            double revDirection = 1;
            // With no helix direction the gear is evaluated as straight, so there is no base helix
            // twist to remove.
            if (basicParams.HelixDirection == CYGearHelixDirection.None) helixAngle = 0;
            // The hand as the measuring program's lead points have it (FormCYGMeasure
            // CalculateLeadPoints: a right hand turns the flank back as Z rises), opposite to
            // EvalProfile's revDirection, whose Z term is constant over a profile.
            else if (basicParams.HelixDirection == CYGearHelixDirection.Right) revDirection = -1;
            // yScale flips the sign of the probe term and of the deviation direction for internal
            // gears.
            double yScale = (basicParams.Orientation == CYGearOrientation.External) ? 1 : -1;
            double absHelixAngle = Math.Abs(helixAngle);
            double absHelixAngleInRad = absHelixAngle * DEG2RAD;
            double pressureAngleInRad = basicParams.PressAngle * DEG2RAD;
            double teethNumber = basicParams.ToothNum;

            // base radius, base helix angle and pitch diameter as in EvalProfile
            double transversePressureAngle = Math.Atan(Math.Tan(pressureAngleInRad) / Math.Cos(absHelixAngleInRad));
            double sR = 0.5 * teethNumber * normalModule * Math.Cos(transversePressureAngle) / Math.Cos(absHelixAngleInRad);
            double inclineAngle = Math.Asin(Math.Sin(absHelixAngleInRad) * Math.Cos(pressureAngleInRad));
            double pitchD = teethNumber * normalModule / Math.Cos(absHelixAngleInRad);
            double faceWidth = xScale * basicParams.FaceWidth;
            int iStandard = (int)basicParams.QualityStandard;
            int qualityGrade = GetQualityGrade();
            // The face width selector handed to GearQual is fixed at 2.
            int iFaceWidth = 2;

            bool evalCrown = helixData.EvaParams.EvalCrown;
            double maxCrown = helixData.EvaParams.MaxCrown;
            double minCrown = helixData.EvaParams.MinCrown;
            double meanCrown = 0.5 * (maxCrown + minCrown);
            double magnificationDeviation = helixData.EvaParams.MagnDev;
            // A magnification of 0.1 or less counts as unset and becomes 100.
            if (magnificationDeviation <= 0.1) magnificationDeviation = 100;
            double magnificationRange = helixData.EvaParams.MagnRange;
            double t1 = unifyYScale * helixData.EvaParams.TolTotalDev;
            double t2 = unifyYScale * helixData.EvaParams.TolFormDev;
            double t3 = unifyYScale * helixData.EvaParams.TolAngleDev;

            // Min and Max accept the range limits in either order. If both limits are equal the
            // range is empty and is replaced per flank further down.
            double evalStart = xScale * Math.Min(helixData.EvaParams.StartEvalRange, helixData.EvaParams.EndEvalRange);
            double evalEnd = xScale * Math.Max(helixData.EvaParams.StartEvalRange, helixData.EvaParams.EndEvalRange);

            string teethList = helixData.TeethList;
            int iDataNumber = GetToothNumberFromList(teethList);
            // The array is at least TeethNumber long, so it can be indexed like MeasuredData.
            // Entries beyond the parsed list stay 0.
            int[] toothNo = new int[Math.Max(iDataNumber, helixData.TeethNumber)];
            for (int n = 0; n < iDataNumber; n++)
            {
                toothNo[n] = GetToothNoFromString(teethList, n);
            }

            double[] t1L = new double[8];   // total deviation per flank
            double[] t2L = new double[8];   // form deviation per flank
            double[] t3L = new double[8];   // slope deviation per flank
            double[] crownL = new double[8];
            double t1sumL = 0, t2sumL = 0, t3sumL = 0, t1sumR = 0, t2sumR = 0, t3sumR = 0;
            // processed points of each flank slot: axial position, deviation
            List<double[]>[] flankPoints = new List<double[]>[8];
            double[][] fits = new double[8][];
            double rangeStart = evalStart, rangeEnd = evalEnd;

            // slot is advanced before the measured check, so it always equals 2 * iFid for the
            // left flank and 2 * iFid + 1 for the right, and the later loops rely on that.
            int slot = -1;
            for (int iFid = 0; iFid < maxLeadsOnePage; iFid++)
            {
                // Each page holds four teeth, so page 1 starts at tooth index 4.
                ToothPoints tooth = (ToothPoints)helixData.MeasuredData[iFid + PageNo * 4];
                for (int iSide = -1; iSide <= 1; iSide += 2)
                {
                    slot++;
                    if (!IsFlankMeasured(helixData.MeasFlank, iSide))
                    {
                        continue;
                    }
                    double flankSign = iSide;
                    ArrayList flank = (iSide == 1) ? tooth.RightPoints : tooth.LeftPoints;

                    // axial position and involute start angle of each point outside the base circle
                    List<double[]> pts = new List<double[]>();
                    // For each point: offset is its polar angle in degrees (0..360). Adding
                    // acos(sR / height) and subtracting the roll length deltaD / sR gives the
                    // angle where the involute through the point leaves the base circle. dDa, half
                    // of the point's TipDiam, shortens the roll length by dDa * cos(inclineAngle)
                    // and moves z by dDa * nk. The z * tan(inclineAngle) / sR term then removes
                    // the base helix twist. With helix angle 0 both nk and that term are 0, so da
                    // equals ha.
                    foreach (DrarenoBevelPoint p in flank)
                    {
                        double x = xScale * p.X, y = xScale * p.Y, z = xScale * p.Z;
                        double dDa = xScale * p.TipDiam / 2;
                        double height = Math.Sqrt(x * x + y * y);
                        // At or inside the base circle there is no involute, and the square root
                        // and acos would fail.
                        if (height <= sR)
                        {
                            continue;
                        }
                        double deltaD = Math.Sqrt(height * height - sR * sR);
                        double offset = Math.Acos(x / height) * RAD2DEG;
                        if (y < 0) offset = 360 - offset;
                        double helix = offset + flankSign * Math.Acos(sR / height) * RAD2DEG;
                        double ha = helix - flankSign * (deltaD - yScale * dDa * Math.Cos(inclineAngle)) / sR * RAD2DEG;
                        double nk = yScale * flankSign * revDirection * Math.Sin(inclineAngle);
                        z = z - dDa * nk;
                        double da = ha - revDirection * z * Math.Tan(inclineAngle) / sR * RAD2DEG;
                        pts.Add(new double[] { z, da });
                    }
                    // With fewer than two usable points the slot stays null and adds nothing to
                    // the sums.
                    if (pts.Count < 2)
                    {
                        continue;
                    }

                    // evaluation range; an unset or empty range takes the measured span
                    double zMin = double.MaxValue, zMax = double.MinValue;
                    foreach (double[] pt in pts)
                    {
                        zMin = Math.Min(zMin, pt[0]);
                        zMax = Math.Max(zMax, pt[0]);
                    }
                    double start = evalStart, end = evalEnd;
                    // An empty or unset evaluation range falls back to the measured z span of this
                    // flank.
                    if (end - start < 1e-9)
                    {
                        start = zMin;
                        end = zMax;
                    }
                    // These values are overwritten by every evaluated flank, so the drawing and
                    // scaling below use the range of the last one.
                    rangeStart = start;
                    rangeEnd = end;

                    // deviations along the line of action relative to the point nearest the middle
                    double mid = 0.5 * (start + end);
                    // Referencing the point nearest the middle keeps the angle differences small
                    // before they are wrapped.
                    double refAngle = pts[0][1], best = double.MaxValue;
                    foreach (double[] pt in pts)
                    {
                        if (Math.Abs(pt[0] - mid) < best)
                        {
                            best = Math.Abs(pt[0] - mid);
                            refAngle = pt[1];
                        }
                    }
                    double lineBase = -flankSign * yScale * sR;
                    foreach (double[] pt in pts)
                    {
                        // The difference is wrapped into [-180, 180). The double modulo is needed
                        // because C# % keeps the sign of the dividend. Example: point 359°,
                        // reference 1°: 358 + 180 = 538, mod 360 gives 178, and 178 - 180 = -2.
                        double wrapped = ((pt[1] - refAngle + 180.0) % 360.0 + 360.0) % 360.0 - 180.0;
                        // The angle becomes an arc length on the base circle in mm, signed by
                        // flank and orientation. For example, 0.001 rad at sR 18.79 gives 0.0188
                        // mm, which is 18.8 µm after unifyXScale.
                        pt[1] = wrapped * DEG2RAD * lineBase;
                    }

                    // fit holds the coefficients a, b and c of a*z^2 + b*z + c. Without crown
                    // evaluation a stays 0.
                    double[] fit = FitLeadCurve(pts, start, end, evalCrown);
                    // nominal crown: 0 at both window ends, meanCrown in the middle
                    double[] nominal = new double[3];
                    if (evalCrown && end - start > 1e-9)
                    {
                        double half = 0.5 * (end - start);
                        nominal[0] = -meanCrown / (half * half);
                        nominal[1] = -2 * nominal[0] * mid;
                        nominal[2] = nominal[0] * mid * mid + meanCrown;
                    }

                    double maxNom = double.MinValue, minNom = double.MaxValue, maxFit = double.MinValue, minFit = double.MaxValue;
                    foreach (double[] pt in pts)
                    {
                        // Only points inside the evaluation range count toward the deviations.
                        if (pt[0] < start || pt[0] > end) continue;
                        double devNom = pt[1] - Poly(nominal, pt[0]);
                        double devFit = pt[1] - Poly(fit, pt[0]);
                        maxNom = Math.Max(maxNom, devNom);
                        minNom = Math.Min(minNom, devNom);
                        maxFit = Math.Max(maxFit, devFit);
                        minFit = Math.Min(minFit, devFit);
                    }
                    // If no point lies in the range, max stays below min and the value is 0.
                    double totalDev = (maxNom >= minNom) ? (maxNom - minNom) * unifyXScale : 0;
                    double formDev = (maxFit >= minFit) ? (maxFit - minFit) * unifyXScale : 0;
                    // The slope deviation is signed; the grading and tolerance checks below
                    // compare it by its absolute value.
                    double angleDev = (Poly(fit, end) - Poly(fit, start)) * unifyXScale;
                    double crownValue = 0;
                    if (evalCrown)
                    {
                        // For a parabola this equals -a * half^2. With a = -0.0001 and half 10 it
                        // gives 0.01 mm, which is 10 µm. For a straight line it is 0.
                        crownValue = (Poly(fit, mid) - 0.5 * (Poly(fit, start) + Poly(fit, end))) * unifyXScale;
                    }

                    // the curves start from the zero line at the start of the range
                    double offsetStart = Poly(fit, start);
                    foreach (double[] pt in pts)
                    {
                        pt[1] -= offsetStart;
                    }
                    fit[2] -= offsetStart;

                    flankPoints[slot] = pts;
                    fits[slot] = fit;
                    t1L[slot] = totalDev;
                    t2L[slot] = formDev;
                    t3L[slot] = angleDev;
                    crownL[slot] = crownValue;
                    if (iSide == 1)
                    {
                        t1sumR += totalDev; t2sumR += formDev; t3sumR += angleDev;
                    }
                    else
                    {
                        t1sumL += totalDev; t2sumL += formDev; t3sumL += angleDev;
                    }
                }
            }
            // The sums are divided by the page's tooth count even when only one flank side was
            // measured or a slot was skipped.
            t1sumL /= maxLeadsOnePage; t2sumL /= maxLeadsOnePage; t3sumL /= maxLeadsOnePage;
            t1sumR /= maxLeadsOnePage; t2sumR /= maxLeadsOnePage; t3sumR /= maxLeadsOnePage;

            // Tolerances of the grade ("T") and the grades reached ("Q")
            int methodQ = qualityGrade;
            if (qualityGrade >= 0)
            {
                GearQual(iStandard, "T", "fHB", ref methodQ, ref t3, 0.0, normalModule, absHelixAngle, pitchD, faceWidth, teethNumber, iUnit, iFaceWidth);
                GearQual(iStandard, "T", "FB", ref methodQ, ref t1, 0.0, normalModule, absHelixAngle, pitchD, faceWidth, teethNumber, iUnit, iFaceWidth);
                GearQual(iStandard, "T", "ffB", ref methodQ, ref t2, 0.0, normalModule, absHelixAngle, pitchD, faceWidth, teethNumber, iUnit, iFaceWidth);
            }
            // Even slots are left flanks and odd slots right flanks. Slope is taken by absolute
            // value because it is signed.
            double maxAngleL = 0, maxAngleR = 0, maxTotalL = 0, maxTotalR = 0, maxFormL = 0, maxFormR = 0;
            for (int k = 0; k < maxLeadsOnePage; k++)
            {
                maxAngleL = Math.Max(maxAngleL, Math.Abs(t3L[2 * k]));
                maxAngleR = Math.Max(maxAngleR, Math.Abs(t3L[2 * k + 1]));
                maxTotalL = Math.Max(maxTotalL, t1L[2 * k]);
                maxTotalR = Math.Max(maxTotalR, t1L[2 * k + 1]);
                maxFormL = Math.Max(maxFormL, t2L[2 * k]);
                maxFormR = Math.Max(maxFormR, t2L[2 * k + 1]);
            }
            double qualTol = 0.0;
            // -2 means not graded. Below, -1 is printed as XX, grades from 0 up are printed as
            // numbers, and any other negative value prints nothing.
            int[] grades = { -2, -2, -2, -2, -2, -2 };
            GearQual(iStandard, "Q", "fHB", ref grades[0], ref qualTol, maxAngleL, normalModule, absHelixAngle, pitchD, faceWidth, teethNumber, iUnit, iFaceWidth);
            GearQual(iStandard, "Q", "FB", ref grades[1], ref qualTol, maxTotalL, normalModule, absHelixAngle, pitchD, faceWidth, teethNumber, iUnit, iFaceWidth);
            GearQual(iStandard, "Q", "ffB", ref grades[2], ref qualTol, maxFormL, normalModule, absHelixAngle, pitchD, faceWidth, teethNumber, iUnit, iFaceWidth);
            GearQual(iStandard, "Q", "fHB", ref grades[3], ref qualTol, maxAngleR, normalModule, absHelixAngle, pitchD, faceWidth, teethNumber, iUnit, iFaceWidth);
            GearQual(iStandard, "Q", "FB", ref grades[4], ref qualTol, maxTotalR, normalModule, absHelixAngle, pitchD, faceWidth, teethNumber, iUnit, iFaceWidth);
            GearQual(iStandard, "Q", "ffB", ref grades[5], ref qualTol, maxFormR, normalModule, absHelixAngle, pitchD, faceWidth, teethNumber, iUnit, iFaceWidth);

            // Drawing: grid, K chart or nominal curve, measured curve for each flank
            if (helixData.ReportSetting.IsGridLineDrawn)
            {
                // The grid sits in the plot field's own units: horizontal lines every 5 units from
                // 0 to 65, and vertical lines at 97 ± 5n.
                for (int n = 0; n < 14; n++)
                    plotterServer.DrawLine("PLOFLD2", "GridPen", 14.5f, (float)(n * 5), 180f, (float)(n * 5));
                for (int n = 1; n < 17; n++)
                {
                    plotterServer.DrawLine("PLOFLD2", "GridPen", (float)(97 - n * 5), 0f, (float)(97 - n * 5), 65f);
                    plotterServer.DrawLine("PLOFLD2", "GridPen", (float)(97 + n * 5), 0f, (float)(97 + n * 5), 65f);
                }
            }

            // Each slot has a horizontal offset in TT_x and a vertical position in TT_y. The ninth
            // entry is used only by the scale loop, which runs one slot further.
            double[] TT_x = { 18.4, 101.48, 17.4, 102.48, 16.4, 103.48, 15.4, 104.48, 88.92 };
            double[] TT_y = { 87.5, 12.5, 62.5, 37.5, 37.5, 62.5, 12.5, 87.5, 50 };
            for (slot = 0; slot < 2 * maxLeadsOnePage; slot++)
            {
                List<double[]> pts = flankPoints[slot];
                if (pts == null)
                {
                    continue;
                }
                // Left-flank curves are mirrored by the negative iSide, so they open to the other
                // side of their axis.
                int iSide = (slot % 2 == 0) ? -1 : 1;
                float xPos = (float)TT_x[slot];
                ArrayList listP = new ArrayList();
                if (helixData.ReportSetting.IsKChartDrawn)
                {
                    // the K chart hangs from the highest deviation inside the evaluation range
                    double anchor = 0.000001;
                    foreach (double[] pt in pts)
                    {
                        if (pt[0] > rangeStart && pt[0] < rangeEnd && pt[1] > anchor) anchor = pt[1];
                    }
                    foreach (double[] corner in LeadKChartPolygon(helixData.KChartSetting, anchor, xScale, scaleFactor))
                    {
                        // Corners come back as (deviation, z) and are mirrored for the left flank
                        // like the measured curve.
                        listP.Add(CreatePlotPoint(iSide * corner[0], corner[1]));
                    }
                }
                else
                {
                    // Twenty samples with a step of range / 19 put the last sample exactly at
                    // rangeEnd.
                    double step = (rangeEnd - rangeStart) / 19;
                    for (int n = 0; n < 20; n++)
                    {
                        double z = rangeStart + n * step;
                        listP.Add(CreatePlotPoint(iSide * Poly(fits[slot], z), z));
                    }
                }
                // The pink reference curve and the green measured curve share the slot's x offset,
                // so they overlay.
                plotterServer.DrawCurve(CurveStyle.DrawCurve, "PLOFLD2", xPos, 0, "Name2", CurveColors.Pink, listP);

                listP = new ArrayList();
                foreach (double[] pt in pts)
                {
                    listP.Add(CreatePlotPoint(iSide * pt[1], pt[0]));
                }
                plotterServer.DrawCurve(CurveStyle.DrawCurve, "PLOFLD2", xPos, 0, "Name1", CurveColors.Green, listP);
            }
            WriteToPlotterServer("SetUnifyScale  \"PLOFLD2\", 1, 1, 0");

            // An unset range magnification is chosen so the range spans 45 plot units; a 30 mm
            // range gives 1.5. If it is still unusable it becomes 1.
            if (magnificationRange <= 0.1 && Math.Abs(rangeEnd - rangeStart) > 1e-9) magnificationRange = 45 / Math.Abs(rangeEnd - rangeStart);
            if (magnificationRange <= 0.1) magnificationRange = 1;
            // XZ1 and XZ2 are the data spans per 10 plot units. A deviation magnification of 100
            // gives XZ1 = 0.1, and a range magnification of 1.5 gives XZ2 ≈ 6.67.
            double XZ1 = 10 / magnificationDeviation;
            double XZ2 = 10 / magnificationRange;
            // One pass more than there are slots, so the ninth TT position gets scales too.
            for (slot = 0; slot < 2 * maxLeadsOnePage + 1; slot++)
            {
                WriteToPlotterServer(string.Format("SetPScale \"PLOFLD2\",{0:F2}, 0, 0,{1:F2},{2:F2}, 0", TT_x[slot], XZ1, TT_y[slot]));
                WriteToPlotterServer(string.Format("SetPScale \"PLOFLD2\",{0:F2}, 0, 1,{1:F2}, -1, 0", TT_x[slot], XZ2));
            }

            // Tooth numbers, each printed in the rows mirrored about the middle
            for (int k = 0; k < maxLeadsOnePage; k++)
            {
                // toothNo is indexed like MeasuredData, so the printed number belongs to the drawn
                // tooth.
                string text = string.Format("{0}", toothNo[k + PageNo * 4]);
                // The rows are mirrored about row 6: tooth k = 0 goes to rows 5 and 7, and k = 3
                // to rows 2 and 10.
                WriteToPlotterServer("AddString \"T3\",\"" + text + "\", 6, " + (5 - k));
                WriteToPlotterServer("AddString \"T3\",\"" + text + "\", 6, " + (7 + k));
            }

            // Measuring settings and magnifications
            WriteToPlotterServer("DrawString \"T3\\Point_Density\", \"" + string.Format("[ {0:F3} ]", helixData.ScanDensity) + "\", 2, 1, 0, 0, 0, \"AR\", 1.6, \"Black\", 131074, 0");
            WriteToPlotterServer("DrawString \"T3\\Scan_Speed\", \"" + string.Format("[ {0:F1}% ]", helixData.ScanSpeed) + "\", 2, 1, 0, 0, 0, \"AR\", 1.6, \"Black\", 131074, 0");
            WriteToPlotterServer("DrawString \"T3\\DIAM\", \"" + string.Format("[ {0:F3} ]", helixData.MeasDiameter) + "\", 2, 1, 0, 0, 0, \"AR\", 1.6, \"Black\", 131074, 0");
            // The range limits are printed as stored, without the mm conversion applied to them
            // above.
            WriteToPlotterServer("DrawString \"T3\\TD\", \"" + string.Format("[ {0:F3} ]", helixData.EvaParams.EndEvalRange) + "\", 5, 4, 0, 0, 0, \"AR\", 2.0, \"Black\", 131074, 0");
            WriteToPlotterServer("DrawString \"T3\\RD\", \"" + string.Format("[ {0:F3} ]", helixData.EvaParams.StartEvalRange) + "\", 5, 2, 0, 0, 0, \"AR\", 2.0, \"Black\", 131074, 0");
            string devText, rangeText;
            if (!inch)
            {
                // With XZ1 = 0.1 in mm mode the text is (int)(100) / 2 = 50.0. In inch mode 0.1 *
                // 1000 / 2.54 + 0.5 = 39.87 truncates to 39, giving 19.5. The +0.5 rounds in inch
                // mode only.
                devText = string.Format("{0:F1}", (int)(XZ1 * 1000) / 2.0);
                rangeText = string.Format("{0:F2}", XZ2 / 2.0);
            }
            else
            {
                devText = string.Format("{0:F1}", (int)(XZ1 * 1000 / 2.54 + 0.5) / 2.0);
                rangeText = string.Format("{0:F2}", XZ2 / 25.4 / 2.0);
            }
            WriteToPlotterServer("DrawString \"T3\\HA\", \"" + devText + "\", 5, 3.5, 0, 0, 0, \"AR\", 1.8, \"Black\", 131074, 0");
            WriteToPlotterServer("DrawString \"T3\\VA\", \"" + rangeText + "\", 5, 1, 0, 0, 0, \"AR\", 1.8, \"Black\", 131074, 0");
            WriteToPlotterServer("DrawString \"T3\\HA\", \"" + (int)magnificationDeviation + ":1\", 5, 12, 0, 0, 0, \"AR\", 1.8, \"Black\", 131074, 0");
            WriteToPlotterServer("DrawString \"T3\\VA\", \"" + string.Format("{0:F1}", magnificationRange) + ":1\", 5, -5, 0, 0, 0, \"AR\", 1.8, \"Black\", 131074, 0");
            WriteToPlotterServer("DrawString \"T3\\HA\", \"" + (inch ? "10-4 in" : "@@00B5m") + "\", 3, 6.5, 0, 0, 0, \"AR\", 1.8, \"Black\", 130");
            WriteToPlotterServer("DrawString \"T3\\VA\", \"" + (inch ? "in" : "mm") + "\", 5, 4, 0, 0, 0, \"AR\", 1.8, \"Black\", 131074, 0");

            // Values per flank (slope, total, form, crown) with out-of-tolerance marks
            int[] _RL = { 8, 14, 6, 16, 4, 18, 2, 20 };
            // The crown limits are scaled to the same output units as the other values, µm or
            // ten-thousandths of an inch.
            double crownScale = inch ? 10000 : 1000;
            for (slot = 0; slot < 2 * maxLeadsOnePage; slot++)
            {
                if (flankPoints[slot] == null)
                {
                    continue;
                }
                int row = _RL[slot];
                // A mark is set only when a tolerance above 0.01 exists. The signed slope is
                // checked by absolute value.
                WriteLeadValue(1, row, t3L[slot], t3 > 0.01 && Math.Abs(t3L[slot]) > t3);
                WriteLeadValue(2, row, t1L[slot], t1 > 0.01 && t1L[slot] > t1);
                WriteLeadValue(3, row, t2L[slot], t2 > 0.01 && t2L[slot] > t2);
                if (evalCrown)
                {
                    // The crown is checked against both limits, so it can be too small as well as
                    // too large.
                    WriteLeadValue(4, row, crownL[slot], crownL[slot] > maxCrown * crownScale || crownL[slot] < minCrown * crownScale);
                }
            }
            // Table T9 rows: left averages at 3, 6 and 9 and right averages at 15, 18 and 21, in
            // the order total, slope, form.
            WriteToPlotterServer(string.Format("AddString  \"T9\", \"{0:F1}\", 1, 3", t1sumL));
            WriteToPlotterServer(string.Format("AddString  \"T9\", \"{0:F1}\", 1, 6", t3sumL));
            WriteToPlotterServer(string.Format("AddString  \"T9\", \"{0:F1}\", 1, 9", t2sumL));
            WriteToPlotterServer(string.Format("AddString  \"T9\", \"{0:F1}\", 1, 15", t1sumR));
            WriteToPlotterServer(string.Format("AddString  \"T9\", \"{0:F1}\", 1, 18", t3sumR));
            WriteToPlotterServer(string.Format("AddString  \"T9\", \"{0:F1}\", 1, 21", t2sumR));

            // Tolerances (column 11) and grades reached, left (column 10) and right (column 22)
            if (t3 > 0.01) WriteToPlotterServer(string.Format("AddString  \"T5\", \"@@00B1{0:F1}\", 1, 11", t3));
            if (t1 > 0.01) WriteToPlotterServer(string.Format("AddString  \"T5\", \"{0:F1}\", 2, 11", t1));
            if (t2 > 0.01) WriteToPlotterServer(string.Format("AddString  \"T5\", \"{0:F1}\", 3, 11", t2));
            // The crown tolerance is shown as maximum/minimum only when the maximum is above 0.01.
            if (evalCrown && maxCrown * crownScale > 0.01)
            {
                WriteToPlotterServer(string.Format("AddString  \"T5\", \"{0:F1}/{1:F1}\", 4, 11", maxCrown * crownScale, minCrown * crownScale));
            }
            // g % 3 + 1 maps each grade to rows 1 to 3, in the same fHB, FB, ffB order as the
            // GearQual calls above.
            for (int g = 0; g < 6; g++)
            {
                int column = (g < 3) ? 10 : 22;
                if (grades[g] >= 0)
                    WriteToPlotterServer(string.Format("AddString  \"T5\", \"{0}\", {1}, {2}", grades[g], g % 3 + 1, column));
                else if (grades[g] == -1)
                    WriteToPlotterServer(string.Format("AddString  \"T5\", \"XX\", {0}, {1}", g % 3 + 1, column));
            }
        }

        /// <summary>
        /// iSide 1 means the right flank and -1 the left; Both accepts either.
        /// </summary>
        private static bool IsFlankMeasured(GearFlanks measFlank, int iSide)
        {
            if (measFlank == GearFlanks.Both) return true;
            return (iSide == 1) ? measFlank == GearFlanks.Right : measFlank == GearFlanks.Left;
        }

        /// <summary>
        /// c holds {a, b, c} evaluated in Horner form. For example, {0, 2, 1} at 3 gives 7.
        /// </summary>
        private static double Poly(double[] c, double x)
        {
            return (c[0] * x + c[1]) * x + c[2];
        }

        /// <summary>
        /// Least squares line (or parabola with crown evaluation) through the points inside
        /// [start, end], as a*x^2 + b*x + c; with fewer points than unknowns the mean is kept.
        /// </summary>
        private static double[] FitLeadCurve(List<double[]> pts, double start, double end, bool parabola)
        {
            // These are the sums of the normal equations: s0 is the number of points in range,
            // s1..s4 are the power sums of z, and y0..y2 are the z-weighted sums of the deviation.
            double s0 = 0, s1 = 0, s2 = 0, s3 = 0, s4 = 0, y0 = 0, y1 = 0, y2 = 0;
            foreach (double[] pt in pts)
            {
                if (pt[0] < start || pt[0] > end) continue;
                double x = pt[0], y = pt[1];
                s0 += 1; s1 += x; s2 += x * x; s3 += x * x * x; s4 += x * x * x * x;
                y0 += y; y1 += x * y; y2 += x * x * y;
            }
            double[] result = new double[3];
            // With no point in range the fit is all zero.
            if (s0 < 1) return result;
            if (parabola && s0 >= 3)
            {
                // det is the determinant of the matrix [[s4, s3, s2], [s3, s2, s1], [s2, s1, s0]].
                // The three results follow from Cramer's rule. A singular case falls through to
                // the line fit.
                double det = s4 * (s2 * s0 - s1 * s1) - s3 * (s3 * s0 - s1 * s2) + s2 * (s3 * s1 - s2 * s2);
                if (Math.Abs(det) > 1e-12)
                {
                    result[0] = (y2 * (s2 * s0 - s1 * s1) - s3 * (y1 * s0 - s1 * y0) + s2 * (y1 * s1 - s2 * y0)) / det;
                    result[1] = (s4 * (y1 * s0 - s1 * y0) - y2 * (s3 * s0 - s1 * s2) + s2 * (s3 * y0 - y1 * s2)) / det;
                    result[2] = (s4 * (s2 * y0 - y1 * s1) - s3 * (s3 * y0 - y1 * s2) + y2 * (s3 * s1 - s2 * s2)) / det;
                    return result;
                }
            }
            // Line by Cramer's rule. Example with points (0, 1) and (1, 3): s0 = 2, s1 = 1, s2 =
            // 1, y0 = 4 and y1 = 3, so lineDet = 1, b = 2 and c = 1. lineDet is 0 when all points
            // share one z, and then only the mean is kept.
            double lineDet = s0 * s2 - s1 * s1;
            if (s0 >= 2 && Math.Abs(lineDet) > 1e-12)
            {
                result[1] = (s0 * y1 - s1 * y0) / lineDet;
                result[2] = (y0 - result[1] * s1) / s0;
            }
            else
            {
                result[2] = y0 / s0;
            }
            return result;
        }

        /// <summary>
        /// Corners (deviation, axial position) of the lead K chart of FormKChartLead: the axial
        /// breakpoints start at SAW and follow the widths W1.. of the chart type; the band at
        /// each breakpoint reaches from the anchor towards the material by T1.. and the missing
        /// values repeat mirrored (standard: W1, W2 with T1 T2 T1; custom 1: W1..W4 with
        /// T1 T2 T3 T2 T1; custom 2: W1..W4 with T1..T4 T1; custom 3: W1..W3 with T1..T4;
        /// custom 4: W1, W2 with T1..T3). The polygon is closed.
        /// </summary>
        private static List<double[]> LeadKChartPolygon(CYGKChartLead kChart, double anchor, double xScale, double scaleFactor)
        {
            double[] w, t;
            if (kChart.Type == LeadKChartType.StandardKChart)
            {
                w = new double[] { kChart.W1, kChart.W2 };
                t = new double[] { kChart.T1, kChart.T2 };
            }
            else
            {
                switch (kChart.CustomKChartType)
                {
                    case 1:
                        w = new double[] { kChart.W1, kChart.W2, kChart.W3, kChart.W4 };
                        t = new double[] { kChart.T1, kChart.T2, kChart.T3 };
                        break;
                    case 2:
                        w = new double[] { kChart.W1, kChart.W2, kChart.W3, kChart.W4 };
                        t = new double[] { kChart.T1, kChart.T2, kChart.T3, kChart.T4 };
                        break;
                    case 3:
                        w = new double[] { kChart.W1, kChart.W2, kChart.W3 };
                        t = new double[] { kChart.T1, kChart.T2, kChart.T3, kChart.T4 };
                        break;
                    default:
                        w = new double[] { kChart.W1, kChart.W2 };
                        t = new double[] { kChart.T1, kChart.T2, kChart.T3 };
                        break;
                }
            }
            // With SAW 2, W1 5 and W2 10 the breakpoints are z = 2, 7 and 17.
            int count = w.Length + 1;
            double[] z = new double[count];
            z[0] = xScale * kChart.SAW;
            for (int i = 1; i < count; i++)
            {
                z[i] = z[i - 1] + xScale * w[i - 1];
            }
            List<double[]> corners = new List<double[]>();
            // The polygon runs along the anchor line from the first to the last breakpoint, then
            // back along the tolerance side, then closes at the first corner. That makes 2 * count
            // + 1 corners.
            for (int i = 0; i < count; i++)
            {
                corners.Add(new double[] { anchor, z[i] });
            }
            for (int i = count - 1; i >= 0; i--)
            {
                // Indices past the T values are mirrored. In the standard chart (count 3, two T
                // values) i = 2, 1, 0 take T1, T2, T1.
                double tol = (i < t.Length) ? t[i] : t[count - 1 - i];
                // Tolerances are multiplied by scaleFactor, 25.4 in inch mode and 1 otherwise, to
                // match the deviation axis.
                corners.Add(new double[] { anchor - tol * scaleFactor, z[i] });
            }
            corners.Add(new double[] { anchor, z[0] });
            return corners;
        }

        /// <summary>One value of table T5 with the out-of-tolerance mark in the row below.</summary>
        private void WriteLeadValue(int column, int row, double value, bool outOfTolerance)
        {
            // The two numbers after the text are column, then row.
            WriteToPlotterServer(string.Format("AddString  \"T5\", \"{0:F1}\", {1},{2}", value, column, row));
            if (outOfTolerance)
            {
                WriteToPlotterServer(string.Format("AddString  \"T5\", \"@@25C4\", {0},{1}", column, row + 1));
            }
        }
    }
}
