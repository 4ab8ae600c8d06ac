/*
 * Holds public, mutable settings for a probe alignment: approach, retract and check distances,
 * move and touch speeds, identifying names, probe radius and a Z offset.
 */
using System.Windows.Forms;
using RalraNor.Gear.SpiralBevelGear.Lib;

namespace RalraNor.Gear
{
    public class AlignParameter
    {
        public double prehitDist;
        public double retractDist;
        public double checkDist;
        public double moveSpeed;
        public double touchSpeed;
        public string alignId;
        public string alignName;
        public string probeName;
        public double probeRadius;
        public double ZOffset;

        /// <summary>
        /// Sets only the numeric fields; alignId, alignName and probeName stay null until a caller
        /// assigns them.
        /// </summary>
        public AlignParameter()
        {
            prehitDist   = 3.0;
            retractDist  = 3.0;
            checkDist    = 2.0;
            moveSpeed    = 20.0;
            touchSpeed   = 1.0;
            probeRadius  = 2.0;
            ZOffset      = 0.0;
        }
    }
}
