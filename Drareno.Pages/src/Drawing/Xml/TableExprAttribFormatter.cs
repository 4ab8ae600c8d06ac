/*
 * Adds Scope and Operation elements to the number-attribute XML format for TableExprAttrib,
 * writing them after the base content and reading them back after base parsing.
 */
using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Drawing;

namespace Drareno.Drawing.Xml {
	public class TableExprAttribFormatter : NumberAttribBaseFormatter {

		public TableExprAttribFormatter() {
			SetType(typeof(TableExprAttrib));
		}

		public override void Format(XmlDocument doc, XmlElement node, object obj) {
			base.Format(doc, node, obj);
			TableExprAttrib tea = (TableExprAttrib) obj;
			// Appends into the element the base just created as the node's last child.
			XmlElement elt = (XmlElement) node.LastChild;
			XmlFormatter.Append(doc, elt, "Scope", tea.Scope);
			XmlFormatter.Append(doc, elt, "Operation", tea.Operation);
		}

		public override object Parse(XmlElement elt) {
			// The base result is cast directly, so it must already be a TableExprAttrib.
			TableExprAttrib tea = (TableExprAttrib)
				base.Parse(elt);

			// Both elements are always written but read as optional; input lacking them keeps the
			// values base.Parse produced.
			XmlElement scopeElt = elt["Scope"];
			if (scopeElt != null) {
				tea.Scope = (TableExprScope)
					XmlFormatter.Extract(scopeElt, typeof(TableExprScope));
			}
			
			XmlElement opElt = elt["Operation"];
            if (opElt != null) {
				tea.Operation = (TableExprOperation)
					XmlFormatter.Extract(opElt, typeof(TableExprOperation));
			}

			return tea;
		}
	}
}
