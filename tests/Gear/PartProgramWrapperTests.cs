using PCDLRN;
using RalraNor.Gear;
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
    }
}
