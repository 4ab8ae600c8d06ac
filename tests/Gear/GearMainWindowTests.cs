using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Microsoft.Win32;
using RalraNor.Gear;
using RalraNor.Gear.CylinderGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Lib;
using Xunit;

namespace Tests.Gear
{
    // The window's plot server runs in Drareno's service registry: the collection's fixture starts and ends it.
    [Collection("Drareno registry")]
    public class GearMainWindowTests
    {
        // Behind the licence check (the test sets the module flags itself): the main window loads, a bevel and a
        // cylindrical gear file are made through File > New, and Define, Align, Measure and Evaluate each open
        // their window with its controls laid out.
        [Fact]
        public void MainWindowOpensEachJobFormForBevelAndCylindricalFiles() => OnDrarenoThread(OpenJobForms);

        // Under Mono's X11 driver two UI threads can take each other's window events, so Gear's windows run on the
        // thread of Drareno's windows, as one UI thread.
        internal static void OnDrarenoThread(Action body)
        {
            Form drareno = (Form)typeof(global::Drareno.Services.ServiceRegistry).Assembly.GetType("Drareno.RegEditor.RegEditor")
                .GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Exception failure = null;
            drareno.Invoke(new MethodInvoker(() =>
            {
                try { body(); }
                catch (Exception e) { failure = e; }
            }));
            if (failure != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
        }

        // OK in the measure window generates the measuring program, runs it (PC-DMIS's stand-in measures at the
        // nominal points) and reads the pitch hits back per tooth: the program's loop turns its alignment one pitch a
        // pass, so each tooth's hit is the first one turned by (tooth - 1) pitches.
        [Fact]
        public void MeasuringACylindricalGearReadsThePitchHitsOfEachTooth() => OnDrarenoThread(() => MeasureTwelveTeeth(false, main =>
        {
            CYGMeasFeature features = main.mesCylGear.measFeatures;
            Assert.True(main.mesCylGear.IsPitchMeasured);
            Assert.Equal(12, features.featPitch.RightPoints.Count);
            var first = (DrarenoBevelPoint)features.featPitch.RightPoints[0];
            Assert.Equal(18, Math.Sqrt(first.X * first.X + first.Y * first.Y), 3);
            for (int tooth = 2; tooth <= 12; tooth++)
            {
                var hit = (DrarenoBevelPoint)features.featPitch.RightPoints[tooth - 1];
                double turn = -(tooth - 1) * Math.PI / 6;
                Assert.Equal(first.X * Math.Cos(turn) - first.Y * Math.Sin(turn), hit.X, 6);
                Assert.Equal(first.X * Math.Sin(turn) + first.Y * Math.Cos(turn), hit.Y, 6);
            }
        }));

        // With auto-evaluation on, the measured gear is evaluated at once and its report drawn through Drareno's
        // plot service.
        [Fact]
        public void MeasuredCylindricalGearIsEvaluatedIntoItsReport() => OnDrarenoThread(() => MeasureTwelveTeeth(true, main =>
        {
            string page = Path.Combine(Path.GetTempPath(), "pitch.xml");
            File.Delete(page);
            main.svrBevelReport.PlotServer.PlotService.SavePage(0, page, "");
            Assert.True(File.Exists(page));
            File.Delete(page);
            main.svrBevelReport.DeleteAllPages();
        }));

        // A vision gear's measure window takes the teeth as the cylindrical program does: tooth 2 is tooth 1 turned one
        // pitch clockwise (they went the other way, and a nominal gear's pitch report showed errors of whole pitches).
        [Fact]
        public void MeasuringAVisionGearTakesTheTeethInTheCylindricalOrder() => OnDrarenoThread(() => MeasureTwelveTeeth(false, main =>
        {
            CYGPitch pitch = main.mesCylGear.measFeatures.featPitch;
            var first = (DrarenoBevelPoint)pitch.LeftPoints[0];
            var second = (DrarenoBevelPoint)pitch.LeftPoints[1];
            Assert.Equal(first.X * Math.Cos(-Math.PI / 6) - first.Y * Math.Sin(-Math.PI / 6), second.X, 6);
            Assert.Equal(first.X * Math.Sin(-Math.PI / 6) + first.Y * Math.Cos(-Math.PI / 6), second.Y, 6);
        }, GearType.VisionGear));

        // Measure > Data viewer lists a vision gear's pitch hits, which it keeps in its cylindrical measurement.
        [Fact]
        public void DataViewerListsThePitchHitsOfAVisionGear() => OnDrarenoThread(() =>
        {
            using (var main = new FormMain { isModVisionGearOK = true })
            {
                main.bCreateLogFile = false;
                main.gearType = GearType.VisionGear;
                main.isFileOpened = true;
                main.cylinderGear = new CylGear("vs");
                main.mesCylGear = new CYGMeasure(main.cylinderGear);
                CYGPitch pitch = main.mesCylGear.measFeatures.featPitch;
                pitch.RightPoints.Add(new DrarenoBevelPoint(17.8083, 2.6198, -15, 0, -1, 0, 0));
                pitch.LeftPoints.Add(new DrarenoBevelPoint(17.8083, -2.6198, -15, 0, 1, 0, 0));
                typeof(FormMain).GetMethod("dataViewerToolStripMenuItem_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(main, new object[] { main, EventArgs.Empty });
                FormDataViewer viewer = main.OwnedForms.OfType<FormDataViewer>().Single();
                Assert.Equal(new[] { "2.6198", "-2.6198" }, viewer.listViewFeatData.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                viewer.Close();
            }
        });

        // Options > OK with the involute input type turned to roll length converts the open metric gear: the pitch
        // measuring diameter 36 of the 12-tooth module-3 gear (its pitch diameter, base diameter 36 cos 20°)
        // becomes the roll length 18 sin 20°.
        [Fact]
        public void OptionsTurnAMetricGearsMeasuringDiameterIntoItsRollLength() => OnDrarenoThread(() =>
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\SOLLETIX\Gear\Options", false);
            using (var main = new FormMain { isModGearOK = true })
            {
                TwelveTeeth(main, Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Measured Gear Data")).FullName);
                main.cylinderGear.BasicParams.InvoluteDefineType = InvoluteInputType.Diameter;  // as File > New sets it
                main.isFileOpened = true;
                Answering(dialog =>
                {
                    if (dialog is FormGearSettings settings)
                        settings.rdoInputTypeRollLength.Checked = true;
                    WindowAnswers.Descendants(dialog).OfType<Button>().FirstOrDefault(b => b.Text == "OK" || b.Text == "Yes")?.PerformClick();
                }, () => typeof(FormMain).GetMethod("optionsToolStripMenuItem_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(main, new object[] { main, EventArgs.Empty }));
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\SOLLETIX\Gear\Options", false);    // the options' defaults again
                Assert.Equal(18 * Math.Sin(20 * Math.PI / 180), main.mesCylGear.measFeatures.featPitch.MeasDiameter, 6);
            }
        });

        // Measure > Scan settings of an inch gear, whose point densities the window gives per inch, name that unit.
        [Fact]
        public void ScanSettingsOfAnInchGearGiveTheDensityPerInch() => OnDrarenoThread(() =>
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\SOLLETIX\Gear\Options", false);
            using (var main = new FormMain { isModGearOK = true })
            {
                TwelveTeeth(main, Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Measured Gear Data")).FullName);
                main.cylinderGear.BasicParams.Unit = CYGearUnit.inch;
                main.ShowMeasureForm();
                string unit = null;
                Answering(dialog =>
                {
                    unit = ((FormScanParams)dialog).lblUnitPointDensityProf.Text;
                    dialog.Close();
                }, () => typeof(FormCYGMeasure).GetMethod("btnScanSetting_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(main.frmCYGMeasure, new object[] { main.frmCYGMeasure, EventArgs.Empty }));
                Assert.Equal("points/inch", unit);
            }
        });

        // File > New after the portable type was picked last, now without the portable module: its three types
        // are listed and the first is selected (index 3 was set on them and threw).
        [Fact]
        public void NewFileWithoutThePortableModuleOpensOnTheFirstType() => OnDrarenoThread(() =>
        {
            Registry.CurrentUser.CreateSubKey(@"Software\SOLLETIX\Gear\Options").SetValue("LastSelectedGearType", "3");
            using (var main = new FormMain { isModGearOK = true })
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\SOLLETIX\Gear\Options", false);
                typeof(FormMain).GetMethod("newToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { main, EventArgs.Empty });
                Assert.Equal(3, main.frmNewFile.cboGearType.Items.Count);
                Assert.Equal(0, main.frmNewFile.cboGearType.SelectedIndex);
                main.frmNewFile.Close();
            }
        });

        // File > New of a cylindrical gear with a touch speed of 2.5 % in the options makes the file (the alignment
        // speeds were read as whole numbers, and OK threw).
        [Fact]
        public void NewCylindricalFileTakesADecimalTouchSpeed() => OnDrarenoThread(() =>
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\SOLLETIX\Gear\Options", false);
            using (var main = new FormMain { isModGearOK = true })
            {
                main.bCreateLogFile = false;
                main.regKeys["TouchSpeed"] = "2.5";
                string name = "h" + Guid.NewGuid().ToString("N").Substring(0, 8);
                NewFile(main, name, 1);
                Assert.Equal(2.5, main.mesCylGear.measParams.AlignTouchSpeed);
                File.Delete(Path.Combine(main.DefaultGearPath, name + ".pdg"));
            }
        });

        // File > Open of a bevel gear file cut off after its header shows the read error and lets the file go (the
        // error left the menu handler with the file still open).
        [Fact]
        public void OpeningACutOffGearFileShowsTheErrorAndLetsTheFileGo() => OnDrarenoThread(() =>
        {
            string file = Path.Combine(Path.GetTempPath(), "cut.pdg");
            using (Stream stream = File.Create(file))
            {
                new BinaryFormatter().Serialize(stream, 1);
                new BinaryFormatter().Serialize(stream, GearType.BevelGear);
            }
            using (var main = new FormMain { isModGearOK = true, isModBevelGearOK = true })
            {
                main.bCreateLogFile = false;
                WindowAnswers.WithFileDialog(main, file, () => WindowAnswers.Pressing(main, "OK", () => typeof(FormMain)
                    .GetMethod("openToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { main, EventArgs.Empty })));
                Assert.False(main.isFileOpened);
                new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
                File.Delete(file);
            }
        });

        // Apply in the bevel align window with Check distance left empty shows the conversion error (it was dropped,
        // and Apply did nothing).
        [Fact]
        public void BevelAlignApplyWithAnEmptyCheckDistanceShowsTheError() => OnDrarenoThread(() =>
        {
            using (var main = new FormMain { isModBevelGearOK = true })
            {
                main.bCreateLogFile = false;
                main.bevelGears.Add(new BevelGear("bv"));
                main.mesBevel = new Measure((BevelGear)main.bevelGears[0]);
                main.gearType = GearType.BevelGear;
                main.ShowAlignForm(false);
                main.frmBVGAlign.textCheckDist.Text = "";
                string shown = null;
                Answering(dialog => { shown = dialog.Text; dialog.Close(); }, () => typeof(FormBVGAlign)
                    .GetMethod("btnApply_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main.frmBVGAlign, new object[] { main, EventArgs.Empty }));
                Assert.Equal("Error", shown);
            }
        });

        // Runs act while a timer hands each modal dialog, once, to answer, which runs from the dialog's own
        // message loop (so a message box it opens gets answered too).
        static void Answering(Action<Form> answer, Action act)
        {
            var answered = new System.Collections.Generic.HashSet<Form>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    if (dialog != null && answered.Add(dialog))
                        dialog.BeginInvoke(new MethodInvoker(() => answer(dialog)));
                };
                timer.Start();
                act();
            }
        }

        // A 12-tooth spur gear, as setUp changes it, measured for pitch through its measure window's OK, the message
        // boxes answered.
        internal static void MeasureTwelveTeeth(bool autoEvaluate, Action<FormMain> check, GearType type = GearType.CylinderGear,
            Action<FormMain> setUp = null)
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Measured Gear Data")).FullName;
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\SOLLETIX\Gear\Options", false);
            using (var main = new FormMain { isModGearOK = true, isModVisionGearOK = true, isModPortableGearOK = true })
            using (var answer = new Timer { Interval = 100 })
            {
                TwelveTeeth(main, dir);
                setUp?.Invoke(main);
                main.gearType = type;
                main.ShowMeasureForm();
                Form measure = type == GearType.VisionGear ? main.frmVisionMeasure
                    : type == GearType.PortableGear ? main.frmPortableMeasure : (Form)main.frmCYGMeasure;
                ((CheckBox)measure.GetType().GetField("chkAutoEval").GetValue(measure)).Checked = autoEvaluate;
                if (autoEvaluate)
                {
                    StartReports(main);
                }
                answer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible)
                    .SelectMany(f => WindowAnswers.Descendants(f)).OfType<Button>().FirstOrDefault(b => b.Text == "OK")?.PerformClick();
                answer.Start();
                measure.GetType().GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(measure, new object[] { measure, EventArgs.Empty });
                check(main);
                measure.Dispose();
            }
        }

        // Gear's report server (Drareno's plot service) started with no pages.
        internal static void StartReports(FormMain main)
        {
            main.pathPlotServer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PlotServer");
            main.pathPlotSrvXmlFile = Path.Combine(main.pathPlotServer, "XmlFiles");
            main.StartPlotServer();
            main.svrBevelReport.DeleteAllPages();
        }

        // The 12-tooth spur gear measured for pitch, with its probe, alignment and program files in dir.
        internal static void TwelveTeeth(FormMain main, string dir)
        {
            File.WriteAllText(Path.Combine(dir, "cy.prb"), "");
            File.WriteAllText(Path.Combine(dir, "cy.aln"), "");
            main.bCreateLogFile = false;    // the log is opened when the window loads
            main.gearType = GearType.CylinderGear;
            main.cylinderGear = new CylGear("cy");
            CYGBasicParam gear = main.cylinderGear.BasicParams;
            gear.ToothNum = 12; gear.NormModule = 3; gear.PressAngle = 20; gear.FaceWidth = 30;
            main.mesCylGear = new CYGMeasure(main.cylinderGear);
            main.evaCylGear = new CYGAnalysis(main.mesCylGear);
            CYGMeasFeature features = main.mesCylGear.measFeatures;
            features.featPitch.MeasureNow = true; features.featPitch.MeasDiameter = 36; features.featPitch.MeasZCoord = -15;
            features.featProfile.MeasureNow = features.featHelix.MeasureNow = features.featTipRoot.MeasureNow = false;
            CYGMeasParams files = main.mesCylGear.measParams;
            files.AlignFileName = files.AlignmentFile = Path.Combine(dir, "cy.aln");
            files.ProbeFile = Path.Combine(dir, "cy.prb");
            files.PartProgramFile = Path.Combine(dir, "cy.prg");
        }

        static void OpenJobForms()
        {
            // Fresh options: the main window creates its defaults again.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\SOLLETIX\Gear\Options", false);
            var main = new FormMain();
            main.isModGearOK = true;
            main.isModBevelGearOK = true;
            // Closing the main window ends the process; the test only disposes it.
            typeof(Form).GetEvent("Closed").RemoveEventHandler(main, Delegate.CreateDelegate(typeof(EventHandler), main, "FormMain_Closed"));
            string name = "h" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var answer = new Timer { Interval = 200 };
            answer.Tick += (s, e) => AnswerDialog(main);
            answer.Start();
            try
            {
                main.Show();            // the Open dialog it shows at start is cancelled
                Application.DoEvents();

                NewFile(main, name + "bv", 0);
                Assert.True(File.Exists(Path.Combine(main.DefaultGearPath, name + "bv.pdg")));
                Jobs(main, () => main.frmBVGDefine, () => main.frmBVGAlign, () => main.frmBVGMasterFlankMeasure, () => main.frmBVGEval);

                NewFile(main, name + "cy", 1);
                Assert.True(File.Exists(Path.Combine(main.DefaultGearPath, name + "cy.pdg")));
                Jobs(main, () => main.frmCYGDefine, () => main.frmCYGAlign, () => main.frmCYGMeasure, () => main.frmCYGEval);
            }
            finally
            {
                answer.Dispose();
                main.Hide();
                foreach (string f in Directory.GetFiles(main.DefaultGearPath, name + "*"))
                    File.Delete(f);
            }
        }

        static void NewFile(FormMain main, string name, int gearType)
        {
            typeof(FormMain).GetMethod("newToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { main, EventArgs.Empty });
            Application.DoEvents();
            FormNewGearFile dialog = main.frmNewFile;
            dialog.txtPartName.Text = name;
            dialog.cboGearType.SelectedIndex = gearType;
            typeof(FormNewGearFile).GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { dialog, EventArgs.Empty });
            Application.DoEvents();
        }

        // Define, Align, Measure and Evaluate from the menu; each window is open when its job has run.
        static void Jobs(FormMain main, Func<Form> define, Func<Form> align, Func<Form> measure, Func<Form> evaluate)
        {
            main.defineGearToolStripMenuItem_Click(main, EventArgs.Empty);
            AssertShown(define(), "Define");
            main.alignGearToolStripMenuItem_Click(main, EventArgs.Empty);
            AssertShown(align(), "Align");
            main.measureGearToolStripMenuItem_Click(main, EventArgs.Empty);
            AssertShown(measure(), "Measure");
            main.evaluateGearToolStripMenuItem_Click(main, EventArgs.Empty);
            AssertShown(evaluate(), "Evaluate");
        }

        // The window is shown with its controls, none lying over a visible sibling.
        static void AssertShown(Form form, string job)
        {
            Application.DoEvents();
            {
                Assert.True(form != null && form.Visible && !form.IsDisposed, job);
                Assert.True(form.Controls.Count > 0, form.Name);
                foreach (Control parent in new Control[] { form }.Concat(Descendants(form)))
                {
                    Control[] kids = parent.Controls.Cast<Control>().Where(c => c.Dock == DockStyle.None && !(parent is TableLayoutPanel)).ToArray();
                    for (int i = 0; i < kids.Length; i++)
                        for (int j = i + 1; j < kids.Length; j++)
                            Assert.False(kids[i].Bounds.IntersectsWith(kids[j].Bounds) && kids[i].Visible && kids[j].Visible,
                                form.Name + ": " + kids[i].Name + " over " + kids[j].Name);
                }
            }
        }

        // Answers the modal dialogs of the run as a user would: the start-up Open dialog is cancelled, a question
        // gets its first button (Yes/OK).
        internal static void AnswerDialog(FormMain main)
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
            if (dialog == null)
                return;
            Button[] buttons = Descendants(dialog).OfType<Button>().ToArray();
            Func<string, Button> find = text => buttons.FirstOrDefault(b => b.Text.Replace("&", "") == text);
            Button button = find("Open") != null ? find("Cancel") : find("Yes") ?? find("OK") ?? buttons.FirstOrDefault();
            button?.PerformClick();
        }

        static System.Collections.Generic.IEnumerable<Control> Descendants(Control c) => WindowAnswers.Descendants(c);
    }
}
