using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Win32;
using RalraNor.Gear;
using RalraNor.Gear.CylinderGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Lib;
using Xunit;

namespace Tests.Gear
{
    // The main window is created behind the licence check (the test sets the module flags) and is
    // never shown, so its start-up (Open dialog, plot server) does not run. The measure runs go on
    // Drareno's window thread, which the collection's fixture starts.
    [Collection("Drareno registry")]
    public class GearJobsTests
    {
        // The main window with the options it makes afresh (other tests leave options of their own).
        static FormMain NewMainWindow()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\SOLLETIX\Gear\Options", false);
            return new FormMain { isModGearOK = true, isModBevelGearOK = true };
        }

        static string Data(string name, [CallerFilePath] string source = "") =>
            Path.Combine(Path.GetDirectoryName(source), "data", name);

        // A bevel gear with the Gleason master flank grid imported (9 lines x 5 columns) is
        // saved as a .pdg by the main window and opened again with its grid and tooth count.
        [Fact]
        public void BevelGearWithItsGleasonGridSurvivesTheGearFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "bv.pdg");
            using (FormMain main = NewMainWindow())
            {
                var gear = new BevelGear("bv");
                gear.BasicParams.ToothNum = 20;
                gear.MasterFlk.ImportGleasonData(Data("bv20.dat"));
                gear.IsMasterGridCreated = true;
                main.bevelGears.Add(gear);
                main.mesBevel = new Measure(gear);
                main.evaBevel = new Analysis(main.mesBevel);
                main.gearType = GearType.BevelGear;
                try
                {
                    main.SaveFile(file);
                    main.bevelGears.Clear();
                    Assert.True(main.OpenFile(file));
                    BevelGear read = (BevelGear)main.bevelGears[0];
                    Assert.Equal(20, read.BasicParams.ToothNum);
                    Assert.True(read.IsMasterGridCreated);
                    PointsMatrix grid = read.MasterFlk.NominalPointsMatrix;
                    Assert.Equal(new[] { 9, 5, 9, 5 }, new[] { grid.CV_Rows, grid.CV_Columns, grid.CC_Rows, grid.CC_Columns });
                    Assert.Equal(52.164599, grid.ConvexPoints[0, 4].X, 6);
                    Assert.Equal(-0.9969, grid.ConcavePoints[8, 0].J, 4);
                }
                finally
                {
                    File.Delete(file);
                }
            }
        }

        // Hits measured elsewhere (portable arm) are imported from the three text files through
        // the measure window's Import button and count as measured, so evaluation takes them.
        [Fact]
        public void ImportedHitsAreTheMeasurementOfACylindricalGear()
        {
            using (FormMain main = NewMainWindow())
            using (var answer = new Timer { Interval = 100 })
            {
                main.gearType = GearType.CylinderGear;
                main.cylinderGear = new CylGear("cy");
                main.mesCylGear = new CYGMeasure(main.cylinderGear);
                var measure = new FormCYGMeasure(main)
                {
                    PitchDataFile = Data("hits_pitch.txt"),
                    ProfileDataFile = Data("hits_profile.txt"),
                    HelixLeadDataFile = Data("hits_helix.txt"),
                };
                // The user confirms the file names and the message that follows.
                answer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible)
                    .SelectMany(f => f.Controls.Cast<Control>().Concat(f.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>())))
                    .OfType<Button>().FirstOrDefault(b => b.Text == "OK")?.PerformClick();
                answer.Start();
                typeof(FormCYGMeasure).GetMethod("btnImportHits_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(measure, new object[] { measure, EventArgs.Empty });

                CYGMeasure mes = main.mesCylGear;
                Assert.True(mes.IsPitchMeasured && mes.IsProfileMeasured && mes.IsHelixMeasured);
                Assert.Equal(2, mes.measFeatures.featPitch.RightPoints.Count);
                Assert.Equal(-2.7, ((DrarenoBevelPoint)mes.measFeatures.featPitch.RightPoints[0]).Y, 6);
                Assert.Equal(2, ((ToothPoints)mes.measFeatures.featHelix.MeasuredData[0]).RightPoints.Count);
                measure.Dispose();
            }
        }

        // The bevel alignment wizard's DCC re-measure of a plane puts its hits on the plane (Z came out twice the
        // plane's Z, and the plane command was never found, so the button threw).
        [Fact]
        public void BevelAlignWizardRemeasuresAPlaneOnThePlane()
        {
            using (FormMain main = NewMainWindow())
            {
                main.bCreateLogFile = false;
                var gear = new BevelGear("bv");
                main.bevelGears.Add(gear);
                main.mesBevel = new Measure(gear);
                main.mesBevel.measParams.AlignPartProgram = Path.Combine(Path.GetTempPath(), "bvalign.prg");
                main.gearType = GearType.BevelGear;
                Assert.True(main.LoadPcdmis());
                var wizard = new FormBVGAlignWizard(main, FeatType.Plane);
                wizard.arrayListWizard = new System.Collections.ArrayList { new FeatAlign("PLN1", FeatType.Plane) };
                wizard.Show(main);
                wizard.txtXVal.Text = wizard.txtYVal.Text = wizard.txtIVal.Text = wizard.txtJVal.Text = "0";
                wizard.txtKVal.Text = "1";
                wizard.txtZVal.Text = "-20";
                wizard.txtHitNum.Text = "3";
                wizard.txtStartAng.Text = "0";
                wizard.txtEndAng.Text = "360";
                typeof(FormBVGAlignWizard).GetMethod("btnReMeasureDCC_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(wizard, new object[] { wizard, EventArgs.Empty });
                PCDLRN.Commands commands = wizard.ActivePartProgram.Commands;
                string[] z = Enumerable.Range(1, commands.Count).Select(i => commands.Item(i))
                    .Where(c => c.Type == PCDLRN.OBTYPE.HIT).Select(c => c.GetText(PCDLRN.ENUM_FIELD_TYPES.ENUM_FIELD_Z, 0)).ToArray();
                Assert.Equal(new[] { "-20", "-20", "-20" }, z);
                wizard.Dispose();
            }
        }

        // Apply in the cylindrical define dialog with the module box emptied shows the error and fails (it
        // reported success with the settings only partly copied).
        [Fact]
        public void CylindricalDefineApplyFailsOnAnEmptyModule()
        {
            using (FormMain main = NewMainWindow())
            {
                main.gearType = GearType.CylinderGear;
                main.cylinderGear = new CylGear("cy");
                main.cylinderGear.BasicParams.ToothNum = 12;
                main.cylinderGear.BasicParams.NormModule = 3;
                main.mesCylGear = new CYGMeasure(main.cylinderGear);
                main.evaCylGear = new CYGAnalysis(main.mesCylGear);
                main.isFileOpened = true;
                main.defineGearToolStripMenuItem_Click(main, EventArgs.Empty);
                FormCYGDefine define = main.frmCYGDefine;
                define.txtCYGNormModule.Text = "";
                bool applied = true;
                WindowAnswers.Pressing(main, "OK", () => applied = define.OnApply());
                Assert.False(applied);
                define.Dispose();
            }
        }

        // Invert in the bevel define dialog and then Cancel, right after opening it and after an Apply,
        // leaves the gear's master flank normals as they were (the dialog flipped the document's points).
        [Fact]
        public void BevelDefineCancelKeepsTheMasterFlank()
        {
            using (FormMain main = NewMainWindow())
            {
                var gear = new BevelGear("bv");
                gear.MasterFlk.ImportGleasonData(Data("bv20.dat"));
                main.bevelGears.Add(gear);
                main.mesBevel = new Measure(gear);
                main.evaBevel = new Analysis(main.mesBevel);
                main.gearType = GearType.BevelGear;
                main.isFileOpened = true;
                foreach (bool apply in new[] { false, true })
                {
                    main.defineGearToolStripMenuItem_Click(main, EventArgs.Empty);
                    FormBVGDefine define = main.frmBVGDefine;
                    Assert.True(!apply || define.OnApply());
                    define.chkInvertVector.Checked = true;
                    typeof(FormBVGDefine).GetMethod("btnCancel_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(define, new object[] { define, EventArgs.Empty });
                    Assert.Equal(-0.9969, ((BevelGear)main.bevelGears[0]).MasterFlk.NominalPointsMatrix.ConcavePoints[8, 0].J, 4);
                    define.Dispose();
                }
            }
        }

        // A lead scan of three points from Z -25 to -5 takes them at -25, -15 and -5 (they all lay at one Z).
        [Fact]
        public void ThreeLeadPointsSpreadOverTheLeadRange()
        {
            using (FormMain main = NewMainWindow())
            {
                main.cylinderGear = new CylGear("cy");
                main.cylinderGear.BasicParams.ToothNum = 12;
                main.mesCylGear = new CYGMeasure(main.cylinderGear);
                CYGHelix helix = main.mesCylGear.measFeatures.featHelix;
                helix.PointsNumber = 3; helix.StartZCoord = -25; helix.EndZCoord = -5;
                var right = new RalraNor.Gear.point6[3];
                var left = new RalraNor.Gear.point6[3];
                using (var measure = new FormCYGMeasure(main))
                    measure.CalculateLeadPoints(ref right, ref left);
                Assert.Equal(new[] { -25.0, -15, -5 }, right.Select(p => Math.Round(p.xyzijk[2], 6)));
            }
        }

        // The align and measure windows put the tip circle of an external gear (12 teeth, module 3) outside, at 42, and
        // the root at 28.5 (they had the two swapped).
        [Fact]
        public void TipOfAnExternalGearIsTheOuterCircle()
        {
            using (FormMain main = NewMainWindow())
            {
                main.cylinderGear = new CylGear("cy");
                CYGBasicParam gear = main.cylinderGear.BasicParams;
                gear.ToothNum = 12; gear.NormModule = 3; gear.PressAngle = 20;
                main.mesCylGear = new CYGMeasure(main.cylinderGear);
                Action<Action> circles = calc =>
                {
                    gear.TipCircleDiam = gear.RootCircleDiam = 0;
                    calc();
                    Assert.Equal(new[] { 42.0, 28.5 }, new[] { gear.TipCircleDiam, gear.RootCircleDiam }.Select(d => Math.Round(d, 6)));
                };
                using (var align = new FormCYGAlign(main)) circles(align.CalcValues);
                using (var measure = new FormCYGMeasure(main)) circles(measure.CalcValues);
            }
        }

        // Under a culture with a decimal comma the align window's helix alignment writes its numbers into the part
        // program with a point (the helix angle expression read "ATAN(2*TFR0_U/36,0000 * TAN(0,2618))").
        [Fact]
        public void HelixAlignmentWritesPointNumbersUnderACommaCulture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            using (FormMain main = NewMainWindow())
            {
                main.bCreateLogFile = false;
                main.cylinderGear = new CylGear("cy");
                main.cylinderGear.BasicParams.HelixAngle = 15;
                main.mesCylGear = new CYGMeasure(main.cylinderGear);
                main.mesCylGear.measFeatures.featPitch.MeasDiameter = 36;
                Assert.True(main.LoadPcdmis());
                PCDLRN.PartProgram program = main.pcdApplication.PartPrograms.Add(Path.Combine(Path.GetTempPath(), "cyalign.prg"), PCDLRN.UNITTYPE.MM, "CMM1", "");
                using (var align = new FormCYGAlign(main))
                {
                    typeof(FormCYGAlign).GetField("prtWrapper", BindingFlags.Instance | BindingFlags.NonPublic)
                        .SetValue(align, new PartProgramWrapper(program, true));
                    align.txtAAngle.Text = align.txtClearDist.Text = "0";
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                    try { align.AddDCCFeaturesAndAlignHelixCylExtern(true, false); }
                    finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
                }
                PCDLRN.Command helix = Enumerable.Range(1, program.Commands.Count).Select(i => program.Commands.Item(i))
                    .First(c => c.GetText(PCDLRN.ENUM_FIELD_TYPES.VARIABLE_ARRAY_ID, 1) == "H1_RAD");
                Assert.Equal("ATAN(2*TFR0_U/36.0000 * TAN(0.2618))", helix.GetText(PCDLRN.ENUM_FIELD_TYPES.VARIABLE_ARRAY_DIMENSION_SIZE_1, 1));
            }
        }

        // OK in the align window with only Measure checked and the probe file left blank asks whether to align
        // and ends (the blank path threw out of the OK handler).
        [Fact]
        public void AlignOkWithOnlyMeasureTakesABlankProbeFile() => GearMainWindowTests.OnDrarenoThread(() =>
        {
            using (FormMain main = NewMainWindow())
            {
                GearMainWindowTests.TwelveTeeth(main, Path.GetTempPath());
                main.isFileOpened = true;
                main.alignGearToolStripMenuItem_Click(main, EventArgs.Empty);
                FormCYGAlign align = main.frmCYGAlign;
                align.chkGenerate.Checked = false; align.chkMeasure.Checked = true; align.txtProbeFile.Text = "";
                align.txtAlignmentFile.Text = Path.Combine(Path.GetTempPath(), "cy.aln");
                align.txtPartProgramName.Text = Path.Combine(Path.GetTempPath(), "cy.prg");
                WindowAnswers.Pressing(main, "No", () => typeof(FormCYGAlign).GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(align, new object[] { align, EventArgs.Empty }));
                Assert.True(main.isAlignWindowOpened);
                align.Dispose();
            }
        });

        // OK in the measure window of a 12-tooth gear with the segments 3-5 and 8-10 reads the measured teeth and
        // places every other tooth from them: tooth i is tooth 3 turned by i - 3 pitches (reading ran out of its list
        // when the first segment did not start at tooth 1).
        [Fact]
        public void SegmentGearStartingAfterTooth1IsMeasured() =>
            GearMainWindowTests.OnDrarenoThread(() => GearMainWindowTests.MeasureTwelveTeeth(false, SegmentTeeth, GearType.CylinderGear, Segments));

        // The portable window measures only the teeth of the segments, as it reads them, and marks the pitch measured
        // (it measured every tooth up to 10, so tooth 8 got tooth 4's hit, and the pitch stayed unmeasured).
        [Fact]
        public void PortableMeasureOfASegmentGearReadsTheSegmentTeeth() =>
            GearMainWindowTests.OnDrarenoThread(() => GearMainWindowTests.MeasureTwelveTeeth(false, SegmentTeeth, GearType.PortableGear, Segments));

        // Under a culture with a decimal comma the measure window's program for a helical gear writes its numbers
        // with a point (the helix angle expression read "ATAN(2*TFR0_U/36,5 * TAN(0,2618))").
        [Fact]
        public void HelixMeasureProgramWritesPointNumbersUnderACommaCulture() => GearMainWindowTests.OnDrarenoThread(() =>
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                GearMainWindowTests.MeasureTwelveTeeth(false, main =>
                {
                    PCDLRN.Commands commands = main.pcdApplication.ActivePartProgram.Commands;
                    PCDLRN.Command helix = Enumerable.Range(1, commands.Count).Select(i => commands.Item(i))
                        .First(c => c.GetText(PCDLRN.ENUM_FIELD_TYPES.VARIABLE_ARRAY_ID, 1) == "H1_RAD");
                    Assert.Equal("ATAN(2*TFR0_U/36.5 * TAN(0.2618))", helix.GetText(PCDLRN.ENUM_FIELD_TYPES.VARIABLE_ARRAY_DIMENSION_SIZE_1, 1));
                }, GearType.CylinderGear, main =>
                {
                    // After the main window, which sets the culture of its language.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                    RightHandHelix(main);
                    main.mesCylGear.measFeatures.featPitch.MeasDiameter = 36.5;
                });
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        });

        // The portable program of a helical gear with the segment 1-6 turns one pitch a pass: every tooth is tooth 3 turned
        // by the pitches between them (it turned I pitches on pass I, so tooth 3 was measured at tooth 4's place).
        [Fact]
        public void PortableHelixMeasureOfASegmentGearTurnsOnePitchATooth() =>
            GearMainWindowTests.OnDrarenoThread(() => GearMainWindowTests.MeasureTwelveTeeth(false, SegmentTeeth, GearType.PortableGear, main =>
            {
                RightHandHelix(main);
                main.cylinderGear.BasicParams.IsSegmentGear = true;
                main.cylinderGear.BasicParams.SegmentIntervalsToothNo = "1-6";
            }));

        // The measure window's pitch points of a right-hand helical gear (15°) have normals whose Z parts are mirrored
        // between the flanks, as the portable window's are (both flanks had sin 15°).
        [Fact]
        public void HelixPitchPointsOfTheTwoFlanksHaveMirroredNormals() => GearMainWindowTests.OnDrarenoThread(() =>
            GearMainWindowTests.MeasureTwelveTeeth(false, main =>
            {
                CYGPitch pitch = main.mesCylGear.measFeatures.featPitch;
                Assert.Equal(Math.Sin(Math.PI / 12), ((DrarenoBevelPoint)pitch.RightPoints[0]).K, 6);
                Assert.Equal(-Math.Sin(Math.PI / 12), ((DrarenoBevelPoint)pitch.LeftPoints[0]).K, 6);
            }, GearType.CylinderGear, RightHandHelix));

        // Export Hits writes the pitch points of a right-hand helical gear (15°) with the normals of the measuring program,
        // the left flank's Z part -sin 15° and the right one's +sin 15° (both had the wrong sign).
        [Fact]
        public void ExportedHelixPitchHitsHaveTheProgramsNormals()
        {
            using (FormMain main = NewMainWindow())
            {
                GearMainWindowTests.TwelveTeeth(main, Path.GetTempPath());
                RightHandHelix(main);
                string file = Path.Combine(Path.GetTempPath(), "hits_");
                using (var measure = new FormCYGMeasure(main) { PitchDataFile = file + "pitch.txt", ProfileDataFile = file + "profile.txt", HelixLeadDataFile = file + "helix.txt" })
                    WindowAnswers.Pressing(main, "OK", () => typeof(FormCYGMeasure).GetMethod("btnExportHits_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(measure, new object[] { measure, EventArgs.Empty }));
                string[] lines = File.ReadAllLines(file + "pitch.txt");
                Assert.Equal(new[] { -0.258819, 0.258819 }, lines.Skip(1).Take(2).Select(l => Math.Round(double.Parse(l.Split(',')[5], System.Globalization.CultureInfo.InvariantCulture), 6)));
            }
        }

        // A profile from 41 down to 30 on the 12-tooth gear (base circle 33.83) keeps its start and ends just outside
        // the base circle (the start was moved there instead, and the end stayed inside).
        [Fact]
        public void ProfileEndInsideTheBaseCircleMovesOut()
        {
            using (FormMain main = NewMainWindow())
            {
                main.cylinderGear = new CylGear("cy");
                CYGBasicParam gear = main.cylinderGear.BasicParams;
                gear.ToothNum = 12; gear.NormModule = 3; gear.PressAngle = 20; gear.InvoluteDefineType = InvoluteInputType.Diameter;
                main.mesCylGear = new CYGMeasure(main.cylinderGear);
                CYGProfile profile = main.mesCylGear.measFeatures.featProfile;
                profile.StartDiameter = 41; profile.EndDiameter = 30;
                using (var measure = new FormCYGMeasure(main)) measure.CalcValues();
                Assert.Equal(41, profile.StartDiameter);
                Assert.Equal(gear.BaseCircleDiam, profile.EndDiameter, 2);
            }
        }

        static void RightHandHelix(FormMain main)
        {
            CYGBasicParam gear = main.cylinderGear.BasicParams;
            gear.HelixAngle = 15; gear.HelixDirection = CYGearHelixDirection.Right; gear.GearType = CYGearType.Helix;
        }

        static void Segments(FormMain main)
        {
            main.cylinderGear.BasicParams.IsSegmentGear = true;
            main.cylinderGear.BasicParams.SegmentIntervalsToothNo = "3-5,8-10";
        }

        static void SegmentTeeth(FormMain main)
        {
            System.Collections.ArrayList right = main.mesCylGear.measFeatures.featPitch.RightPoints;
            Assert.True(main.mesCylGear.IsPitchMeasured);
            Assert.Equal(12, right.Count);
            var first = (DrarenoBevelPoint)right[2];
            for (int tooth = 1; tooth <= 12; tooth++)
            {
                var hit = (DrarenoBevelPoint)right[tooth - 1];
                double turn = -(tooth - 3) * Math.PI / 6;
                Assert.Equal(first.X * Math.Cos(turn) - first.Y * Math.Sin(turn), hit.X, 6);
                Assert.Equal(first.X * Math.Sin(turn) + first.Y * Math.Cos(turn), hit.Y, 6);
            }
        }

        // The define dialog's tooth lists: n teeth spread from tooth 1, ranges expanded, sorted
        // without repeats, and written back as ranges.
        [Fact]
        public void TeethListsOfTheCylindricalDefineDialog()
        {
            using (var define = new FormCYGDefine())
            {
                define.txtCYGTeethNumber.Text = "30";
                Func<string, string, string> call = (name, text) => (string)typeof(FormCYGDefine)
                    .GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(define, new object[] { text });
                Assert.Equal("1,8,16,24", call("CalcTeethListString", "4"));
                Assert.Equal("2,5,6,7,1", define.LengthenTeethListString("2,7-5,1"));
                Assert.Equal("2,3,5", call("SortTeethListString", "5,2-3,2"));
                Assert.Equal("1-3,5,7-8", define.ShortenTeethListString("1,2,3,5,7,8"));
            }
        }
    }
}
