/*
 * Declares an enumerable, serialisable store of plot attributes keyed by integer id, with separate
 * point and bad-point attributes.
 */
using System.Collections;
using Drareno.Drawing;
using Drareno.Services.Serial;

namespace Drareno.Services.Drawing
{
    public interface IPlotAttribService : IEnvService, ISynchronizable, IXmlSerializable, IEnumerable
    {
        PlotAttrib this[int id] { get; }
        PlotAttrib Get(int id);
        PlotAttrib GetPointAttrib(int id);
        PlotAttrib GetBadPointAttrib(int id);
        /// <summary>
        /// Unlike IMarkerService.Set, these setters return a bool.
        /// </summary>
        bool SetPointAttrib(int id, string pen, int mark, bool peak);
        bool SetPointAttrib(int id, System.Drawing.Pen pen, int mark, bool peak);
        bool SetBadPointAttrib(int badid, int id);
    }
}
