/*
 * A rectangle shape with a marker id, a fill flag and a Set overload taking another marker.
 */
using Drareno.Util;

namespace Drareno.Drawing
{
    public interface IMarker : IRect
    {
        MarkerId MarkerId { get; set; }

        bool Filled { get; set; }

        void Set(IMarker marker);
    }
}
