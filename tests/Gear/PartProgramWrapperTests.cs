using System.Collections;
using System.Collections.Generic;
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

        // A pitch run whose second flank takes another tip goes back to the first flank's tip on
        // the next tooth (that tooth's first flank was probed with the second flank's tip).
        [Fact]
        public void PitchRunProbesEachFlankWithItsTip()
        {
            PartProgramWrapper wrapper = NewProgram(out PartProgram program);
            ArrayList cv = new ArrayList(), cc = new ArrayList(), moves = new ArrayList();
            for (int t = 0; t < 2; t++)
            {
                cv.Add(new DrarenoBevelPoint(50, 2 + 10 * t, 0, 0, 1, 0) { Tip = new ProbeTip("T1A90B90", 0, 1, 0, 2) });
                cc.Add(new DrarenoBevelPoint(50, -2 + 10 * t, 0, 0, -1, 0) { Tip = new ProbeTip("T1A90B270", 0, -1, 0, 2) });
                moves.Add(new DrarenoBevelPoint(60, 10 * t, 0, 0, 0, 0));
            }
            Assert.True(wrapper.InsertBevelPitchCommands("PITCH", cv, moves, moves, cc, moves, moves, new ArrayList(), "T1A90B90", false, false, 100));
            wrapper.frmMsg.Dispose();
            string tip = "T1A90B90";
            var hitTips = new List<string>();
            for (int i = 1; i <= program.Commands.Count; i++)
            {
                Command c = program.Commands.Item(i);
                if (c.IsActiveTip) tip = c.ActiveTipCommand.TipID;
                if (c.Type == OBTYPE.HIT) hitTips.Add(tip);
            }
            Assert.Equal(new[] { "T1A90B90", "T1A90B270", "T1A90B90", "T1A90B270" }, hitTips);
        }
    }
}
