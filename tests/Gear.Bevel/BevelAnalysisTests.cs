using System;
using RalraNor.Gear;
using RalraNor.Gear.SpiralBevelGear.DrarenoServer;
using RalraNor.Gear.SpiralBevelGear.Lib;
using Xunit;

namespace Tests.Gear.Bevel
{
    public class BevelAnalysisTests
    {
        // Master grid of a 10-tooth gear: radial flanks at +-3 degrees, 9 lines x 3 columns,
        // reference point at line 5, column 2 on both flanks.
        static BevelGear MakeGear()
        {
            var gear = new BevelGear("test");
            gear.BasicParams.ToothNum = 10;
            gear.BasicParams.IsConvexOnRightSide = true;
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
            gear.MasterFlk.ConvexRefPointLine = gear.MasterFlk.ConcaveRefPointLine = 5;
            gear.MasterFlk.ConvexRefPointColumn = gear.MasterFlk.ConcaveRefPointColumn = 2;
            return gear;
        }

        // Tooth 3's convex flank is measured 0.01 mm per column off its nominal grid along the
        // normal (plus 0.05 everywhere, the tooth's index error), its concave flank on the grid:
        // deviations count from the reference point (column 2), so the convex corners read -0.01
        // and +0.01, its total and every profile 0.02, every lengthwise line 0; the average of the
        // one measured tooth is the same; the concave flank reads 0.
        [Fact]
        public void TopographyDeviationIsTheNormalOffsetFromTheReferencePoint()
        {
            BevelGear gear = MakeGear();
            var measure = new Measure(gear);
            Topograph topo = measure.measFeatures.featTopograph;
            topo.TeethNumbers = new[] { 1, 3 };
            Assert.True(new GearBevelTopographyDRARENO(false).CalcPoints(gear, 5, 2, 0, 0, ref topo));
            var nominal = (PointsMatrix)topo.NominalData[1];
            var measured = new PointsMatrix(3, 9, 3, 9, 3);
            for (int line = 0; line < 9; line++)
                for (int col = 0; col < 3; col++)
                {
                    DrarenoBevelPoint n = nominal.ConvexPoints[line, col];
                    double d = 0.05 + 0.01 * col;
                    measured.ConvexPoints[line, col] = new DrarenoBevelPoint(n.X + d * n.I, n.Y + d * n.J, n.Z + d * n.K, n.I, n.J, n.K);
                    measured.ConcavePoints[line, col] = nominal.ConcavePoints[line, col];
                }
            topo.MeasuredData.Add(measured);

            Assert.True(new Analysis(measure).CalcTopoDeviations());

            TopographyDevInfo dev = topo.DeviationData;
            foreach (int k in new[] { 1, 2 })
            {
                Assert.Equal(-0.01, dev.DevTol[k, 9, 0], 9);
                Assert.Equal(0.01, dev.DevTol[k, 10, 0], 9);
                Assert.Equal(0.02, dev.DevTol[k, 13, 0], 9);
                Assert.Equal(0.0, dev.DevTol[k, 14, 0], 9);
                Assert.Equal(0.02, dev.DevTol[k, 16, 0], 9);
                Assert.Equal(0.0, dev.DevTol[k, 4, 0], 9);
            }
            Assert.Equal(0.01, dev.Pts_R[1, 4, 2], 9);
            // A spike's tip stands off its base by deviation x magnification.
            double dx = dev.Spikes_R[1, 4, 2, 2] - dev.Spikes_R[1, 4, 2, 0], dy = dev.Spikes_R[1, 4, 2, 3] - dev.Spikes_R[1, 4, 2, 1];
            Assert.Equal(0.01 * topo.EvalParams.PlotMagnication, Math.Sqrt(dx * dx + dy * dy), 9);
        }

        // The analysis is the third object of a bevel .pdg file: it comes back with its
        // measurement, gear and evaluation choices.
        [Fact]
        public void AnalysisSurvivesTheGearFile()
        {
            var analysis = new Analysis(new Measure(MakeGear())) { OutputType = 2, IsPitchNeeded = false };
            analysis.plotInfo.ProgramNo = "P7";
            var stream = new System.IO.MemoryStream();
            new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, analysis);
            stream.Position = 0;
            var back = (Analysis)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(stream);

            Assert.Equal(10, back.bvMeasure.bvGear.BasicParams.ToothNum);
            Assert.Equal("P7", back.plotInfo.ProgramNo);
            Assert.Equal(2, back.OutputType);
            Assert.False(back.IsPitchNeeded);
        }
    }
}
