/*
 * Handles WarnColors XML entirely through the generic base formatter, bound to that type.
 */
using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Drawing;

namespace Drareno.Drawing.Xml {
	public class WarnColorsFormatter : XmlGenericFormatterAbstr {

		public WarnColorsFormatter() {
			SetType(typeof(WarnColors));
		}
	}
}
