using System;
using System.Windows.Forms;
using RalraNor.Gear.CylinderGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Plot;

namespace RalraNor.Gear
{
    /// <summary>
    /// Report header, report pages and the tooth-list helpers the evaluation pages use.
    /// </summary>
    public partial class FormCYGEval : Form
    {
        /// <summary>
        /// Copies the report header text boxes into the plot information of the evaluated gear.
        /// </summary>
        public bool ApplyData()
        {
            PlotInformation plotInfo = GearMainWindow.evaCylGear.plotInfo;
            plotInfo.ProgramNo = txtProgramNo.Text;
            plotInfo.PartNumber = txtPartMachineNo.Text;
            plotInfo.SerialNumber = txtSerialNumber.Text;
            plotInfo.Inspector = txtInspector.Text;
            plotInfo.MachineID = txtMachineID.Text;
            plotInfo.DrawingNo = txtDrawingNo.Text;
            plotInfo.Notation = txtNotation.Text;
            plotInfo.DateTime = txtDateTime.Text;
            return true;
        }

        /// <summary>One command line of the plot server's script channel.</summary>
        private void WriteToPlotterServer(string command)
        {
            GearMainWindow.svrBevelReport.WriteToPlotterServer(command);
        }

        #region Report pages

        /// <summary>
        /// Layout file of a report page for the current culture; cultures without their own
        /// layout use the English one.
        /// </summary>
        private string GetLayoutFileName(string xmlPath, string layoutName)
        {
            string suffix;
            switch (GearMainWindow.culture)
            {
                case "zh-CHS": suffix = "zh"; break;
                case "fr-FR": suffix = "fr"; break;
                case "de-DE": suffix = "de"; break;
                case "es-ES": suffix = "es"; break;
                case "ja-JP": suffix = "jp"; break;
                case "pl-PL": suffix = "pl"; break;
                default: suffix = "en"; break;
            }
            return xmlPath + @"\" + layoutName + "_" + suffix + ".xml";
        }

        /// <summary>Pitch/runout page with the individual pitch error curves (FormCYGEval.Report.cs).</summary>
        private void LoadPitchRunoutPageWithIndividualPitchError(string xmlPath)
        {
            GearMainWindow.svrBevelReport.PlotServer.LoadFrame(GetLayoutFileName(xmlPath, "CylinderPitchRunoutLayout"));
        }

        /// <summary>Pitch/runout page with the adjacent pitch error curves (FormCYGEval.Pitch.cs).</summary>
        private void LoadPitchRunoutPageWithAdjacentPitchError(string xmlPath)
        {
            GearMainWindow.svrBevelReport.PlotServer.LoadFrame(GetLayoutFileName(xmlPath, "CylinderAdjacentPitchLayout"));
        }

        /// <summary>Profile (PLOFLD1) and helix/lead (PLOFLD2) page of up to four teeth.</summary>
        private void LoadProfileLeadPage(string xmlPath)
        {
            GearMainWindow.svrBevelReport.PlotServer.LoadFrame(GetLayoutFileName(xmlPath, "CylinderProfileLeadLayout"));
        }

        /// <summary>
        /// Page format and margins of the page just loaded, from the page options, and the page
        /// viewer shown; the page is counted on the report server.
        /// </summary>
        private void SetupReportPage()
        {
            BevelPlotServer plotServer = GearMainWindow.svrBevelReport.PlotServer;
            PrintPageInformation pageInfo = GearMainWindow.GetPrintPageInformation();

            plotServer.SetPageFormat(0, pageInfo.Format, pageInfo.Orientation, pageInfo.Width, pageInfo.Height);
            plotServer.SetMargins(0, Convert.ToInt32(pageInfo.MarginLeft), Convert.ToInt32(pageInfo.MarginRight),
                                  Convert.ToInt32(pageInfo.MarginTop), Convert.ToInt32(pageInfo.MarginBottom));
            plotServer.ShowPageViewer(true);
            GearMainWindow.svrBevelReport.PageNumber++;
        }

        #endregion

        #region Helpers

        /// <summary>Index a wrapped into [0, n): with z = 20, k = 3 and j = 18, Imod(21, 20) = 1.</summary>
        private int Imod(int a, int n)
        {
            int r = a % n;
            return (r < 0) ? r + n : r;
        }

        /// <summary>
        /// Ranges "a-b,c,..." of a segment gear as rows [from, to]; a single tooth is a one-tooth
        /// range.
        /// </summary>
        private int[,] GetSegmentRange(string strRange)
        {
            int maxToothNumber = GearMainWindow.cylinderGear.BasicParams.ToothNum;
            string[] items = strRange.Split(new char[] { ',' }, maxToothNumber);
            int[,] ranges = new int[items.Length, 2];
            for (int i = 0; i < items.Length; i++)
            {
                string[] bounds = items[i].Split(new char[] { '-' }, 2);
                ranges[i, 0] = Convert.ToInt32(bounds[0].Trim());
                ranges[i, 1] = (bounds.Length > 1) ? Convert.ToInt32(bounds[1].Trim()) : ranges[i, 0];
            }
            return ranges;
        }

        /// <summary>
        /// True when the tooth lies in one of the ranges. Without ranges (no segment gear) every
        /// tooth counts.
        /// </summary>
        private bool IsToothInSegmentRange(int toothNo, int[,] SegRange)
        {
            if (SegRange == null)
                return true;
            int count = SegRange.Length / 2;
            for (int i = 0; i < count; i++)
            {
                if (toothNo >= SegRange[i, 0] && toothNo <= SegRange[i, 1])
                    return true;
            }
            return false;
        }

        /// <summary>Number of entries of a comma list; a blank list counts 0.</summary>
        private int GetToothNumberFromList(string str)
        {
            str = str.Trim();
            if (str == string.Empty)
                return 0;
            return str.Split(new char[] { ',' }, str.Length).Length;
        }

        /// <summary>The tooth number at the given position of a comma list.</summary>
        private int GetToothNoFromString(string str, int index)
        {
            string[] items = str.Trim().Split(new char[] { ',' }, str.Length + 1);
            return Convert.ToInt32(items[index].Trim());
        }

        /// <summary>
        /// The quality grade of the gear, or -2 when it lies outside the grades of its standard
        /// (AGMA 3..15, DIN 1..12, ISO and JIS 0..12), which switches the tolerance lookup off.
        /// </summary>
        private int GetQualityGrade()
        {
            CYGBasicParam basicParams = GearMainWindow.cylinderGear.BasicParams;
            int grade = basicParams.QualityGrade;
            switch (basicParams.QualityStandard)
            {
                case CYGQualityStandard.AGMA:
                    if (grade < 3 || grade > 15) grade = -2;
                    break;
                case CYGQualityStandard.DIN:
                    if (grade < 1 || grade > 12) grade = -2;
                    break;
                default:
                    if (grade < 0 || grade > 12) grade = -2;
                    break;
            }
            return grade;
        }

        /// <summary>Name of the quality standard for the report header (table T1).</summary>
        private string GetCurrentStandardName()
        {
            switch (GearMainWindow.cylinderGear.BasicParams.QualityStandard)
            {
                case CYGQualityStandard.AGMA: return "AGMA 2015";
                case CYGQualityStandard.DIN: return "DIN 3962";
                case CYGQualityStandard.JIS: return "JIS B1702";
                default: return "ISO 1328";
            }
        }

        #endregion
    }
}
