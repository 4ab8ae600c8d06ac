// Stand-in for HASPSERVLib, the HASP licence dongle server. There is no dongle here: every module is refused
// (IsFeatureEnabled never returns 1) and nothing throws, so the program's licence check stays in force.
namespace HASPSERVLib
{
    public interface HaspServer
    {
        int IsFeatureEnabled(int module, int reserved);
        int GetKeyID();
    }

    public class HaspServerClass : HaspServer
    {
        /// <summary>0: the module is not enabled (no key).</summary>
        public int IsFeatureEnabled(int module, int reserved) { return 0; }

        /// <summary>0: no key.</summary>
        public int GetKeyID() { return 0; }
    }
}
