/*
 * Declares an enumerable, serialisable store of markers keyed by integer id. It has Empty and
 * Default markers, and Set overloads that take either a marker or the parts to build one.
 */
using System.Collections;
using Drareno.Drawing;
using Drareno.Services.Serial;

namespace Drareno.Services.Drawing
{
    public interface IMarkerService : IEnvService, ISynchronizable, IXmlSerializable, IEnumerable
    {
        IMarker this[int id] { get; set; }
        IMarker Empty { get; }
        IMarker Default { get; }

        void Set(int id, IMarker mark);
        void Set(int id, MarkerId mark, float size, float phi,
            System.Drawing.Pen pen, System.Drawing.Brush brush);
        /// <summary>
        /// This overload adds a fill flag to the six-argument overload.
        /// </summary>
        void Set(int id, MarkerId mark, float size, float phi,
            System.Drawing.Pen pen, System.Drawing.Brush brush, bool fill);
    }
}
