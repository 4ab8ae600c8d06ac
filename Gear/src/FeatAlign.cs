/*
 * Pairs a feature identifier with a FeatType, set directly through the public fields or by the
 * two-argument constructor.
 */
using System;
using RalraNor.Gear.SpiralBevelGear.Lib;

namespace RalraNor.Gear
{
    public class FeatAlign
    {
        public FeatType Type;
        public string featureID;

        /// <summary>
        /// Leaves featureID null and Type at its default value.
        /// </summary>
        public FeatAlign() { }

        public FeatAlign(string featureid, FeatType featType)
        {
            featureID = featureid;
            Type = featType;
        }
    }
}
