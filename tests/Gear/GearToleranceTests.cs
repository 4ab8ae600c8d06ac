using System.Linq;
using RalraNor.Gear;
using Xunit;

namespace Tests.Gear
{
    public class GearToleranceTests
    {
        // The define dialog's tolerance buttons for ISO 1328 grade 8 (z 30, mn 3, helix 15°, face
        // width 30 mm, pitch diameter 93.17 mm): the table values in µm for pitch, profile and helix.
        [Fact]
        public void IsoGrade8TolerancesOfACylindricalGear()
        {
            double d = 30 * 3 / System.Math.Cos(15 * System.Math.PI / 180);
            System.Func<string, double> tol = name =>
            {
                int grade = 8;
                double value = 0;
                GearMath.GearTols(2, "S", name, ref grade, ref value, 1.0, 3, 15, d, 30, 30, 1, 0, 0, 0, 2);
                return value;
            };
            Assert.Equal(new double[] { 17, 53, 43, 22, 17, 14, 24, 17, 17 },
                new[] { "fp", "Fp", "Fr", "FA", "ffA", "fHA", "FB", "ffB", "fHB" }.Select(tol));
        }
    }
}
