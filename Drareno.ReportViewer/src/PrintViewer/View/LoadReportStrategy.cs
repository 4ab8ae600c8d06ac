/*
 * Defines a strategy that adds no behavior of its own, only forwarding its constructor arguments
 * to CopyStrategy.
 */
using Drareno.Drawing;

namespace Drareno.PrintViewer.View
{
    class LoadReportStrategy : CopyStrategy
    {
        public LoadReportStrategy(RepMainView view, XmlFormatOptions opt, DrawContext dc)
            : base(view, opt, dc)
        {

        }
    }
}
