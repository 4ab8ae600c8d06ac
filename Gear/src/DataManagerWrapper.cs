// Plain replacement of the import of legacy SpiralBevelGear data files (*.spb), which went
// through the old GearBV data manager. Their format is described nowhere in this code, so no
// gear can be built from them: GetBevelObjects gives an empty list and File > Open shows
// FailToCreateGearObject. The other members are those the import calls after a gear exists.
using System.Collections;
using RalraNor.Gear.SpiralBevelGear.Lib;

namespace RalraNor.Gear
{
    public class DataManagerWrapper
    {
        private string spbFileName;
        private string defaultGearPath;

        public DataManagerWrapper(string spbFile, string defaultGearPath)
        {
            this.spbFileName = spbFile;
            this.defaultGearPath = defaultGearPath;
        }

        /// <summary>The bevel gears of the file: none, since the format is unknown.</summary>
        public ArrayList GetBevelObjects()
        {
            return new ArrayList();
        }

        /// <summary>Leaves the measurement's default parameters.</summary>
        public void GetBasicMeasParams(string gearName, ref Measure measure)
        {
        }

        public Topograph GetTopographyObject(string gearName)
        {
            return new Topograph();
        }

        public Pitch GetPitchObject(string gearName)
        {
            return new Pitch();
        }
    }
}
