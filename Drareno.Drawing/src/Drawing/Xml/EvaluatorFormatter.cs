using System;

using System.Xml;

using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Xml.Formatter.Collections;

namespace Drareno.Drawing.Xml
{
	/// <summary>format evaluator class.</summary>
	public class EvaluatorFormatter : XmlFormatterAbstr {
		/// <summary>Declaration</summary>
		public EvaluatorFormatter() { SetType(typeof(DrawContext.Evaluator)); }
		/// <summary>format hooking</summary>
		public override void Format(XmlDocument doc, XmlElement node, Object obj) {
			XmlElement elt = doc.CreateElement(FormatName);
			node.AppendChild(elt);
			DrawContext.Evaluator delegator = (DrawContext.Evaluator) obj;
			// Only the method name and target type are written; a static delegate has a null
			// Target, so its declaring type is written instead.
			elt.SetAttribute("Method", delegator.Method.Name);
			elt.SetAttribute("Target", (delegator.Target != null ? delegator.Target.GetType() : delegator.Method.DeclaringType).FullName);
		}
		/// <summary>parse hooking</summary>
		public override Object Parse(XmlElement elt) {
			// Evaluators cannot be restored, so every one read back is null.
			return null;
		}
	}
}
