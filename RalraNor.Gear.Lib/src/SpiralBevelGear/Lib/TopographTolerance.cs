/*
 * Groups topography tolerance values, total deviation, lines at face and root, and profiles at toe
 * and heel, each as a CV/CC pair.
 */
using System;
using System.Net.NetworkInformation;

namespace RalraNor.Gear.SpiralBevelGear.Lib
{
    /// <summary>
    /// An unset instance holds zero for all ten limits.
    /// </summary>
    [Serializable]
    public struct TopographTolerance
    {
        public double totalDeviationCV;
        public double totalDeviationCC;
        public double lineAtFaceCV;
        public double lineAtFaceCC;
        public double lineAtRootCV;
        public double lineAtRootCC;
        public double profileAtToeCV;
        public double profileAtToeCC;
        public double profileAtHeelCV;
        public double profileAtHeelCC;
    }
}
