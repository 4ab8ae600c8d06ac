using System;

namespace RalraNor.Gear.SpiralBevelGear.Lib
{
    /// <summary>
    /// Serialized by field name, so renaming any field breaks stored definitions; a default
    /// instance is all zeros.
    /// </summary>
    [Serializable]
    public struct ThickDef
    {
        public double DistToApex;       // r = DistToApex 
        public double ChordalThick;     // h = ChordalThick/2 
        public double CircularThick;        // tc = CircularThick
        public double RadCircularThick;     // theta= RadCircularThick 
        public double ZCoordCircularThick;  // z = ZCoordCircularThick 
    }
}
