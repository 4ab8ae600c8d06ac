/*
 * Registers ReferenceAttrib with the number-attribute format, adding no fields of its own.
 */
using System.Xml;

using Drareno.Xml;
using Drareno.Drawing;

namespace Drareno.Drawing.Xml
{
    public class ReferenceAttribFormatter: NumberAttribBaseFormatter
    {
        public ReferenceAttribFormatter() {
            SetType(typeof(ReferenceAttrib));
        }
    }
}
