using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Drareno.Applic;
using Drareno.Controls;
using Drareno.Drawing;
using Drareno.Pages;
using Drareno.Printer;
using Drareno.Services;
using Drareno.Services.Pages;
using Drareno.Services.Plotting;
using Drareno.Services.Printing;
using Drareno.Shapes;
using Drareno.Xml;
using Tests.Drareno.Core;
using Xunit;

namespace Tests.Drareno.Pages
{
    // A client of the running Drareno: it takes the plot and print services from the registry, as Gear does.
    [Collection("Drareno registry")]
    public class PlotClientTests : IDisposable
    {
        private readonly IServiceRegistry _registry;
        private readonly string _dir;

        public PlotClientTests(RegistryFixture fixture)
        {
            _registry = fixture.Registry;
            _dir = Path.Combine(Path.GetTempPath(), "drareno-client-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        private static int DarkPixels(Bitmap b, int y0, int y1)
        {
            int n = 0;
            for (int y = y0; y < y1; y++)
                for (int x = 0; x < b.Width; x++)
                    if (b.GetPixel(x, y).GetBrightness() < 0.6f) n++;
            return n;
        }

        // A frame of the plot service goes into a report on the built-in template; the report's page,
        // exported and loaded back, draws at full size (not as a cell of a 3x3 grid) with the
        // template's header text (the workpiece name) and the frame's line across the body.
        [Fact]
        public void ReportWithAPlotFrameExportsAsAFullSizePageImage()
        {
            IPlotService plot = (IPlotService)_registry.GetService(typeof(IPlotService));
            IPrintService print = (IPrintService)_registry.GetService(typeof(IPrintService));
            plot.DelAllPages();
            plot.AddPage(1, "A4", "P", 0, 0);
            plot.DfnFrame("1/F");
            plot.SetBox("1/F", 0, 0, 190, 100, 0);
            plot.DrawLine("1/F", "Black", 0, 50, 190, 50, MarkerId.None, MarkerId.None, 0, null);

            print.AddReport("Client", "Default");
            try
            {
                print.SendData("Client", Encoding.ASCII.GetBytes("<Root><WkP QdsName=\"Shaft 4711\"/></Root>"), false);
                plot.InsertInReport("1/F", "Client", "f1", 10, "Line");
                print.Sync("Client");
                string archive = Path.Combine(_dir, "report.zip");
                print.ExportPages("Client", archive, "");

                plot.DelAllPages();
                plot.LoadPage(archive);
                string png = Path.Combine(_dir, "report.png");
                plot.ExportPage(plot.MaxPageNumber, png, 420, 594, "png");
                using (Bitmap b = new Bitmap(png))
                {
                    // 2 pixels a mm: the header line is at 10..22 mm, the body starts at 25 mm.
                    Assert.True(DarkPixels(b, 20, 44) > 20, "header text");
                    int longest = 0;
                    for (int y = 50; y < b.Height; y++)
                        longest = Math.Max(longest, DarkPixels(b, y, y + 1));
                    Assert.InRange(longest, 360, 400);
                }
            }
            finally
            {
                print.DeleteReport("Client");
                plot.DelAllPages();
            }
        }

        // Shows the PageViewer and waits until the plot service's one new page is in its tabs.
        private CloseButtonTabControl ShowNewPage(IPlotService plot, out ServiceView view)
        {
            ServiceView shown = null;
            foreach (IApplication app in _registry.GetImplementingServices(typeof(IPageHandler)))
                if (app.GetType().Name == "PageViewer")
                    shown = (ServiceView)app.View;
            CloseButtonTabControl tab = (CloseButtonTabControl)shown.Invoke(new Func<Control>(() =>
            {
                shown.ViewVisible = true;
                return WindowAnswers.Descendants(shown).OfType<CloseButtonTabControl>().First();
            }));
            plot.DelAllPages();
            plot.AddPage(1, "A4", "P", 0, 0);
            DateTime end = DateTime.Now.AddSeconds(30);
            while ((int)shown.Invoke(new Func<int>(() => tab.TabCount)) == 0 && DateTime.Now < end)
                Thread.Sleep(100);
            view = shown;
            return tab;
        }

        // A page of the plot service is unsaved; cancelling the PageViewer's properties dialog
        // leaves it marked unsaved, the mark that Close asks by.
        [Fact]
        public void UnsavedPageStaysDirtyAfterPropertiesCancel()
        {
            IPlotService plot = (IPlotService)_registry.GetService(typeof(IPlotService));
            ServiceView view;
            CloseButtonTabControl tab = ShowNewPage(plot, out view);
            try
            {
                view.Invoke(new MethodInvoker(() => WindowAnswers.Pressing(view, "cancel", view.Menu.MenuItems.Cast<MenuItem>()
                    .First(m => m.Text == "Edit").MenuItems.Cast<MenuItem>().First(m => m.Text == "Properties...").PerformClick)));
                Assert.EndsWith(" *", (string)view.Invoke(new Func<string>(() => tab.SelectedTab.Text)));
            }
            finally
            {
                plot.DelAllPages();
                view.Invoke(new MethodInvoker(() => view.ViewVisible = false));
            }
        }

        // Saving a page of the plot service over a file and answering Cancel to the overwrite
        // question leaves the file as it was.
        [Fact]
        public void SaveCancelledAtTheOverwriteQuestionKeepsTheFile()
        {
            string file = Path.Combine(_dir, "page.xml");
            File.WriteAllText(file, "kept");
            IPlotService plot = (IPlotService)_registry.GetService(typeof(IPlotService));
            ServiceView view;
            CloseButtonTabControl tab = ShowNewPage(plot, out view);
            // The save dialog gets the file and OK, the overwrite question Cancel.
            int answers = 0;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (o, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != view && f.Visible && f.Modal);
                Control[] all = dialog == null ? new Control[0] : WindowAnswers.Descendants(dialog).ToArray();
                Button b = all.OfType<Button>().FirstOrDefault(x => x.Text == (answers == 0 ? "OK" : "Cancel"));
                if (b == null)
                    return;
                if (answers++ == 0)
                    all.OfType<TextBox>().First().Text = file;
                b.PerformClick();
            };
            try
            {
                DateTime end = DateTime.Now.AddSeconds(30);
                view.Invoke(new MethodInvoker(() => { timer.Start(); view.Menu.MenuItems.Cast<MenuItem>().First(m => m.Text == "File")
                    .MenuItems.Cast<MenuItem>().First(m => m.Text == "Save...").PerformClick(); }));
                while (answers < 2 && DateTime.Now < end)
                    Thread.Sleep(100);
                Thread.Sleep(1000);
                Assert.Equal(2, answers);
                Assert.Equal("kept", File.ReadAllText(file));
            }
            finally
            {
                view.Invoke(new MethodInvoker(() => { timer.Dispose(); view.ViewVisible = false; }));
                plot.DelAllPages();
            }
        }
    }

    public class PageXmlTests
    {
        // XmlFacade formats a page with its frame and shapes to XML and parses it back; a copy is
        // a page of its own.
        [Fact]
        public void PageGoesThroughXmlFacadeAndCopies()
        {
            Page page = new Page(3, new PaperInfo("A4,L"));
            Frame frame = new Frame("F", 10, 20, 100, 50, 0);
            frame.Shapes.Add(new DLine(new Pt2d(0, 0), new Pt2d(100, 50)));
            frame.Shapes.Add(new DTextShape(5, 5, 40, 10, "Gear"));
            page.Shapes.Add(frame);

            string xml;
            XmlFacade.Format(page, out xml);
            IPage back = (IPage)XmlFacade.Parse(new StringReader(xml));
            Assert.True(back.PaperInfo.Landscape);
            IFrame f = back.FindFrame("F");
            Assert.Equal(new RectangleF(10, 20, 100, 50), new RectangleF(f.X, f.Y, f.Width, f.Height));
            Assert.IsType<DLine>(f.Shapes[0]);
            Assert.Equal("Gear", ((DTextShape)f.Shapes[1]).Text);

            IPage copy = (IPage)XmlFacade.Copy(page);
            ((DTextShape)copy.FindFrame("F").Shapes[1]).Text = "Copy";
            Assert.Equal("Gear", ((DTextShape)frame.Shapes[1]).Text);
        }
    }

    public class PagePrintTests
    {
        // Without a valid printer (a machine with none), handing pages to the print document and
        // printing them reports the failure through Canceled instead of throwing.
        [Fact]
        public void PrintingWithoutAPrinterIsCanceled()
        {
            using (PagePrintDocument doc = new PagePrintDocument())
            {
                Assert.False(doc.UsePrinter("No such printer"));
                bool canceled = false;
                doc.Canceled += delegate { canceled = true; };
                doc.PageList = new SimplePageList("Test", new IPage[] { new Page(1, new PaperInfo("A4,P")) });
                doc.SafePrint();
                Assert.True(canceled);
            }
        }
    }
}

namespace Tests.Drareno.Pages
{
    using global::Drareno.Drawing.Design;
    using global::Drareno.Printing;

    public class DesignerModelTests
    {
        // The designer's toolbox offers every shape type ShapeBuilder knows; each one built and put
        // on a page is saved and loaded back as the same kind, in the same order.
        [Fact]
        public void EveryToolboxShapeSurvivesSaveAndOpen()
        {
            Page page = new Page(1, new PaperInfo("A4,P"));
            Frame frame = new Frame("F", 0, 0, 100, 100, 0);
            page.Shapes.Add(frame);
            ArrayList kinds = new ArrayList();
            foreach (Type t in ShapeBuilder.ShapeTypes)
            {
                if (typeof(IPage).IsAssignableFrom(t)) continue;
                IShape s = ShapeBuilder.BuildInstance(t);
                Assert.NotNull(s);
                frame.Shapes.Add(s);
                kinds.Add(t);
            }
            Assert.Contains(typeof(TableFrame), kinds.ToArray());

            IPage back = (IPage)XmlFacade.Copy(page);
            IFrame f = back.FindFrame("F");
            Assert.Equal(kinds.Count, f.Shapes.Count);
            for (int i = 0; i < kinds.Count; i++)
                Assert.Equal(kinds[i], f.Shapes[i].GetType());
        }
    }
}

namespace Tests.Drareno.Pages
{
    using global::Drareno.Printing;
    using global::Drareno.Printing.Model;
    using global::Drareno.Util;

    public class ReportModelTests
    {
        // A report saved and opened again (ReportViewer Open) and duplicated through XmlFacade (its
        // Copy) has the template and the measurement data, so the same laid-out pages to step through.
        [Fact]
        public void CopiedReportLaysOutTheSamePages()
        {
            IPrintService print = PrintService.Instance;
            print.AddReport("CopySource", "Default");
            try
            {
                string text = "<Text Hash=\"t{0}\" OrderBy=\"{0}\"><Height>100</Height><Content>T{0}</Content></Text>";
                print.SendData("CopySource", Encoding.ASCII.GetBytes("<Root><WkP QdsName=\"Copy\">" +
                    string.Format(text, 1) + string.Format(text, 2) + string.Format(text, 3) + "</WkP></Root>"), false);
                print.Sync("CopySource");
                string file = Path.Combine(Path.GetTempPath(), "drareno-copy-" + Guid.NewGuid().ToString("N") + ".xrp");
                print.SaveReport("CopySource", file, "");
                IReport source = (IReport)PageUtil.Load(file);
                File.Delete(file);
                source.WaitForLayout();
                Assert.Equal(2, source.PageCount);

                IReport copy = (IReport)XmlFacade.Copy(source);
                copy.WaitForLayout();
                Assert.Equal(2, copy.PageCount);
                copy.SelectedIndex = 1;
                Assert.Same(copy.Pages[1], copy.SelectedPage);
            }
            finally
            {
                print.DeleteReport("CopySource");
            }
        }
    }
}

namespace Tests.Drareno.Pages
{
    using global::Drareno.Plotting.Model;

    public class HpglLabelTests
    {
        // A label's text is no command: "HPGL" in it holds no page break, so the page keeps the
        // whole label and what follows it.
        [Fact]
        public void LabelTextHoldsNoPageBreak()
        {
            string dir = Path.Combine(Path.GetTempPath(), "drareno-hpgl-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            IPlotService plot = PlotService.Instance;
            try
            {
                string file = Path.Combine(dir, "label.hpgl");
                File.WriteAllText(file, "IN;SC0,285,0,197;SP1;PU10,180;PD275,180,275,10,10,10,10,180;PU;SP2;PU40,40;PD240,40;PU;" +
                    "SP1;PU20,185;LBDrareno HPGL test page\u0003;PU10,10;PD20,20;PU;");
                plot.DelAllPages();
                plot.LoadPage(file);
                Assert.Equal(1, plot.MaxPageNumber);
                string xml = Path.Combine(dir, "label.xml");
                plot.SavePage(1, xml, "");
                string saved = File.ReadAllText(xml);
                Assert.Contains("LBDrareno HPGL test page", saved);
                Assert.Contains(";PU10,10;PD20,20;PU;", saved);
            }
            finally
            {
                plot.DelAllPages();
                Directory.Delete(dir, true);
            }
        }
    }
}
