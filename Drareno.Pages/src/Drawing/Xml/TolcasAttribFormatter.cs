/*
 * Writes TolcasAttrib as the text-attribute XML plus Value, Length and ScaleMode elements. Each is
 * omitted when it holds its default (empty, 9, None), and Parse reads back whichever are present.
 */
using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Drawing;

namespace Drareno.Drawing.Xml {
	public class TolcasAttribFormatter : TextAttribFormatter {

		public TolcasAttribFormatter() {
			SetType(typeof(TolcasAttrib));
		}

		public override void Format(XmlDocument doc, XmlElement node, object obj) {
			base.Format(doc, node, obj);
			TolcasAttrib tol = (TolcasAttrib) obj;
			XmlElement elt = (XmlElement) node.LastChild;

			if (!tol.Value.IsEmpty) {
				XmlFormatter.Append(doc, elt, "Value", tol.Value);
			}

			if (tol.Length != 9) {
				XmlFormatter.Append(doc, elt, "Length", tol.Length);
			}

			if (tol.ScaleMode != TolScaleMode.None) {
				XmlFormatter.Append(doc, elt, "ScaleMode", tol.ScaleMode);
			}
		}

		public override object Parse(XmlElement elt) {
			TolcasAttrib tol = (TolcasAttrib) base.Parse(elt);

			// Children are matched by name in document order. Unknown names are skipped, and a
			// repeated name overwrites the earlier value. Absent ones leave what base.Parse set.
			foreach (XmlElement child in elt.ChildNodes) {
				switch (child.Name) {
					case "Value":
						tol.Value = (MeasuredValue)
							XmlFormatter.Extract(child, typeof(MeasuredValue));
						break;
					case "Length":
						tol.Length = (int) XmlFormatter.Extract(child, typeof(int));
						break;
					case "ScaleMode":
						tol.ScaleMode = (TolScaleMode)
							XmlFormatter.Extract(child, typeof(TolScaleMode));
						break;
				}
			}

			return tol;
		}
	}
}
