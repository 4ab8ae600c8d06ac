/*
 * Generic XML formatter bound to the DialogProperties type by its constructor.
 */
using Drareno.Xml;
using Drareno.Xml.Formatter;

namespace Drareno.Controls.Design.Xml {
	public class DialogPropsFormatter : XmlGenericFormatterAbstr {
		public DialogPropsFormatter() => SetType( typeof( DialogProperties ) );
	}

}
