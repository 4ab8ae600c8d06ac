/*
 * Evaluates the measured involute profile scans of a cylindrical gear for one report page and
 * writes that page to the plot server. Each measured flank's probe points are reduced to roll
 * length versus deviation on the base circle. The code then fits a line, or a parabola when
 * crowning is evaluated, twice, and derives total, form and slope deviation, crowning and profile
 * error per flank. Those values are graded against the selected quality standard. Curves, rulers,
 * scales and text are then emitted through DrawLine, DrawCurve and command strings passed to
 * WriteToPlotterServer. State comes from the static GearMainWindow members and the form's PageNo
 * and ProfilesNumberInOnePage. The scratch array xxx is copied into PR and PL between the
 * evaluation pass and the drawing pass.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Resources;


using RalraNor.Gear;
using RalraNor.Gear.CylinderGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Plot;
using DrarenoBevelPoint = RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint;

namespace RalraNor.Gear
{
    public partial class FormCYGEval : Form
    {
        /// <summary>
        /// Runs the whole evaluation for the current page in one pass. It returns early when no
        /// profile data is available, when no teeth were measured, when a flank has fewer than two
        /// usable points, or when a fit window holds too few points. An early return after the
        /// layout has been loaded leaves the page without curves or text.
        /// </summary>
        public void EvalProfile()
        {
            // This guard runs before any of the GearMainWindow globals below are read.
            if (IsProfileDataAvailable() == false)
            {
                return;
            }

            // Gear geometry, measurement settings and the plot server all come from static members
            // of GearMainWindow, so they must be populated before this method is called.
            CylGear cylGear = GearMainWindow.cylinderGear;
            CYGBasicParam basicParams = cylGear.BasicParams;
            CYGMeasure cylGearMeasure = GearMainWindow.mesCylGear;
            CYGMeasParams setting = cylGearMeasure.measParams;
            BevelPlotServer plotterServer = GearMainWindow.svrBevelReport.PlotServer;
            ASCIIEncoding asciiEncoding = new ASCIIEncoding();
            // The resource set supplies only the localized warning text shown when a flank has too
            // few points.
            ResourceManager rs = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());

            // The page layout is loaded and set up before any drawing command is sent, because
            // later commands address its fields by name (PLOFLD1, T1, T2, T4, T8).
            LoadProfileLeadPage(GearMainWindow.pathPlotSrvXmlFile);
            SetupReportPage();

            CYGProfile profileData = cylGearMeasure.measFeatures.featProfile;
            CYGTipRoot tipRootData = cylGearMeasure.measFeatures.featTipRoot;

            // The fixed-size arrays below (t1L to t4L, crownL and _RL with 8 entries, TT_x and
            // TT_y with 9) hold two flanks per profile, so this count can be at most four.
            int maxProfilesOnePage = ProfilesNumberInOnePage;

            // culturenum is 0 only for the "zh-CHS" culture. It is used further down to decide
            // whether the module or diametral pitch caption is written.
            int culturenum = 1;
            if (GearMainWindow.culture == "zh-CHS") culturenum = 0;
            else culturenum = 1;

            double revDirection, yScale, xScale, unifyXScale, scaleFactor, pitchD;
            double eps = 1e-12;
            double unifyYScale;
            int n, jl, k, iFid, iSide, _NLTH, pointCount;
            int[] validRightPoints = new int[maxProfilesOnePage];
            int[] validLeftPoints = new int[maxProfilesOnePage];
            string cmd, text, text2, posText, markPosText, yPosText;
            double faceWidthInput = basicParams.FaceWidth;
            double normalModule = basicParams.NormModule;
            // iUnit is 1 for millimetres and 0 for inches. It is passed unchanged to every
            // GearQual call.
            int iUnit = (basicParams.Unit == CYGearUnit.mm) ? 1 : 0;
            bool inch = (iUnit == 0);
            // In inch mode NormModule holds a diametral pitch, so 25.4 divided by it gives the
            // normal module in millimetres. For example, a pitch of 10 gives 2.54 mm.
            if (inch == true) normalModule = 25.4 / normalModule;
            int teethNumber = basicParams.ToothNum;
            double pressureAngle = basicParams.PressAngle;
            double rollAngle;
            string stringQualityGrade;
            int qualityGrade = basicParams.QualityGrade;
            stringQualityGrade = qualityGrade.ToString();
            int iFaceWidth = 2;
            double faceWidth;

            int iStandard = (int)basicParams.QualityStandard;
            int orientaLabel = (basicParams.Orientation == CYGearOrientation.External) ? 0 : 1; //Interior
            double helixAngle = basicParams.HelixAngle;
            int helixdLabel = 0;
            CYGearHelixDirection helixdIndex = basicParams.HelixDirection;
            // Maps the helix direction to 0 (spur), 1 (left) or 2 (right). The spur case also
            // forces the helix angle to zero, so all helix terms below vanish.
            switch (helixdIndex)
            {
                case CYGearHelixDirection.None:
                    helixdLabel = 0;
                    helixAngle = 0;
                    break;
                case CYGearHelixDirection.Left:
                    helixdLabel = 1;
                    break;
                case CYGearHelixDirection.Right:
                    helixdLabel = 2;
                    break;
                default:
                    break;
            }

            int iUsethis = teethNumber;
            double iUsethisD = (double)teethNumber;

            rollAngle = pressureAngle;
            double rollAngleInRad = rollAngle * DEG2RAD;
            double absHelixAngle = Math.Abs(helixAngle);
            double absHelixAngleInRad = absHelixAngle * DEG2RAD;
            // revDirection flips the sign of the axial twist correction for left-hand gears.
            // yScale is -1 for internal gears, which mirrors roll lengths and the plotted vertical
            // axis.
            if (helixdLabel == 1) revDirection = -1; else revDirection = 1;
            if (orientaLabel == 0) yScale = 1; else yScale = -1;

            // In inch mode, coordinates are multiplied by 25.4 so that all geometry is worked in
            // millimetres. unifyXScale turns a millimetre deviation into the display unit: 1000 in
            // metric gives micrometres, and 1000/25.4 in inch mode undoes the 25.4 factor.
            // unifyYScale scales the user tolerances, and scaleFactor scales the K-chart widths.
            if (inch == true)
            {
                xScale = 25.4;
                unifyXScale = 393.7007874015748;//1000/25.4;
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
            // The face width is converted to millimetres for GearQual. The header later prints the
            // unconverted input value.
            faceWidth = xScale * faceWidthInput;

            // stringStandard is the standard name shown in the header. It falls back to "ISO" for
            // any index outside 0 to 3.
            string stringStandard = "ISO";
            if (iStandard == 0) stringStandard = "AGMA 2000-A88";
            else if (iStandard == 1) stringStandard = "DIN 3962";
            else if (iStandard == 2) stringStandard = "ISO";
            else if (iStandard == 3) stringStandard = "JIS";

            // An out-of-range grade becomes -2, which suppresses the tolerance lookup and the
            // grade printout later on. Accepted ranges are AGMA 3 to 15, DIN 1 to 12, and ISO or
            // JIS 0 to 12.
            if (stringQualityGrade == "") qualityGrade = -2;
            if (iStandard == 0)//AGMA 
            {
                if (qualityGrade < 3 || qualityGrade > 15) qualityGrade = -2;
            }
            if (iStandard == 1)//DIN
            {
                if (qualityGrade < 1 || qualityGrade > 12) qualityGrade = -2;
            }
            if (iStandard == 2)//ISO
            {
                if (qualityGrade < 0 || qualityGrade > 12) qualityGrade = -2;
            }
            if (iStandard == 3) //JIS
            {
                if (qualityGrade < 0 || qualityGrade > 12) qualityGrade = -2;
            }

            double dRoot_ISO = tipRootData.RootDiamCircle;
            double inputD_ISO = tipRootData.TipDiamCircle;

            // calcOption selects a parabolic fit with crowning evaluation (1) instead of a
            // straight-line fit (0). It is turned into optCrown below.
            int calcOption = (profileData.EvaParams.EvalCrown) ? 1 : 0;
            double magnificationDeviation = profileData.EvaParams.MagnDev;
            // A deviation magnification of zero is replaced by 100 so the ruler and scale
            // divisions below never divide by zero.
            if (magnificationDeviation == 0) magnificationDeviation = 100;
            double magnificationRange = profileData.EvaParams.MagnRange;
            double maxCrown = profileData.EvaParams.MaxCrown;
            double minCrown = profileData.EvaParams.MinCrown;
            // The nominal crown height is the midpoint of the crown tolerance band. For example,
            // max 0.012 and min 0.008 give 0.010. It sets the apex of the reference parabola used
            // for total deviation.
            double meanCrown = 0.5 * (maxCrown + minCrown);
            int iUsethisP = profileData.TeethNumber;
            double dScanDens = profileData.ScanDensity;
            double dScanSpeed = profileData.ScanSpeed;
            double startdiam = profileData.StartDiameter;
            double enddiam = profileData.EndDiameter;
            // These defaults treat the evaluation range as diameters. In the roll-length and
            // roll-angle branches below they are overwritten, so the rest of the method always
            // works with diameters in millimetres.
            double startEvalD = xScale * profileData.EvaParams.StartEvalRange;
            double endEvalD = xScale * profileData.EvaParams.EndEvalRange;

            // InvoluteDefineType decides how StartDiameter, EndDiameter and the evaluation range
            // are to be read: as diameters, as roll lengths, or as roll angles. The last two are
            // converted to diameters using the base circle diameter from the basic parameters.
            if (basicParams.InvoluteDefineType == InvoluteInputType.Diameter)
            {
                double startDiam = profileData.StartDiameter;
                double endDiam = profileData.EndDiameter;
                startEvalD = xScale * profileData.EvaParams.StartEvalRange;
                endEvalD = xScale * profileData.EvaParams.EndEvalRange;
            }
            else if (basicParams.InvoluteDefineType == InvoluteInputType.RollLength)
            {
                double startRollLength = profileData.StartDiameter;
                double endRollLenth = profileData.EndDiameter;
                double dBa = basicParams.BaseCircleDiam;
                double startDiam = GearMath.ConvertFromRollLengthToDiam(startRollLength, dBa);
                double endDiam = GearMath.ConvertFromRollLengthToDiam(endRollLenth, dBa);
                startEvalD = xScale * GearMath.ConvertFromRollLengthToDiam(profileData.EvaParams.StartEvalRange, dBa);
                endEvalD = xScale * GearMath.ConvertFromRollLengthToDiam(profileData.EvaParams.EndEvalRange, dBa);
            }
            else if (basicParams.InvoluteDefineType == InvoluteInputType.RollAngle)
            {
                double startAngle = profileData.StartDiameter;
                double endAngle = profileData.EndDiameter;
                double dBa = basicParams.BaseCircleDiam;

                double startDiam = GearMath.ConvertFromRollAngleToDiam(startAngle, dBa);
                double endDiam = GearMath.ConvertFromRollAngleToDiam(endAngle, dBa);
                startEvalD = xScale * GearMath.ConvertFromRollAngleToDiam(profileData.EvaParams.StartEvalRange, dBa);
                endEvalD = xScale * GearMath.ConvertFromRollAngleToDiam(profileData.EvaParams.EndEvalRange, dBa);
            }

            // The user tolerances are scaled into display units (1000 or 10000 times the input).
            // When a valid quality grade exists, t1 to t4 are passed by ref to GearQual and may be
            // replaced there.
            double t1 = unifyYScale * (profileData.EvaParams.TolTotalDev);
            double t2 = unifyYScale * (profileData.EvaParams.TolFormDev);
            double t3 = unifyYScale * (profileData.EvaParams.TolAngleDev);
            double t4 = unifyYScale * (profileData.EvaParams.TolProfError);
            double zcoormeas = xScale * profileData.ZCoordMeas;

            // These are the standard spur and helical gear relations. The transverse pressure
            // angle is atan(tan αn / cos β). The base diameter startD is z·mn·cos αt / cos β, and
            // inclineAngle is the base helix angle asin(sin β·cos αn). Example: z=20, mn=2,
            // αn=20°, β=0 gives αt=20°, pitchD=40, startD≈37.588 and sR≈18.794.
            double withPressureAngle = Math.Atan(Math.Tan(rollAngleInRad) / Math.Cos(absHelixAngleInRad));
            double startD = iUsethisD * normalModule * Math.Cos(withPressureAngle) / Math.Cos(absHelixAngleInRad);
            double sR = 0.5 * startD;
            double inclineAngle = Math.Asin(Math.Sin(absHelixAngleInRad) * Math.Cos(rollAngleInRad));
            pitchD = iUsethisD * normalModule / Math.Cos(absHelixAngleInRad);
            string optCrown;
            if (calcOption == 1) optCrown = "Y"; else optCrown = "N";
            // Nothing is evaluated when no teeth are measured. This check also keeps the _x
            // allocation below from getting a non-positive size.
            if (iUsethisP <= 0) return;

            //***************************
            // AUTO CALC OPTION
            //***************************
            int noprofmeas = 0;
            // nh0 and NH are the indices of the points nearest the start and end of the evaluation
            // range. ll and rr are the point counts outside those two indices.
            int nh0 = 0, NH = 0, ll, rr;
            int[] _x = new int[iUsethisP];
            int[] numberOfRightFlanks = new int[maxProfilesOnePage];
            int[] numberOfLeftFlanks = new int[maxProfilesOnePage];
            double _sr = 0.0, _ps = 0.0;
            // XY is a 7-slot working point: position, direction, and probe tip radius in slot 6.
            // _A holds the fitted polynomial a·x²+b·x+c as {a, b, c}; _AA is the nominal crown
            // parabola in the same form; _Q holds the Cramer numerators.
            double[] XY = new double[7];
            double[] _Q = new double[3];
            double[] _A = new double[3];
            double[] _AA = new double[3];
            double _start = 0.0, _end = 0.0;
            double[] _f = new double[6];
            double crownPos = 0.0, crownValue = 0.0;

            double[] t1L = new double[8];   // total deviation per flank
            double[] t2L = new double[8];   // form deviation per flank
            double[] t3L = new double[8];   // slope deviation per flank
            double[] t4L = new double[8];   // profile error per flank
            // crownL and crownPosL, like t1L to t4L, are indexed by _NLTH: even slots are left
            // flanks and odd slots are right flanks.
            double[] crownL = new double[8];
            double[] crownPosL = new double[8];
            double t1sumL = 0.0, t2sumL = 0.0, t3sumL = 0.0;
            double t1sumR = 0.0, t2sumR = 0.0, t3sumR = 0.0;
            // XYZ1 keeps each flank's final fit coefficients {a, b, c}, shifted to zero at the
            // root end, so the drawing pass can plot the fitted curve when no K-chart is drawn.
            double[,] XYZ1 = new double[8, 3];
            double[,] xxx = null;
            double[,,] PR = null;
            double[,,] PL = null;

            // lthr and lthl track the longest point list per flank and size the second dimension
            // of PR and PL. The minimum counters start very large, so an unmeasured flank never
            // wins the Math.Min below.
            int lthr = -1, lthl = -1;
            int minRightPoints = 1000000, minLeftPoints = 1000000;

            double _Height, offset, _Helix, _HA, _DA, _DELTAD, dDa, _check;
            double _DIFFMIN, _DIFFHalf, _dpE, _rp, _base;
            double _ordi, _absc, _y456, _rank, _zzz, _val, _calc;
            double _CALC_fflank, _ff2, _xl2, _xr2;
            double _maxCrownDev, _minCrownDev, _maxFitDev, _minFitDev, _dev;
            double totalDev, formDev, angleFactor, fitStart, fitEnd, angleDev, fitMean, midX, slopeStart, slopeEnd;
            double _offsetRoot, _Lpstart, _Rpstart, _midRange, _range, _topDev, _ratio, _maxRatio, profError;
            double flankSign;
            int yyy, validCount, iMid, iMaxIndex, iMinIndex;

            // Entries in MeasuredData for this page start at PageNo*4, so each page consumes four
            // consecutive teeth. A flank's counts are read only when that flank was measured.
            for (k = 0; k < maxProfilesOnePage; k++)
            {
                if ((profileData.MeasFlank == GearFlanks.Both)
                    || (profileData.MeasFlank == GearFlanks.Right))
                {
                    numberOfRightFlanks[k] = ((ToothPoints)profileData.MeasuredData[k + PageNo * 4]).RightPoints.Count;
                    if (numberOfRightFlanks[k] > lthr) lthr = numberOfRightFlanks[k];
                    if (numberOfRightFlanks[k] < minRightPoints) minRightPoints = numberOfRightFlanks[k];
                }
                if ((profileData.MeasFlank == GearFlanks.Both)
                    || (profileData.MeasFlank == GearFlanks.Left))
                {
                    numberOfLeftFlanks[k] = ((ToothPoints)profileData.MeasuredData[k + PageNo * 4]).LeftPoints.Count;
                    if (numberOfLeftFlanks[k] > lthl) lthl = numberOfLeftFlanks[k];
                    if (numberOfLeftFlanks[k] < minLeftPoints) minLeftPoints = numberOfLeftFlanks[k];
                }
            }

            int minP = Math.Min(minRightPoints, minLeftPoints);
            // Fewer than six points on any measured flank only produces a warning; the evaluation
            // continues with whatever points exist.
            if (minP < 6)
            {
                MessageBox.Show(rs.GetString("TooLessProfilePoints"), rs.GetString("Warning"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }

            if ((profileData.MeasFlank == GearFlanks.Both)
                || (profileData.MeasFlank == GearFlanks.Right))
            {
                // PR and PL store, for each profile, the compacted 9-column rows of xxx after
                // evaluation. Evaluation overwrites xxx for every flank, and the drawing pass
                // needs the rows again.
                PR = new double[maxProfilesOnePage, lthr, 9];
                for (n = 0; n < maxProfilesOnePage; n++)
                {
                    for (jl = 0; jl < lthr; jl++)
                    {
                        for (k = 0; k < 9; k = k + 1)
                        {
                            PR[n, jl, k] = 0.0;
                        }
                    }
                }
            }
            if ((profileData.MeasFlank == GearFlanks.Both)
                || (profileData.MeasFlank == GearFlanks.Left))
            {
                PL = new double[maxProfilesOnePage, lthl, 9];
                for (n = 0; n < maxProfilesOnePage; n++)
                {
                    for (jl = 0; jl < lthl; jl++)
                    {
                        for (k = 0; k < 9; k = k + 1)
                        {
                            PL[n, jl, k] = 0.0;
                        }
                    }
                }
            }

            //***********************
            // Find ordinal positions
            //***********************
            double _minRadius = 1E+10;
            // The radius extremes and the Z sum accumulate over every accepted point of every
            // flank on the page. They are not reset per flank.
            double _maxRadius = -1E+10;
            double _cord = 0.0;
            // _NLTH is incremented on every inner iteration, even for a skipped flank, so it
            // always equals 2*iFid for the left flank and 2*iFid+1 for the right one.
            _NLTH = -1;

            string teethList = profileData.TeethList;
            // _x receives the tooth numbers parsed from the teeth list. They are printed later as
            // the labels of the page's profiles.
            int iDataNumber = GetToothNumberFromList(teethList);
            for (n = 0; n < iDataNumber; n++)
            {
                _x[n] = GetToothNoFromString(teethList, n);
            }

            // iSide is -1 for the left flank and +1 for the right flank. The two nested conditions
            // let the left flank through only for Both or Left, and the right flank only for Both
            // or Right.
            for (iFid = 0; iFid < maxProfilesOnePage; iFid++)
            {
                for (iSide = -1; iSide <= 1; iSide += 2)
                {
                    _NLTH++;
                    if ((profileData.MeasFlank == GearFlanks.Both)
                        || (profileData.MeasFlank == GearFlanks.Left)
                        || (iSide == 1))
                    {
                        if ((profileData.MeasFlank == GearFlanks.Both)
                            || (profileData.MeasFlank == GearFlanks.Right)
                            || (iSide != 1))
                        {
                            if (iSide == 1)
                            {
                                flankSign = 1;
                                noprofmeas = numberOfRightFlanks[iFid];
                            }
                            else
                            {
                                flankSign = -1;
                                noprofmeas = numberOfLeftFlanks[iFid];
                            }
                            // Columns of xxx: 0–2 are the contact point after tip compensation,
                            // 3–5 the flank normal, 6 the base-circle start angle of the point's
                            // involute in degrees, 7 the roll length (abscissa) and 8 the
                            // deviation along the base tangent (ordinate).
                            xxx = new double[noprofmeas, 9];
                            for (n = 0; n < noprofmeas; n++)
                            {
                                for (jl = 0; jl < 9; jl++)
                                {
                                    xxx[n, jl] = 0.0;
                                }
                            }

                            // yyy counts accepted points starting from -1, so after the loop it is
                            // incremented once to become a count.
                            yyy = -1;
                            for (n = 0; n < noprofmeas; n++)
                            {
                                if (iSide == 1)
                                {
                                    // Coordinates and the tip radius (half of TipDiam) are scaled
                                    // to millimetres. The direction cosines are read as well, but
                                    // the normal used below is computed from the nominal involute
                                    // geometry.
                                    XY[0] = xScale * ((DrarenoBevelPoint)((ToothPoints)profileData.MeasuredData[iFid + PageNo * 4]).RightPoints[n]).X;//XCoord
                                    XY[1] = xScale * ((DrarenoBevelPoint)((ToothPoints)profileData.MeasuredData[iFid + PageNo * 4]).RightPoints[n]).Y;
                                    XY[2] = xScale * ((DrarenoBevelPoint)((ToothPoints)profileData.MeasuredData[iFid + PageNo * 4]).RightPoints[n]).Z;
                                    XY[3] = ((DrarenoBevelPoint)((ToothPoints)profileData.MeasuredData[iFid + PageNo * 4]).RightPoints[n]).I;//XDir
                                    XY[4] = ((DrarenoBevelPoint)((ToothPoints)profileData.MeasuredData[iFid + PageNo * 4]).RightPoints[n]).J;
                                    XY[5] = ((DrarenoBevelPoint)((ToothPoints)profileData.MeasuredData[iFid + PageNo * 4]).RightPoints[n]).K;
                                    XY[6] = xScale * ((DrarenoBevelPoint)((ToothPoints)profileData.MeasuredData[iFid + PageNo * 4]).RightPoints[n]).TipDiam / 2;
                                    dDa = XY[6];
                                }
                                else
                                {
                                    XY[0] = xScale * ((DrarenoBevelPoint)((ToothPoints)profileData.MeasuredData[iFid + PageNo * 4]).LeftPoints[n]).X;//XCoord
                                    XY[1] = xScale * ((DrarenoBevelPoint)((ToothPoints)profileData.MeasuredData[iFid + PageNo * 4]).LeftPoints[n]).Y;
                                    XY[2] = xScale * ((DrarenoBevelPoint)((ToothPoints)profileData.MeasuredData[iFid + PageNo * 4]).LeftPoints[n]).Z;
                                    XY[3] = ((DrarenoBevelPoint)((ToothPoints)profileData.MeasuredData[iFid + PageNo * 4]).LeftPoints[n]).I;//XDir
                                    XY[4] = ((DrarenoBevelPoint)((ToothPoints)profileData.MeasuredData[iFid + PageNo * 4]).LeftPoints[n]).J;
                                    XY[5] = ((DrarenoBevelPoint)((ToothPoints)profileData.MeasuredData[iFid + PageNo * 4]).LeftPoints[n]).K;
                                    XY[6] = xScale * ((DrarenoBevelPoint)((ToothPoints)profileData.MeasuredData[iFid + PageNo * 4]).LeftPoints[n]).TipDiam / 2;
                                    dDa = XY[6];
                                }
                                // Only points outside the base circle have a real roll length, so
                                // points at or inside radius sR are skipped entirely.
                                _Height = Math.Sqrt(Math.Pow(XY[0], 2) + Math.Pow(XY[1], 2));
                                if (_Height > sR)
                                {
                                    yyy++;
                                    // _DELTAD is the tangent length from the point to the base
                                    // circle, sqrt(r² − rb²), which is the involute roll length.
                                    // For example, r=20 and rb=18.794 give about 6.84.
                                    _DELTAD = Math.Sqrt(_Height * _Height - Math.Pow(sR, 2));
                                    // acos gives 0–180°, so the sign of Y is used to map the polar
                                    // angle into 0–360°.
                                    offset = Math.Acos(XY[0] / _Height) * RAD2DEG;
                                    if (XY[1] < 0) offset = 360 - offset;
                                    // Adding flankSign·acos(rb/r) to the polar angle gives the
                                    // angular position of the base-circle tangent point. The
                                    // mirrored side is reached through flankSign.
                                    _Helix = offset + flankSign * Math.Acos(sR / _Height) * RAD2DEG;
                                    // The roll length, corrected by the tip radius projected with
                                    // the base helix angle, is converted into an arc angle (length
                                    // / rb) and subtracted. This yields the base-circle angle
                                    // where this point's involute starts, which is identical for
                                    // every point on a perfect flank.
                                    _HA = _Helix - flankSign * (_DELTAD - yScale * dDa * Math.Cos(inclineAngle)) / sR * RAD2DEG;
                                    //Profile Angle part
                                    xxx[yyy, 3] = XY[3] = yScale * flankSign * Math.Sin(_Helix * DEG2RAD) * Math.Cos(inclineAngle);
                                    // The unit normal is rebuilt from the tangent angle and tilted
                                    // by the base helix angle. flankSign and yScale orient it per
                                    // flank and per internal or external gear, and revDirection
                                    // sets the axial sign.
                                    xxx[yyy, 4] = XY[4] = -yScale * flankSign * Math.Cos(_Helix * DEG2RAD) * Math.Cos(inclineAngle);
                                    xxx[yyy, 5] = XY[5] = yScale * flankSign * revDirection * Math.Sin(inclineAngle);
                                    //Profile Height part
                                    xxx[yyy, 0] = XY[0] = XY[0] - dDa * XY[3];
                                    // Each point is moved by the tip radius against the normal,
                                    // shifting it from the stylus centre to the contact point
                                    // before any radius is measured again.
                                    xxx[yyy, 1] = XY[1] = XY[1] - dDa * XY[4];
                                    xxx[yyy, 2] = XY[2] = XY[2] - dDa * XY[5];

                                    // The compensated radii feed the fallback evaluation range,
                                    // and the Z values feed the mean axial position _cord.
                                    _check = Math.Sqrt(XY[0] * XY[0] + XY[1] * XY[1]);
                                    _minRadius = Math.Min(_check, _minRadius);
                                    _maxRadius = Math.Max(_check, _maxRadius);
                                    _cord = _cord + XY[2];
                                    // The axial twist is removed: Z·tan(base helix)/rb radians is
                                    // subtracted so points taken at different heights compare on
                                    // one transverse section. For a spur gear inclineAngle is 0,
                                    // so _DA equals _HA.
                                    _DA = _HA - revDirection * XY[2] * Math.Tan(inclineAngle) / sR * RAD2DEG;
                                    xxx[yyy, 6] = _DA;
                                    // The roll length is recomputed from the compensated point and
                                    // stored as the abscissa in column 7.
                                    _Height = Math.Sqrt(Math.Pow(XY[0], 2) + Math.Pow(XY[1], 2));
                                    _DELTAD = Math.Sqrt(_Height * _Height - Math.Pow(sR, 2));
                                    xxx[yyy, 7] = _DELTAD;
                                }
                            }
                            // With fewer than two accepted points, the whole method returns, not
                            // just this flank.
                            yyy++;
                            if (yyy < 2) return;
                            _cord = _cord / yyy;

                            //***********************
                            // Finding evaluation range
                            //***********************
                            if (startEvalD < startD)
                            {
                                // An evaluation start below the base diameter, for example zero,
                                // falls back to the measured extent: the smallest compensated
                                // diameter for external gears, the largest for internal ones,
                                // never below the base diameter.
                                if (yScale > 0)
                                    startEvalD = Math.Max(2 * _minRadius, startD);
                                else
                                    startEvalD = Math.Max(2 * _maxRadius, startD);
                            }
                            // An unusable end falls back to the opposite extreme and is pulled
                            // inward by 8% of the span. For example, an end of 50 with a start of
                            // 40 becomes 50 − 0.08·10 = 49.2 on an external gear.
                            if (endEvalD < startD)
                            {
                                if (yScale > 0)
                                {
                                    endEvalD = Math.Max(2 * _maxRadius, startD);
                                    endEvalD = endEvalD - 0.08 * Math.Abs(endEvalD - startEvalD);
                                }
                                else
                                {
                                    endEvalD = Math.Max(2 * _minRadius, startD);
                                    endEvalD = endEvalD + 0.08 * Math.Abs(endEvalD - startEvalD);
                                }
                            }

                            // 3D -> 2D: Projection
                            _sr = Math.Sqrt(Math.Pow(startEvalD / 2, 2) - sR * sR);
                            // The start and end diameters are turned into roll lengths. For
                            // example, d=40 with rb=18.794 gives sqrt(400 − 353.21) ≈ 6.84. A
                            // diameter below the base diameter would give NaN here.
                            _ps = Math.Sqrt(Math.Pow(endEvalD / 2, 2) - sR * sR);

                            // Ordering the two roll lengths keeps the window test valid for
                            // internal gears, where the start diameter may give the larger roll
                            // length.
                            _start = Math.Min(_sr, _ps);
                            _end = Math.Max(_sr, _ps);

                            // This linear search finds the point whose roll length is closest to
                            // the start of the range; the next search does the same for the end.
                            // Points are not assumed to be sorted.
                            _DIFFMIN = 100000;
                            nh0 = 0;
                            for (n = 0; n < yyy; n++)
                            {
                                XY[0] = xxx[n, 0];
                                XY[1] = xxx[n, 1];
                                _Height = Math.Sqrt(Math.Pow(XY[0], 2) + Math.Pow(XY[1], 2));
                                _DELTAD = Math.Sqrt(_Height * _Height - Math.Pow(sR, 2));

                                _DIFFHalf = Math.Abs(_DELTAD - _sr);
                                if (_DIFFHalf < _DIFFMIN)
                                {
                                    _DIFFMIN = _DIFFHalf;
                                    nh0 = n;
                                }
                            }

                            _DIFFMIN = 100000;
                            NH = 0;
                            for (n = 0; n < yyy; n++)
                            {
                                XY[0] = xxx[n, 0];
                                XY[1] = xxx[n, 1];
                                _Height = Math.Sqrt(Math.Pow(XY[0], 2) + Math.Pow(XY[1], 2));
                                _DELTAD = Math.Sqrt(_Height * _Height - Math.Pow(sR, 2));

                                _DIFFHalf = Math.Abs(_DELTAD - _ps);
                                if (_DIFFHalf < _DIFFMIN)
                                {
                                    _DIFFMIN = _DIFFHalf;
                                    NH = n;
                                }
                            }

                            // The two indices are spread outward by half the smaller outside
                            // count. Example: nh0=10, NH=80, yyy=100 gives ll=10 and rr=20, so nh0
                            // becomes 5 and NH becomes 85.
                            ll = Math.Abs(nh0);
                            rr = Math.Abs(NH - yyy);
                            if (ll < rr)
                            {
                                nh0 = nh0 - ll / 2;
                                NH = NH + ll / 2;
                            }
                            else
                            {
                                nh0 = nh0 - rr / 2;
                                NH = NH + rr / 2;
                            }

                            // _dpE is the roll length at the middle of the evaluation range. The
                            // first fit is evaluated there to re-reference the flank.
                            _dpE = 0.5 * (_sr + _ps);

                            // Point nearest to the middle of the evaluation range
                            _DIFFMIN = 100000;
                            // The point nearest the middle roll length supplies the reference
                            // angle _rp. All deviations are measured relative to this point.
                            iMid = 0;
                            for (n = 0; n < yyy; n++)
                            {
                                XY[0] = xxx[n, 0];
                                XY[1] = xxx[n, 1];
                                _Height = Math.Sqrt(Math.Pow(XY[0], 2) + Math.Pow(XY[1], 2));
                                _DELTAD = Math.Sqrt(_Height * _Height - Math.Pow(sR, 2));
                                _DIFFHalf = Math.Abs(_DELTAD - _dpE);
                                if (_DIFFHalf < _DIFFMIN)
                                {
                                    _DIFFMIN = _DIFFHalf;
                                    iMid = n;
                                }
                            }

                            n = iMid;
                            _f[0] = xxx[n, 0];//XCoord
                            _f[1] = xxx[n, 1];
                            _f[2] = xxx[n, 2];
                            _f[3] = xxx[n, 3];//XDir
                            _f[4] = xxx[n, 4];
                            _f[5] = xxx[n, 5];
                            _rp = xxx[n, 6];

                            //***********************
                            // Deviations relative to the middle point
                            //***********************
                            _base = -flankSign * yScale * sR;
                            // Each point's deviation is its start-angle difference from the
                            // reference, turned into an arc length on the base circle. _base
                            // carries rb with the sign for flank and orientation.
                            for (n = 0; n < yyy; n++)
                            {
                                _ordi = xxx[n, 6];
                                _absc = xxx[n, 7];

                                // The angle difference is wrapped into [-180, 180). For example,
                                // 350° gives (530 % 360 + 360) % 360 − 180 = −10°, so points near
                                // the 0/360 seam do not jump by a full turn.
                                _y456 = ((_ordi - _rp + 180.0) % 360.0 + 360.0) % 360.0 - 180.0;
                                _rank = _y456 * DEG2RAD * _base;
                                // The abscissa is shifted by the deviation, because a deviation
                                // along the base tangent also moves the point along the roll
                                // direction.
                                _absc = _absc - _rank * yScale;
                                xxx[n, 7] = _absc;
                                xxx[n, 8] = _rank;
                            }

                            //***********************
                            // First fit
                            //***********************
                            if (optCrown == "N")
                            { // Linear shaped
                                // These are the least-squares sums for y = b·x + c, taken only
                                // over points whose roll length lies inside [_start, _end].
                                double sN = 0;
                                double sX = 0;
                                double sY = 0;
                                double sX2 = 0;
                                double sXY = 0;
                                int _confirm1 = 0;
                                for (n = 0; n < yyy; n++)
                                {
                                    _zzz = xxx[n, 7];
                                    _val = xxx[n, 8];
                                    if ((_zzz >= _start) && (_zzz <= _end))
                                    {
                                        _confirm1++;
                                        sN += 1;
                                        sX += _zzz;
                                        sY += _val;
                                        sX2 += _zzz * _zzz;
                                        sXY += _zzz * _val;
                                    }
                                }
                                // The slope is (NΣxy − ΣxΣy)/(NΣx² − (Σx)²) and the intercept is
                                // (Σy − slope·Σx)/N. A near-zero denominator falls back to a flat
                                // line. One point gives a constant at its value, and no point
                                // returns from the method.
                                if (_confirm1 >= 2)
                                {
                                    double slope;
                                    _calc = sN * sX2 - sX * sX;
                                    if (Math.Abs(_calc) > eps)
                                        slope = (sN * sXY - sX * sY) / _calc;
                                    else
                                        slope = 0;
                                    _A[0] = 0;
                                    _A[1] = slope;
                                    _A[2] = (sY - slope * sX) / sN;
                                }
                                else if (_confirm1 == 1)
                                {
                                    _A[0] = 0;
                                    _A[1] = 0;
                                    _A[2] = sY;
                                }
                                else
                                    return;
                            }
                            else
                            { // Parabola
                                // These are the least-squares sums for the parabola a·x² + b·x + c
                                // over the same window, up to Σx⁴ and Σx²y for the 3×3 normal
                                // equations.
                                double sN = 0;
                                double sX = 0;
                                double sX2 = 0;
                                double sX3 = 0;
                                double sX4 = 0;
                                double sY = 0;
                                double sXY = 0;
                                double sX2Y = 0;
                                int _confirm1 = 0;
                                for (n = 0; n < yyy; n++)
                                {
                                    _zzz = xxx[n, 7];
                                    _val = xxx[n, 8];

                                    if ((_zzz >= _start) && (_zzz <= _end))
                                    {
                                        _confirm1++;
                                        sN = sN + 1;
                                        sX = sX + _zzz;
                                        sX2 = sX2 + _zzz * _zzz;
                                        sX3 = sX3 + _zzz * _zzz * _zzz;
                                        sX4 = sX4 + _zzz * _zzz * _zzz * _zzz;
                                        sY = sY + _val;
                                        sXY = sXY + _zzz * _val;
                                        sX2Y = sX2Y + _zzz * _zzz * _val;
                                    }
                                }
                                // The 3×3 normal equations are solved by Cramer's rule: _calc is
                                // the determinant and _Q holds the numerators for a, b and c. A
                                // singular system gives all-zero coefficients, and fewer than
                                // three points returns from the method.
                                if (_confirm1 >= 3)
                                {
                                    _calc = sX4 * sX2 * sN + sX3 * sX * sX2 + sX2 * sX3 * sX - Math.Pow(sX2, 3) - Math.Pow(sX, 2) * sX4 - sN * Math.Pow(sX3, 2);
                                    _Q[0] = sX2Y * sX2 * sN + sX3 * sX * sY + sX2 * sXY * sX - sY * Math.Pow(sX2, 2) - Math.Pow(sX, 2) * sX2Y - sN * sXY * sX3;
                                    _Q[1] = sX4 * sXY * sN + sX2Y * sX * sX2 + sX2 * sX3 * sY - sX2 * sXY * sX2 - sY * sX * sX4 - sN * sX3 * sX2Y;
                                    _Q[2] = sX4 * sX2 * sY + sX3 * sXY * sX2 + sX2Y * sX3 * sX - Math.Pow(sX2, 2) * sX2Y - sX * sXY * sX4 - sY * Math.Pow(sX3, 2);

                                    if (Math.Abs(_calc) > eps)
                                    {
                                        _A[0] = _Q[0] / _calc;
                                        _A[1] = _Q[1] / _calc;
                                        _A[2] = _Q[2] / _calc;
                                    }
                                    else
                                    {
                                        _A[0] = 0;
                                        _A[1] = 0;
                                        _A[2] = 0;
                                    }
                                }
                                else
                                {
                                    _A[0] = 0;
                                    _A[1] = 0;
                                    _A[2] = 0;
                                    return;
                                }
                            }

                            //***********************
                            // Re-reference to the fitted middle point
                            //***********************
                            _CALC_fflank = (_A[0] * _dpE + _A[1]) * _dpE + _A[2];
                            // The fitted deviation at the middle roll length is converted to
                            // degrees (length / rb) and removed from the reference angle. For
                            // example, 0.002 mm on rb=18.794 is about 0.0061°. The flank's fit
                            // line then passes through zero at mid-range.
                            _ff2 = _CALC_fflank / sR * RAD2DEG;
                            _rp = _rp - flankSign * _ff2;
                            _base = -flankSign * yScale * sR;
                            // Deviations are recomputed against the corrected reference. Points
                            // with a negative roll length are dropped, and the kept ones are
                            // compacted to the front of xxx, so rows at or beyond the new yyy hold
                            // stale data.
                            validCount = -1;
                            for (n = 0; n < yyy; n++)
                            {
                                _ordi = xxx[n, 6];
                                _absc = xxx[n, 7];
                                _y456 = ((_ordi - _rp + 180.0) % 360.0 + 360.0) % 360.0 - 180.0;
                                _rank = _y456 * DEG2RAD * _base;
                                _absc = _absc - _rank * yScale;
                                if (_absc >= 0) //Height must greater than Zero
                                {
                                    validCount++;
                                    xxx[validCount, 7] = _absc;
                                    xxx[validCount, 8] = _rank;
                                }
                            }

                            // Fewer than two surviving points ends the method.
                            yyy = validCount + 1;
                            if (yyy < 2) return;

                            //***********************
                            // Second fit
                            //***********************
                            if (optCrown == "N")
                            { // Linear shaped
                                // The second fit repeats the first on the re-referenced and
                                // filtered points. Its coefficients are the ones used for all
                                // results.
                                double sN = 0;
                                double sX = 0;
                                double sY = 0;
                                double sX2 = 0;
                                double sXY = 0;
                                int _confirm2 = 0;
                                for (n = 0; n < yyy; n++)
                                {
                                    _zzz = xxx[n, 7];
                                    _val = xxx[n, 8];
                                    if ((_zzz >= _start) && (_zzz <= _end))
                                    {
                                        _confirm2++;
                                        sN += 1;
                                        sX += _zzz;
                                        sY += _val;
                                        sX2 += _zzz * _zzz;
                                        sXY += _zzz * _val;
                                    }
                                }
                                if (_confirm2 >= 2)
                                {
                                    double slope;
                                    _calc = sN * sX2 - sX * sX;
                                    if (Math.Abs(_calc) > eps)
                                        slope = (sN * sXY - sX * sY) / _calc;
                                    else
                                        slope = 0;
                                    _A[0] = 0;
                                    _A[1] = slope;
                                    _A[2] = (sY - slope * sX) / sN;
                                }
                                else if (_confirm2 == 1)
                                {
                                    _A[0] = 0;
                                    _A[1] = 0;
                                    _A[2] = sY;
                                }
                                else
                                    return;
                            }
                            else
                            { // Parabola
                                double sN = 0;
                                double sX = 0;
                                double sX2 = 0;
                                double sX3 = 0;
                                double sX4 = 0;
                                double sY = 0;
                                double sXY = 0;
                                double sX2Y = 0;
                                int _confirm2 = 0;
                                for (n = 0; n < yyy; n++)
                                {
                                    _zzz = xxx[n, 7];
                                    _val = xxx[n, 8];
                                    if ((_zzz >= _start) && (_zzz <= _end))
                                    {
                                        _confirm2++;
                                        sN = sN + 1;
                                        sX = sX + _zzz;
                                        sX2 = sX2 + _zzz * _zzz;
                                        sX3 = sX3 + _zzz * _zzz * _zzz;
                                        sX4 = sX4 + _zzz * _zzz * _zzz * _zzz;
                                        sY = sY + _val;
                                        sXY = sXY + _zzz * _val;
                                        sX2Y = sX2Y + _zzz * _zzz * _val;
                                    }
                                }
                                if (_confirm2 >= 3)
                                {
                                    _calc = sX4 * sX2 * sN + sX3 * sX * sX2 + sX2 * sX3 * sX - Math.Pow(sX2, 3) - Math.Pow(sX, 2) * sX4 - sN * Math.Pow(sX3, 2);
                                    _Q[0] = sX2Y * sX2 * sN + sX3 * sX * sY + sX2 * sXY * sX - sY * Math.Pow(sX2, 2) - Math.Pow(sX, 2) * sX2Y - sN * sXY * sX3;
                                    _Q[1] = sX4 * sXY * sN + sX2Y * sX * sX2 + sX2 * sX3 * sY - sX2 * sXY * sX2 - sY * sX * sX4 - sN * sX3 * sX2Y;
                                    _Q[2] = sX4 * sX2 * sY + sX3 * sXY * sX2 + sX2Y * sX3 * sX - Math.Pow(sX2, 2) * sX2Y - sX * sXY * sX4 - sY * Math.Pow(sX3, 2);

                                    if (Math.Abs(_calc) > eps)
                                    {
                                        _A[0] = _Q[0] / _calc;
                                        _A[1] = _Q[1] / _calc;
                                        _A[2] = _Q[2] / _calc;
                                    }
                                    else
                                    {
                                        _A[0] = 0;
                                        _A[1] = 0;
                                        _A[2] = 0;
                                    }
                                }
                                else
                                {
                                    _A[0] = 0;
                                    _A[1] = 0;
                                    _A[2] = 0;
                                    return;
                                }
                            }

                            // The deviation statistics and profile error use the window from
                            // _start to _end for both gear orientations.
                            if (yScale > 0)
                            {
                                _xl2 = _start;
                                _xr2 = _end;
                            }
                            else
                            {
                                _xl2 = _start;
                                _xr2 = _end;
                            }

                            // The nominal crown parabola is zero at both window ends and peaks at
                            // meanCrown in the middle. Example: window 0 to 10 with meanCrown 0.01
                            // gives a=−0.0004, b=0.004 and c=0, so at x=5 it is −0.01 + 0.02 =
                            // 0.01.
                            if (optCrown == "Y")
                            {
                                double calcfa1, calcfa2;
                                calcfa1 = -4 * meanCrown / Math.Pow(_xl2 - _xr2, 2);
                                calcfa2 = -calcfa1 * (_xl2 + _xr2);
                                _AA[0] = calcfa1;
                                _AA[1] = calcfa2;
                                _AA[2] = calcfa1 * Math.Pow((_xl2 + _xr2) / 2, 2) + meanCrown;
                            }
                            else
                            {
                                _AA[0] = 0;
                                _AA[1] = 0;
                                _AA[2] = 0;
                            }

                            //***********************
                            // Total and form deviation
                            //***********************
                            _maxCrownDev = -1E+10;
                            // The extremes start at ±1e10 so that the first in-window point
                            // replaces them.
                            _minCrownDev = 1E+10;
                            _maxFitDev = -1E+10;
                            _minFitDev = 1E+10;
                            iMaxIndex = -1;
                            iMinIndex = -1;
                            for (n = 0; n < yyy; n++)
                            {
                                XY[0] = xxx[n, 7];
                                XY[1] = xxx[n, 8];
                                if ((XY[0] >= _xl2) && (XY[0] <= _xr2))
                                {
                                    // Residuals against the nominal shape (the zero line when
                                    // crowning is off) give the total deviation. Residuals against
                                    // the fitted curve give the form deviation.
                                    _dev = XY[1] - ((_AA[0] * XY[0] + _AA[1]) * XY[0] + _AA[2]);
                                    if (_dev > _maxCrownDev) _maxCrownDev = _dev;
                                    _dev = XY[1] - ((_A[0] * XY[0] + _A[1]) * XY[0] + _A[2]);
                                    if (_dev > _maxFitDev) _maxFitDev = _dev;
                                    iMaxIndex = n;
                                }
                                if ((XY[0] >= _xl2) && (XY[0] <= _xr2))
                                {
                                    _dev = XY[1] - ((_AA[0] * XY[0] + _AA[1]) * XY[0] + _AA[2]);
                                    if (_dev < _minCrownDev) _minCrownDev = _dev;
                                    _dev = XY[1] - ((_A[0] * XY[0] + _A[1]) * XY[0] + _A[2]);
                                    if (_dev < _minFitDev) _minFitDev = _dev;
                                    iMinIndex = n;
                                }
                            }
                            if (iMaxIndex * iMinIndex >= 0)
                            {
                                // Both deviations are spreads (maximum minus minimum of the
                                // residuals) converted to display units, so they are never
                                // negative when points lie in the window.
                                totalDev = (_maxCrownDev - _minCrownDev) * unifyXScale;
                                formDev = (_maxFitDev - _minFitDev) * unifyXScale;
                            }
                            else
                            {
                                totalDev = 0;
                                formDev = 0;
                            }

                            //***********************
                            // Slope deviation and crowning
                            //***********************
                            angleFactor = 1;
                            // The slope deviation is the rise of the fitted curve across the
                            // window, end minus start. For example, 0.003 mm in metric reads as
                            // 3.0.
                            fitStart = (_A[0] * _start + _A[1]) * _start + _A[2];
                            fitEnd = (_A[0] * _end + _A[1]) * _end + _A[2];
                            angleDev = angleFactor * (fitEnd - fitStart) * unifyXScale;
                            // Crowning is the height of the fitted parabola at the window middle
                            // above the chord joining its end values. For example, a=−0.0004,
                            // b=0.004, c=0 over 0 to 10 gives 0.01 mm, which displays as 10.
                            if (optCrown == "Y")
                            {
                                fitStart = (_A[0] * _start + _A[1]) * _start + _A[2];
                                fitEnd = (_A[0] * _end + _A[1]) * _end + _A[2];
                                fitMean = 0.5 * (fitStart + fitEnd);
                                midX = 0.5 * (_start + _end);
                                crownValue = (_A[0] * midX + _A[1]) * midX + _A[2] - fitMean;
                                crownValue = unifyXScale * crownValue;
                                slopeStart = 2 * _A[0] * _start + _A[1];
                                slopeEnd = 2 * _A[0] * _end + _A[1];
                                // When the slope changes sign inside the window, the crown
                                // position is the parabola vertex −b/(2a). Otherwise it is
                                // whichever window end has the higher fitted value.
                                if (slopeStart * slopeEnd < 0)
                                    crownPos = -0.5 * _A[1] / _A[0];
                                else if (fitEnd >= fitStart)
                                    crownPos = _end;
                                else
                                    crownPos = _start;
                            }

                            // The fitted value at the root end (the window start for external
                            // gears, the end for internal ones) is subtracted from every
                            // deviation. Plotted profiles then start at zero at the root.
                            if (yScale > 0)
                                _offsetRoot = (_A[0] * _start + _A[1]) * _start + _A[2];
                            else
                                _offsetRoot = (_A[0] * _end + _A[1]) * _end + _A[2];
                            for (n = 0; n < yyy; n++)
                            {
                                xxx[n, 8] = xxx[n, 8] - _offsetRoot;
                            }
                            // The constant term is shifted by the same amount, so the coefficients
                            // stored in XYZ1 describe the shifted data.
                            _A[2] -= _offsetRoot;
                            for (n = 0; n < 3; n++)
                            {
                                XYZ1[_NLTH, n] = _A[n];
                            }

                            //***********************
                            // Profile error
                            //***********************
                            _Lpstart = _start;
                            // The profile error works on the top envelope of the in-window
                            // deviations and on the window width _range.
                            _Rpstart = _end;
                            _midRange = 0.5 * (_Lpstart + _Rpstart);
                            _range = _Rpstart - _Lpstart;
                            _topDev = -1E+10;
                            _ratio = 0;
                            _maxRatio = 0;
                            // _topDev is the largest in-window deviation.
                            for (n = 0; n < yyy; n++)
                            {
                                XY[0] = xxx[n, 7];
                                XY[1] = xxx[n, 8];
                                if ((XY[0] >= _xl2) && (XY[0] <= _xr2))
                                {
                                    _topDev = Math.Max(XY[1], _topDev);
                                }
                            }
                            // Each point's drop below the top, divided by its distance from the
                            // far window end and scaled by the window width, gives a ratio. The
                            // maximum ratio is the profile error. Example: range 10, drop 0.002 at
                            // x=8 with start 0 gives 0.0025, that is 2.5 µm. Near-zero distances
                            // are skipped.
                            for (n = 0; n < yyy; n++)
                            {
                                XY[0] = xxx[n, 7];
                                XY[1] = xxx[n, 8];
                                if ((XY[0] >= _xl2) && (XY[0] <= _xr2))
                                {
                                    _rank = _topDev - XY[1];
                                    if (XY[0] >= _midRange)
                                    {
                                        if (Math.Abs(XY[0] - _Lpstart) > 0.0000000001)
                                            _ratio = _range * _rank / (XY[0] - _Lpstart);
                                    }
                                    else if (Math.Abs(_Rpstart - XY[0]) > 0.0000000001)
                                    {
                                        _ratio = _rank * _range / (_Rpstart - XY[0]);
                                    }
                                }
                                _maxRatio = Math.Max(_ratio, _maxRatio);
                            }
                            profError = _maxRatio * unifyXScale;

                            // The compacted rows are kept per profile and flank. The drawing pass
                            // reads back exactly validRightPoints or validLeftPoints rows.
                            for (n = 0; n < yyy; n++)
                            {
                                for (jl = 0; jl < 9; jl++)
                                {
                                    if (iSide == 1)
                                        PR[iFid, n, jl] = xxx[n, jl];
                                    else
                                        PL[iFid, n, jl] = xxx[n, jl];
                                }
                            }
                            if (iSide == 1)
                                validRightPoints[iFid] = yyy;
                            else if (iSide == -1)
                                validLeftPoints[iFid] = yyy;

                            // Results are stored in the flank's _NLTH slot; the display loop later
                            // reads them through the same slot numbers.
                            t3L[_NLTH] = angleDev;
                            t1L[_NLTH] = totalDev;
                            t2L[_NLTH] = formDev;
                            t4L[_NLTH] = profError;
                            crownL[_NLTH] = crownValue;
                            crownPosL[_NLTH] = crownPos;
                            // Left and right sums are kept separately and turned into page
                            // averages after the loop.
                            if (iSide == 1)
                            {
                                t3sumR += angleDev;
                                t1sumR += totalDev;
                                t2sumR += formDev;
                            }
                            else if (iSide == -1)
                            {
                                t3sumL += angleDev;
                                t1sumL += totalDev;
                                t2sumL += formDev;
                            }
                        }
                    }
                }
            }
            // The sums are divided by the number of profiles per page to form the averages shown
            // in table T8.
            t3sumR /= maxProfilesOnePage;
            t1sumR /= maxProfilesOnePage;
            t2sumR /= maxProfilesOnePage;
            t3sumL /= maxProfilesOnePage;
            t1sumL /= maxProfilesOnePage;
            t2sumL /= maxProfilesOnePage;

            //***********************
            // Tolerances and quality grades
            //***********************
            double zeroValue = 0.0;
            // In the "T" mode calls, the grade and each tolerance go by ref with a zero measured
            // value. The tolerances t3, t1, t2 and t4 can thus be replaced by values derived from
            // the quality grade.
            int METHOD_Q = qualityGrade;
            if (qualityGrade >= 0)
            {
                GearQual(iStandard, "T", "fHA", ref METHOD_Q, ref t3, zeroValue, normalModule, absHelixAngle, pitchD, faceWidth, iUsethisD, iUnit, iFaceWidth);
                GearQual(iStandard, "T", "FA", ref METHOD_Q, ref t1, zeroValue, normalModule, absHelixAngle, pitchD, faceWidth, iUsethisD, iUnit, iFaceWidth);
                GearQual(iStandard, "T", "ffA", ref METHOD_Q, ref t2, zeroValue, normalModule, absHelixAngle, pitchD, faceWidth, iUsethisD, iUnit, iFaceWidth);
                GearQual(iStandard, "T", "Vphi", ref METHOD_Q, ref t4, zeroValue, normalModule, absHelixAngle, pitchD, faceWidth, iUsethisD, iUnit, iFaceWidth);
            }

            double maxAngleR = 0.0, maxAngleL = 0.0, maxTotalR = 0.0, maxTotalL = 0.0;
            double maxFormR = 0.0, maxFormL = 0.0, maxProfErrR = 0.0, maxProfErrL = 0.0;
            // The left flank is read from even slots and the right flank from odd slots. The slope
            // deviation is compared by absolute value because it can be negative.
            for (_NLTH = 0; _NLTH < ProfilesNumberInOnePage; _NLTH++)
            {
                maxAngleL = Math.Max(maxAngleL, Math.Abs(t3L[2 * _NLTH]));
                maxAngleR = Math.Max(maxAngleR, Math.Abs(t3L[2 * _NLTH + 1]));
                maxTotalL = Math.Max(maxTotalL, t1L[2 * _NLTH]);
                maxTotalR = Math.Max(maxTotalR, t1L[2 * _NLTH + 1]);
                maxFormL = Math.Max(maxFormL, t2L[2 * _NLTH]);
                maxFormR = Math.Max(maxFormR, t2L[2 * _NLTH + 1]);
                maxProfErrL = Math.Max(maxProfErrL, t4L[2 * _NLTH]);
                maxProfErrR = Math.Max(maxProfErrR, t4L[2 * _NLTH + 1]);
            }

            double qualTol = 0.0;
            // The grade variables start at −2. In the output below, a value of 0 or more is
            // printed as a number, −1 is printed as "XX", and −2 prints nothing.
            int qAngleR = -2;
            int qAngleL = -2;
            int qTotalR = -2;
            int qTotalL = -2;
            int qFormR = -2;
            int qFormL = -2;
            int qProfErrR = -2;
            int qProfErrL = -2;
            // The "Q" mode calls pass each flank's worst value and receive a grade through the ref
            // parameter. qualTol is shared scratch for all eight calls.
            GearQual(iStandard, "Q", "fHA", ref qAngleR, ref qualTol, maxAngleR, normalModule, absHelixAngle, pitchD, faceWidth, iUsethisD, iUnit, iFaceWidth);
            GearQual(iStandard, "Q", "fHA", ref qAngleL, ref qualTol, maxAngleL, normalModule, absHelixAngle, pitchD, faceWidth, iUsethisD, iUnit, iFaceWidth);
            GearQual(iStandard, "Q", "FA", ref qTotalR, ref qualTol, maxTotalR, normalModule, absHelixAngle, pitchD, faceWidth, iUsethisD, iUnit, iFaceWidth);
            GearQual(iStandard, "Q", "FA", ref qTotalL, ref qualTol, maxTotalL, normalModule, absHelixAngle, pitchD, faceWidth, iUsethisD, iUnit, iFaceWidth);
            GearQual(iStandard, "Q", "ffA", ref qFormR, ref qualTol, maxFormR, normalModule, absHelixAngle, pitchD, faceWidth, iUsethisD, iUnit, iFaceWidth);
            GearQual(iStandard, "Q", "ffA", ref qFormL, ref qualTol, maxFormL, normalModule, absHelixAngle, pitchD, faceWidth, iUsethisD, iUnit, iFaceWidth);
            GearQual(iStandard, "Q", "Vphi", ref qProfErrR, ref qualTol, maxProfErrR, normalModule, absHelixAngle, pitchD, faceWidth, iUsethisD, iUnit, iFaceWidth);
            GearQual(iStandard, "Q", "Vphi", ref qProfErrL, ref qualTol, maxProfErrL, normalModule, absHelixAngle, pitchD, faceWidth, iUsethisD, iUnit, iFaceWidth);

            //***********************
            // DRAWING OUTLINE
            //***********************
            if (profileData.ReportSetting.IsGridLineDrawn == true)
            {
                // The grid has 14 horizontal lines spaced 5 apart from 0 to 65, and 16 pairs of
                // vertical lines spaced 5 apart on each side of x=97.
                for (n = 0; n < 14; n++)
                    plotterServer.DrawLine("PLOFLD1", "GridPen",
                                           (float)(14.5), (float)(n * 5), (float)(180), (float)(n * 5));
                for (n = 1; n < 17; n++)
                {
                    plotterServer.DrawLine("PLOFLD1", "GridPen", (float)(97 - n * 5), (float)(0), (float)(97 - n * 5), (float)(65));
                    plotterServer.DrawLine("PLOFLD1", "GridPen", (float)(97 + n * 5), (float)(0), (float)(97 + n * 5), (float)(65));
                }
            }

            // ListP is one point list, cleared and refilled before each DrawCurve call.
            ArrayList ListP = new ArrayList();
            // TT_x gives the position of each flank's curve in field PLOFLD1, indexed by _NLTH,
            // with a ninth entry used by the scale loop. TT_y gives the matching vertical values
            // for the scale commands.
            double[] TT_x = { 18.4, 101.48, 17.4, 102.48, 16.4, 103.48, 15.4, 104.48, 88.92 };
            double[] TT_y = { 87.5, 12.5, 62.5, 37.5, 37.5, 62.5, 12.5, 87.5, 50 };
            // The drawing pass restarts _NLTH with the same numbering as the evaluation pass, so
            // each slot lines up with its stored results and coefficients.
            _NLTH = -1;

            for (iFid = 0; iFid < maxProfilesOnePage; iFid++)
            {
                for (iSide = -1; iSide <= 1; iSide += 2)
                {
                    _NLTH++;
                    if ((profileData.MeasFlank == GearFlanks.Both)
                        || (profileData.MeasFlank == GearFlanks.Left)
                        || (iSide == 1))
                    {
                        if ((profileData.MeasFlank == GearFlanks.Both)
                            || (profileData.MeasFlank == GearFlanks.Right)
                            || (iSide != 1))
                        {
                            // The flank's compacted rows are copied back from PR or PL into a
                            // fresh xxx of exactly the valid point count.
                            if (iSide == -1)
                            {
                                noprofmeas = validLeftPoints[iFid];
                                xxx = new double[noprofmeas, 9];
                                for (n = 0; n < noprofmeas; n++)
                                {
                                    for (jl = 0; jl < 9; jl++)
                                    {
                                        xxx[n, jl] = PL[iFid, n, jl];
                                    }
                                }
                            }
                            else if (iSide == 1)
                            {
                                noprofmeas = validRightPoints[iFid];
                                xxx = new double[noprofmeas, 9];
                                for (n = 0; n < noprofmeas; n++)
                                {
                                    for (jl = 0; jl < 9; jl++)
                                    {
                                        xxx[n, jl] = PR[iFid, n, jl];
                                    }
                                }
                            }

                            // Each flank draws either a K-chart tolerance outline or the sampled
                            // fitted curve, and then always its measured curve.
                            if (profileData.ReportSetting.IsKChartDrawn == true)
                            {
                                // The K-chart outline is anchored at the largest deviation among
                                // points whose radius lies inside the evaluation range. The anchor
                                // is never less than 0.000001.
                                double offsetKChart = 0.0;
                                text = string.Format("{0:F2}", TT_x[_NLTH]);
                                pointCount = noprofmeas;
                                ListP.Clear();
                                offsetKChart = 0.000001;
                                for (n = 0; n < pointCount; n++)
                                {
                                    double _Hgt = Math.Sqrt((xxx[n, 0] * xxx[n, 0]) + (xxx[n, 1] * xxx[n, 1]));
                                    double _maxR = Math.Max(startEvalD / 2, endEvalD / 2);
                                    double _minR = Math.Min(startEvalD / 2, endEvalD / 2);
                                    if ((_Hgt > _minR) && (_Hgt < _maxR) && (xxx[n, 8] > offsetKChart))
                                    {
                                        offsetKChart = xxx[n, 8];
                                    }
                                }

                                text = string.Format("{0:F2}", TT_x[_NLTH]);
                                pointCount = noprofmeas;
                                ListP.Clear();
                                LPoint pointKChart;
                                double _D1T = 0;
                                double _D2T = 0;
                                double _D3T = 0;
                                double _D4T = 0;
                                double _D5T = 0;
                                double _D6T = 0;
                                double _D7T = 0;
                                double _R1 = 0;
                                double _R2 = 0;
                                double _R3 = 0;
                                double _R4 = 0;
                                double _R5 = 0;
                                double _R6 = 0;
                                double _R7 = 0;
                                double _C1T = 0;
                                double _C2T = 0;
                                double _C3T = 0;
                                double _C4T = 0;
                                double _C5T = 0;
                                double _C6T = 0;
                                double _C7 = 0;
                                // The K-chart positions D1 to D7 are read as diameters (type 0),
                                // as roll lengths (type 1) or as roll angles (type 2). The last
                                // two are converted using the computed base diameter 2·sR.
                                if (profileData.KChartSetting.InputType == 0)
                                {
                                    _D1T = xScale * profileData.KChartSetting.D1;
                                    _D2T = xScale * profileData.KChartSetting.D2;
                                    _D3T = xScale * profileData.KChartSetting.D3;
                                    _D4T = xScale * profileData.KChartSetting.D4;
                                    _D5T = xScale * profileData.KChartSetting.D5;
                                    _D6T = xScale * profileData.KChartSetting.D6;
                                    _D7T = xScale * profileData.KChartSetting.D7;
                                }
                                else
                                if (profileData.KChartSetting.InputType == 1)
                                {
                                    // Roll-length inputs are scaled to millimetres before
                                    // conversion.
                                    _R1 = xScale * profileData.KChartSetting.D1;
                                    _R2 = xScale * profileData.KChartSetting.D2;
                                    _R3 = xScale * profileData.KChartSetting.D3;
                                    _R4 = xScale * profileData.KChartSetting.D4;
                                    _R5 = xScale * profileData.KChartSetting.D5;
                                    _R6 = xScale * profileData.KChartSetting.D6;
                                    _R7 = xScale * profileData.KChartSetting.D7;
                                    _D1T = GearMath.ConvertFromRollLengthToDiam(_R1, sR * 2);
                                    _D2T = GearMath.ConvertFromRollLengthToDiam(_R2, sR * 2);
                                    _D3T = GearMath.ConvertFromRollLengthToDiam(_R3, sR * 2);
                                    _D4T = GearMath.ConvertFromRollLengthToDiam(_R4, sR * 2);
                                    _D5T = GearMath.ConvertFromRollLengthToDiam(_R5, sR * 2);
                                    _D6T = GearMath.ConvertFromRollLengthToDiam(_R6, sR * 2);
                                    _D7T = GearMath.ConvertFromRollLengthToDiam(_R7, sR * 2);
                                }
                                else
                                if (profileData.KChartSetting.InputType == 2)
                                {
                                    // Roll angles may be entered in degrees or radians. Radian
                                    // input is converted to degrees before it is turned into a
                                    // diameter.
                                    if (profileData.KChartSetting.IsAngleWithDEG == true)
                                    {
                                        _C1T = profileData.KChartSetting.D1;
                                        _C2T = profileData.KChartSetting.D2;
                                        _C3T = profileData.KChartSetting.D3;
                                        _C4T = profileData.KChartSetting.D4;
                                        _C5T = profileData.KChartSetting.D5;
                                        _C6T = profileData.KChartSetting.D6;
                                        _C7 = profileData.KChartSetting.D7;
                                    }
                                    else
                                    {
                                        _C1T = GearMath.ConvertFromRADtoDEG(profileData.KChartSetting.D1);
                                        _C2T = GearMath.ConvertFromRADtoDEG(profileData.KChartSetting.D2);
                                        _C3T = GearMath.ConvertFromRADtoDEG(profileData.KChartSetting.D3);
                                        _C4T = GearMath.ConvertFromRADtoDEG(profileData.KChartSetting.D4);
                                        _C5T = GearMath.ConvertFromRADtoDEG(profileData.KChartSetting.D5);
                                        _C6T = GearMath.ConvertFromRADtoDEG(profileData.KChartSetting.D6);
                                        _C7 = GearMath.ConvertFromRADtoDEG(profileData.KChartSetting.D7);
                                    }

                                    _D1T = GearMath.ConvertFromRollAngleToDiam(_C1T, sR * 2);
                                    _D2T = GearMath.ConvertFromRollAngleToDiam(_C2T, sR * 2);
                                    _D3T = GearMath.ConvertFromRollAngleToDiam(_C3T, sR * 2);
                                    _D4T = GearMath.ConvertFromRollAngleToDiam(_C4T, sR * 2);
                                    _D5T = GearMath.ConvertFromRollAngleToDiam(_C5T, sR * 2);
                                    _D6T = GearMath.ConvertFromRollAngleToDiam(_C6T, sR * 2);
                                    _D7T = GearMath.ConvertFromRollAngleToDiam(_C7, sR * 2);
                                }

                                // T1 to T7 are the K-chart widths in deviation units. Each is
                                // multiplied by scaleFactor (25.4 in inch mode) where it is used.
                                double _R1K = profileData.KChartSetting.T1;
                                double _R2K = profileData.KChartSetting.T2;
                                double _R3K = profileData.KChartSetting.T3;
                                double _R4K = profileData.KChartSetting.T4;
                                double _R5K = profileData.KChartSetting.T5;
                                double _R6K = profileData.KChartSetting.T6;
                                double _R7K = profileData.KChartSetting.T7;

                                // Each outline vertex is placed at a deviation width away from the
                                // anchor, with the sign set by the flank. Its height is the roll
                                // length sqrt(D²/4 − rb²) for one of the diameters. The standard
                                // outline has five corners and repeats the first to close the
                                // polygon.
                                if (profileData.KChartSetting.Type == ProfileKChartType.StandardKChartReducedPitchDiam)
                                {
                                    pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R1K * scaleFactor),
                                                        (yScale * Math.Sqrt(_D1T * _D1T / 4 - Math.Pow(sR, 2))));
                                    ListP.Add(pointKChart);
                                    pointKChart = CreatePlotPoint(iSide * offsetKChart,
                                                        (yScale * Math.Sqrt(_D1T * _D1T / 4 - Math.Pow(sR, 2))));
                                    ListP.Add(pointKChart);
                                    pointKChart = CreatePlotPoint(iSide * offsetKChart,
                                                        (yScale * Math.Sqrt(_D3T * _D3T / 4 - Math.Pow(sR, 2))));
                                    ListP.Add(pointKChart);
                                    pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R1K * scaleFactor),
                                                        (yScale * Math.Sqrt(_D3T * _D3T / 4 - Math.Pow(sR, 2))));
                                    ListP.Add(pointKChart);
                                    pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R1K * scaleFactor / 2),
                                                        (yScale * Math.Sqrt(_D2T * _D2T / 4 - Math.Pow(sR, 2))));
                                    ListP.Add(pointKChart);
                                    pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R1K * scaleFactor),
                                                        (yScale * Math.Sqrt(_D1T * _D1T / 4 - Math.Pow(sR, 2))));
                                    ListP.Add(pointKChart);
                                }
                                else
                                    if (profileData.KChartSetting.Type == ProfileKChartType.ModifiedKChartReducedPitchDiam)
                                    {
                                        // This variant uses the same rectangle as the standard
                                        // chart but takes its middle vertex at D2 from width T2
                                        // instead of half of T1.
                                        pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R1K * scaleFactor),
                                                              (yScale * Math.Sqrt(_D1T * _D1T / 4 - Math.Pow(sR, 2))));
                                        ListP.Add(pointKChart);
                                        pointKChart = CreatePlotPoint(iSide * offsetKChart,
                                                            (yScale * Math.Sqrt(_D1T * _D1T / 4 - Math.Pow(sR, 2))));
                                        ListP.Add(pointKChart);
                                        pointKChart = CreatePlotPoint(iSide * offsetKChart,
                                                            (yScale * Math.Sqrt(_D3T * _D3T / 4 - Math.Pow(sR, 2))));
                                        ListP.Add(pointKChart);
                                        pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R1K * scaleFactor),
                                                            (yScale * Math.Sqrt(_D3T * _D3T / 4 - Math.Pow(sR, 2))));
                                        ListP.Add(pointKChart);
                                        pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R2K * scaleFactor),
                                                    (yScale * Math.Sqrt(_D2T * _D2T / 4 - Math.Pow(sR, 2))));
                                        ListP.Add(pointKChart);
                                        pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R1K * scaleFactor),
                                                            (yScale * Math.Sqrt(_D1T * _D1T / 4 - Math.Pow(sR, 2))));
                                        ListP.Add(pointKChart);
                                    }
                                    else
                                        if (profileData.KChartSetting.Type == ProfileKChartType.ModifiedKChartWithTipRootRelief)
                                        {
                                            // The tip-and-root-relief outline uses eight vertices
                                            // over D1 to D5 and widths T1 to T5, and closes back
                                            // to its first corner.
                                            pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R3K * scaleFactor),
                                                                                        (yScale * Math.Sqrt(_D1T * _D1T / 4 - Math.Pow(sR, 2))));
                                            ListP.Add(pointKChart);
                                            pointKChart = CreatePlotPoint(iSide * (offsetKChart),
                                                                                        (yScale * Math.Sqrt(_D2T * _D2T / 4 - Math.Pow(sR, 2))));
                                            ListP.Add(pointKChart);
                                            pointKChart = CreatePlotPoint(iSide * (offsetKChart),
                                                                                        (yScale * Math.Sqrt(_D4T * _D4T / 4 - Math.Pow(sR, 2))));
                                            ListP.Add(pointKChart);
                                            pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R1K * scaleFactor),
                                                                                        (yScale * Math.Sqrt(_D5T * _D5T / 4 - Math.Pow(sR, 2))));
                                            ListP.Add(pointKChart);
                                            pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R2K * scaleFactor),
                                                                                        (yScale * Math.Sqrt(_D5T * _D5T / 4 - Math.Pow(sR, 2))));
                                            ListP.Add(pointKChart);
                                            pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R5K * scaleFactor),
                                                                                        (yScale * Math.Sqrt(_D3T * _D3T / 4 - Math.Pow(sR, 2))));
                                            ListP.Add(pointKChart);
                                            pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R4K * scaleFactor),
                                                                                        (yScale * Math.Sqrt(_D1T * _D1T / 4 - Math.Pow(sR, 2))));
                                            ListP.Add(pointKChart);
                                            pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R3K * scaleFactor),
                                                                                        (yScale * Math.Sqrt(_D1T * _D1T / 4 - Math.Pow(sR, 2))));
                                            ListP.Add(pointKChart);
                                        }
                                        else
                                            if (profileData.KChartSetting.Type == ProfileKChartType.CustomKChart1)
                                            {
                                                // This custom outline runs through D1 to D7 with
                                                // widths T1 to T7 in ten vertices and ends where it
                                                // starts.
                                                pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R1K * scaleFactor),
                                                                                        (yScale * Math.Sqrt(_D1T * _D1T / 4 - Math.Pow(sR, 2))));
                                                ListP.Add(pointKChart);
                                                pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R2K * scaleFactor),
                                                                                        (yScale * Math.Sqrt(_D1T * _D1T / 4 - Math.Pow(sR, 2))));
                                                ListP.Add(pointKChart);
                                                pointKChart = CreatePlotPoint(iSide * (offsetKChart),
                                                                                        (yScale * Math.Sqrt(_D2T * _D2T / 4 - Math.Pow(sR, 2))));
                                                ListP.Add(pointKChart);
                                                pointKChart = CreatePlotPoint(iSide * (offsetKChart),
                                                                                        (yScale * Math.Sqrt(_D6T * _D6T / 4 - Math.Pow(sR, 2))));
                                                ListP.Add(pointKChart);
                                                pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R7K * scaleFactor),
                                                                                        (yScale * Math.Sqrt(_D7T * _D7T / 4 - Math.Pow(sR, 2))));
                                                ListP.Add(pointKChart);
                                                pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R6K * scaleFactor),
                                                                                        (yScale * Math.Sqrt(_D7T * _D7T / 4 - Math.Pow(sR, 2))));
                                                ListP.Add(pointKChart);
                                                pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R5K * scaleFactor),
                                                                                        (yScale * Math.Sqrt(_D5T * _D5T / 4 - Math.Pow(sR, 2))));
                                                ListP.Add(pointKChart);
                                                pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R4K * scaleFactor),
                                                                                        (yScale * Math.Sqrt(_D4T * _D4T / 4 - Math.Pow(sR, 2))));
                                                ListP.Add(pointKChart);
                                                pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R3K * scaleFactor),
                                                                                        (yScale * Math.Sqrt(_D3T * _D3T / 4 - Math.Pow(sR, 2))));
                                                ListP.Add(pointKChart);
                                                pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R1K * scaleFactor),
                                                                                        (yScale * Math.Sqrt(_D1T * _D1T / 4 - Math.Pow(sR, 2))));
                                                ListP.Add(pointKChart);
                                            }
                                            else
                                                if (profileData.KChartSetting.Type == ProfileKChartType.CustomKChart2)
                                                {
                                                    // This second custom outline uses D1 to D5 and T1 to
                                                    // T5 in eight vertices and closes on its first
                                                    // corner.
                                                    pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R1K * scaleFactor),
                                                                                            (yScale * Math.Sqrt(_D1T * _D1T / 4 - Math.Pow(sR, 2))));
                                                    ListP.Add(pointKChart);
                                                    pointKChart = CreatePlotPoint(iSide * (offsetKChart),
                                                                                            (yScale * Math.Sqrt(_D1T * _D1T / 4 - Math.Pow(sR, 2))));
                                                    ListP.Add(pointKChart);
                                                    pointKChart = CreatePlotPoint(iSide * (offsetKChart),
                                                                                            (yScale * Math.Sqrt(_D4T * _D4T / 4 - Math.Pow(sR, 2))));
                                                    ListP.Add(pointKChart);
                                                    pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R4K * scaleFactor),
                                                                                            (yScale * Math.Sqrt(_D5T * _D5T / 4 - Math.Pow(sR, 2))));
                                                    ListP.Add(pointKChart);
                                                    pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R5K * scaleFactor),
                                                                                            (yScale * Math.Sqrt(_D5T * _D5T / 4 - Math.Pow(sR, 2))));
                                                    ListP.Add(pointKChart);
                                                    pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R3K * scaleFactor),
                                                                                            (yScale * Math.Sqrt(_D3T * _D3T / 4 - Math.Pow(sR, 2))));
                                                    ListP.Add(pointKChart);
                                                    pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R2K * scaleFactor),
                                                                                            (yScale * Math.Sqrt(_D2T * _D2T / 4 - Math.Pow(sR, 2))));
                                                    ListP.Add(pointKChart);
                                                    pointKChart = CreatePlotPoint(iSide * (offsetKChart - _R1K * scaleFactor),
                                                                                            (yScale * Math.Sqrt(_D1T * _D1T / 4 - Math.Pow(sR, 2))));
                                                    ListP.Add(pointKChart);
                                                }

                                // The position is passed by formatting TT_x to two decimals and
                                // converting it back to a float. No matching Type leaves ListP
                                // empty for this call.
                                plotterServer.DrawCurve(CurveStyle.DrawCurve, "PLOFLD1", Convert.ToSingle(text),
                                                    0, "Name2", CurveColors.Pink, ListP);
                            }
                            else
                            {
                                text = string.Format("{0:F2}", TT_x[_NLTH]);

                                // The fitted curve is sampled at 20 evenly spaced roll lengths
                                // from _start to _end. For example, 2 to 21 gives a step of 1.
                                double _D = (_end - _start) / 19; //Tip to root
                                pointCount = 20;
                                ListP.Clear();
                                for (n = 0; n < pointCount; n++)
                                {
                                    LPoint pointDraw = new LPoint();
                                    double _HBN = _start + n * _D;
                                    // The curve is evaluated with the stored coefficients in
                                    // Horner form (a·x + b)·x + c and mirrored per flank by iSide.
                                    pointDraw.x = iSide * ((XYZ1[_NLTH, 0] * _HBN + XYZ1[_NLTH, 1]) * _HBN + XYZ1[_NLTH, 2]);
                                    pointDraw.y = yScale * _HBN;
                                    pointDraw.Parameter = 0;
                                    pointDraw.Distance = 0;
                                    pointDraw.Classification = 0;
                                    pointDraw.PointIndex = 0;
                                    pointDraw.DivisionValue = 0;
                                    ListP.Add(pointDraw);
                                }
                                plotterServer.DrawCurve(CurveStyle.DrawCurve, "PLOFLD1", Convert.ToSingle(text),
                                                    0, "Name2", CurveColors.Pink, ListP);
                            }

                            text = string.Format("{0:F2}", TT_x[_NLTH]);

                            pointCount = noprofmeas;
                            ListP.Clear();
                            // The measured curve plots deviation (column 8) horizontally, mirrored
                            // per flank, against roll length (column 7) vertically, flipped for
                            // internal gears.
                            for (n = 0; n < pointCount; n++)
                            {
                                LPoint pointReal = new LPoint();
                                pointReal.x = iSide * xxx[n, 8];
                                pointReal.y = yScale * xxx[n, 7];
                                pointReal.Parameter = 0;
                                pointReal.Distance = 0;
                                pointReal.Classification = 0;
                                pointReal.PointIndex = 0;
                                pointReal.DivisionValue = 0;
                                ListP.Add(pointReal);
                            }

                            plotterServer.DrawCurve(CurveStyle.DrawCurve, "PLOFLD1", Convert.ToSingle(text),
                                                    0, "Name1", CurveColors.Green, ListP);

                        }
                    }
                }
            }

            // Each tooth number is written twice in table T2, at columns 5−_NLTH and 7+_NLTH. The
            // index PageNo*4 + _NLTH requires the teeth list to cover this page.
            for (_NLTH = 0; _NLTH < maxProfilesOnePage; _NLTH++)
            {
                text = string.Format("{0}", _x[_NLTH + PageNo * 4]);
                posText = string.Format("{0}", (5 - _NLTH));
                cmd = "AddString \"T2\",\"" + text + "\", 6, " + posText;
                WriteToPlotterServer(cmd);
                posText = string.Format("{0}", (7 + _NLTH));
                cmd = "AddString \"T2\",\"" + text + "\", 6, " + posText;
                WriteToPlotterServer(cmd);
            }

            //Draw Ruler
            if (magnificationDeviation <= 0.1) magnificationDeviation = 200;
            // The two ruler bars are horizontal segments ±20/magnification wide at the start and
            // end of the evaluation range. For example, magnification 100 gives ±0.2.
            double[,] _barfff = new double[2, 2];
            double[,] _barFa = new double[2, 2];
            _barfff[0, 0] = -20 / magnificationDeviation;
            _barfff[0, 1] = _start;
            _barfff[1, 0] = 20 / magnificationDeviation;
            _barfff[1, 1] = _start;
            _barFa[0, 0] = -20 / magnificationDeviation;
            _barFa[0, 1] = _end;
            _barFa[1, 0] = 20 / magnificationDeviation;
            _barFa[1, 1] = _end;
            // Each of the eight curve positions gets both bars, drawn as curves "Name3" and
            // "Name4".
            for (_NLTH = 0; _NLTH < (2 * maxProfilesOnePage); _NLTH++)
            {
                if (_NLTH == 2 * maxProfilesOnePage) text = string.Format("{0:F2}", TT_x[8]);
                else text = string.Format("{0:F2}", TT_x[_NLTH]);
                for (int iBar = 0; iBar < 2; iBar++)
                {
                    pointCount = 2;
                    ListP.Clear();
                    for (n = 0; n < pointCount; n++)
                    {
                        LPoint pointRuler = new LPoint();
                        if (iBar == 0)
                        {
                            pointRuler.x = _barfff[n, 0];
                            pointRuler.y = yScale * _barfff[n, 1];
                        }
                        else
                        {
                            pointRuler.x = _barFa[n, 0];
                            pointRuler.y = yScale * _barFa[n, 1];
                        }
                        pointRuler.Parameter = 0;
                        pointRuler.Distance = 0;
                        pointRuler.Classification = 0;
                        pointRuler.PointIndex = 0;
                        pointRuler.DivisionValue = 0;
                        ListP.Add(pointRuler);
                    }
                    if (iBar == 0)
                        plotterServer.DrawCurve(CurveStyle.DrawCurve, "PLOFLD1", Convert.ToSingle(text),
                                            0, "Name3", CurveColors.Red, ListP);
                    else
                        if (iBar == 1)
                            plotterServer.DrawCurve(CurveStyle.DrawCurve, "PLOFLD1", Convert.ToSingle(text),
                                            0, "Name4", CurveColors.Red, ListP);
                }
            }

            // This command is sent after all the PLOFLD1 curves above have been issued.
            cmd = "SetUnifyScale  \"PLOFLD1\", 1, 1, 0";
            WriteToPlotterServer(cmd);

            //********************
            // Draw Scale
            //********************
            if (magnificationDeviation <= 0.1) magnificationDeviation = 200;
            // With no usable range magnification, it is chosen so that the evaluated roll length
            // spans 45 units. For example, a roll length span of 9 gives 5.
            if (magnificationRange <= 0.1) magnificationRange = 45 / Math.Abs(_sr - _ps);
            // XZ1 and XZ2 are the data sizes of one 10-unit division horizontally and vertically.
            // They feed both the scale commands and the printed scale labels.
            double XZ1 = 10 / magnificationDeviation;
            double XZ2 = 10 / magnificationRange;

            // This loop runs one step further than the curve loops, so with four profiles per page
            // it also uses the ninth entries of TT_x and TT_y.
            for (_NLTH = 0; _NLTH < ((2 * maxProfilesOnePage) + 1); _NLTH++)
            {
                posText = string.Format("{0:F2}", TT_x[_NLTH]);
                text = string.Format("{0:F2}", XZ1);
                text2 = string.Format("{0:F2}", XZ2);
                yPosText = string.Format("{0:F2}", TT_y[_NLTH]);
                cmd = "SetPScale \"PLOFLD1\"," + posText + ", 0, 0," + text + "," + yPosText + ", 0";
                WriteToPlotterServer(cmd);
                cmd = "SetPScale \"PLOFLD1\"," + posText + ", 0, 1," + text2 + ", -1, 0";
                WriteToPlotterServer(cmd);
            }

            //***********
            System.IO.FileInfo f = new System.IO.FileInfo(Application.ExecutablePath);
            // The version line joins the assembly version with the last write time of the
            // executable.
            text = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            cmd = "DrawString \"VER\", \"PC-DMIS GEAR v" + text + " ( " + f.LastWriteTime.ToString() + " )     -  EXAMPLE INSTRUMENTS\", 5, 22, 0, 0, 90, \"AR\", 1.8, \"Black\", 131074, 0";
            WriteToPlotterServer(cmd);// Program Code
            // The measurement time, the unit name and the standard name go into the page's side
            // labels.
            text = cylGearMeasure.MeasDataTime.ToString();
            cmd = "DrawString \"DATETIME\", \"[ " + text + " ]\", 3, 9, 0, 0, 90, \"AR\", 1.8, \"Black\", 131074, 0";
            WriteToPlotterServer(cmd);// Date & Time
            text = basicParams.Unit.ToString();
            cmd = "DrawString \"UNIT\", \"[ " + text + " ]\", 3, 9, 0, 0, 90, \"AR\", 1.8, \"Black\", 131074, 0";
            WriteToPlotterServer(cmd);
            // The printed standard name comes from the enum here. The header uses stringStandard
            // instead.
            switch (basicParams.QualityStandard)
            {
                case CYGQualityStandard.DIN:
                    text = "DIN 3962"; break;
                case CYGQualityStandard.AGMA:
                    text = "AGMA 2000-A88"; break;
                case CYGQualityStandard.ISO:
                    text = "ISO 1328"; break;
                case CYGQualityStandard.JIS:
                    text = "JIS 1702"; break;
                default:
                    break;
            }
            cmd = "DrawString \"STANDARD\", \"[ " + text + " ]\", 3, 9, 0, 0, 90, \"AR\", 1.8, \"Black\", 131074, 0";
            WriteToPlotterServer(cmd);// Quality standard
            // The scan density, speed, depth and evaluation range are printed as stored, without
            // the xScale conversion. TD shows the end of the range and RD the start.
            text = string.Format("[ {0:F3} ]", profileData.ScanDensity);
            cmd = "DrawString \"T2\\Point_Density\", \"" + text + "\", 2, 1, 0, 0, 0, \"AR\", 1.6, \"Black\", 131074, 0";
            WriteToPlotterServer(cmd);
            text = string.Format("[ {0:F1}% ]", profileData.ScanSpeed);
            cmd = "DrawString \"T2\\Scan_Speed\", \"" + text + "\", 2, 1, 0, 0, 0, \"AR\", 1.6, \"Black\", 131074, 0";
            WriteToPlotterServer(cmd);
            text = string.Format("[ {0:F3} ]", profileData.ZCoordMeas);
            cmd = "DrawString \"T2\\DEPTH\", \"" + text + "\", 2, 1, 0, 0, 0, \"AR\", 1.6, \"Black\", 131074, 0";
            WriteToPlotterServer(cmd);// Depth from Start to End
            text = string.Format("[ {0:F3} ]", profileData.StartEvalRange);
            text2 = string.Format("[ {0:F3} ]", profileData.EndEvalRange);
            cmd = "DrawString \"T2\\TD\", \"" + text2 + "\", 5, 4, 0, 0, 0, \"AR\", 2.0, \"Black\", 131074, 0";
            WriteToPlotterServer(cmd);
            cmd = "DrawString \"T2\\RD\", \"" + text + "\", 5, 2, 0, 0, 0, \"AR\", 2.0, \"Black\", 131074, 0";
            WriteToPlotterServer(cmd);

            //*******************
            // Scale, Line etc.
            //*******************
            if (inch == false)
            {
                // The metric horizontal label is half a division in micrometres, truncated. For
                // example, XZ1=0.1 gives 100/2 = 50.0. The vertical label is half of XZ2.
                text = string.Format("{0:F1}", (int)(XZ1 * 1000) / 2.0);
                text2 = string.Format("{0:F2}", XZ2 / 2.0);
            }
            else
            {
                // The inch label rounds first: XZ1=0.1 gives (int)(100/2.54 + 0.5) = 39, and 39/2
                // = 19.5.
                text = string.Format("{0:F1}", (int)(XZ1 * 1000 / 2.54 + 0.5) / 2.0);
                text2 = string.Format("{0:F2}", XZ2 / 25.4 / 2.0);
            }
            cmd = "DrawString \"T2\\HA\", \"" + text + "\", 5, 3.5, 0, 0, 0, \"AR\", 1.8, \"Black\", 131074, 0";
            WriteToPlotterServer(cmd);
            cmd = "DrawString \"T2\\VA\", \"" + text2 + "\", 5, 1, 0, 0, 0, \"AR\", 1.8, \"Black\", 131074, 0";
            WriteToPlotterServer(cmd);

            //***********
            text = string.Format("{0}", (int)magnificationDeviation);
            // The magnifications are printed as ratios, with the deviation magnification truncated
            // to an integer.
            text2 = string.Format("{0:F1}", magnificationRange);
            cmd = "DrawString \"T2\\HA\", \"" + text + ":1\", 5, 12, 0, 0, 0, \"AR\", 1.8, \"Black\", 131074, 0";
            WriteToPlotterServer(cmd);
            cmd = "DrawString \"T2\\VA\", \"" + text2 + ":1\", 5, -5, 0, 0, 0, \"AR\", 1.8, \"Black\", 131074, 0";
            WriteToPlotterServer(cmd);
            //*************
            if (inch == false)
            {
                // The unit captions differ between metric and inch, and the inch horizontal
                // caption is placed at a different offset.
                cmd = "DrawString \"T2\\HA\", \"@@00B5m\", 3, 6.5, 0, 0, 0, \"AR\", 1.8, \"Black\", 130";
                WriteToPlotterServer(cmd);
                cmd = "DrawString \"T2\\VA\", \"mm\", 5, 4, 0, 0, 0, \"AR\", 1.8, \"Black\", 131074, 0";
                WriteToPlotterServer(cmd);
            }
            else
            {
                cmd = "DrawString \"T2\\HA\", \"10-4 in\", 1.5, 6.5, 0, 0, 0, \"AR\", 1.8, \"Black\", 130";
                WriteToPlotterServer(cmd);
                cmd = "DrawString \"T2\\VA\", \"in\", 5, 4, 0, 0, 0, \"AR\", 1.8, \"Black\", 131074, 0";
                WriteToPlotterServer(cmd);
            }
            // These fixed lines in T2 draw the marks beside the scale labels.
            cmd = "DrawLine  \"T2\", \"P1\", 4, 25, 9, 25";
            WriteToPlotterServer(cmd);
            cmd = "DrawLine  \"T2\", \"P1\", 4, 24, 4, 26";
            WriteToPlotterServer(cmd);
            cmd = "DrawLine  \"T2\", \"P1\", 9, 24, 9, 26";
            WriteToPlotterServer(cmd);
            cmd = "DrawLine  \"T2\", \"P1\", 11, 47, 11, 52";
            WriteToPlotterServer(cmd);
            cmd = "DrawLine  \"T2\", \"P1\", 10, 47, 12, 47";
            WriteToPlotterServer(cmd);
            cmd = "DrawLine  \"T2\", \"P1\", 10, 52, 12, 52";
            WriteToPlotterServer(cmd);
            //*******************
            // Draw Header Text
            //*******************
            cmd = "AddString  \"T1\",\"" + GearMainWindow.evaCylGear.plotInfo.ProgramNo + "\", 1, 3";
            // The header values are copied verbatim from evaCylGear.plotInfo. The two numbers
            // place each string in table T1.
            WriteToPlotterServer(cmd);// ProgramCode
            cmd = "AddString  \"T1\",\"" + GearMainWindow.evaCylGear.plotInfo.Notation + "\", 2, 3";
            WriteToPlotterServer(cmd);// TypeOfGear
            cmd = "AddString  \"T1\",\"" + GearMainWindow.evaCylGear.plotInfo.DrawingNo + "\", 3, 3";
            WriteToPlotterServer(cmd);// Drawing No.
            cmd = "AddString  \"T1\",\"" + GearMainWindow.evaCylGear.plotInfo.SerialNumber + "\", 4, 3";
            WriteToPlotterServer(cmd);// Serial No.
            cmd = "AddString  \"T1\",\"" + GearMainWindow.evaCylGear.plotInfo.PartNumber + "\", 5, 3";
            WriteToPlotterServer(cmd);// Part Name
            cmd = "AddString  \"T1\",\"" + GearMainWindow.evaCylGear.plotInfo.MachineID + "\", 6, 3";
            WriteToPlotterServer(cmd);// Mach Id
            cmd = "AddString  \"T1\",\"" + GearMainWindow.evaCylGear.plotInfo.Inspector + "\", 1, 9";
            WriteToPlotterServer(cmd);// Operator
            cmd = "AddString  \"T1\",\"" + GearMainWindow.evaCylGear.plotInfo.DateTime + "\", 2, 9";
            WriteToPlotterServer(cmd);// Measurement date/time
            cmd = "AddString  \"T1\",\"" + stringStandard + "\", 3, 9";
            WriteToPlotterServer(cmd);// Quality Grade standard
            // The tooth count comes from the basic parameters, not from the number of measured
            // teeth.
            text = string.Format("{0}", iUsethis);
            cmd = "AddString  \"T1\",\"" + text + "\", 1, 6";
            WriteToPlotterServer(cmd);
            // The module or pitch value is printed as entered, not after the inch conversion. Its
            // caption is written only when culturenum is 1.
            text = string.Format("{0:F3}", basicParams.NormModule);
            if (culturenum == 1)
            {
                if (basicParams.Unit == CYGearUnit.inch) cmd = "AddString  \"T1\",\"Norm. Diametral Pitch\", 2, 4"; else cmd = "AddString  \"T1\",\"Norm. Module\", 2, 4";
                WriteToPlotterServer(cmd);
            }
            cmd = "AddString  \"T1\",\"" + text + "\", 2, 6";
            WriteToPlotterServer(cmd);
            text = string.Format("{0:F3}", basicParams.AddendumModifier);
            cmd = "AddString  \"T1\",\"" + text + "\", 4, 9";
            WriteToPlotterServer(cmd);// Modified Addendum factor
            text = string.Format("{0:F5}", rollAngle);
            cmd = "AddString  \"T1\", \"" + text + "\", 3, 6";
            WriteToPlotterServer(cmd);// Pressure angle
            text = string.Format("{0:F5}", absHelixAngle);
            cmd = "AddString  \"T1\", \"" + text + "\", 4, 6";
            WriteToPlotterServer(cmd);// Helix angle
            // The helix direction is written as "S" for spur, "LH" or "RH".
            if (helixdLabel == 0)
                cmd = "AddString  \"T1\", \"S\", 5, 6";
            else
                if (helixdLabel == 1)
                    cmd = "AddString  \"T1\", \"LH\", 5, 6";
                else
                    cmd = "AddString  \"T1\", \"RH\", 5, 6";
            WriteToPlotterServer(cmd);// Helix direction
            text = string.Format("{0:F3}", faceWidthInput);
            cmd = "AddString  \"T1\", \"" + text + "\", 6, 6";
            WriteToPlotterServer(cmd);// Facewidth
            // StartDiameter and EndDiameter are printed raw, so they appear as roll lengths or
            // angles when the involute is defined that way.
            text = string.Format("{0:F3} / {1:F3}", profileData.StartDiameter, profileData.EndDiameter);
            cmd = "AddString  \"T1\", \" " + text + "\", 5, 9";
            WriteToPlotterServer(cmd);// Evaluation range diameters
            // The Z evaluation range is shown only when a helix feature exists and is flagged to
            // be measured.
            if (cylGearMeasure.measFeatures.featHelix != null && cylGearMeasure.measFeatures.featHelix.MeasureNow)
            {
                text = string.Format("{0:F3} / {1:F3}", cylGearMeasure.measFeatures.featHelix.StartZCoord, cylGearMeasure.measFeatures.featHelix.EndZCoord);
                cmd = "AddString  \"T1\", \" " + text + "\", 6, 9";
                WriteToPlotterServer(cmd);// Evaluation range Z
            }

            //********************
            // Per flank values
            //********************
            int[] _RL = { 8, 14, 6, 16, 4, 18, 2, 20 };

            // _RL maps each flank slot to its column in table T4, and the column after it receives
            // the out-of-tolerance marker. Rows 1 to 5 hold slope, total, form, crowning and
            // profile error.
            for (_NLTH = 0; _NLTH < 2 * maxProfilesOnePage; _NLTH++)
            {
                posText = string.Format("{0}", _RL[_NLTH]);
                markPosText = string.Format("{0}", _RL[_NLTH] + 1);
                text = string.Format("{0:F1}", t3L[_NLTH]);
                cmd = "AddString  \"T4\", \"" + text + "\", 1," + posText;
                WriteToPlotterServer(cmd);
                // A marker is written only when the tolerance is above 0.01. The slope deviation
                // is compared by absolute value, the others by signed value.
                if (t3 > 0.01 && Math.Abs(t3L[_NLTH]) > t3)
                {
                    cmd = "AddString  \"T4\", \"@@25C4\", 1," + markPosText;
                    WriteToPlotterServer(cmd);
                }
                text = string.Format("{0:F1}", t1L[_NLTH]);
                cmd = "AddString  \"T4\", \"" + text + "\", 2," + posText;
                WriteToPlotterServer(cmd);
                if (t1 > 0.01 && t1L[_NLTH] > t1)
                {
                    cmd = "AddString  \"T4\", \"@@25C4\", 2," + markPosText;
                    WriteToPlotterServer(cmd);
                }
                text = string.Format("{0:F1}", t2L[_NLTH]);
                cmd = "AddString  \"T4\", \"" + text + "\", 3," + posText;
                WriteToPlotterServer(cmd);
                if (t2 > 0.01 && t2L[_NLTH] > t2)
                {
                    cmd = "AddString  \"T4\", \"@@25C4\", 3," + markPosText;
                    WriteToPlotterServer(cmd);
                }

                if (inch == true) unifyYScale = 10000; else unifyYScale = 1000;
                // Crowning is shown only in parabola mode. It is flagged when it lies outside the
                // crown band scaled to display units.
                if (optCrown == "Y")
                {
                    text = string.Format("{0:F1}", crownL[_NLTH]);
                    cmd = "AddString  \"T4\", \"" + text + "\", 4," + posText;
                    WriteToPlotterServer(cmd);
                    if (crownL[_NLTH] > maxCrown * unifyYScale || crownL[_NLTH] < minCrown * unifyYScale)
                    {
                        cmd = "AddString  \"T4\", \"@@25C4\", 4," + markPosText;
                        WriteToPlotterServer(cmd);
                    }
                }
                //******
                // Flank averages
                //******
                text = string.Format("{0:F1}", t1sumL);
                // The page averages go to table T8: left flank in columns 3, 6 and 9, right flank
                // in 15, 18 and 21.
                cmd = "AddString  \"T8\", \"" + text + "\", 1, 3";
                WriteToPlotterServer(cmd);
                text = string.Format("{0:F1}", t3sumL);
                cmd = "AddString  \"T8\", \"" + text + "\", 1, 6";
                WriteToPlotterServer(cmd);
                text = string.Format("{0:F1}", t2sumL);
                cmd = "AddString  \"T8\", \"" + text + "\", 1, 9";
                WriteToPlotterServer(cmd);
                text = string.Format("{0:F1}", t1sumR);
                cmd = "AddString  \"T8\", \"" + text + "\", 1, 15";
                WriteToPlotterServer(cmd);
                text = string.Format("{0:F1}", t3sumR);
                cmd = "AddString  \"T8\", \"" + text + "\", 1, 18";
                WriteToPlotterServer(cmd);
                text = string.Format("{0:F1}", t2sumR);
                cmd = "AddString  \"T8\", \"" + text + "\", 1, 21";
                WriteToPlotterServer(cmd);
                //******
                // Profile error
                //******
                if (iStandard == 0)
                {
                    // The profile error row is filled only for the AGMA standard (index 0).
                    text = string.Format("{0:F1}", t4L[_NLTH]);
                    cmd = "AddString  \"T4\", \"" + text + "\", 5," + posText;
                    WriteToPlotterServer(cmd);
                    if (t4 > 0.01 && t4L[_NLTH] > t4)
                    {
                        cmd = "AddString  \"T4\", \"@@25C4\", 5," + markPosText;
                        WriteToPlotterServer(cmd);
                    }
                }
            }

            double crownScale;
            if (inch == true) crownScale = 10000;
            else crownScale = 1000;

            // Tolerances at or below 0.01 are treated as unset and leave their cell in column 11
            // empty.
            if (t3 > 0.01)
            {
                text = string.Format("{0:F1}", t3);
                cmd = "AddString  \"T4\", \"@@00B1" + text + "\", 1, 11";
                WriteToPlotterServer(cmd);
            }
            if (t1 > 0.01)
            {
                text = string.Format("{0:F1}", t1);
                cmd = "AddString  \"T4\", \"" + text + "\", 2, 11";
                WriteToPlotterServer(cmd);
            }
            if (t2 > 0.01)
            {
                text = string.Format("{0:F1}", t2);
                cmd = "AddString  \"T4\", \"" + text + "\", 3, 11";
                WriteToPlotterServer(cmd);
            }
            // The crown band is printed without decimals once either bound exceeds 100 display
            // units, otherwise with one decimal.
            if (optCrown == "Y" && maxCrown * crownScale > 0.01)
            {
                if (maxCrown * crownScale > 100 || minCrown * crownScale > 100)
                {
                    text = string.Format("{0:F0}/{1:F0}", (maxCrown * crownScale), (minCrown * crownScale));
                }
                else
                {
                    text = string.Format("{0:F1}/{1:F1}", (maxCrown * crownScale), (minCrown * crownScale));
                }
                cmd = "AddString  \"T4\", \"" + text + "\", 4, 11";
                WriteToPlotterServer(cmd);
            }
            if (t4 > 0.01)
            {
                text = string.Format("{0:F1}", t4);
                cmd = "AddString  \"T4\", \"" + text + "\", 5, 11";
                WriteToPlotterServer(cmd);
            }

            //**********
            //    Quality grades, left flank
            //**********
            if (qAngleL >= 0)
            {
                // Left flank grades go in column 10 of table T4, one row per quantity. Grade −1
                // prints "XX".
                text = string.Format("{0}", qAngleL);
                cmd = "AddString  \"T4\", \"" + text + "\", 1, 10";
                WriteToPlotterServer(cmd);
            }
            else if (qAngleL == -1)
            {
                text = string.Format("{0}", "XX");
                cmd = "AddString  \"T4\", \"" + text + "\", 1, 10";
                WriteToPlotterServer(cmd);
            }
            if (qTotalL >= 0)
            {
                text = string.Format("{0}", qTotalL);
                cmd = "AddString  \"T4\", \"" + text + "\", 2, 10";
                WriteToPlotterServer(cmd);
            }
            else if (qTotalL == -1)
            {
                text = string.Format("{0}", "XX");
                cmd = "AddString  \"T4\", \"" + text + "\", 2, 10";
                WriteToPlotterServer(cmd);
            }
            if (qFormL >= 0)
            {
                text = string.Format("{0}", qFormL);
                cmd = "AddString  \"T4\", \"" + text + "\", 3, 10";
                WriteToPlotterServer(cmd);
            }
            else if (qFormL == -1)
            {
                text = string.Format("{0}", "XX");
                cmd = "AddString  \"T4\", \"" + text + "\", 3, 10";
                WriteToPlotterServer(cmd);
            }
            if (qProfErrL >= 0)
            {
                text = string.Format("{0}", qProfErrL);
                cmd = "AddString  \"T4\", \"" + text + "\", 5, 10";
                WriteToPlotterServer(cmd);
            }
            else if (qProfErrL == -1)
            {
                text = string.Format("{0}", "XX");
                cmd = "AddString  \"T4\", \"" + text + "\", 5, 10";
                WriteToPlotterServer(cmd);
            }

            //**********
            //    Quality grades, right flank
            //**********
            if (qAngleR >= 0)
            {
                // Right flank grades use the same rows in column 22.
                text = string.Format("{0}", qAngleR);
                cmd = "AddString  \"T4\", \"" + text + "\", 1, 22";
                WriteToPlotterServer(cmd);
            }
            else if (qAngleR == -1)
            {
                text = string.Format("{0}", "XX");
                cmd = "AddString  \"T4\", \"" + text + "\", 1, 22";
                WriteToPlotterServer(cmd);
            }
            if (qTotalR >= 0)
            {
                text = string.Format("{0}", qTotalR);
                cmd = "AddString  \"T4\", \"" + text + "\", 2, 22";
                WriteToPlotterServer(cmd);
            }
            else if (qTotalR == -1)
            {
                text = string.Format("{0}", "XX");
                cmd = "AddString  \"T4\", \"" + text + "\", 2, 22";
                WriteToPlotterServer(cmd);
            }
            if (qFormR >= 0)
            {
                text = string.Format("{0}", qFormR);
                cmd = "AddString  \"T4\", \"" + text + "\", 3, 22";
                WriteToPlotterServer(cmd);
            }
            else if (qFormR == -1)
            {
                text = string.Format("{0}", "XX");
                cmd = "AddString  \"T4\", \"" + text + "\", 3, 22";
                WriteToPlotterServer(cmd);
            }
            if (qProfErrR >= 0)
            {
                text = string.Format("{0}", qProfErrR);
                cmd = "AddString  \"T4\", \"" + text + "\", 5, 22";
                WriteToPlotterServer(cmd);
            }
            else if (qProfErrR == -1)
            {
                text = string.Format("{0}", "XX");
                cmd = "AddString  \"T4\", \"" + text + "\", 5, 22";
                WriteToPlotterServer(cmd);
            }

            // A standard letter is written in column 12: only on the profile error row for AGMA,
            // and on the first three rows for the other standards.
            if (iStandard == 0)
            {
                cmd = "AddString  \"T4\", \"A\", 5, 12";
                WriteToPlotterServer(cmd);
            }
            else if (iStandard == 1)
            {
                cmd = "AddString  \"T4\", \"D\", 1, 12";
                WriteToPlotterServer(cmd);
                cmd = "AddString  \"T4\", \"D\", 2, 12";
                WriteToPlotterServer(cmd);
                cmd = "AddString  \"T4\", \"D\", 3, 12";
                WriteToPlotterServer(cmd);
            }
            else if (iStandard == 2)
            {
                cmd = "AddString  \"T4\", \"I\", 1, 12";
                WriteToPlotterServer(cmd);
                cmd = "AddString  \"T4\", \"I\", 2, 12";
                WriteToPlotterServer(cmd);
                cmd = "AddString  \"T4\", \"I\", 3, 12";
                WriteToPlotterServer(cmd);
            }
            else if (iStandard == 3)
            {
                cmd = "AddString  \"T4\", \"J\", 1, 12";
                WriteToPlotterServer(cmd);
                cmd = "AddString  \"T4\", \"J\", 2, 12";
                WriteToPlotterServer(cmd);
                cmd = "AddString  \"T4\", \"J\", 3, 12";
                WriteToPlotterServer(cmd);
            }
            // The requested grade is echoed in column 13 on the same rows as the standard letter,
            // and only when it passed the range check.
            if (qualityGrade >= 0)
            {
                text = string.Format("{0}", qualityGrade);
                if (iStandard == 0)
                {
                    cmd = "AddString  \"T4\", \"" + text + "\", 5, 13";
                    WriteToPlotterServer(cmd);
                }
                else if (iStandard == 1 || iStandard == 2 || iStandard == 3)
                {
                    cmd = "AddString  \"T4\", \"" + text + "\", 1, 13";
                    WriteToPlotterServer(cmd);
                    cmd = "AddString  \"T4\", \"" + text + "\", 2, 13";
                    WriteToPlotterServer(cmd);
                    cmd = "AddString  \"T4\", \"" + text + "\", 3, 13";
                    WriteToPlotterServer(cmd);
                }
            }
        }
    }
}
