/*
 * Holds one master-flank, one topography and one pitch bevel-gear object, each created with the
 * argument true when the wrapper is made.
 */
using RalraNor.Gear.SpiralBevelGear.DrarenoServer;

namespace RalraNor.Gear
{
    public class DrarenoWrapper
    {
        public GearBevelMasterDRARENO drarenoMasterFlankWrapper = new GearBevelMasterDRARENO(true);
        public GearBevelTopographyDRARENO drarenoTopographyWrapper = new GearBevelTopographyDRARENO(true);
        public GearBevelPitchDRARENO drarenoPitchWrapper = new GearBevelPitchDRARENO(true);

        public DrarenoWrapper()
        {
        }
    }
}
