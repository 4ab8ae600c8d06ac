using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using RalraNor.Gear.SpiralBevelGear.DrarenoServer;
using RalraNor.Gear.SpiralBevelGear.Lib;
using RalraNor.Gear;
using Xunit;

namespace Tests.Gear.Bevel
{
    public class BevelMasterFlankTests
    {
        // Nine manual points per flank (3 x 3, radius 45..55 across, Z -4..4 along) on radial flanks
        // at +-3 degrees of a 10-tooth gear are spread over a 9 x 5 master grid and turned onto
        // tooth 3 (-72 degrees): the grid stays on the flank at the evenly spread radius and Z.
        [Fact]
        public void NinePointsSpreadOverTheMasterGridOnEachTooth()
        {
            var gear = new BevelGear("test");
            gear.BasicParams.ToothNum = 10;
            var nine = new PointsMatrix(1, 3, 3, 3, 3);
            double a = 3 * Math.PI / 180;
            for (int line = 0; line < 3; line++)
                for (int col = 0; col < 3; col++)
                {
                    double r = 45 + 5 * col, z = -4 + 4 * line;
                    nine.ConvexPoints[line, col] = new DrarenoBevelPoint(r * Math.Cos(a), r * Math.Sin(a), z, -Math.Sin(a), Math.Cos(a), 0);
                    nine.ConcavePoints[line, col] = new DrarenoBevelPoint(r * Math.Cos(a), -r * Math.Sin(a), z, -Math.Sin(a), -Math.Cos(a), 0);
                }
            var master = new MasterFlank { ConvexLinesNum = 9, ConvexColumnsNum = 5, ConcaveLinesNum = 9, ConcaveColumnsNum = 5 };

            Assert.True(new GearBevelMasterDRARENO(true).CalcPoints(gear, nine, new[] { 1, 3 }, 5, 2, ref master));

            var tooth3 = (PointsMatrix)master.MeasuredData[1];
            DrarenoBevelPoint p = tooth3.ConvexPoints[6, 3];
            Assert.Equal(3 - 72, Math.Atan2(p.Y, p.X) * 180 / Math.PI, 6);
            Assert.Equal(45 + 10 * 0.75, Math.Sqrt(p.X * p.X + p.Y * p.Y), 6);
            Assert.Equal(-4 + 8 * 0.75, p.Z, 6);
            Assert.Equal(-3 - 72, Math.Atan2(tooth3.ConcavePoints[0, 0].Y, tooth3.ConcavePoints[0, 0].X) * 180 / Math.PI, 6);
        }

        // The one-tooth and the final DCC programs of a master grid of 2 convex lines and 3 concave
        // lines probe every line of the concave grid and name its size (they took the convex one).
        [Fact]
        public void DccProgramsProbeEachConcaveLine()
        {
            var gear = new BevelGear("test");
            gear.BasicParams.ToothNum = 10;
            var nine = new PointsMatrix(1, 3, 3, 3, 3);
            for (int line = 0; line < 3; line++)
                for (int col = 0; col < 3; col++)
                {
                    nine.ConvexPoints[line, col] = new DrarenoBevelPoint(45 + 5 * col, 2, 4 * line, 0, 1, 0);
                    nine.ConcavePoints[line, col] = new DrarenoBevelPoint(45 + 5 * col, -2, 4 * line, 0, -1, 0);
                }
            var master = new MasterFlank { ConvexLinesNum = 2, ConvexColumnsNum = 2, ConcaveLinesNum = 3, ConcaveColumnsNum = 2 };
            Assert.True(new GearBevelMasterDRARENO(true).CalcPoints(gear, nine, new[] { 1 }, 5, 2, ref master));
            var pars = new MeasParams { AlignmentFile = "a.aln" };
            foreach (bool final in new[] { false, true })
            {
                var program = new PCDLRN.Application().PartPrograms.Add("m.prg", PCDLRN.UNITTYPE.MM, "CMM1", "");
                var wrapper = new PartProgramWrapper(program, false);
                if (final)
                    wrapper.CreateMasterFlankFinalDCCProgram(master, pars, "T1A0B0", true, 100, FlankType.Straight);
                else
                    wrapper.CreateMasterFlankDCCOneToothProgram(master, pars, "T1A0B0", true, 100, SpiralBevelType.Gear);
                wrapper.frmMsg.Dispose();

                PCDLRN.Command concave = Enumerable.Range(1, program.Commands.Count).Select(i => program.Commands.Item(i))
                    .Single(c => c.ID.StartsWith("MASTERFLANK_CONCAVE"));
                Assert.EndsWith("_3_2", concave.ID);
                Assert.Equal(6, concave.FeatureCommand.NumHits);
            }
        }

        // A Gleason file with a 3 x 2 grid per flank (not the default 9 x 5) is imported, exported
        // and imported again under a culture with a decimal comma: the same grid comes back.
        [Fact]
        public void ImportedGridExportsAndImportsBackUnderACommaCulture()
        {
            string source = Path.GetTempFileName(), export = Path.GetTempFileName();
            var lines = new List<string>();
            foreach (string flank in new[] { "CONVEX", "CONCAVE" })
            {
                lines.Add("*** GEAR " + flank + " ***");
                lines.Add("* NUMBER COLUMNS: ! 3             NUMBER LINES: ! 2                *");
                lines.Add("*==================================================================*");
                for (int j = 1; j <= 3; j++)
                    for (int i = 1; i <= 2; i++)
                        lines.Add(" " + j + "  " + i + "    " + j + ".250000    " + i + ".500000  -1.125000  0.6000  0.8000  0.0000");
            }
            File.WriteAllLines(source, lines);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var master = new MasterFlank();
                master.ImportGleasonData(source);
                Assert.True(master.ExportGleasonData(export, new BevelGear("test").BasicParams));
                master.ImportGleasonData(export);

                Assert.Equal(new[] { 3, 2 }, new[] { master.NominalPointsMatrix.CC_Rows, master.NominalPointsMatrix.CC_Columns });
                DrarenoBevelPoint p = master.NominalPointsMatrix.ConcavePoints[2, 1];
                Assert.Equal(new[] { 3.25, 2.5, -1.125, 0.6, 0.8, 0 }, new[] { p.X, p.Y, p.Z, p.I, p.J, p.K });
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                File.Delete(source);
                File.Delete(export);
            }
        }

        // A grid exported with only its convex flank (Flanks set to one flank) is imported again: the convex grid
        // comes back and the concave one is empty (the import threw at the end of the file).
        [Fact]
        public void GridExportedWithOneFlankImportsBack()
        {
            string file = Path.GetTempFileName();
            var grid = new PointsMatrix(2, 3, 2, 3);
            for (int line = 0; line < 2; line++)
                for (int col = 0; col < 3; col++)
                    grid.ConvexPoints[line, col] = new DrarenoBevelPoint(45 + 5 * col, 2, line, 0, 1, 0);
            var master = new MasterFlank { Flanks = FlankMode.ConvexFlank, NominalPointsMatrix = grid };
            try
            {
                Assert.True(master.ExportGleasonData(file, new BevelGear("test").BasicParams));
                master.ImportGleasonData(file);
                PointsMatrix read = master.NominalPointsMatrix;
                Assert.Equal(new[] { 2, 3, 0, 0 }, new[] { read.CV_Rows, read.CV_Columns, read.CC_Rows, read.CC_Columns });
                Assert.Equal(55, read.ConvexPoints[1, 2].X, 6);
            }
            finally { File.Delete(file); }
        }
    }
}
