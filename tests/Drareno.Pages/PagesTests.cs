using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Drareno.Alias;
using Drareno.Collections;
using Drareno.Drawing;
using Drareno.Pages;
using Drareno.Plotting;
using Drareno.Plotting.Model;
using Drareno.Printing.Model;
using Drareno.Services.Plotting;
using Drareno.Services.Printing;
using Drareno.Shapes;
using Drareno.Util;
using Xunit;
using Math = System.Math;

namespace Tests.Drareno.Pages
{
    // One class: the plot and print services are singletons.
    public class PagesTests : IDisposable
    {
        private readonly string _dir;

        public PagesTests()
        {
            _dir = Path.Combine(Path.GetTempPath(), "drareno-pages-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            PlotService.Instance.DelAllPages();
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        // Counts the dark pixels of the longest row and the longest column of an image.
        private static void LongestLines(string png, out int row, out int col)
        {
            using (Bitmap b = new Bitmap(png))
            {
                int[] rows = new int[b.Height], cols = new int[b.Width];
                for (int y = 0; y < b.Height; y++)
                    for (int x = 0; x < b.Width; x++)
                        if (b.GetPixel(x, y).GetBrightness() < 0.6f) { rows[y]++; cols[x]++; }
                row = 0; col = 0;
                foreach (int n in rows) row = Math.Max(row, n);
                foreach (int n in cols) col = Math.Max(col, n);
            }
        }

        // Page 1 of the plot service with the linear plot "1/P" holding the curve "C".
        private static IPlotService PlotWithCurve()
        {
            IPlotService plot = PlotService.Instance;
            plot.DelAllPages();
            plot.AddPage(1, "A4", "P", 0, 0);
            plot.DfnLinearPlotFld("1/P");
            plot.AddLinearPlot("1/P", 0, 0, 100, 50, 0, false, false);
            plot.AddCurve("1/P", 0, 0, "C", false);
            return plot;
        }

        // The curve "C" of page 1, saved to a file and loaded back.
        private PlotCurve SavedCurve(IPlotService plot, string name)
        {
            string file = Path.Combine(_dir, name);
            plot.SavePage(1, file, "");
            return ((Plot2D)((IPlotFrame)((IPage)PageUtil.Load(file)).FindFrame("P")).Plots[0]).Curves["C"];
        }

        // An HP-GL/2 file with a page feed gives two pages: the first draws a horizontal line,
        // the second a vertical one (user units are mm on the A4 landscape scale, 2 pixels a mm).
        [Fact]
        public void HpglFileLoadsAsPagesDrawingItsLines()
        {
            // Pages of 128 characters or fewer are dropped, so each draws its line five times.
            string h = "SP1;PU10,100;PD270,100;PU;", v = "SP1;PU140,20;PD140,170;PU;";
            string hpgl = "IN;SC0,285,0,197;" + h + h + h + h + h + "PG;IN;SC0,285,0,197;" + v + v + v + v + v + "PG;";
            string file = Path.Combine(_dir, "plot.hpgl");
            File.WriteAllText(file, hpgl);

            IPlotService plot = PlotService.Instance;
            plot.DelAllPages();
            plot.LoadPage(file);
            Assert.Equal(2, plot.MaxPageNumber);

            int row, col;
            string png = Path.Combine(_dir, "p1.png");
            plot.ExportPage(1, png, 595, 421, "png");
            LongestLines(png, out row, out col);
            Assert.InRange(row, 500, 540);
            Assert.InRange(col, 1, 10);

            png = Path.Combine(_dir, "p2.png");
            plot.ExportPage(2, png, 595, 421, "png");
            LongestLines(png, out row, out col);
            Assert.InRange(col, 290, 310);
            Assert.InRange(row, 1, 10);
        }

        // Measurement data sent to a report on the built-in template: three texts of 100 mm fill
        // two pages (the body is 262 mm high), the element's evaluation goes under the third
        // text, and every page shows the workpiece name.
        [Fact]
        public void ReportLaysMeasurementDataOutIntoPages()
        {
            string data =
                "<Root><WkP QdsName=\"Shaft 4711\">" +
                "<Text Hash=\"t1\" OrderBy=\"10\"><Height>100</Height><Content>First</Content></Text>" +
                "<Text Hash=\"t2\" OrderBy=\"20\"><Height>100</Height><Content>Second</Content></Text>" +
                "<Text Hash=\"t3\" OrderBy=\"30\"><Height>100</Height><Content>Third</Content></Text>" +
                "<Ele Hash=\"e1\" OrderBy=\"40\"><Field Dsc=\"$_\"><Value>Diameter</Value></Field>" +
                "<Eva Hash=\"v1\" OrderBy=\"1\"><Field Dsc=\"$D\"><Value>20.012</Value></Field>" +
                "<Field Dsc=\"$A\"><Value>20</Value></Field><Field Dsc=\"$b\"><Value>0.02</Value></Field>" +
                "<Field Dsc=\"$C\"><Value>-0.02</Value></Field></Eva></Ele>" +
                "</WkP></Root>";

            IPrintService print = PrintService.Instance;
            print.AddReport("Shaft", "Default");
            try
            {
                print.SendData("Shaft", Encoding.ASCII.GetBytes(data), false);
                print.Sync("Shaft");
                string archive = Path.Combine(_dir, "report.zip");
                print.ExportPages("Shaft", archive, "");

                IContainerPage p1 = (IContainerPage)PageUtil.Load(archive + "@1.xml");
                IContainerPage p2 = (IContainerPage)PageUtil.Load(archive + "@2.xml");
                Assert.Null(PageUtil.Load(archive + "@3.xml"));

                foreach (IContainerPage p in new IContainerPage[] { p1, p2 })
                    Assert.Equal("Shaft 4711", ((TextAttrib)AliasUtil.LookupFirst(p[0], "Wkp$_")).Text);
                Assert.Equal(2, p1[0].FindFrame("Page").FindFrame("Body").Shapes.Count);
                IFrame body2 = p2[0].FindFrame("Page").FindFrame("Body");
                Assert.Equal(2, body2.Shapes.Count);
                Assert.Equal("Third", ((DTextShape)((IFrame)body2.Shapes[0]).Shapes[1]).Text);
                Assert.Equal("Diameter", ((TextAttrib)AliasUtil.LookupFirst(body2, "$Name")).Text);
                Assert.Equal(20.012, ((NumberAttrib)AliasUtil.LookupFirst(body2, "Eva$D")).Value, 6);
            }
            finally
            {
                print.DeleteReport("Shaft");
            }
        }

        // Plot service commands build a page with a frame holding a line and a text, and a table
        // with a text in a cell; saved and loaded back, the page holds them.
        [Fact]
        public void PlotServiceCommandsBuildAPage()
        {
            IPlotService plot = PlotService.Instance;
            plot.DelAllPages();
            plot.AddPage(1, "A4", "P", 0, 0);
            plot.DfnFrame("1/F");
            plot.SetBox("1/F", 10, 10, 100, 50, 0);
            plot.DrawLine("1/F", "Black", 0, 0, 100, 50, MarkerId.None, MarkerId.None, 0, null);
            plot.DrawString("1/F", "Hello", 10, 10, 50, 10, 0, false);
            plot.DfnTable("1/T");
            plot.SetBox("1/T", 10, 70, 100, 20, 0);
            plot.SetTblDim("1/T", 2, 3);
            plot.AddTblTextItem("1/T", 2, 3, "Cell", -1);

            string file = Path.Combine(_dir, "page.xml");
            plot.SavePage(1, file, "");
            IPage page = (IPage)PageUtil.Load(file);

            IFrame f = page.FindFrame("F");
            Assert.Equal(new RectangleF(10, 10, 100, 50), new RectangleF(f.X, f.Y, f.Width, f.Height));
            Assert.IsType<DLine>(f.Shapes[0]);
            Assert.Equal("Hello", ((DTextShape)f.Shapes[1]).Text);
            ITableFrame t = (ITableFrame)page.FindFrame("T");
            Assert.Equal(2, t.Table.RowCount);
            Assert.Equal(3, t.Table.ColumnCount);
            Assert.Equal("Cell", ((TextAttrib)t.Table[1][2][0]).Text);
        }

        // A polygon drawn by command keeps the orientation it was given.
        [Fact]
        public void PolygonCommandTurnsThePolygon()
        {
            IPlotService plot = PlotService.Instance;
            plot.DelAllPages();
            plot.AddPage(1, "A4", "P", 0, 0);
            plot.DfnFrame("1/F");
            plot.DrawPolygon("1/F", "Black", 10, 10, 30, true, false, new DPoint[] { new DPoint(0, 0), new DPoint(20, 0), new DPoint(0, 20) });

            string file = Path.Combine(_dir, "polygon.xml");
            plot.SavePage(1, file, "");
            Assert.Equal(30, ((DPolygon)((IPage)PageUtil.Load(file)).FindFrame("F").Shapes[0]).Phi, 3);
        }

        // A legend without points (one at a curve position, not a 2-D one) is added by command.
        [Fact]
        public void LegendCommandWithoutPointsAddsTheLegend()
        {
            IPlotService plot = PlotWithCurve();
            plot.AddLegend("1/P", 0, 0, "C", 0.5f, false, 0, "Black", "P", 0, 0, null);

            Assert.NotNull(SavedCurve(plot, "legend.xml").Legends[0.5f]);
        }

        // A bar chart curve whose attributes ask for filling is saved as a filled chart.
        [Fact]
        public void CurveAttributesWithFillFillTheChart()
        {
            IPlotService plot = PlotWithCurve();
            plot.SetCurveAtt("1/P", 0, 0, "C", 1, true, true, false, 1, 1, 0, 0, CurveStyle.BarChart, true);

            Assert.Equal(CurveStyle.BarChart | CurveStyle.FillChart, SavedCurve(plot, "filled.xml").CurveStyle);
        }

        // Once the current report is deleted, an empty handle reaches no report: nothing is saved.
        [Fact]
        public void DeletedCurrentReportIsNotReachedByAnEmptyHandle()
        {
            IPrintService print = PrintService.Instance;
            print.AddReport("Gone", "Default");
            print.DeleteReport("Gone");
            string file = Path.Combine(_dir, "gone.xrp");
            print.SaveReport("", file, "");
            Assert.False(File.Exists(file));
        }

        // A container page's slot that was never filled holds no page.
        [Fact]
        public void EmptyContainerSlotHoldsNoPage()
        {
            Assert.Null(new ContainerPage(1)[0]);
        }

        // A container page's layout areas are its grid's cells: in add mode two pages side by side
        // get one each, and four pages (a 2x2 grid) have no fifth.
        [Fact]
        public void ContainerLayoutAreasAreTheGridCells()
        {
            ContainerPage c = new ContainerPage(1, new PaperInfo("A4,L"));
            c.Add(new Page(2));
            c.Add(new Page(3));
            Assert.Equal(c.GetLayoutArea(0).Size, c.GetLayoutArea(1).Size);
            c.PageCount = 4;
            Assert.Equal(RectangleF.Empty, c.GetLayoutArea(4));
        }

        // A tick label of a tenth raster, as the axis makes it (value times unit factor), shows
        // one fraction digit.
        [Fact]
        public void TickLabelOfATenthRasterShowsOneDigit()
        {
            IPlotService plot = PlotService.Instance;
            plot.DelAllPages();
            plot.AddPage(1, "A4", "P", 0, 0);
            plot.DfnLinearPlotFld("1/P");
            plot.AddLinearPlot("1/P", 0, 0, 100, 50, 0, false, false);
            plot.SetTicAtt("1/P", 0, 0, false, 1, 0.1f, "Black", 2, 0);

            string file = Path.Combine(_dir, "ticks.xml");
            plot.SavePage(1, file, "");
            PlotAxis x = ((Plot2D)((IPlotFrame)((IPage)PageUtil.Load(file)).FindFrame("P")).Plots[0]).XAxis;
            float f = x.Unit.NormalizedFactor;
            Assert.Equal("0.3", x.Ticks[0].FormatLabel(0.1f * 3 * f, f));
        }

        // A table made with its size takes arrow keys; with the free corner left of and above the
        // start, plain arrows stop at the table's edges.
        [Fact]
        public void ArrowKeysKeepTheCellSelectionInsideTheTable()
        {
            TableFrame t = new TableFrame("T", 2, 3);
            foreach (Keys k in new[] { Keys.Right, Keys.Right, Keys.Shift | Keys.Left, Keys.Shift | Keys.Left,
                Keys.Left, Keys.Right, Keys.Down, Keys.Shift | Keys.Up, Keys.Up, Keys.Down })
                Assert.True(t.HandleKey(k));

            Assert.Equal("Cells[1..2, 1..3]", t.EditModeDescriptor);
        }

        // Left to right, a first column whose text is wider than the table fills it; the columns
        // after it end at the right edge too.
        [Fact]
        public void LeftToRightColumnsAfterAFullFirstColumnEndAtTheRight()
        {
            Table t = new Table(1, 3);
            t.AutoLayout = TableAutoLayout.LeftToRight;
            TextAttrib wide = new TextAttrib("a text wider than the table");
            wide.Font = new Font("DejaVu Sans", 5, GraphicsUnit.Millimeter);
            t[0][0].Add(wide);
            TextAttrib small = new TextAttrib("b");
            small.Font = wide.Font;
            t[0][1].Add(small);

            using (Bitmap b = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(b))
            {
                g.PageUnit = GraphicsUnit.Millimeter;
                Assert.Equal(new float[] { 100, 100, 100 }, t.AutoLayoutCols(new GraphicsContext(g), null, 0, 50));
            }
        }
    }
}
