using PCDLRN;
using RalraNor.Gear;
using RalraNor.Gear.SpiralBevelGear.Lib;
using Xunit;

namespace Tests.Gear
{
    // The wrapper writes Gear's measuring programs into PC-DMIS (here its stand-in).
    public class PartProgramWrapperTests
    {
        static PartProgramWrapper NewProgram(out PartProgram program)
        {
            program = new Application().PartPrograms.Add("wrapper.prg", UNITTYPE.MM, "CMM1", "");
            return new PartProgramWrapper(program, false);
        }

        // The bevel alignment wizard moves the Z origin by its Z offset (the offset went along X).
        [Fact]
        public void TranslateOffsetGoesAlongTheAxisAsked()
        {
            PartProgramWrapper wrapper = NewProgram(out PartProgram program);
            Command offset = wrapper.InsertTranslateOffsetAlign("ZAXIS", 5);
            Assert.Equal(ENUM_AXIS_TYPE.Z_AXIS, offset.AlignmentCommand.AXIS);
        }

        // A flank scan line is measured along the planned points (they were written as measured
        // data, so the scan had no nominal path and was measured at the origin).
        [Fact]
        public void ScanLineIsMeasuredAlongThePlannedPoints()
        {
            PartProgramWrapper wrapper = NewProgram(out PartProgram program);
            var points = new[] { new DrarenoBevelPoint(10, 0, -5, 1, 0, 0), new DrarenoBevelPoint(10, 2, -5, 1, 0, 0) };
            Command scan = wrapper.CreateNewScanLine("SCN1", points, 1, 2);
            program.EXECUTE();
            PointData hit = scan.FeatureCommand.GetHit(2, FHITDATA_TYPES.FHITDATA_CART_COORDS, FDATA_DATASET.FDATA_ACTL, FDATA_COORDSYS.FDATA_PRT, "");
            Assert.Equal(new[] { 10.0, 2, -5 }, new[] { hit.X, hit.Y, hit.Z });
        }
    }
}
