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

        // The define dialog's pitch tolerance button for the same gear given in inches (diametral pitch 25.4/3, face
        // width 30 mm): fp 17 µm and Fp 53 µm shown in inches (the pitch diameter was teeth times pitch, and the pitch
        // was taken as the module).
        [Fact]
        public void IsoPitchTolerancesOfAnInchGearInTheDefineDialog()
        {
            using (var define = new FormCYGDefine())
            {
                define.rdoInch.Checked = define.rdoISO.Checked = true;
                define.txtCYGTeethNumber.Text = "30";
                define.txtCYGNormModule.Text = (25.4 / 3).ToString("R");
                define.txtHelixAngle.Text = "15";
                define.txtGrade.Text = "8";
                define.txtCYGFaceWidth.Text = (30 / 25.4).ToString("R");
                typeof(FormCYGDefine).GetMethod("btnPitchCalcTol_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(define, new object[] { define, System.EventArgs.Empty });
                Assert.Equal(new[] { "0.00067", "0.00209" }, new[] { define.txtCYGPitchEvalTolIndError.Text, define.txtCYGPitchEvalTolCumError.Text });
            }
        }

        // The ISO 1328 table for module 10-16 mm and diameter 1600-2500 mm: Fp of grade 9 lies
        // between grade 8 (125 µm) and grade 10 (280 µm).
        [Fact]
        public void IsoTableFpOfGrade9()
        {
            int grade = 9;
            double value = 0;
            GearMath.GearTols(1, "T", "Fp", ref grade, ref value, 0, 12, 0, 2000, 30, 500, 1, 0, 0, 0, 2);
            Assert.Equal(180, value);
        }

        // The evaluation window's DIN grade of a 4.5 µm k-teeth pitch deviation at module 1 and diameter 30 mm is 4
        // (the table's grade 3 entry lay above grade 4's, so the search stopped at grade 3); the define dialog's DIN
        // tolerance of grade 4 there is 5 µm.
        [Fact]
        public void DinGradeOfAKTeethPitchDeviation()
        {
            using (var eval = new FormCYGEval(null))
            {
                var args = new object[] { 1, "Q", "Fpk", 0, 0.0, 4.5, 1.0, 0.0, 30.0, 10.0, 30.0, 1, 2 };
                typeof(FormCYGEval).GetMethod("GearQual", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(eval, args);
                Assert.Equal(4, args[3]);
            }
            // The define dialog's table had the same two entries the wrong way round.
            int grade = 4;
            double tol = 0;
            GearMath.GearTols(1, "T", "Fpk", ref grade, ref tol, 0, 1.0, 0, 30, 10, 30, 1, 0, 0, 0, 2);
            Assert.Equal(5.0, tol);
        }

        // AGMA tolerance mode gives a value for the grades that grade mode reports: metric fp of
        // grade 7 (z 30, m 3) and English Fr of grade 7 at diametral pitch 24.
        [Fact]
        public void AgmaToleranceOfGrade7()
        {
            int grade = 7;
            double fp = 0, fr = 0;
            GearMath.GearTols(0, "T", "fp", ref grade, ref fp, 0, 3, 0, 90, 30, 30, 1, 0, 0, 0, 2);
            GearMath.GearTols(0, "T", "Fr", ref grade, ref fr, 0, 24, 0, 90, 30, 30, 0, 0, 0, 0, 2);
            Assert.Equal(new double[] { 30, 19 }, new[] { fp, fr });
        }
    }
}
