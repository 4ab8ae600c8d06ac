/*
 * Checks that the bevel report server writes into a plot page loaded from a layout file. Each test
 * initializes the server on the PlotServer folder beside the test binaries with a culture, loads
 * one layout, changes the page through the server, saves page 0 as XML and parses it back, so the
 * asserts read what the page holds. One test fills table T1 from gear data and a plot header; the
 * other sends text command lines. In finally, each deletes the temp file and clears all pages.
 */
using System;
using System.IO;
using Drareno.Collections;
using Drareno.Drawing;
using Drareno.Xml;
using RalraNor.Gear.SpiralBevelGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Plot;
using Xunit;

namespace Tests.Gear.Plot
{
    /// <summary>
    /// The report server's plot server starts in the service registry the collection shares.
    /// </summary>
    [Collection("Drareno registry")]
    public class BevelReportServerTests
    {
        // Gear data and plot header go into table T1 of the topography page the plot service
        // loaded from the shipped layout, at the cells the report code names.
        [Fact]
        public void FillParamsInTableFillsT1OfTheLoadedPage()
        {
            string plotServer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PlotServer");
            BevelReportServer report = new BevelReportServer();
            report.Initialize(plotServer, "de-DE");
            report.PlotServer.LoadFrame(Path.Combine(plotServer, "XmlFiles", "SpiralBevelTopographyLayout_de.xml"));

            BevelGear gear = new BevelGear("Pinion");
            gear.BasicParams.ToothNum = 37;
            gear.BasicParams.Orientation = GearOrientation.Internal;
            gear.BasicParams.ConeFace.halfAngle = 32.5;
            gear.BasicParams.ConeFace.zCoordOfApex = -1.25;
            gear.BasicParams.EvalStandard = EvaluationStandards.DIN_3965;
            gear.BasicParams.QualityNumber = 7;
            gear.BasicParams.Unit = BevelUnit.mm;
            PlotInformation info = new PlotInformation();
            info.PartNumber = "P-4711";
            info.Inspector = "Lee";

            string file = Path.Combine(Path.GetTempPath(), "BevelReportT1.xml");
            try
            {
                report.FillParamsInTable(gear, info);
                report.PlotServer.PlotService.SavePage(0, file, "");

                // The saved page is parsed again, and T1 is looked up as a table frame in it.
                Table t1 = ((ITableFrame)((IPage)XmlFacade.Parse(file)).FindFrame("T1")).Table;
                // Rows and columns are counted from 1 as in the report code: cell(1, 3) reads the
                // first text of row index 0, column index 2.
                Func<int, int, string> cell = (row, col) => ((TextAttrib)t1.GetRow(row - 1)[col - 1][0]).Text;
                Assert.Equal("Internal", cell(1, 3));
                Assert.Equal("37", cell(2, 3));
                // The face cone half angle and its apex Z share one cell, joined by a comma: 32.5
                // and -1.25 give "32.5,-1.25".
                Assert.Equal("32.5,-1.25", cell(1, 6));
                // The evaluation standard, quality number and unit are joined in the same way.
                Assert.Equal("DIN 3965,7,mm", cell(6, 6));
                Assert.Equal("P-4711", cell(1, 9));
                Assert.Equal("Lee", cell(5, 9));
                Assert.Equal("Part number", cell(1, 7));
            }
            finally
            {
                File.Delete(file);
                // The plot service sits in the registry that the collection shares, so its pages
                // are cleared here.
                report.DeleteAllPages();
            }
        }

        // The cylinder reports send text command lines: quoted texts keep their commas, a cell
        // is addressed by row then column, a text lands in a titled frame of a table.
        [Fact]
        public void CommandLinesReachTheCellsAndFramesTheyName()
        {
            string plotServer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PlotServer");
            BevelReportServer report = new BevelReportServer();
            report.Initialize(plotServer, "en-US");
            report.PlotServer.LoadFrame(Path.Combine(plotServer, "XmlFiles", "CylinderProfileLeadLayout_en.xml"));

            string file = Path.Combine(Path.GetTempPath(), "CylinderReportLines.xml");
            try
            {
                // The quoted "12.5, 3.0" stays one text despite its comma; 2, 8 address row 2,
                // column 8.
                report.WriteToPlotterServer("AddString  \"T4\", \"12.5, 3.0\", 2, 8");
                report.WriteToPlotterServer("DrawString \"T2\\HA\", \"10:1\", 5, 12, 0, 0, 0, \"AR\", 1.8, \"Black\", 131074, 0");
                report.PlotServer.PlotService.SavePage(0, file, "");

                IPage page = (IPage)XmlFacade.Parse(file);
                Table t4 = ((ITableFrame)page.FindFrame("T4")).Table;
                // Row 2, column 8 of the command become indices 1 and 7 here.
                Assert.Equal("12.5, 3.0", ((TextAttrib)t4.GetRow(1)[7][0]).Text);
                // The frame named "T2\HA" in the command is found as "T2/HA", with the shape at 5,
                // 12.
                ITextShape text = (ITextShape)page.FindFrame("T2/HA").Shapes[5, 12, typeof(ITextShape)];
                Assert.Equal("10:1", text.Text);
            }
            finally
            {
                File.Delete(file);
                report.DeleteAllPages();
            }
        }
    }
}
