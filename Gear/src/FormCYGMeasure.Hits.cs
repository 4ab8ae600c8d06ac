/*
 * Moves gear measurement hit points between comma-separated text files and the measurement
 * features held by the MDI parent FormMain, and handles the measurement dialog's browse,
 * scan-setting, apply, close and text-validation events. The three Write methods build nominal
 * points from the gear's basic parameters, rotate them by the tooth pitch angle and write a header
 * line followed by x,y,z,i,j,k lines. Pitch gets two points per tooth on the pitch circle. Profile
 * and lead get per-tooth left and right blocks from CalculateProfilePoints or CalculateLeadPoints.
 * The three Read methods parse files of six-number point lines back into DrarenoBevelPoint objects
 * and clear and refill the pitch, profile or helix feature's point lists. Every member reaches
 * shared state by casting this.MdiParent to FormMain, and scan settings live in this form's
 * fields, which are exchanged with FormScanParams.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;

namespace RalraNor.Gear
{
	/// <summary>
	///   Summary description for FormCYGMeasure.
	/// </summary>
	public partial class FormCYGMeasure : Form
	{
        /// <summary>
        /// Scan settings edited through btnScanSetting_Click. The two point densities are stored in
        /// millimetre form: when the point count is not in use and the gear is in inches, the
        /// dialog shows them divided by 25.4 and the entered values are multiplied back by 25.4.
        /// </summary>
        public double pointDensityProf = 2;
        public double pointDensityHelix = 2;
        public double scanSpeedProf = 20;
        public double scanSpeedHelix = 20;
        public int crossingNumber = 1;

        /// <summary>
        /// Default locations for the three hit files. The Read and Write methods below take their
        /// file name as an argument and do not read these fields themselves.
        /// </summary>
        public string PitchDataFile = @"C:\PitchDataFile.txt";
        public string ProfileDataFile = @"C:\ProfileDataFile.txt";
        public string HelixLeadDataFile = @"C:\HelixLeadDataFile.txt";

		/// <summary>
		/// MdiParent is set right after the controls are built. Every handler and every Read/Write
		/// method casts MdiParent to FormMain, so main must be that MDI container; WinForms throws
		/// ArgumentException when the given parent's IsMdiContainer is false.
		/// </summary>
		public FormCYGMeasure(FormMain main)
		{
			InitializeComponent();
			this.MdiParent = main;
		}

        /// <summary>
        /// Replaces the pitch feature's left and right point lists with points read from FileName.
        /// The first line holds a count and an eps value. After it, lines alternate left and right,
        /// each holding six comma-separated numbers that are passed in order to the
        /// DrarenoBevelPoint constructor along with eps.
        /// </summary>
        private void ReadPitchHits(string FileName)
        {
            FormMain frmMain;

            frmMain = (FormMain)this.MdiParent;
            CylinderGear.Lib.CYGPitch pitch = frmMain.mesCylGear.measFeatures.featPitch;
            SpiralBevelGear.Lib.DrarenoBevelPoint p = null;
            StreamReader sr = new System.IO.StreamReader(FileName);
            string s = sr.ReadLine();

            char[] cDelimiters = { ',' };

            string[] strArray = s.Split(cDelimiters);
            // Numbers are parsed with the invariant culture, so the file must use '.' as the
            // decimal separator whatever the machine's locale; a decimal comma would be taken as a
            // field break by the Split above.
            int total = Convert.ToInt32(strArray[0]);
            double eps = Convert.ToDouble(strArray[1], CultureInfo.InvariantCulture);

            pitch.LeftPoints.Clear();
            pitch.RightPoints.Clear();
            // total counts single points, so the loop reads total / 2 left/right pairs. Integer
            // division drops an odd last point: total 7 reads 3 pairs, that is 6 lines. The lists
            // are already cleared, so a file that runs short (ReadLine returns null and Split
            // throws) leaves only the pairs read before the failure.
            for (int i = 0; i < total / 2; i++)
            {
                s = sr.ReadLine();
                strArray = s.Split(cDelimiters);
                p = new SpiralBevelGear.Lib.DrarenoBevelPoint(Convert.ToDouble(strArray[0], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[1], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[2], CultureInfo.InvariantCulture),
                    Convert.ToDouble(strArray[3], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[4], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[5], CultureInfo.InvariantCulture), eps);
                // CompensatePoint takes the point by ref and may replace it, so the list receives
                // whatever p holds afterwards, not necessarily the object just constructed.
                GearMath.CompensatePoint(ref p, eps / 2);
                pitch.LeftPoints.Add(p);
                s = sr.ReadLine();
                strArray = s.Split(cDelimiters);
                p = new SpiralBevelGear.Lib.DrarenoBevelPoint(Convert.ToDouble(strArray[0], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[1], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[2], CultureInfo.InvariantCulture),
                    Convert.ToDouble(strArray[3], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[4], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[5], CultureInfo.InvariantCulture), eps);
                GearMath.CompensatePoint(ref p, eps / 2);
                pitch.RightPoints.Add(p);
            }
            sr.Close();
        }

        /// <summary>
        /// Rebuilds featProfile.MeasuredData from FileName, one ToothPoints per tooth. The header
        /// gives num teeth and pt points per flank. Each tooth then has a label line, pt left-flank
        /// lines, a second label line and pt right-flank lines, so a tooth spans 2 * pt + 2 lines;
        /// pt 10 gives 22.
        /// </summary>
        private void ReadProfileHits(string FileName)
        {
            FormMain frmMain;

            frmMain = (FormMain)this.MdiParent;
            CylinderGear.Lib.CYGProfile profile;
            profile = frmMain.mesCylGear.measFeatures.featProfile;
            SpiralBevelGear.Lib.DrarenoBevelPoint p = null;
            CylinderGear.Lib.ToothPoints tooth = null;
            StreamReader sr = new System.IO.StreamReader(FileName);
            string s = sr.ReadLine();

            char[] cDelimiters = { ',' };

            string[] strArray = s.Split(cDelimiters);
            // Points here are built with a fixed eps of 3 and are not passed through
            // CompensatePoint, unlike those in ReadPitchHits.
            double eps = 3;
            int num = Convert.ToInt32(strArray[0]);
            int pt = Convert.ToInt32(strArray[1]);
            // Cleared before reading, so an exception part-way through leaves the teeth already
            // added in place.
            profile.MeasuredData.Clear();
            for (int i = 0; i < num; i++)
            {
                tooth = new CylinderGear.Lib.ToothPoints();
                // ToothIndex comes from the tooth's position in the file (1, 2, 3 …), not from the
                // label line, whose text is read and discarded.
                tooth.ToothIndex = i + 1;
                tooth.LeftPoints = new ArrayList();
                tooth.RightPoints = new ArrayList();

                //read tooth index
                s = sr.ReadLine();

                for (int j = 0; j < pt; j++)
                {
                    s = sr.ReadLine();
                    strArray = s.Split(cDelimiters);
                    p = new SpiralBevelGear.Lib.DrarenoBevelPoint(Convert.ToDouble(strArray[0], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[1], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[2], CultureInfo.InvariantCulture),
                        Convert.ToDouble(strArray[3], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[4], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[5], CultureInfo.InvariantCulture), eps);
                    tooth.LeftPoints.Add(p);
                }

                //read tooth index
                s = sr.ReadLine();
                for (int j = 0; j < pt; j++)
                {
                    s = sr.ReadLine();
                    strArray = s.Split(cDelimiters);
                    p = new SpiralBevelGear.Lib.DrarenoBevelPoint(Convert.ToDouble(strArray[0], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[1], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[2], CultureInfo.InvariantCulture),
                        Convert.ToDouble(strArray[3], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[4], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[5], CultureInfo.InvariantCulture), eps);
                    tooth.RightPoints.Add(p);
                }

                profile.MeasuredData.Add(tooth);
            }
            sr.Close();
        }

        /// <summary>
        /// Same layout and parsing as ReadProfileHits, filling featHelix.MeasuredData instead. The
        /// label lines are skipped, ToothIndex follows file position, and points keep eps 3 without
        /// compensation.
        /// </summary>
        private void ReadHelixLeadHits(string FileName)
        {
            FormMain frmMain;

            frmMain = (FormMain)this.MdiParent;
            CylinderGear.Lib.CYGHelix helix = frmMain.mesCylGear.measFeatures.featHelix;
            SpiralBevelGear.Lib.DrarenoBevelPoint p = null;
            CylinderGear.Lib.ToothPoints tooth = null;
            StreamReader sr = new System.IO.StreamReader(FileName);
            string s = sr.ReadLine();

            char[] cDelimiters = { ',' };

            string[] strArray = s.Split(cDelimiters);
            double eps = 3;
            int num = Convert.ToInt32(strArray[0]);
            int pt = Convert.ToInt32(strArray[1]);
            helix.MeasuredData.Clear();
            for (int i = 0; i < num; i++)
            {
                tooth = new CylinderGear.Lib.ToothPoints();
                tooth.ToothIndex = i + 1;
                tooth.LeftPoints = new ArrayList();
                tooth.RightPoints = new ArrayList();

                //read tooth index
                s = sr.ReadLine();

                for (int j = 0; j < pt; j++)
                {
                    s = sr.ReadLine();
                    strArray = s.Split(cDelimiters);
                    p = new SpiralBevelGear.Lib.DrarenoBevelPoint(Convert.ToDouble(strArray[0], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[1], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[2], CultureInfo.InvariantCulture),
                        Convert.ToDouble(strArray[3], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[4], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[5], CultureInfo.InvariantCulture), eps);
                    tooth.LeftPoints.Add(p);
                }

                //read tooth index
                s = sr.ReadLine();
                for (int j = 0; j < pt; j++)
                {
                    s = sr.ReadLine();
                    strArray = s.Split(cDelimiters);
                    p = new SpiralBevelGear.Lib.DrarenoBevelPoint(Convert.ToDouble(strArray[0], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[1], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[2], CultureInfo.InvariantCulture),
                        Convert.ToDouble(strArray[3], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[4], CultureInfo.InvariantCulture), Convert.ToDouble(strArray[5], CultureInfo.InvariantCulture), eps);
                    tooth.RightPoints.Add(p);
                }

                helix.MeasuredData.Add(tooth);
            }
            sr.Close();
        }

        /// <summary>
        /// Writes two nominal pitch points per tooth on the pitch circle. It derives a half-angle
        /// theta0 from the tooth thickness or space width, corrected for the involute shift between
        /// the nominal pressure angle and the pitch circle. It then builds points p1 and p2
        /// mirrored about the X axis and writes them, rotated tooth by tooth, after a header line.
        /// </summary>
        private void WritePitchHits(string FileName)
        {
            StreamWriter sw = new StreamWriter(FileName);
            FormMain frmMain = (FormMain)this.MdiParent;
            CylinderGear.Lib.CylGear cylinderGear = frmMain.cylinderGear;
            CylinderGear.Lib.CYGBasicParam basicParam = cylinderGear.BasicParams;
            CYGMeasure cylMeasure = frmMain.mesCylGear;

            CylinderGear.Lib.CYGMeasParams measParams = cylMeasure.measParams;
            CylinderGear.Lib.CYGPitch featPitch = cylMeasure.measFeatures.featPitch;
            CylinderGear.Lib.CYGProfile featProfile = cylMeasure.measFeatures.featProfile;
            CylinderGear.Lib.CYGHelix featHelix = cylMeasure.measFeatures.featHelix;
            double pcDiam = 0.0;
            int j;

            // CalcValues runs before the pitch circle diameter is taken. pcDiam must be positive
            // and at least BaseCircleDiam, or the Acos below yields NaN and the written x, y and
            // direction values become NaN.
            CalcValues();
            pcDiam = CalcPitchCircleDiameter();

            double pressureAngle = basicParam.TransvPressureAngle;
            double tth;
            // External gears use the space width and every other orientation the calculated tooth
            // thickness; tth is the arc that theta0 is derived from.
            if (basicParam.Orientation == CylinderGear.Lib.CYGearOrientation.External)
                tth = basicParam.SpaceWidth;
            else
                tth = basicParam.CalcToothThickness;

            // Atan(Tan(x)) returns x for x in (-π/2, π/2), so for helix angles strictly between
            // -90 and 90 degrees this is just the angle converted with DEG2RAD; 20° gives about
            // 0.349. A left-hand helix then flips its sign.
            double helixAngle = Math.Atan(Math.Tan(basicParam.HelixAngle * DEG2RAD));
            double pressureAngleRad;
            // Pressure angle at the pitch circle, from cos α = base diameter / pitch diameter;
            // base 37.59 over pitch 40 gives about 0.349 rad (20°).
            pressureAngleRad = Math.Acos(basicParam.BaseCircleDiam / pcDiam);
            if (basicParam.HelixDirection == CylinderGear.Lib.CYGearHelixDirection.Left)   // L
                helixAngle *= -1;
            // angle1 and angle2 are the involute function tan α − α at the nominal transverse
            // pressure angle and at pressureAngleRad. ang3 shifts the arc tth by pcDiam times
            // their difference, and dividing by the diameter rather than the radius makes theta0
            // half the angle that arc subtends. If both angles are 20° the shift is zero, and tth
            // 3.14 on pcDiam 40 gives theta0 = 0.0785 rad, about 4.5°.
            double angle1 = Math.Tan(pressureAngle * DEG2RAD) - pressureAngle * DEG2RAD;
            double angle2 = Math.Tan(pressureAngleRad) - pressureAngleRad;
            double ang3 = tth - pcDiam * (angle2 - angle1);
            double theta0 = ang3 / pcDiam;
            // The pitch circle radius, used as the point radius and written to the header.
            double pcRadius = pcDiam / 2;
            SpiralBevelGear.Lib.DrarenoBevelPoint p1 = new SpiralBevelGear.Lib.DrarenoBevelPoint();
            SpiralBevelGear.Lib.DrarenoBevelPoint p2 = new SpiralBevelGear.Lib.DrarenoBevelPoint();

            // p1 sits at +theta0 on the pitch circle (Y = r·sin θ0) and p2 at −theta0, both at the
            // pitch measurement Z. Each direction has the form (±sin(α − θ0)·cos β, ±cos(α −
            // θ0)·cos β, ±sin β), where β is the signed helix angle, because √(1 − sin²β) = |cos
            // β|; so I² + J² + K² = 1. The external-gear branches use the exact negation of the
            // internal-gear vectors.
            if (basicParam.Orientation != CylinderGear.Lib.CYGearOrientation.External)
            {
                p1.K = Math.Sin(helixAngle);
                p1.I = Math.Sin(pressureAngleRad - theta0) * Math.Sqrt(1 - Math.Pow(-Math.Sin(helixAngle), 2.0));
                p1.J = Math.Cos(pressureAngleRad - theta0) * Math.Sqrt(1 - Math.Pow(-Math.Sin(helixAngle), 2.0));
                p1.X = pcRadius * Math.Cos(-theta0);
                p1.Y = -pcRadius * Math.Sin(-theta0);
                p1.Z = featPitch.MeasZCoord;
            }
            else
            {
                p1.K = -Math.Sin(helixAngle);
                p1.I = -Math.Sin(pressureAngleRad - theta0) * Math.Sqrt(1 - Math.Pow(-Math.Sin(helixAngle), 2.0));
                p1.J = -Math.Cos(pressureAngleRad - theta0) * Math.Sqrt(1 - Math.Pow(-Math.Sin(helixAngle), 2.0));
                p1.X = pcRadius * Math.Cos(-theta0);
                p1.Y = -pcRadius * Math.Sin(-theta0);
                p1.Z = featPitch.MeasZCoord;
            }

            if (basicParam.Orientation != CylinderGear.Lib.CYGearOrientation.External)
            {
                p2.K = -Math.Sin(helixAngle);
                p2.I = Math.Sin(pressureAngleRad - theta0) * Math.Sqrt(1 - Math.Pow(-Math.Sin(helixAngle), 2.0));
                p2.J = -Math.Cos(pressureAngleRad - theta0) * Math.Sqrt(1 - Math.Pow(-Math.Sin(helixAngle), 2.0));
                p2.X = pcRadius * Math.Cos(-theta0);
                p2.Y = pcRadius * Math.Sin(-theta0);
                p2.Z = featPitch.MeasZCoord;
            }
            else
            {
                p2.K = Math.Sin(helixAngle);
                p2.I = -Math.Sin(pressureAngleRad - theta0) * Math.Sqrt(1 - Math.Pow(Math.Sin(helixAngle), 2.0));
                p2.J = Math.Cos(pressureAngleRad - theta0) * Math.Sqrt(1 - Math.Pow(Math.Sin(helixAngle), 2.0));
                p2.X = pcRadius * Math.Cos(-theta0);
                p2.Y = pcRadius * Math.Sin(-theta0);
                p2.Z = featPitch.MeasZCoord;
            }

            // Header: point count (two per tooth), pitch radius and measurement Z. The invariant
            // culture keeps '.' decimals so the commas stay unambiguous.
            sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", (cylinderGear.BasicParams.ToothNum * 2), pcRadius, featPitch.MeasZCoord));
            SpiralBevelGear.Lib.DrarenoBevelPoint p;
            // Degrees between neighbouring teeth; 24 teeth give 15, so tooth j = 3 is written
            // rotated by −45. Each tooth writes p1 first, then p2, which is the first-left,
            // then-right order that ReadPitchHits reads.
            double pit_rot = 360.0 / (double)basicParam.ToothNum;

            for (j = 0; j < basicParam.ToothNum; j++)
            {
                p = GearMath.RotatePoint(p1, -j * pit_rot);
                sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}", p.X, p.Y, p.Z, p.I, p.J, p.K));
                p = GearMath.RotatePoint(p2, -j * pit_rot);
                sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}", p.X, p.Y, p.Z, p.I, p.J, p.K));
            }
            sw.Close();
        }

        /// <summary>
        /// Writes nominal lead scan points for the teeth listed in featHelix.TeethList.
        /// CalculateLeadPoints fills left_points and right_points, each sized PointsNumber. Their
        /// xyzijk entries 0–5 become DrarenoBevelPoints, which are rotated per tooth and written in
        /// the label-plus-block layout that ReadHelixLeadHits reads.
        /// </summary>
        private void WriteHelixLeadHits(string FileName)
        {
            StreamWriter sw = new StreamWriter(FileName);
            FormMain frmMain = (FormMain)this.MdiParent;
            CylinderGear.Lib.CylGear cylinderGear = frmMain.cylinderGear;
            CylinderGear.Lib.CYGBasicParam basicParam = cylinderGear.BasicParams;
            CYGMeasure cylMeasure = frmMain.mesCylGear;

            CylinderGear.Lib.CYGMeasParams measParams = cylMeasure.measParams;
            CylinderGear.Lib.CYGPitch featPitch = cylMeasure.measFeatures.featPitch;
            CylinderGear.Lib.CYGProfile featProfile = cylMeasure.measFeatures.featProfile;
            CylinderGear.Lib.CYGHelix featHelix = cylMeasure.measFeatures.featHelix;

            char[] cDelimiters = { ',' };
            string[] TeethList;

            // TeethList is a comma-separated string. It must hold at least TeethNumber entries,
            // since TeethList[j] is read for j up to TeethNumber − 1 and a shorter list throws
            // IndexOutOfRangeException. Entries are not trimmed and are written as given.
            TeethList = featHelix.TeethList.Split(cDelimiters);
            point6[] left_points, right_points;

            left_points = new point6[featHelix.PointsNumber];
            right_points = new point6[featHelix.PointsNumber];
            double pit_rot = 360.0 / (double)basicParam.ToothNum;
            CalculateLeadPoints(ref left_points, ref right_points);
            SpiralBevelGear.Lib.DrarenoBevelPoint[] lp;

            lp = new SpiralBevelGear.Lib.DrarenoBevelPoint[featHelix.PointsNumber];
            SpiralBevelGear.Lib.DrarenoBevelPoint[] rp;

            rp = new SpiralBevelGear.Lib.DrarenoBevelPoint[featHelix.PointsNumber];
            for (int j = 0; j < featHelix.PointsNumber; j++)
            {
                lp[j] = new SpiralBevelGear.Lib.DrarenoBevelPoint(left_points[j].xyzijk[0], left_points[j].xyzijk[1], left_points[j].xyzijk[2], left_points[j].xyzijk[3], left_points[j].xyzijk[4], left_points[j].xyzijk[5]);
                rp[j] = new SpiralBevelGear.Lib.DrarenoBevelPoint(right_points[j].xyzijk[0], right_points[j].xyzijk[1], right_points[j].xyzijk[2], right_points[j].xyzijk[3], right_points[j].xyzijk[4], right_points[j].xyzijk[5]);
            }
            // Header: teeth count, points per flank, measurement radius (half of MeasDiameter),
            // start Z and end Z.
            sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4}", featHelix.TeethNumber, featHelix.PointsNumber, featHelix.MeasDiameter / 2, featHelix.StartZCoord, featHelix.EndZCoord));
            SpiralBevelGear.Lib.DrarenoBevelPoint p = null;
            for (int j = 0; j < featHelix.TeethNumber; j++)
            {
                p = null;
                // Rotation uses the loop position j, not the number in TeethList. With TeethList
                // "1,5,9" and 36 teeth, the labels are 1, 5 and 9 but the rotations are 0°, 10°
                // and 20°. The angle here is positive, the opposite sense to WritePitchHits.
                double rot = pit_rot * j;
                // The block labelled L is written from rp (right_points) and the block labelled R
                // from lp; each block has PointsNumber lines.
                sw.WriteLine("{0},L", TeethList[j]);
                for (int i = 0; i < featHelix.PointsNumber; i++)
                {
                    p = GearMath.RotatePoint(rp[i], rot);
                    sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}", p.X, p.Y, p.Z, p.I, p.J, p.K));
                }
                sw.WriteLine("{0},R", TeethList[j]);
                for (int i = 0; i < featHelix.PointsNumber; i++)
                {
                    p = GearMath.RotatePoint(lp[i], rot);
                    sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}", p.X, p.Y, p.Z, p.I, p.J, p.K));
                }
            }
            sw.Close();
        }

        /// <summary>
        /// Writes nominal profile scan points in the same layout as WriteHelixLeadHits, taking
        /// teeth and point count from featProfile and points from CalculateProfilePoints. The
        /// header's start and end radii come from StartDiameter and EndDiameter after conversion
        /// according to how the involute range is defined.
        /// </summary>
        private void WriteProfileHits(string FileName)
        {
            StreamWriter sw = new StreamWriter(FileName);
            FormMain frmMain = (FormMain)this.MdiParent;
            CylinderGear.Lib.CylGear cylinderGear = frmMain.cylinderGear;
            CylinderGear.Lib.CYGBasicParam basicParam = cylinderGear.BasicParams;
            CYGMeasure cylMeasure = frmMain.mesCylGear;

            CylinderGear.Lib.CYGMeasParams measParams = cylMeasure.measParams;
            CylinderGear.Lib.CYGPitch featPitch = cylMeasure.measFeatures.featPitch;
            CylinderGear.Lib.CYGProfile featProfile = cylMeasure.measFeatures.featProfile;
            CylinderGear.Lib.CYGHelix featHelix = cylMeasure.measFeatures.featHelix;

            char[] cDelimiters = { ',' };
            string[] TeethList;

            TeethList = featProfile.TeethList.Split(cDelimiters);
            point6[] left_points, right_points;

            left_points = new point6[featProfile.PointsNumber];
            right_points = new point6[featProfile.PointsNumber];
            double diaStart = featProfile.StartDiameter, diaEnd = featProfile.EndDiameter;

            // StartDiameter and EndDiameter hold a diameter, a roll length or a roll angle
            // depending on InvoluteDefineType, and the last two are turned into diameters against
            // the base circle. Any other type keeps the raw values set above. The converted values
            // go only into the header; CalculateProfilePoints is not passed them.
            if (basicParam.InvoluteDefineType == CylinderGear.Lib.InvoluteInputType.Diameter)
            {
                diaStart = featProfile.StartDiameter;
                diaEnd = featProfile.EndDiameter;
            }
            else if (basicParam.InvoluteDefineType == CylinderGear.Lib.InvoluteInputType.RollLength)
            {
                diaStart = GearMath.ConvertFromRollLengthToDiam(featProfile.StartDiameter, basicParam.BaseCircleDiam);
                diaEnd = GearMath.ConvertFromRollLengthToDiam(featProfile.EndDiameter, basicParam.BaseCircleDiam);
            }
            else if (basicParam.InvoluteDefineType == CylinderGear.Lib.InvoluteInputType.RollAngle)
            {
                diaStart = GearMath.ConvertFromRollAngleToDiam(featProfile.StartDiameter, basicParam.BaseCircleDiam);
                diaEnd = GearMath.ConvertFromRollAngleToDiam(featProfile.EndDiameter, basicParam.BaseCircleDiam);
            }

            double pit_rot = 360.0 / (double)basicParam.ToothNum;
            CalculateProfilePoints(ref left_points, ref right_points);
            SpiralBevelGear.Lib.DrarenoBevelPoint[] lp, rp;
            lp = new SpiralBevelGear.Lib.DrarenoBevelPoint[featProfile.PointsNumber];
            rp = new SpiralBevelGear.Lib.DrarenoBevelPoint[featProfile.PointsNumber];
            for (int j = 0; j < featProfile.PointsNumber; j++)
            {
                lp[j] = new SpiralBevelGear.Lib.DrarenoBevelPoint(left_points[j].xyzijk[0], left_points[j].xyzijk[1], left_points[j].xyzijk[2], left_points[j].xyzijk[3], left_points[j].xyzijk[4], left_points[j].xyzijk[5]);
                rp[j] = new SpiralBevelGear.Lib.DrarenoBevelPoint(right_points[j].xyzijk[0], right_points[j].xyzijk[1], right_points[j].xyzijk[2], right_points[j].xyzijk[3], right_points[j].xyzijk[4], right_points[j].xyzijk[5]);
            }
            // Header: teeth count, points per flank, start radius, end radius and measurement Z,
            // each radius being half of the converted diameter.
            sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4}", featProfile.TeethNumber, featProfile.PointsNumber, diaStart / 2, diaEnd / 2, featProfile.ZCoordMeas));
            SpiralBevelGear.Lib.DrarenoBevelPoint p = null;
            for (int j = 0; j < featProfile.TeethNumber; j++)
            {
                p = null;
                // As in WriteHelixLeadHits, rotation follows loop position j, and the L block is
                // written from rp and the R block from lp.
                double rot = pit_rot * j;
                sw.WriteLine("{0},L", TeethList[j]);
                for (int i = 0; i < featProfile.PointsNumber; i++)
                {
                    p = GearMath.RotatePoint(rp[i], rot);
                    sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}", p.X, p.Y, p.Z, p.I, p.J, p.K));
                }
                sw.WriteLine("{0},R", TeethList[j]);
                for (int i = 0; i < featProfile.PointsNumber; i++)
                {
                    p = GearMath.RotatePoint(lp[i], rot);
                    sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}", p.X, p.Y, p.Z, p.I, p.J, p.K));
                }
            }
            sw.Close();
        }

        /// <summary>
        /// Picks the folder a file dialog opens in. That is the directory of OriginalFileName when
        /// the text is not blank and the directory exists; otherwise it is the parent's
        /// DefaultGearPath. "C:\gears\a.prb" gives "C:\gears" if that folder exists.
        /// </summary>
        private string GetInitDirectory(string OriginalFileName)
        {
            FormMain frmMain;

            frmMain = (FormMain)this.MdiParent;
            string path = string.Empty;
            if (OriginalFileName.Trim() != string.Empty)
            {
                string fileDir = GetPathNameFromFullFileName(OriginalFileName.Trim());
                if (fileDir.Trim() != string.Empty && PathExist(fileDir))
                {
                    path = fileDir;
                }
            }
            if (path == string.Empty)
            {
                path = frmMain.DefaultGearPath;
            }

            return path;
        }

        private string GetPathNameFromFullFileName(string FullFileName)
        {
            string strPath = string.Empty;

            // FileInfo resolves a relative name against the current directory, so DirectoryName is
            // a full path; for a file at a drive root it is the root itself, such as "C:\".
            System.IO.FileInfo fi = new System.IO.FileInfo(FullFileName);
            strPath = fi.DirectoryName;
            return strPath;
        }

        private bool PathExist(string PathName)
        {
            // A path naming an existing file rather than a folder reports false.
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(PathName);

            return di.Exists;
        }
        /// <summary>
        /// Fills the six distance unit labels and the close button text from the Gear.strings
        /// resources. Only CYGearUnit.mm selects the MM string; every other unit shows INCH.
        /// </summary>
        private void FormCYGMeasure_Load(object sender, EventArgs e)
        {
            FormMain frmMain;
            frmMain = (FormMain)this.MdiParent;
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            if (frmMain.cylinderGear.BasicParams.Unit == CylinderGear.Lib.CYGearUnit.mm)
            {
                lblPrehitUnit.Text = rm.GetString("MM");
                lblRetractUnit.Text = rm.GetString("MM");
                lblCheckDistUnit.Text = rm.GetString("MM");
                lblClearDistUnit.Text = rm.GetString("MM");
                lblClearHeightUnit.Text = rm.GetString("MM");
                lblFlyRadUnit.Text = rm.GetString("MM");
            }
            else
            {
                lblPrehitUnit.Text = rm.GetString("INCH");
                lblRetractUnit.Text = rm.GetString("INCH");
                lblCheckDistUnit.Text = rm.GetString("INCH");
                lblClearDistUnit.Text = rm.GetString("INCH");
                lblClearHeightUnit.Text = rm.GetString("INCH");
                lblFlyRadUnit.Text = rm.GetString("INCH");
            }
            btnClose.Text = rm.GetString("Cancel");
        }


        /// <summary>
        /// Releases the parent's reference to this form and resets its open flag, message label and
        /// toolbar. The maximized state is copied to the parent; a minimized window leaves
        /// isSubWindowMaximized as it was.
        /// </summary>
        private void FormCYGMeasure_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormMain frmMain;

            frmMain = (FormMain)this.MdiParent;

            frmMain.lblMessage.Text = "";
            if (this.WindowState == System.Windows.Forms.FormWindowState.Maximized)
                frmMain.isSubWindowMaximized = true;
            else if (this.WindowState == System.Windows.Forms.FormWindowState.Normal)
                frmMain.isSubWindowMaximized = false;
            frmMain.frmCYGMeasure = null;
            frmMain.isMeasureWindowOpened = false;

            frmMain.ResetToolbarCheckedState();
        }

        /// <summary>
        /// Does the same resets as FormCYGMeasure_FormClosed and also sets the status strip to the
        /// Idle resource string. The window state is read before Close. Close raises FormClosed,
        /// whose handler has already cleared frmCYGMeasure and the flags, so the three lines after
        /// it set the same values again.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            FormMain frmMain;

            frmMain = (FormMain)this.MdiParent;
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            if (this.WindowState == System.Windows.Forms.FormWindowState.Maximized)
                frmMain.isSubWindowMaximized = true;
            else if (this.WindowState == System.Windows.Forms.FormWindowState.Normal)
                frmMain.isSubWindowMaximized = false;

            frmMain.lblMessage.Text = "";
            frmMain.tssMessage.Text = rm.GetString("Idle");
            base.Close();
            frmMain.frmCYGMeasure = null;
            frmMain.isMeasureWindowOpened = false;
            frmMain.ResetToolbarCheckedState();
        }


        /// <summary>
        /// Lets the user pick a .prb probe file for txtCYGPrbFile. GetInitDirectory is assigned
        /// after DefProbePath and replaces it, so with an empty or missing path the dialog opens in
        /// DefaultGearPath. Cancelling leaves the text unchanged.
        /// </summary>
        private void btnCYGPrbFileBrowse_Click(object sender, EventArgs e)
        {
            FormMain frmMain;

            frmMain = (FormMain)this.MdiParent;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = frmMain.DefProbePath;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.Filter = "Probe File(*.prb)|*.prb";
            openFileDialog.InitialDirectory = GetInitDirectory(this.txtCYGPrbFile.Text);
            DialogResult dialogResult = openFileDialog.ShowDialog();

            if (dialogResult == System.Windows.Forms.DialogResult.OK)
            {
                this.txtCYGPrbFile.Text = openFileDialog.FileName;
            }
        }

        #region Alternate probe
        //enable users to enter different probe for scan
        private void btnBrowseAlternateProbe_Click(object sender, EventArgs e)
        {
            // Same flow as btnCYGPrbFileBrowse_Click, with the starting folder taken from
            // txtUseDiffPrf4ProfLead and the chosen file written back to it.
            FormMain frmMain;

            frmMain = (FormMain)this.MdiParent;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = frmMain.DefProbePath;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.Filter = "Probe File(*.prb)|*.prb";
            openFileDialog.InitialDirectory = GetInitDirectory(this.txtUseDiffPrf4ProfLead.Text);

            DialogResult dialogResult = openFileDialog.ShowDialog();

            if (dialogResult == System.Windows.Forms.DialogResult.OK)
            {
                this.txtUseDiffPrf4ProfLead.Text = openFileDialog.FileName;
            }
        }
        #endregion

        private void btnCYGAlnFileBrowse_Click(object sender, EventArgs e)
        {
            // Same pattern for the .aln alignment file; GetInitDirectory again replaces
            // DefAlignPath as the starting folder.
            FormMain frmMain;

            frmMain = (FormMain)this.MdiParent;
            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.InitialDirectory = frmMain.DefAlignPath;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.Filter = "Alignment File(*.aln)|*.aln";
            openFileDialog.InitialDirectory = GetInitDirectory(this.txtCYGAlnFile.Text);
            DialogResult dialogResult = openFileDialog.ShowDialog();

            if (dialogResult == System.Windows.Forms.DialogResult.OK)
            {
                this.txtCYGAlnFile.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// When OnApply returns false, nothing reaches the parent. The parent's dirty flag is
        /// OR-ed, so applying can set it but never clears it; the caption and item tree are
        /// refreshed afterwards.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (OnApply() == false) return;

            FormMain frmMain;
            frmMain = (FormMain)this.MdiParent;

            frmMain.isDirty = frmMain.isDirty || isDirty;
            frmMain.UpdateCaption();
            frmMain.UpdateItemsTree();
            return;
        }

        /// <summary>
        /// Reads the UsePointNumberToDefScan entry from the parent's regKeys on every access and is
        /// true only for the text "true" in any letter case: "True" gives true, while "1" or "yes"
        /// give false. If the lookup yields null, ToString throws.
        /// </summary>
        private bool UsePointNumber
        {
            get
            {
                FormMain frmMain;
                frmMain = (FormMain)this.MdiParent;
                object o = frmMain.regKeys["UsePointNumberToDefScan"];
                string v = o.ToString();
                v = v.ToLower();
                return v == "true" ? true : false;
            }
        }

        /// <summary>
        /// Opens FormScanParams seeded from this form's scan fields and copies the values back only
        /// on OK. The dialog's scan type is the combo index cast to ScanType, and index 0 forces
        /// execMode to 0 before the dialog is seeded.
        /// </summary>
        private void btnScanSetting_Click(object sender, System.EventArgs e)
        {
            FormMain frmMain;

            frmMain = (FormMain)this.MdiParent;
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            CylinderGear.Lib.CylGear cylinderGear = frmMain.cylinderGear;

            if (cboScanType.SelectedIndex == 0)
                execMode = 0;

            FormScanParams frmScanParams = new FormScanParams((ScanType)cboScanType.SelectedIndex, UsePointNumber, IsUnitInch());

            frmScanParams.InitializeDialog();
            // Densities are shown in inch units only when they are lengths (point count not in
            // use) and the gear is in inches. With the stored value 2 the box shows 0.0787, and
            // accepting it unchanged stores 0.0787 × 25.4 = 1.99898, because the four-decimal text
            // is what is read back.
            if (!UsePointNumber && IsUnitInch())
            {
                frmScanParams.txtProfPointDensity.Text = string.Format("{0:F4}", pointDensityProf / 25.4);
                frmScanParams.txtHelixPointDensity.Text = string.Format("{0:F4}", pointDensityHelix / 25.4);
            }
            else
            {
                frmScanParams.txtProfPointDensity.Text = string.Format("{0:F4}", pointDensityProf);
                frmScanParams.txtHelixPointDensity.Text = string.Format("{0:F4}", pointDensityHelix);
            }

            // Scan speeds and the boundary radius are passed out and read back unconverted in
            // either unit.
            frmScanParams.txtProfScanSpeed.Text = string.Format("{0:F4}", scanSpeedProf);
            frmScanParams.txtHelixScanSpeed.Text = string.Format("{0:F4}", scanSpeedHelix);
            frmScanParams.txtRadius.Text = string.Format("{0:F4}", boundaryRadius);
            frmScanParams.txtCrossingNumber.Text = crossingNumber.ToString();
            frmScanParams.cboExecMode.SelectedIndex = execMode;
            frmScanParams.cboBoundaryType.SelectedIndex = boundaryType;

            if (frmScanParams.ShowDialog() == DialogResult.OK)
            {
                // Values are parsed with the current culture, the same culture used to format them
                // above. Text that is not a number throws FormatException, and the fields assigned
                // before that line keep their new values.
                pointDensityProf = Convert.ToDouble(frmScanParams.txtProfPointDensity.Text);
                scanSpeedProf = Convert.ToDouble(frmScanParams.txtProfScanSpeed.Text);
                pointDensityHelix = Convert.ToDouble(frmScanParams.txtHelixPointDensity.Text);
                scanSpeedHelix = Convert.ToDouble(frmScanParams.txtHelixScanSpeed.Text);
                boundaryRadius = Convert.ToDouble(frmScanParams.txtRadius.Text);
                crossingNumber = Convert.ToInt32(frmScanParams.txtCrossingNumber.Text);
                execMode = frmScanParams.cboExecMode.SelectedIndex;
                boundaryType = frmScanParams.cboBoundaryType.SelectedIndex;
                if (!UsePointNumber && IsUnitInch())
                {
                    pointDensityProf *= 25.4;
                    pointDensityHelix *= 25.4;
                }
            }
        }

        private bool IsUnitInch()
        {
            FormMain frmMain;
            frmMain = (FormMain)this.MdiParent;
            return frmMain.cylinderGear.BasicParams.Unit == CylinderGear.Lib.CYGearUnit.inch;
        }

        private double ConvertMM2Inch(double val)
        {
            // Fixed factor of 25.4 mm per inch; 50.8 mm gives 2 inches, and ConvertInch2MM is the
            // inverse.
            return val / 25.4;
        }

        private double ConvertInch2MM(double val)
        {
            return val * 25.4;
        }

        private bool IsGearBusyNow()
        {
            FormMain frmMain;
            frmMain = (FormMain)this.MdiParent;
            // True while either isExecuting or isPcdmisLoading is set on the parent.
            return frmMain.isExecuting || frmMain.isPcdmisLoading;
        }

        private void lblCYGProgFileBrowse_Click(object sender, EventArgs e)
        {
            // Chooses the part program path for txtCYGProgramFile with a save dialog, so a name
            // that does not exist yet can be given. OverwritePrompt is off, so picking an existing
            // .prg brings no warning. Nothing is written to disk here.
            FormMain frmMain;
            frmMain = (FormMain)this.MdiParent;
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.Title = "Specify a part program";
            saveFileDialog.OverwritePrompt = false;
            saveFileDialog.RestoreDirectory = true;

            saveFileDialog.Filter = "Part Program(*.prg)|*.prg";
            saveFileDialog.InitialDirectory = GetInitDirectory(this.txtCYGProgramFile.Text);
            DialogResult dialogResult = saveFileDialog.ShowDialog();
            if (dialogResult == System.Windows.Forms.DialogResult.OK)
            {
                this.txtCYGProgramFile.Text = saveFileDialog.FileName;
            }
        }

        private void txtControl_TextChanged(object sender, EventArgs e)
        {
            // Shared TextChanged handler; sender must be a TextBox or the cast throws. A box that
            // is empty after trimming leading blanks turns yellow with Tag false; otherwise it
            // turns white with Tag true. ValidateAll runs in both cases. Apply is enabled only on
            // the non-empty branch, and the empty branch does not change it.
            FormMain frmMain;
            frmMain = (FormMain)this.MdiParent;
            TextBox tb = (TextBox)sender;
            // Setting Text here raises this handler again without the leading blanks; the second call
            // finds no change to make.
            tb.Text = tb.Text.TrimStart();
            if (tb.Text.Length != 0 && tb.Text != "")
            {
                tb.BackColor = Color.White;
                tb.Tag = true;
                ValidateAll();
                btnApply.Enabled = true;
            }
            else
            {
                tb.BackColor = Color.Yellow;
                tb.Tag = false;
                ValidateAll();
            }
            // Any change, including one made from code, marks the form dirty for btnApply_Click to
            // pass on to the parent.
            isDirty = true;
        }
    }
}
