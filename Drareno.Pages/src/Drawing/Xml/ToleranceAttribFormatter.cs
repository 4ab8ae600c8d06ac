/*
 * Serializes ToleranceAttrib on top of the pen/brush XML format: an AliasKey attribute, Value and
 * Padding elements, a Drawing element carrying grid, bar, arrow, shrink and scale settings, four
 * pens, and optional ColorTable and Visible. Parse builds a new ToleranceAttrib itself rather than
 * calling the base parser, and fills it from the child elements it recognizes.
 */
using System;
using System.Xml;
using System.Drawing;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Drawing;

namespace Drareno.Drawing.Xml {

	public class ToleranceAttribFormatter : PenBrushFormatter {

		public ToleranceAttribFormatter() {
			SetType(typeof(ToleranceAttrib));
		}

		public override void Format(XmlDocument doc, XmlElement node, object obj) {
			base.Format(doc, node, obj);
			ToleranceAttrib tol = (ToleranceAttrib) obj;
			XmlElement elt = (XmlElement) node.LastChild;

			// Written only when non-empty; on parse, an empty or missing attribute leaves AliasKey
			// untouched.
			if (tol.AliasKey != null && tol.AliasKey.Length > 0) {
				elt.SetAttribute("AliasKey", tol.AliasKey);
			}
            
			XmlFormatter.Append(doc, elt, "Value", tol.Value);
			XmlFormatter.Append(doc, elt, "Padding", tol.Padding);
            
			XmlElement draw = doc.CreateElement("Drawing");
			elt.AppendChild(draw);
			draw.SetAttribute("Grid", XmlUtil.FromInt(tol.Grid));
			draw.SetAttribute("Bar", XmlUtil.FromFloat(tol.BarHeight));
			draw.SetAttribute("Arrow", XmlUtil.FromFloat(tol.ArrowHeight));
			// Shrink appears only when positive and Scale only when not None, stored as the enum
			// name.
			if (tol.Shrinkage > 0) {
				draw.SetAttribute("Shrink", XmlUtil.FromFloat(tol.Shrinkage));
			}
			if (tol.ScaleMode != TolScaleMode.None) {
				draw.SetAttribute("Scale", tol.ScaleMode.ToString());
			}            
            
			// Parse accepts each pen either inline (e.g. GridPen) or as a reference (GridPenRef).
			FormatPen(doc, elt, "GridPen", tol.GridPen);
			FormatPen(doc, elt, "ActPen", tol.ActPen);
			FormatPen(doc, elt, "NomPen", tol.NomPen);
			FormatPen(doc, elt, "TolPen", tol.TolPen);

			if (!tol.ColorTable.IsEmpty) {
				XmlFormatter.Append(doc, elt, "ColorTable", tol.ColorTable);
			}

			// Visible is written only when false, so the element appears only for hidden
			// tolerances.
			if (!tol.Visible) {
				XmlFormatter.Append(doc, elt, "Visible", tol.Visible);
			}
		}

		public override object Parse(XmlElement elt) {
			ToleranceAttrib tol = new ToleranceAttrib();

			string aliasKey = elt.GetAttribute("AliasKey");
			if (aliasKey != null && aliasKey.Length > 0) {
				tol.AliasKey = aliasKey;
			}

			foreach (XmlElement child in elt.ChildNodes) {
				Pen pen = null;
				switch (child.Name) {
					case "Value":
						tol.Value = (MeasuredValue)
							XmlFormatter.Extract(child, typeof(MeasuredValue));
						break;
					case "Padding":
						tol.Padding = (Padding)
							XmlFormatter.Extract(child, typeof(Padding));
						break;
					case "Drawing":
						tol.Grid = XmlUtil.ToInt(child.GetAttribute("Grid"));
						tol.BarHeight = XmlUtil.ToFloat(child.GetAttribute("Bar"));
						tol.ArrowHeight = XmlUtil.ToFloat(child.GetAttribute("Arrow"));

						// GetAttribute returns an empty string for a missing attribute, so these
						// checks leave Shrinkage and ScaleMode unchanged when absent.
						string shrink = child.GetAttribute("Shrink");
						if (shrink.Length > 0) {
							tol.Shrinkage = XmlUtil.ToFloat(shrink);
						}

						string scale = child.GetAttribute("Scale");
						if (scale.Length > 0) {
							// ignoreCase true accepts the enum name in any letter case.
							tol.ScaleMode = (TolScaleMode)
								Enum.Parse(typeof(TolScaleMode), scale, true);
						}

						break;
					case "GridPen":
						pen = (Pen) XmlFormatter.Extract(child, typeof(Pen));
						// The attribute stores the pen returned by PenContainer.Instance.Get, not
						// the freshly extracted one.
						tol.GridPen = PenContainer.Instance.Get(pen);
						break;
					case "GridPenRef":
						tol.GridPen = ExtractPenRef(child);
						break;
					case "ActPen":
						pen = (Pen) XmlFormatter.Extract(child, typeof(Pen));
						tol.ActPen = PenContainer.Instance.Get(pen);
						break;
					case "ActPenRef":
						tol.ActPen = ExtractPenRef(child);
						break;
					case "NomPen":
						pen = (Pen) XmlFormatter.Extract(child, typeof(Pen));
						tol.NomPen = PenContainer.Instance.Get(pen);
						break;
					case "NomPenRef":
						tol.NomPen = ExtractPenRef(child);
						break;
					case "TolPen":
						pen = (Pen) XmlFormatter.Extract(child, typeof(Pen));
						tol.TolPen = PenContainer.Instance.Get(pen);
						break;
					case "TolPenRef":
						tol.TolPen = ExtractPenRef(child);
						break;
					case "ColorTable":
						// Copies into the attribute's existing ColorTable via Set instead of
						// replacing the instance.
						tol.ColorTable.Set((ColorTable)
							XmlFormatter.Extract(child, typeof(ColorTable)));
						break;
					case "Visible":
						tol.Visible = (bool) XmlFormatter.Extract(child, typeof(bool));
						break;
				}
			}

			return tol;
		}
	}
}
