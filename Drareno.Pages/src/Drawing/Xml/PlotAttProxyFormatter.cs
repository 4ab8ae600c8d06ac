/*
 * Sets up a generic XML formatter for PlotAttribProxy objects.
 */
using Drareno.Xml.Formatter;

namespace Drareno.Drawing.Xml
{
    public class PlotAttProxyFormatter : XmlGenericFormatterAbstr
    {
        public PlotAttProxyFormatter()
        {
            SetType(typeof(PlotAttribProxy));
        }
    }
}
