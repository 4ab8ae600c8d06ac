/*
 * Groups pitch tolerance values as paired doubles, one field per quantity with CV and CC suffixes.
 */
using System;

namespace RalraNor.Gear.SpiralBevelGear.Lib
{
    /// <summary>
    /// A value type, so assignment copies all eight fields and a default instance holds zero in
    /// each.
    /// </summary>
    [Serializable]
    public struct PitchTolerance
    {
        public double totalIndexVariationCV;
        public double totalIndexVariationCC;
        public double pitchVariationCV;
        public double pitchVariationCC;
        public double adjacentPitchVariationCV;
        public double adjacentPitchVariationCC;
        public double spacingVariationCV;
        public double spacingVariationCC;
    }
}
