using System.IO;
using RalraNor.Gear.Management;
using Xunit;

namespace Tests.Gear
{
    public class GearContainerTests
    {
        // Operator mode keeps its gear shortcuts in a container file: written and read back.
        [Fact]
        public void ContainerFileRoundTripsItsShortcuts()
        {
            string file = Path.GetTempFileName();
            try
            {
                var container = new GearContainer();
                container.Add(new GearShortcut("Pinion", "/gears/pinion.pdg") { Description = "bevel", GearType = 1 });
                container.Add(new GearShortcut("Spur", "/gears/spur.pdg") { GearType = 2 });
                Assert.True(GearContainer.Serialize(container, file));

                GearContainer read = GearContainer.Deserialize(file);
                Assert.Equal(2, read.Count);
                Assert.Equal("/gears/spur.pdg", read.Item("Spur").Location);
                Assert.Equal("bevel", read.Item(0).Description);
                Assert.Equal(1, read.Item(0).GearType);
            }
            finally { File.Delete(file); }
        }

        // Removing a name the container does not hold (a shortcut renamed in the list) removes
        // nothing (it removed the last shortcut).
        [Fact]
        public void RemovingAnUnknownNameKeepsEveryShortcut()
        {
            var container = new GearContainer();
            container.Add(new GearShortcut("Pinion", "/gears/pinion.pdg"));
            container.Add(new GearShortcut("Spur", "/gears/spur.pdg"));
            container.Remove("Ring");
            Assert.Equal(2, container.Count);
        }

        // Looking up a name the container does not hold gives no shortcut (it gave the last one).
        [Fact]
        public void LookupOfAnUnknownNameGivesNoShortcut()
        {
            var container = new GearContainer();
            container.Add(new GearShortcut("Pinion", "/gears/pinion.pdg"));
            container.Add(new GearShortcut("Spur", "/gears/spur.pdg"));
            Assert.Null(container.Item("Ring"));
        }

        // Any file that is not a container, or names a foreign type, reads as null.
        [Fact]
        public void ForeignFileReadsAsNull()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "not a container");
                Assert.Null(GearContainer.Deserialize(file));
                Assert.Null(GearContainer.Deserialize(file + ".missing"));
            }
            finally { File.Delete(file); }
        }
    }
}
