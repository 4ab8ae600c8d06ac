using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using RalraNor.Gear;
using RalraNor.Gear.Management;
using Xunit;

namespace Tests.Gear
{
    [Collection("Drareno registry")]
    public class GearOperModeTests
    {
        // Operator mode, behind the licence check: the shortcut of a container's gear is chosen, Measure runs its
        // step, and Evaluate then opens the measured gear (saved when asked) and draws its report.
        [Fact]
        public void MeasureThenEvaluateOnAShortcutDrawsTheReport() => GearMainWindowTests.OnDrarenoThread(() =>
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "opermode")).FullName;
            string file = Path.Combine(dir, "cy.pdg"), page = Path.Combine(dir, "page.xml");
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\SOLLETIX\Gear\Options", false);
            using (var main = new FormMain { isModGearOK = true, OperModeOn = true })
            using (var answer = new Timer { Interval = 100 })
            {
                GearMainWindowTests.TwelveTeeth(main, dir);
                main.mesCylGear.measParams.AutoEvaluate = false;    // the report comes from Evaluate
                main.SaveFile(file);
                var container = new GearContainer();
                container.Add(new GearShortcut("cy", file));
                main.regKeys["LastContainerFile"] = Path.Combine(dir, "gears.ctn");
                GearContainer.Serialize(container, Path.Combine(dir, "gears.ctn"));
                GearMainWindowTests.StartReports(main);
                answer.Tick += (s, e) => GearMainWindowTests.AnswerDialog(main);    // Yes saves the measured gear
                answer.Start();
                FormOperModeMain oper = main.frmOperMain = new FormOperModeMain(main);    // as the main window's Load does
                oper.Show();
                try
                {
                    oper.lstViewGearPanel.Items[0].Selected = true;
                    typeof(FormOperModeMain).GetMethod("lstViewGearPanel_DoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(oper, new object[] { oper, EventArgs.Empty });
                    oper.tsbMeasure.PerformClick();
                    oper.tsbAnalyze.PerformClick();
                    File.Delete(page);
                    main.svrBevelReport.PlotServer.PlotService.SavePage(0, page, "");
                    Assert.True(File.Exists(page));
                }
                finally
                {
                    oper.Hide();    // closing the operator window ends the program
                    main.svrBevelReport.DeleteAllPages();
                }
            }
        });
    }
}
