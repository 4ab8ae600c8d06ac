/*
 * Runs the evaluation and report output for a measured cylindrical gear, taking its data and
 * settings from the parent main window. An evaluation first repairs the profile and helix
 * evaluation ranges and draws the pitch results. It then walks page by page through profile and
 * helix results in groups of up to four teeth, and finally shows the page viewer and sends the
 * pages to a file, a printer, or both. Output settings come from the main window's regKeys
 * entries, each read through ToString. The page counters and per-page tooth counts are fields that
 * the page loop writes just before each EvalProfile and EvalHelix call.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using RalraNor.Gear.CylinderGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Plot;


namespace RalraNor.Gear {
    public partial class FormCYGEval : Form {
        private bool _isDirty;

        private IContainer components;

        private GroupBox grpPlotInformation;

        public TextBox txtPartMachineNo;

        private Label lblPartMachineNo;

        public TextBox txtDrawingNo;

        private Label lblDrawingNo;

        public TextBox txtDateTime;

        private Label lblDateTime;

        public TextBox txtMachineID;

        private Label lblMachineID;

        public TextBox txtInspector;

        private Label lblInspector;

        /// <summary>
        /// Its trimmed text is appended to the output file name when a file-name postfix setting
        /// selects the number option.
        /// </summary>
        public TextBox txtSerialNumber;

        public TextBox txtNotation;

        private Label lblNotation;

        private Label lblProgNo;

        private Label lblSerialNumber;

        private GroupBox grpAnalysisOptions;

        /// <summary>
        /// Read by ManualEvaluateGear to decide whether the pitch curves are evaluated.
        /// </summary>
        public CheckBox chkPitch;

        private Button btnCancel;

        private Button btnOK;

        public TextBox txtProgramNo;

        /// <summary>
        /// Read by ManualEvaluateGear to decide whether the profile and helix pages are evaluated.
        /// </summary>
        public CheckBox chkProfileHelix;

        public CheckBox chkTipRootCir;

        public Label lblTitle;

        private SplitContainer splitContainerAnalysisSetting;

        private PictureBox picReport;

        private Button btnApply;

        /// gear model parameter
        public CYGBasicParam basicCYGParam = new CYGBasicParam();
        public CYGMeasFeature measCYGFeature = new CYGMeasFeature();

        /// <summary>
        /// Zero-based page index while EvaluateProfileAndHelixLeadData runs. That method resets it
        /// to 0 and leaves it equal to the total page count when it finishes.
        /// </summary>
        public int PageNo = 1;

        /// <summary>
        /// Set by CalculatePageCount, with each page holding up to four teeth.
        /// </summary>
        public int ProfilePagesNumber = 1;

        public int HelixPagesNumber = 1;

        /// <summary>
        /// Number of teeth on the current profile page: 4, except on the last profile page, where
        /// it is TeethNumber modulo 4, or 4 when that remainder is 0.
        /// </summary>
        public int ProfilesNumberInOnePage = 4;

        public int HelixsNumberInOnePage = 4;

        private Label label1;
        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// The form becomes an MDI child of main, and GearMainWindow relies on that parent being a
        /// FormMain.
        /// </summary>
        public FormCYGEval(FormMain main)
        {
            InitializeComponent();
            MdiParent = main;
        }

        /// <summary>
        /// Every data and settings access in this form goes through this cast of MdiParent, so the
        /// form works only while its parent is a FormMain.
        /// </summary>
        private FormMain GearMainWindow
        {
            get
            {
                return (FormMain)MdiParent;
            }
        }

        /// <summary>
        /// True only when the stored setting reads "true" in any letter case. Any other text gives
        /// false.
        /// </summary>
        private bool NeedDisplayAdjacentPitError()
        {
            Object temp = GearMainWindow.regKeys["DisplayAdjacentPitError"];                
            return temp.ToString().ToUpper() == "TRUE";
        }


        private bool IsPitchDataAvailable()
        {
            // The conditions run left to right and stop at the first false one, so each list is
            // null-checked before its Count is read. Pitch data counts as available only when both
            // flanks have points.
            return GearMainWindow.mesCylGear.IsPitchMeasured && (GearMainWindow.mesCylGear.measFeatures.featPitch != null) 
                    && (GearMainWindow.mesCylGear.measFeatures.featPitch.LeftPoints != null) &&
                     (GearMainWindow.mesCylGear.measFeatures.featPitch.RightPoints != null) &&
                    (GearMainWindow.mesCylGear.measFeatures.featPitch.LeftPoints.Count > 0) 
                    && (GearMainWindow.mesCylGear.measFeatures.featPitch.RightPoints.Count > 0);
        }

        private bool IsProfileDataAvailable()
        {
            // Same short-circuit pattern as the pitch check, for the profile feature's measured
            // data.
            return GearMainWindow.mesCylGear.IsProfileMeasured && 
                (GearMainWindow.mesCylGear.measFeatures.featProfile != null) &&
                (GearMainWindow.mesCylGear.measFeatures.featProfile.MeasuredData != null) 
                && (GearMainWindow.mesCylGear.measFeatures.featProfile.MeasuredData.Count > 0);
        }

        private bool IsHelixLeadDataAvailable()
        {
            return GearMainWindow.mesCylGear.IsHelixMeasured &&
                (GearMainWindow.mesCylGear.measFeatures.featHelix != null) && 
                (GearMainWindow.mesCylGear.measFeatures.featHelix.MeasuredData != null) &&
                (GearMainWindow.mesCylGear.measFeatures.featHelix.MeasuredData.Count > 0);
        }

        /// <summary>
        /// Opens the page viewer and then syncs the plot server. Both calls come after all curves
        /// for the evaluation have been drawn.
        /// </summary>
        private void DisplayGearReport()
        {
            GearMainWindow.svrBevelReport.PlotServer.ShowPageViewer(true);
            GearMainWindow.svrBevelReport.PlotServer.Sync(2);
        }

        private string GetOutputPathNameFromRegistry()
        {
            Object temp = GearMainWindow.regKeys["OutputPath"];
            return temp.ToString();
        }

        private string GetOutputFileTypeFromRegistry()
        {
            Object temp = GearMainWindow.regKeys["OutputFileType"];
            return temp.ToString();
        }
        private string GetOutputFileNameFromRegistry()
        {
            // Starts from the gear name and appends up to two suffixes, each chosen by its own
            // setting, so the same kind of suffix can appear twice. For example, FileNamePostfix1
            // set to Number and FileNamePostfix2 set to None turn gear G1 with serial " 42 " into
            // G1_42.
            string outputFileName = GearMainWindow.cylinderGear.Name;
            Object temp = GearMainWindow.regKeys["FileNamePostfix1"];
            // Convert.ToInt32 throws FormatException if the setting is not an integer. An integer
            // that matches no case leaves the name unchanged.
            int fileNamePostfix1 = Convert.ToInt32(temp.ToString());
            switch (fileNamePostfix1) {
                case (int)FILE_NAME_POSTFIX.Number:
                    outputFileName = outputFileName + "_" + txtSerialNumber.Text.Trim();
                    break;
                case (int)FILE_NAME_POSTFIX.DateTime:
                    // Month, day, year, hour, minute and second are joined without separators or
                    // zero padding, so the length of this suffix varies.
                    outputFileName =
                          outputFileName + "_"
                        + Convert.ToString(DateTime.Now.Date.Month) + Convert.ToString(DateTime.Now.Date.Day)
                        + Convert.ToString(DateTime.Now.Date.Year) + Convert.ToString(DateTime.Now.Hour)
                        + Convert.ToString(DateTime.Now.Minute) + Convert.ToString(DateTime.Now.Second);
                    break;
                case (int)FILE_NAME_POSTFIX.None:
                    break;
            }

            // The second suffix follows the same rules and is appended after the first.
            temp = GearMainWindow.regKeys["FileNamePostfix2"];
            int fileNamePostfix2 = Convert.ToInt32(temp.ToString());

            switch (fileNamePostfix2) {
                case (int)FILE_NAME_POSTFIX.Number:
                    outputFileName = outputFileName + "_" + txtSerialNumber.Text.Trim();
                    break;
                case (int)FILE_NAME_POSTFIX.DateTime:
                    outputFileName =
                          outputFileName + "_"
                         + Convert.ToString(DateTime.Now.Month) + Convert.ToString(DateTime.Now.Day)
                         + Convert.ToString(DateTime.Now.Year) + Convert.ToString(DateTime.Now.Hour)
                         + Convert.ToString(DateTime.Now.Minute) + Convert.ToString(DateTime.Now.Second);
                    break;
                case (int)FILE_NAME_POSTFIX.None:
                    break;
            }

            return outputFileName;
        }

        private bool AllowOutputToFile()
        {
            Object temp = GearMainWindow.regKeys["AllowOutputToFile"];
            return temp.ToString().ToUpper() == "TRUE";
        }

        private bool AllowOutoutToPrinter()
        {
            Object temp = GearMainWindow.regKeys["AllowOutputToPrinter"];
            return temp.ToString().ToUpper() == "TRUE";
        }

        private string GetLocalPrinterNameFromRegistry()
        {
            Object temp = GearMainWindow.regKeys["LocalPrinterName"];
            return temp.ToString();
        }

        private bool IsLocalPrinterNameEmpty()
        {
            // An empty printer name stops output to the printer even when that output is allowed.
            return GetLocalPrinterNameFromRegistry() == string.Empty;
        }

        private void PrintToFile()
        {
            string outputFileName = GetOutputFileNameFromRegistry();
            string outputPath = GetOutputPathNameFromRegistry();
            string fileType = GetOutputFileTypeFromRegistry();
            // File output goes through a fixed printer name. ConfigPdf first sets it up with the
            // file name, folder and type from settings, and then every page is printed to it.
            GearMainWindow.svrBevelReport.PlotServer.UsePrinter("PDFCreator");
            GearMainWindow.svrBevelReport.PlotServer.ConfigPdf(outputFileName, outputPath, fileType, "true");
            GearMainWindow.svrBevelReport.PlotServer.PrintAllPages();
        }

        private void PrintToPrinter()
        {
            // Uses whatever printer name is stored. PrintGearReport calls this only when that name
            // is non-empty.
            GearMainWindow.svrBevelReport.PlotServer.UsePrinter(GetLocalPrinterNameFromRegistry());
            GearMainWindow.svrBevelReport.PlotServer.PrintAllPages();
        }

        private void PrintGearReport()
        {
            // The two outputs are independent. When both are allowed, the pages are written to
            // file first and then printed again on the local printer.
            if (AllowOutputToFile())
                PrintToFile();

            if (AllowOutoutToPrinter() && IsLocalPrinterNameEmpty() == false)
                PrintToPrinter();
        }

        private void EvaluatePitchData()
        {
            // Adjacent pitch is evaluated only after individual pitch, and only when pitch data
            // exists.
            if (IsPitchDataAvailable()) {
                EvalPitchRunoutWithIndividualPitchError();
                if (NeedDisplayAdjacentPitError())
                    EvalPitchRunoutWithAdjacentPitchError();
            }
        }

        private int CalcProfilePageCount()
        {
            int profilePagesNumber;
            // Ceiling division by four: integer division gives the full pages and a partial page
            // adds one. For 10 teeth, 10/4 is 2 and 2 < 2.5, so the result is 3 pages. For 8
            // teeth, 2 is not below 2.0, so it stays 2 pages. Zero teeth give 0 pages.
            profilePagesNumber = GearMainWindow.mesCylGear.measFeatures.featProfile.TeethNumber / 4;
            if (profilePagesNumber < Convert.ToDouble(GearMainWindow.mesCylGear.measFeatures.featProfile.TeethNumber) / 4)
                profilePagesNumber = profilePagesNumber + 1;
            return profilePagesNumber;
        }
        
        private int CalcHelixLeadPageCount()
        {
            int helixPagesNumber;
            // Same ceiling of TeethNumber / 4 as the profile count, taken from the helix feature.
            helixPagesNumber = GearMainWindow.mesCylGear.measFeatures.featHelix.TeethNumber / 4;
            if (helixPagesNumber < Convert.ToDouble(GearMainWindow.mesCylGear.measFeatures.featHelix.TeethNumber) / 4)
                helixPagesNumber = helixPagesNumber + 1;
            return helixPagesNumber;
        }

        private int CalculatePageCount()
        {
            ProfilePagesNumber = CalcProfilePageCount();
            HelixPagesNumber = CalcHelixLeadPageCount();

            // The page loop must run for the longer of the two series. The per-series counts stay
            // in the fields so the loop can stop each series at its own end.
            return Math.Max(ProfilePagesNumber, HelixPagesNumber);
        }

        private void EvaluateProfileAndHelixLeadData()
        {
            int totalPageNumber = CalculatePageCount();
            // Trace with 10 profile teeth (3 pages) and 6 helix teeth (2 pages). Page 0 draws 4
            // profiles and 4 helixes. Page 1 draws 4 profiles and 6 % 4 = 2 helixes. Page 2 draws
            // 10 % 4 = 2 profiles and no helix.
            PageNo = 0;

            while (PageNo < totalPageNumber) {
                if (PageNo == ProfilePagesNumber - 1) {
                    ProfilesNumberInOnePage = GearMainWindow.mesCylGear.measFeatures.featProfile.TeethNumber % 4;
                    // A remainder of 0 means the last page is full. For example, 8 teeth give 8 %
                    // 4 = 0, which is raised to 4.
                    if (ProfilesNumberInOnePage < 1) {
                        ProfilesNumberInOnePage = 4;
                    }
                } else {
                    ProfilesNumberInOnePage = 4;
                }
                // Once the profile pages run out, this skips EvalProfile while the helix pages
                // continue.
                if (PageNo < ProfilePagesNumber) {
                    EvalProfile();
                }
                // The helix count per page follows the same rule as the profile count above, using
                // the helix tooth count.
                if (PageNo == HelixPagesNumber - 1) {
                    HelixsNumberInOnePage = GearMainWindow.mesCylGear.measFeatures.featHelix.TeethNumber % 4;
                    if (HelixsNumberInOnePage < 1) {
                        HelixsNumberInOnePage = 4;
                    }
                } else {
                    HelixsNumberInOnePage = 4;
                }
                if (PageNo < HelixPagesNumber) {
                    EvalHelix();
                }
                PageNo++;
            }
        }

        private void ValidateEvalParameters()
        {
            // A zero limit is taken as unset and replaced by the measured start or end of the
            // feature. This runs before the clamping below, so a zero is filled in rather than
            // treated as out of range.
            if (GearMainWindow.mesCylGear.measFeatures.featProfile.EvaParams.StartEvalRange == 0) {
                GearMainWindow.mesCylGear.measFeatures.featProfile.EvaParams.StartEvalRange = GearMainWindow.mesCylGear.measFeatures.featProfile.StartDiameter;
            }
            if (GearMainWindow.mesCylGear.measFeatures.featProfile.EvaParams.EndEvalRange == 0) {
                GearMainWindow.mesCylGear.measFeatures.featProfile.EvaParams.EndEvalRange = GearMainWindow.mesCylGear.measFeatures.featProfile.EndDiameter;
            }
            if (GearMainWindow.mesCylGear.measFeatures.featHelix.EvaParams.StartEvalRange == 0) {
                GearMainWindow.mesCylGear.measFeatures.featHelix.EvaParams.StartEvalRange = GearMainWindow.mesCylGear.measFeatures.featHelix.StartZCoord;
            }
            if (GearMainWindow.mesCylGear.measFeatures.featHelix.EvaParams.EndEvalRange == 0) {
                GearMainWindow.mesCylGear.measFeatures.featHelix.EvaParams.EndEvalRange = GearMainWindow.mesCylGear.measFeatures.featHelix.EndZCoord;
            }
            // Profile limits are clamped only when the involute is given by diameter. For roll
            // length or roll angle, only the zero replacement above applies.
            if (GearMainWindow.cylinderGear.BasicParams.InvoluteDefineType == InvoluteInputType.Diameter)
            {
                if (GearMainWindow.cylinderGear.BasicParams.Orientation == CYGearOrientation.External)
                {
                    // External gear: a limit outside StartDiameter..EndDiameter is reset to the
                    // matching end. With 40..50, a start of 38 becomes 40 and an end of 52 becomes
                    // 50.
                    if (GearMainWindow.mesCylGear.measFeatures.featProfile.EvaParams.StartEvalRange < GearMainWindow.mesCylGear.measFeatures.featProfile.StartDiameter ||
                        GearMainWindow.mesCylGear.measFeatures.featProfile.EvaParams.StartEvalRange > GearMainWindow.mesCylGear.measFeatures.featProfile.EndDiameter)
                    {
                        GearMainWindow.mesCylGear.measFeatures.featProfile.EvaParams.StartEvalRange = GearMainWindow.mesCylGear.measFeatures.featProfile.StartDiameter;
                    }
                    if (GearMainWindow.mesCylGear.measFeatures.featProfile.EvaParams.EndEvalRange > GearMainWindow.mesCylGear.measFeatures.featProfile.EndDiameter ||
                        GearMainWindow.mesCylGear.measFeatures.featProfile.EvaParams.EndEvalRange < GearMainWindow.mesCylGear.measFeatures.featProfile.StartDiameter)
                    {
                        GearMainWindow.mesCylGear.measFeatures.featProfile.EvaParams.EndEvalRange = GearMainWindow.mesCylGear.measFeatures.featProfile.EndDiameter;
                    }
                }
                else
                {
                    // Internal gear: the comparisons are reversed, treating StartDiameter as the
                    // upper bound and EndDiameter as the lower. With start 50 and end 40, a start
                    // of 55 becomes 50 and an end of 35 becomes 40.
                    if (GearMainWindow.mesCylGear.measFeatures.featProfile.EvaParams.StartEvalRange > GearMainWindow.mesCylGear.measFeatures.featProfile.StartDiameter ||
                        GearMainWindow.mesCylGear.measFeatures.featProfile.EvaParams.StartEvalRange < GearMainWindow.mesCylGear.measFeatures.featProfile.EndDiameter)
                    {
                        GearMainWindow.mesCylGear.measFeatures.featProfile.EvaParams.StartEvalRange = GearMainWindow.mesCylGear.measFeatures.featProfile.StartDiameter;
                    }
                    if (GearMainWindow.mesCylGear.measFeatures.featProfile.EvaParams.EndEvalRange < GearMainWindow.mesCylGear.measFeatures.featProfile.EndDiameter ||
                        GearMainWindow.mesCylGear.measFeatures.featProfile.EvaParams.EndEvalRange > GearMainWindow.mesCylGear.measFeatures.featProfile.StartDiameter)
                    {
                        GearMainWindow.mesCylGear.measFeatures.featProfile.EvaParams.EndEvalRange = GearMainWindow.mesCylGear.measFeatures.featProfile.EndDiameter;
                    }

                }
            }
            // Helix limits are clamped to StartZCoord..EndZCoord for every involute input type. An
            // out-of-range start goes to StartZCoord and an out-of-range end goes to EndZCoord.
            if (GearMainWindow.mesCylGear.measFeatures.featHelix.EvaParams.StartEvalRange < GearMainWindow.mesCylGear.measFeatures.featHelix.StartZCoord || 
                GearMainWindow.mesCylGear.measFeatures.featHelix.EvaParams.StartEvalRange > GearMainWindow.mesCylGear.measFeatures.featHelix.EndZCoord)
            {
                GearMainWindow.mesCylGear.measFeatures.featHelix.EvaParams.StartEvalRange = GearMainWindow.mesCylGear.measFeatures.featHelix.StartZCoord;
            }
            if (GearMainWindow.mesCylGear.measFeatures.featHelix.EvaParams.EndEvalRange < GearMainWindow.mesCylGear.measFeatures.featHelix.StartZCoord ||
                GearMainWindow.mesCylGear.measFeatures.featHelix.EvaParams.EndEvalRange > GearMainWindow.mesCylGear.measFeatures.featHelix.EndZCoord)
            {
                GearMainWindow.mesCylGear.measFeatures.featHelix.EvaParams.EndEvalRange = GearMainWindow.mesCylGear.measFeatures.featHelix.EndZCoord;
            }
        }

        /// <summary>
        /// Evaluates the gear with all data available after measurement.
        /// </summary>

        public void AutoEvaluateGear()
        {
            // Ranges are fixed first because the evaluations below use them. Pitch is skipped when
            // its data is missing, while the profile and helix pages are always evaluated. The
            // report is then shown and sent to output.
            ValidateEvalParameters();
            EvaluatePitchData();

            EvaluateProfileAndHelixLeadData();
            
            DisplayGearReport();
            PrintGearReport();
        }

        public void ManualEvaluateGear()
        {
            // Same order as AutoEvaluateGear, except that the check boxes, not the data checks,
            // choose what is evaluated. Display and output always follow.
            ValidateEvalParameters();
            if (chkPitch.Checked == true) {

                EvalPitchRunoutWithIndividualPitchError();
                if (NeedDisplayAdjacentPitError())
                    EvalPitchRunoutWithAdjacentPitchError();
            }
            if (chkProfileHelix.Checked == true) {
                EvaluateProfileAndHelixLeadData();
            }
            DisplayGearReport();
            PrintGearReport();
        }

        #region Drawing Methods

        #region Pitch Drawing

        /// <summary>
        /// Draws the pitch error side left/right
        /// </summary>

        private void DrawIndividualPitchErrorCurve(double[,] PitFld, Side side)
        {
            // One point per tooth, with x as the 1-based tooth number and y taken from column 1 of
            // that row, so PitFld needs at least ToothNum rows. The other LPoint fields are set to
            // zero.
            uint ToothNum = (uint)GearMainWindow.cylinderGear.BasicParams.ToothNum;
            ArrayList PitCurvePara = new ArrayList();
            for (int i = 0; i < ToothNum; i++) {
                LPoint lpt = new LPoint();
                lpt.x = i + 1;
                lpt.y = PitFld[i, 1];
                lpt.Parameter = 0.0;
                lpt.Distance = 0.0;
                lpt.Classification = 0;
                lpt.PointIndex = 0;
                lpt.DivisionValue = 0;
                PitCurvePara.Add(lpt);
            }
            // Left and right flanks go to the same plot field at different offsets and under
            // different curve names.
            if (side == Side.Left) {
                GearMainWindow.svrBevelReport.PlotServer.DrawCurve(CurveStyle.StyleDashDot, "PLOFLD1", 22, 5, "Name1", CurveColors.White, PitCurvePara);
            } else {
                GearMainWindow.svrBevelReport.PlotServer.DrawCurve(CurveStyle.StyleDashDot, "PLOFLD1", 22, 80, "Name3", CurveColors.White, PitCurvePara);
            }
        }

        /// <summary>
        /// Draws the cumulative pitch error (cp value) for left/right side
        /// </summary>

        private void DrawCumulativePitchErrorCurve(double[,] PitFld, Side side)
        {
            uint ToothNum = (uint)GearMainWindow.cylinderGear.BasicParams.ToothNum;
            ArrayList CpCurvePara = new ArrayList();
            // Builds a stepped curve from column 0, where k is the next row to read. For 3 teeth
            // the points are (0,P0), (1,P0), (1,P1), (2,P1), (2,P2), (3,P2), then (3,0), so the
            // last step returns to zero.
            int k = 0;
            for (int i = 0; i < 2 * ToothNum; i++) {
                LPoint lpt = new LPoint();
                if (i % 2 == 0) {
                    lpt.x = k;
                    lpt.y = PitFld[k, 0];
                    k++;
                } else {
                    lpt.x = k;
                    lpt.y = PitFld[k - 1, 0];
                }
                lpt.Parameter = 0.0;
                lpt.Distance = 0.0;
                lpt.Classification = 0;
                lpt.PointIndex = 0;
                lpt.DivisionValue = 0;
                CpCurvePara.Add(lpt);
                if (i == 2 * ToothNum - 1) { // if last iteration in loop then add one more point to close curve
                    lpt = new LPoint();
                    lpt.x = k;
                    lpt.y = 0;
                    lpt.Parameter = 0.0;
                    lpt.Distance = 0.0;
                    lpt.Classification = 0;
                    lpt.PointIndex = 0;
                    lpt.DivisionValue = 0;
                    CpCurvePara.Add(lpt);
                }
            }
            if (side == Side.Left) {
                // Drawn with the DrawCurve style and its own offset and name, separate from the
                // individual pitch curve of the same flank.
                GearMainWindow.svrBevelReport.PlotServer.DrawCurve(CurveStyle.DrawCurve, "PLOFLD1", 22, 42.5f, "Name2", CurveColors.White, CpCurvePara);
            } else {
                GearMainWindow.svrBevelReport.PlotServer.DrawCurve(CurveStyle.DrawCurve, "PLOFLD1", 22, 117.5f, "Name4", CurveColors.White, CpCurvePara);
            }
        }

        private void DrawAdjacentPitchErrorCurve(double[,] PitFld, Side side)
        {
            uint ToothNum = (uint)GearMainWindow.cylinderGear.BasicParams.ToothNum;
            ArrayList PuCurvePara = new ArrayList();
            // Same one-point-per-tooth layout as the individual pitch curve, but it reads column 2
            // and draws at the same offsets and under the same names.
            for (int i = 0; i < ToothNum; i++) {
                LPoint lpt = new LPoint();
                lpt.x = i + 1;
                lpt.y = PitFld[i, 2];
                lpt.Parameter = 0.0;
                lpt.Distance = 0.0;
                lpt.Classification = 0;
                lpt.PointIndex = 0;
                lpt.DivisionValue = 0;
                PuCurvePara.Add(lpt);
            }
            if (side == Side.Left) {
                GearMainWindow.svrBevelReport.PlotServer.DrawCurve(CurveStyle.StyleDashDot, "PLOFLD1", 22, 5, "Name1", CurveColors.White, PuCurvePara);
            } else {
                GearMainWindow.svrBevelReport.PlotServer.DrawCurve(CurveStyle.StyleDashDot, "PLOFLD1", 22, 80, "Name3", CurveColors.White, PuCurvePara);
            }
        }


        private void DrawKTeethCumulativePitchError(double[,] PitFld, Side side)
        {
            uint ToothNum = (uint)GearMainWindow.cylinderGear.BasicParams.ToothNum;
            ArrayList CkCurvePara = new ArrayList();
            int k = 0;
            // Same stepped layout as the cumulative pitch curve, reading column 5 and ending with
            // a closing point at y = 0.
            for (int i = 0; i < 2 * ToothNum; i++) {
                LPoint lpt = new LPoint();
                if (i % 2 == 0) {
                    lpt.x = k;
                    lpt.y = PitFld[k, 5];
                    k++;
                } else {
                    lpt.x = k;
                    lpt.y = PitFld[k - 1, 5];
                }
                lpt.Parameter = 0.0;
                lpt.Distance = 0.0;
                lpt.Classification = 0;
                lpt.PointIndex = 0;
                lpt.DivisionValue = 0;
                CkCurvePara.Add(lpt);
                if (i == 2 * ToothNum - 1) { // if last iteration in loop then add one more point to close curve
                    lpt = new LPoint();
                    lpt.x = k;
                    lpt.y = 0;
                    lpt.Parameter = 0.0;
                    lpt.Distance = 0.0;
                    lpt.Classification = 0;
                    lpt.PointIndex = 0;
                    lpt.DivisionValue = 0;
                    CkCurvePara.Add(lpt);
                }
            }
            if (side == Side.Left) {
                GearMainWindow.svrBevelReport.PlotServer.DrawCurve(CurveStyle.DrawCurve, "PLOFLD1", 22, 42.5f, "Name2", CurveColors.White, CkCurvePara);
            } else {
                GearMainWindow.svrBevelReport.PlotServer.DrawCurve(CurveStyle.DrawCurve, "PLOFLD1", 22, 117.5f, "Name4", CurveColors.White, CkCurvePara);
            }
        }
        #endregion

        /// <summary>
        /// Draws run-out error.
        /// </summary>

        private void DrawRunoutErrorCurve(double[,] RunFld)
        {
            uint ToothNum = (uint)GearMainWindow.cylinderGear.BasicParams.ToothNum;
            ArrayList CkCurvePara = new ArrayList();
            // One point per tooth from column 2 of RunFld, drawn once into the second plot field
            // with no split by flank.
            for (int i = 0; i < (int)ToothNum; i++) {
                LPoint lpt = new LPoint();
                lpt.x = i + 1;
                lpt.y = RunFld[i, 2];
                lpt.Parameter = 0.0;
                lpt.Distance = 0.0;
                lpt.Classification = 0;
                lpt.PointIndex = 0;
                lpt.DivisionValue = 0;
                CkCurvePara.Add(lpt);
            }
            GearMainWindow.svrBevelReport.PlotServer.DrawCurve(CurveStyle.StyleDashDot, "PLOFLD2", 22, 5, "Name5", CurveColors.White, CkCurvePara);
        }

        private double CalcPitchCircleDiameter()
        {
            CYGBasicParam cg = GearMainWindow.cylinderGear.BasicParams;
            CYGMeasure mesCylGear = GearMainWindow.mesCylGear;            

            // MeasDiameter holds a value in the unit chosen by InvoluteDefineType. A diameter is
            // returned as it is, a roll length or roll angle is converted using the base circle
            // diameter, and any other type keeps the raw value.
            double pitchCircleDiameter = mesCylGear.measFeatures.featPitch.MeasDiameter;
            switch (cg.InvoluteDefineType) {
                case InvoluteInputType.Diameter:
                    pitchCircleDiameter = mesCylGear.measFeatures.featPitch.MeasDiameter;
                    break;
                case InvoluteInputType.RollLength:
                    pitchCircleDiameter = GearMath.ConvertFromRollLengthToDiam(mesCylGear.measFeatures.featPitch.MeasDiameter, cg.BaseCircleDiam);
                    break;
                case InvoluteInputType.RollAngle:
                    pitchCircleDiameter = GearMath.ConvertFromRollAngleToDiam(mesCylGear.measFeatures.featPitch.MeasDiameter, cg.BaseCircleDiam);
                    break;
                default:
                    break;
            }
            return pitchCircleDiameter;
        }
        #endregion
    }
}
