/*
 * Reads and writes LayoutAttributes as XML entirely through the generic base formatter, bound to
 * that type here.
 */
using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Drawing;

namespace Drareno.Drawing.Xml {
	public class LayoutAttributesFormatter : XmlGenericFormatterAbstr {

		public LayoutAttributesFormatter() {
			SetType(typeof(LayoutAttributes));
		}
	}
}
