/*
 * Generic XML formatter configured for the ContainerData type.
 */
using Drareno.Xml.Formatter;
using Drareno.Util;
namespace Drareno.Drawing.Xml {
    public class ContainerDataFormatter : XmlGenericFormatterAbstr {
        public ContainerDataFormatter() {    
            this.SetType(typeof(ContainerData));
        }
    }
}
