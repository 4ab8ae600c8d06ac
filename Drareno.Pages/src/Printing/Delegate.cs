/*
 * Declares handlers for busy-state changes and for report events; both receive the source.
 */
using System.Drawing.Printing;

namespace Drareno.Printing
{
    public delegate void BusyHandler(object source, bool busy);
    public delegate void ReportHandler(object source, ReportEventArgs args);
}
