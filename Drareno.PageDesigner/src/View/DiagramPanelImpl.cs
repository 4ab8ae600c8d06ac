/*
 * Declares delegate types for adding a page and reporting mouse positions.
 */
using Drareno.Drawing;

namespace Drareno.PageDesign.View
{
    internal delegate void AddPageHandler(IPageRef p, XmlFormatOptions opt, bool dirty);
    internal delegate void MousePositionHandler(double x, double y, bool blocking);
}
