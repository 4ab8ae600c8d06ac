using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using RalraNor.Gear;
using RalraNor.Gear.SpiralBevelGear.DrarenoServer;
using RalraNor.Gear.SpiralBevelGear.Lib;
using Xunit;

namespace Tests.Gear.Bevel
{
    // The measuring run's windows share the thread of Drareno's windows (see GearMainWindowTests).
    [Collection("Drareno registry")]
    public class BevelTopographyTests
    {
        // Master grid of a 10-tooth gear: radial flanks at +-3 degrees, 9 lines x 3 columns (the
        // concave flank may have more columns over the same radii, 45 to 55).
        static BevelGear MakeGear(int concaveColumns = 3)
        {
            var gear = new BevelGear("test");
            gear.BasicParams.ToothNum = 10;
            var grid = new PointsMatrix(9, 3, 9, concaveColumns);
            double a = 3 * Math.PI / 180;
            for (int line = 0; line < 9; line++)
                for (int col = 0; col < concaveColumns; col++)
                {
                    double r = 45 + 10.0 * col / (concaveColumns - 1);
                    if (col < 3)
                        grid.ConvexPoints[line, col] = new DrarenoBevelPoint(r * Math.Cos(a), r * Math.Sin(a), line - 4, -Math.Sin(a), Math.Cos(a), 0);
                    grid.ConcavePoints[line, col] = new DrarenoBevelPoint(r * Math.Cos(a), -r * Math.Sin(a), line - 4, -Math.Sin(a), -Math.Cos(a), 0);
                }
            gear.MasterFlk.NominalPointsMatrix = grid;
            gear.MasterFlk.ConcaveRefPointLine = 5;
            gear.MasterFlk.ConcaveRefPointColumn = 2;
            return gear;
        }

        static double Angle(DrarenoBevelPoint p) { return Math.Atan2(p.Y, p.X) * 180 / Math.PI; }

        // Tooth 3 is the master grid turned back two pitches (-72 degrees) plus the flank's
        // clocking angle centred about the mean of both (0.2 and 0 give +0.1 and -0.1); each line
        // starts off its first point along the normal by clearance + probe radius.
        [Fact]
        public void TopographyPointsAreTheMasterGridOnEachTooth()
        {
            var topo = new Topograph { TeethNumbers = new[] { 1, 3 } };
            Assert.True(new GearBevelTopographyDRARENO(true).CalcPoints(MakeGear(), 5, 2, 0.2, 0.0, ref topo));

            Assert.Equal(2, topo.NominalData.Count);
            var tooth3 = (PointsMatrix)topo.NominalData[1];
            Assert.Equal(3, tooth3.ToothNo);
            Assert.Equal(9, topo.ConvexLinesNum);
            Assert.Equal(3, topo.ConvexColumnsNum);
            Assert.Equal(-72 + 3 + 0.1, Angle(tooth3.ConvexPoints[4, 1]), 6);
            Assert.Equal(-72 - 3 - 0.1, Angle(tooth3.ConcavePoints[4, 1]), 6);
            DrarenoBevelPoint first = tooth3.ConvexPoints[4, 0], start = tooth3.StartCVMovePoints[4];
            Assert.Equal(6.0, Math.Sqrt(Math.Pow(start.X - first.X, 2) + Math.Pow(start.Y - first.Y, 2)), 6);
            Assert.Single(tooth3.SafeMovePoints);
        }

        // The measure window's topography program of a grid with 4 concave columns (3 convex), run
        // on the stand-in, brings back all 4 columns of each tooth's concave flank (the program
        // and the hit handler took the convex size, and the fourth column was lost).
        [Fact]
        public void TopographyRunMeasuresEachConcaveColumn() => GearMainWindowTests.OnDrarenoThread(() =>
        {
            using (var main = new FormMain { isModBevelGearOK = true })
            {
                main.bCreateLogFile = false;
                BevelGear gear = MakeGear(4);
                main.bevelGears.Add(gear);
                main.mesBevel = new Measure(gear);
                main.evaBevel = new Analysis(main.mesBevel);
                main.gearType = GearType.BevelGear;
                Topograph topo = main.mesBevel.measFeatures.featTopograph;
                topo.TeethNumbers = new[] { 1, 3 };
                main.mesBevel.measParams.ProbeFile = Path.Combine(Path.GetTempPath(), "bv.prb");
                main.mesBevel.measParams.AutoEval = false;
                main.TipList.Add(new ProbeTip("T1A0B0", 0, 0, 1, 2));
                Assert.True(main.LoadPcdmis());
                using (var measure = new FormBVGMeasure(main))
                {
                    measure.txtTopoFile.Text = Path.Combine(Path.GetTempPath(), "bvtopo.prg");
                    foreach (string step in new[] { "CreateProgramForTopo", "ExecuteTopographyProgram" })
                        Assert.True((bool)typeof(FormBVGMeasure).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(measure, null));
                }
                Assert.Equal(2, topo.MeasuredData.Count);
                Assert.All(topo.MeasuredData.Cast<PointsMatrix>(), tooth => Assert.NotNull(tooth.ConcavePoints[8, 3]));
            }
        });

        // Two points at radius 50 on the X axis are clocked onto the +3 and -3 degree flanks.
        [Fact]
        public void TwoPointClockingTurnsEachPointOntoItsFlank()
        {
            PointsMatrix grid = MakeGear().MasterFlk.NominalPointsMatrix;
            var cv = new DrarenoBevelPoint(50, 0, 0, 0, 1, 0);
            var cc = new DrarenoBevelPoint(50, 0, 0, 0, -1, 0);
            double cvAngle = 0, ccAngle = 0;
            new DrarenoBevel2PT2Align(cv, cc).DrarenoBevel2Angle(0, ref cvAngle, ref ccAngle, cv, cc, 3, 9, grid.ConvexPoints, grid.ConcavePoints);
            Assert.Equal(3, Angle(RalraNor.Gear.GearMath.RotatePoint(cv, -cvAngle)), 6);
            Assert.Equal(-3, Angle(RalraNor.Gear.GearMath.RotatePoint(cc, -ccAngle)), 6);
        }

        // Of two tips, the one that points exactly along the point's direction turned by half a
        // pitch (20 teeth: 9 degrees) is taken, not one along X.
        [Fact]
        public void TipAlongThePointIsTaken()
        {
            var point = new DrarenoBevelPoint(2.8, 10, 0, 0, 0, 1);
            DrarenoBevelPoint turned = RalraNor.Gear.GearMath.RotatePoint(point, 9);
            var along = new ProbeTip("T1A0B0", turned.X, turned.Y, 0, 2);
            var tips = new ArrayList { new ProbeTip(), along, new ProbeTip("T1A90B90", 1, 0, 0, 2) };

            point.CalcBestTip(tips, 20, true);

            Assert.Same(along, point.Tip);
        }
    }
}
