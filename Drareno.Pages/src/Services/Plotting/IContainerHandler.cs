/*
 * Declares markers and point and bad-point attributes, each by integer id.
 */
using Drareno.Drawing;

namespace Drareno.Services.Plotting
{
    public interface IContainerHandler
    {
        void DfnMarker(int id, string pen, MarkerId marker, float size, float phi, bool fill);
        void DfnPointAtt(int id, string pen, int markerId, bool peak);
        void DfnBadPointAtt(int id, int pid);
    }
}
