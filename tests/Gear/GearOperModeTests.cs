using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using RalraNor.Gear;
using RalraNor.Gear.Management;
using RalraNor.Gear.SpiralBevelGear.Lib;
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
                FormOperModeMain oper = Open(main, dir, answer, new GearShortcut("cy", file));    // Yes saves the measured gear
                try
                {
                    oper.lstViewGearPanel.Items[0].Selected = true;
                    DoubleClick(oper);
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

        // A shortcut renamed in the operator window's list opens under its new name (the name was not stored, and
        // the lookup gave the last shortcut instead).
        [Fact]
        public void ShortcutRenamedInTheListOpensUnderItsNewName() => OnShortcuts((oper, file) =>
        {
            ListViewItem item = oper.lstViewGearPanel.Items[0];
            typeof(ListView).GetMethod("OnAfterLabelEdit", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(oper.lstViewGearPanel, new object[] { new LabelEditEventArgs(0, "pinion") });
            item.Text = "pinion";    // as the list takes the typed name after the event
            DoubleClick(oper);
            Assert.Equal("pinion", oper.activeShortcut.Name);
        }, "cy", "other");

        // Evaluate on a bevel gear's shortcut runs the bevel evaluation window (it went on into the cylindrical
        // evaluation, whose window is not there, and threw).
        [Fact]
        public void EvaluateOnABevelShortcutRunsTheBevelEvaluation() => GearMainWindowTests.OnDrarenoThread(() =>
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "opermode")).FullName;
            string file = Path.Combine(dir, "bv.pdg");
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\SOLLETIX\Gear\Options", false);
            using (var main = new FormMain { isModGearOK = true, isModBevelGearOK = true, OperModeOn = true })
            using (var answer = new Timer { Interval = 100 })
            {
                main.bCreateLogFile = false;
                var gear = new BevelGear("bv");
                main.bevelGears.Add(gear);
                main.mesBevel = new Measure(gear);
                main.evaBevel = new Analysis(main.mesBevel);
                main.gearType = GearType.BevelGear;
                main.SaveFile(file);
                FormOperModeMain oper = Open(main, dir, answer, new GearShortcut("bv", file));
                try
                {
                    oper.lstViewGearPanel.Items[0].Selected = true;
                    DoubleClick(oper);
                    oper.tsbAnalyze.PerformClick();
                    Assert.False(main.isEvalWindowOpened);
                }
                finally { oper.Hide(); }
            }
        });

        // Remove pressed again after a removal, with no shortcut selected now, removes nothing (it took the first
        // selected item of none and threw).
        [Fact]
        public void RemovePressedAgainAfterARemovalRemovesNothing() => OnShortcuts((oper, file) =>
        {
            MethodInfo remove = typeof(FormOperModeMain).GetMethod("toolStripButtonRemove_Click", BindingFlags.Instance | BindingFlags.NonPublic);
            WindowAnswers.Pressing(oper, "Yes", () => { remove.Invoke(oper, new object[] { oper, EventArgs.Empty }); remove.Invoke(oper, new object[] { oper, EventArgs.Empty }); });
            Assert.Equal("other", oper.lstViewGearPanel.Items.Cast<ListViewItem>().Single().Text);
        }, "cy", "other");

        // A container file that can't be read, double-clicked in the container list, leaves the open container in
        // use (it was dropped, and choosing one of its shortcuts still listed threw).
        [Fact]
        public void AnUnreadableContainerFileLeavesTheOpenContainer()
        {
            string bad = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "opermode")).FullName, "bad.ctn");
            File.WriteAllText(bad, "");
            OnShortcuts((oper, file) =>
            {
                var files = (ListView)typeof(FormOperModeMain).GetField("listViewContainerFile", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oper);
                files.Items["bad.ctn"].Selected = true;
                WindowAnswers.Pressing(oper, "OK", () => typeof(FormOperModeMain).GetMethod("listViewContainerFile_DoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(oper, new object[] { oper, EventArgs.Empty }));
                oper.lstViewGearPanel.Items[0].Selected = true;
                DoubleClick(oper);
                Assert.Equal("cy", oper.activeShortcut.Name);
            }, "cy");
            File.Delete(bad);
        }

        // The chosen shortcut's gear file changed through Edit is the one its Align, Measure and Evaluate then open
        // (they opened the file it had before).
        [Fact]
        public void AShortcutsGearFileChangedByEditIsTheOneItsStepsOpen() => OnShortcuts((oper, file) =>
        {
            string other = Path.Combine(Path.GetDirectoryName(file), "cy2.pdg");
            using (var edit = new Timer { Interval = 100 })
            {
                edit.Tick += (s, e) => Application.OpenForms.OfType<FormAddNewGear>().ToList().ForEach(f => { f.txtGearFileName.Text = other; f.btnAdd.PerformClick(); });
                edit.Start();
                typeof(FormOperModeMain).GetMethod("toolStripButtonEdit_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(oper, new object[] { oper, EventArgs.Empty });
            }
            Assert.Equal(other, oper.ActiveProgramName);
        }, "cy");

        // The operator window on shortcuts, named as given, to the 12-tooth gear's file (body's second argument), the
        // first one chosen by a double-click.
        static void OnShortcuts(Action<FormOperModeMain, string> body, params string[] names) => GearMainWindowTests.OnDrarenoThread(() =>
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "opermode")).FullName;
            string file = Path.Combine(dir, "cy.pdg");
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\SOLLETIX\Gear\Options", false);
            using (var main = new FormMain { isModGearOK = true, OperModeOn = true })
            {
                GearMainWindowTests.TwelveTeeth(main, dir);
                main.SaveFile(file);
                FormOperModeMain oper = Open(main, dir, null, names.Select(n => new GearShortcut(n, file)).ToArray());
                try
                {
                    oper.lstViewGearPanel.Items[0].Selected = true;
                    DoubleClick(oper);
                    body(oper, file);
                }
                finally { oper.Hide(); }
            }
        });

        // The operator window on a container file of these shortcuts, as the main window's Load opens it; with a
        // timer, the report server is started and the timer answers the run's dialogs.
        static FormOperModeMain Open(FormMain main, string dir, Timer answer, params GearShortcut[] shortcuts)
        {
            if (answer != null)
            {
                GearMainWindowTests.StartReports(main);
                answer.Tick += (s, e) => GearMainWindowTests.AnswerDialog(main);
                answer.Start();
            }
            var container = new GearContainer();
            foreach (GearShortcut shortcut in shortcuts)
                container.Add(shortcut);
            main.regKeys["LastContainerFile"] = Path.Combine(dir, "gears.ctn");
            GearContainer.Serialize(container, Path.Combine(dir, "gears.ctn"));
            FormOperModeMain oper = main.frmOperMain = new FormOperModeMain(main);
            oper.Show();
            return oper;
        }

        static void DoubleClick(FormOperModeMain oper) =>
            typeof(FormOperModeMain).GetMethod("lstViewGearPanel_DoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(oper, new object[] { oper, EventArgs.Empty });
    }
}
