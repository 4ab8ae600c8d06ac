/*
 * Subclasses CopyStrategy without adding behavior, forwarding the panel, options and context
 * unchanged.
 */
using Drareno.Drawing;

namespace Drareno.PageDesign.View
{
    class LoadStrategy:CopyStrategy
    {
        public LoadStrategy(DiagramPanel panel, XmlFormatOptions opt, DrawContext dc):base(panel,opt,dc)
        { 
        
        }
    }
}
