using System;
using RalraNor.Gear;
using RalraNor.Gear.SpiralBevelGear.DrarenoServer;
using RalraNor.Gear.SpiralBevelGear.Lib;
using Xunit;

namespace Tests.Gear.Bevel
{
    public class BevelPitchTests
    {
        const int Teeth = 10;

        // A 10-tooth gear whose flanks are radial planes at +-3 degrees, master grid 9 lines x 3
        // columns (radius 45/50/55 mm by column), pitch and reference point at line 5, column 2.
        static BevelGear MakeGear(bool convexOnRight = false)
        {
            var gear = new BevelGear("test");
            BasicParam bp = gear.BasicParams;
            bp.ToothNum = Teeth;
            bp.NormModule = 4;
            bp.ToothWidth = 20;
            bp.OuterPitchConeDist = 80;
            bp.ConePitch.halfAngle = 45;
            bp.ConeFace.halfAngle = 50;
            bp.ConeFace.zCoordOfApex = 60;
            bp.Unit = BevelUnit.mm;
            bp.EvalStandard = EvaluationStandards.AGMA_2009;
            bp.QualityNumber = 6;
            bp.IsConvexOnRightSide = convexOnRight;
            double convex = convexOnRight ? -1 : 1;     // the convex flank on the +3 degree (left) side or the -3 one
            var grid = new PointsMatrix(9, 3, 9, 3);
            for (int line = 0; line < 9; line++)
                for (int col = 0; col < 3; col++)
                {
                    grid.ConvexPoints[line, col] = FlankPoint(45 + 5 * col, line - 4, 3 * convex, convex);
                    grid.ConcavePoints[line, col] = FlankPoint(45 + 5 * col, line - 4, -3 * convex, -convex);
                }
            gear.MasterFlk.NominalPointsMatrix = grid;
            gear.MasterFlk.ConcaveRefPointLine = 5;
            gear.MasterFlk.ConcaveRefPointColumn = 2;
            return gear;
        }

        static DrarenoBevelPoint FlankPoint(double r, double z, double deg, double side)
        {
            double a = deg * Math.PI / 180;
            return new DrarenoBevelPoint(r * Math.Cos(a), r * Math.Sin(a), z, -side * Math.Sin(a), side * Math.Cos(a), 0);
        }

        // The pitch points of the master grid's line 5, column 2 on each tooth, from CalcPoints.
        static Pitch NominalPitch(BevelGear gear, GearBevelPitchDRARENO server)
        {
            var pitch = new Pitch();
            pitch.PitchDefMode = PitchPointDefMode.PosInMasterGrid;
            pitch.RowInMasterGridConvex = pitch.RowInMasterGridConcave = 5;
            pitch.ColInMasterGridConvex = pitch.ColInMasterGridConcave = 2;
            PointsMatrix grid = gear.MasterFlk.NominalPointsMatrix;
            Assert.True(server.CalcPoints(gear, 5.0, 0.0, 0.0, 0.0, grid.ConvexPoints[4, 1], grid.ConcavePoints[4, 1], ref pitch));
            return pitch;
        }

        // Nominal pitch points from CalcPoints, "measured" ones turned by known index errors (the
        // same on both flanks): Fp is their range, fp the largest single pitch step, as arcs at the
        // reference radius of 50 mm.
        [Fact]
        public void PitchEvaluationGivesTheIndexErrorsOfAGeneratedGear()
        {
            BevelGear gear = MakeGear();
            var server = new GearBevelPitchDRARENO(true);
            Pitch pitch = NominalPitch(gear, server);
            Assert.Equal(Teeth, pitch.NominalData.Count);

            double[] indexErrors = { 0, 0.01, 0.03, 0.02, -0.01, 0.0, 0.02, 0.01, 0, 0 };
            for (int t = 0; t < Teeth; t++)
            {
                var nominal = (PointsMatrix)pitch.NominalData[t];
                var measured = new PointsMatrix(t + 1, 1, 1, 1, 1);
                measured.ConvexPoints[0, 0] = GearMath.RotatePoint(nominal.ConvexPoints[0, 0], indexErrors[t]);
                measured.ConcavePoints[0, 0] = GearMath.RotatePoint(nominal.ConcavePoints[0, 0], indexErrors[t]);
                pitch.MeasuredData.Add(measured);
            }

            Assert.True(server.CalculateDeviations(gear, 0.0, ref pitch));
            double arc = Math.PI / 180 * 50;
            Assert.Equal(0.04 * arc, pitch.DeviationData.FpLeft, 6);
            Assert.Equal(0.04 * arc, pitch.DeviationData.FpRight, 6);
            Assert.Equal(0.03 * arc, pitch.DeviationData.fpLeft, 6);
            Assert.Equal(0.03 * arc, pitch.DeviationData.fpRight, 6);
        }

        // With the convex flank on the right, the left flank is the concave one: index errors on it
        // alone show as the left deviations, against the concave tolerances (they showed as right).
        [Fact]
        public void ConvexOnTheRightGivesTheConcaveFlankAsLeft()
        {
            BevelGear gear = MakeGear(true);
            var server = new GearBevelPitchDRARENO(true);
            Pitch pitch = NominalPitch(gear, server);
            for (int t = 0; t < Teeth; t++)
            {
                var nominal = (PointsMatrix)pitch.NominalData[t];
                var measured = new PointsMatrix(t + 1, 1, 1, 1, 1);
                measured.ConvexPoints[0, 0] = nominal.ConvexPoints[0, 0];
                measured.ConcavePoints[0, 0] = GearMath.RotatePoint(nominal.ConcavePoints[0, 0], t == 2 ? 0.04 : 0);
                pitch.MeasuredData.Add(measured);
            }

            Assert.True(server.CalculateDeviations(gear, 0.0, ref pitch));
            Assert.Equal(0.04 * Math.PI / 180 * 50, pitch.DeviationData.FpLeft, 6);
            Assert.Equal(0, pitch.DeviationData.FpRight, 6);
        }

        // AGMA 2009 grade 6 by its formulas for dm 100 mm, mn 4 mm; DIN 3965 quality 6 from the
        // DIN table (mn 3.55-6, d 50-125); the tolerance comes back in mm.
        [Theory]
        [InlineData(0, "Fp", 0.045)]
        [InlineData(0, "fp", 0.013)]
        [InlineData(2, "Fp", 0.028)]
        public void ToleranceOfAStandardAndGrade(int standard, string parameter, double expectedMM)
        {
            int grade = 6;
            double tol = 0;
            new DrarenoBevelQualityNumber().GearBVTolQua(ref grade, ref tol, standard, "T", parameter, 0, 100, 4, 0, "N");
            Assert.Equal(expectedMM, tol, 6);
            Assert.Equal(6, grade);
        }

        // A deviation of 40 µm total pitch is within grade 6 (45 µm) but not grade 5 (32 µm).
        [Fact]
        public void QualityNumberOfADeviation()
        {
            int grade = 0;
            double tol = 0;
            new DrarenoBevelQualityNumber().GearBVTolQua(ref grade, ref tol, 0, "Q", "Fp", 40, 100, 4, 0, "N");
            Assert.Equal(6, grade);
        }
    }
}
