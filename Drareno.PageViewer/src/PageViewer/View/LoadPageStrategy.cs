/*
 * Adds no behaviour of its own; it builds a CopyStrategy with the same view, options and draw
 * context.
 */
using Drareno.Services;
using Drareno.Drawing;
using System.Windows.Forms;

namespace Drareno.PageViewer.View
{
    class LoadPageStrategy : CopyStrategy
    {
        public LoadPageStrategy(PvMainView view, XmlFormatOptions opt, DrawContext dc) : base(view, opt, dc) { }
    }

}
