using System;
using System.Net.NetworkInformation;

namespace RalraNor.Gear.SpiralBevelGear.Lib
{
    /// <summary>
    /// Underlying values run 0 to 4 in declaration order, so an unset step defaults to NoPoints.
    /// </summary>
    public enum MasterFlankStep
    {
        NoPoints,
        Manual9Points,
        DCCRefPoints,
        DCCFinalPoints,
        Completed
    }

    public enum MasterFlankType
    {
        FromGleason,
        ByMeasurement
    }

    public enum PitchRunoutEvaluationType
    {
        WithEccentricity,      // evaluate w/ eccentricity - sum of intercepts of above/below boundary lines
        EliminatedEccentricity,   // evaluate w/o eccentricity - diameter of cylinder enclosing pitch lines 
        Both    // evaluate both types of runout
    }

    /// <summary>
    /// Binary serialization stores fields by name, so renaming totalRunoutErr breaks previously
    /// saved data.
    /// </summary>
    [Serializable]
    public struct RunoutTolerance
    {
        public double totalRunoutErr;
    }
}
