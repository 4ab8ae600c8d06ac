using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Drareno.Drawing;
using Drareno.Xml;
using RalraNor.Gear;
using RalraNor.Gear.SpiralBevelGear.Plot;
using Xunit;

namespace Tests.Gear
{
    [Collection("Drareno registry")]
    public class GearReportLayoutTests
    {
        // The report page dialog (Options > Page) keeps OK off while a size or margin box is empty, also after a
        // margin is typed: OK would read the empty box as a number.
        [Fact]
        public void PageDialogKeepsOkOffWhileABoxIsEmpty() => GearMainWindowTests.OnDrarenoThread(() =>
        {
            using (var dialog = new FormPageInfo())
            {
                dialog.txtMarginLeft.Text = "10";
                Assert.False(WindowAnswers.Descendants(dialog).OfType<Button>().Single(b => b.Text == "OK").Enabled);
            }
        });

        // The report pages' table cells get only texts, so each shipped layout, as the plot service
        // loads it, gives its page a font; without one the page viewer draws every cell blank.
        [Fact]
        public void EveryReportPageGivesItsTextsAFont()
        {
            string plotServer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PlotServer");
            BevelReportServer report = new BevelReportServer();
            report.Initialize(plotServer, "en-US");
            string saved = Path.Combine(Path.GetTempPath(), "layout.xml");
            string[] files = Directory.GetFiles(Path.Combine(plotServer, "XmlFiles"), "*_en.xml");
            Assert.Equal(5, files.Length);
            try
            {
                foreach (string file in files)
                {
                    report.PlotServer.LoadFrame(file);
                    report.PlotServer.PlotService.SavePage(0, saved, "");
                    Assert.True(((IFrame)XmlFacade.Parse(saved)).Attributes.Font != null, file);
                }
            }
            finally
            {
                File.Delete(saved);
                report.DeleteAllPages();
            }
        }
    }
}
