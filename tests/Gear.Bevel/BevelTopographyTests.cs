using System;
using System.Collections;
using RalraNor.Gear.SpiralBevelGear.DrarenoServer;
using RalraNor.Gear.SpiralBevelGear.Lib;
using Xunit;

namespace Tests.Gear.Bevel
{
    public class BevelTopographyTests
    {
        // Master grid of a 10-tooth gear: radial flanks at +-3 degrees, 9 lines x 3 columns.
        static BevelGear MakeGear()
        {
            var gear = new BevelGear("test");
            gear.BasicParams.ToothNum = 10;
            var grid = new PointsMatrix(9, 3, 9, 3);
            double a = 3 * Math.PI / 180;
            for (int line = 0; line < 9; line++)
                for (int col = 0; col < 3; col++)
                {
                    double r = 45 + 5 * col;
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
