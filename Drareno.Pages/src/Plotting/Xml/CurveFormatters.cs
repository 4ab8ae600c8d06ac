/*
 * Writes plot curves to XML and reads them back through three formatters layered by inheritance.
 * Each derived Format first calls the base Format, then takes node.LastChild as the element the
 * base chain created and appends its own children to it. Each derived Parse lets the base build
 * and fill the curve, then walks the same child elements again, picking only the names it knows.
 * Optional values are written only when they differ from a default (empty alias, zero offsets,
 * marker id 0, deviation factor 1, zero attributes, empty collections), so on reading, a missing
 * element leaves the curve's own value in place.
 */
using System.Collections;
using System.Xml;
using Drareno.Drawing;
using Drareno.Xml;
using Drareno.Xml.Formatter;


namespace Drareno.Plotting.Xml
{
	/// <summary>
	/// Xml formatter for the common properties of plot curves.
	/// </summary>
	public class BaseCurveFormatter : XmlFormatterAbstr
	{
		public BaseCurveFormatter()
		{
			SetType(typeof(BaseCurve));
		}

		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			base.Format(doc, node, obj);
			// Assumes base.Format appended the curve element as the last child of node; every
			// formatter repeats this lookup, so nothing may be appended to node between these
			// calls.
			XmlElement elt = (XmlElement)node.LastChild;
			BaseCurve curve = (BaseCurve)obj;
			if (curve.AliasKey != null && curve.AliasKey.Length > 0)
			{
				elt.SetAttribute("AliasKey", curve.AliasKey);
			}
			XmlFormatter.Append(doc, elt, "UseForScale", curve.UseForScale);
			// The Offsets element appears only if some offset is non-zero, and each attribute only
			// if its own offset is; for example XOffset 2 and YOffset 0 give an Offsets element
			// holding X alone.
			if (curve.XOffset != 0 || curve.YOffset != 0)
			{
				XmlElement offsets = doc.CreateElement("Offsets");
				elt.AppendChild(offsets);
				if (curve.XOffset != 0)
				{
					offsets.SetAttribute("X", XmlUtil.FromFloat(curve.XOffset));
				}
				if (curve.YOffset != 0)
				{
					offsets.SetAttribute("Y", XmlUtil.FromFloat(curve.YOffset));
				}
			}
			// The marker is written as its proxy object, and only when the curve has a non-zero
			// marker id.
			if (curve.MarkerId != 0)
			{
				XmlFormatter.Append(doc, elt, "Marker", curve.MarkerProxy);
			}
			if (curve.DeviationFactor != 1)
			{
				XmlFormatter.Append(doc, elt, "DevFactor", curve.DeviationFactor);
			}
			if (curve.CurveAttrib != 0)
			{
				XmlFormatter.Append(doc, elt, "CurveAttrib", curve.CurveAttrib);
			}
			if (curve.Legends.Count > 0)
			{
				XmlFormatter.Append(doc, elt, "Legends", curve.Legends);
			}
		}

		public override object Parse(XmlElement elt)
		{
			BaseCurve curve = (BaseCurve)base.Parse(elt);
			string aliasKey = elt.GetAttribute("AliasKey");
			if (aliasKey != null && aliasKey.Length > 0)
			{
				curve.AliasKey = aliasKey;
			}
			// Each child node is cast to XmlElement by the foreach, so the element must hold only
			// element children.
			foreach (XmlElement child in elt.ChildNodes)
			{
				// Names not listed here are skipped, which lets the derived Parse methods read
				// their own children from the same element.
				switch (child.Name)
				{
					case "Marker":
						curve.MarkerProxy = (MarkerProxy)XmlFormatter.Extract(child, typeof(MarkerProxy));
						break;
					case "CurveAttrib":
						curve.CurveAttrib = (int)XmlFormatter.Extract(child, typeof(int));
						break;
					case "DevFactor":
						curve.DeviationFactor = (float)XmlFormatter.Extract(child, typeof(float));
						break;
					case "UseForScale":
						curve.UseForScale = (UseForScaleMode)XmlFormatter.Extract(child, typeof(UseForScaleMode));
						break;
					case "Offsets":
						// GetAttribute gives an empty string for a missing attribute, so an absent
						// X or Y keeps the offset the curve already has.
						string x = child.GetAttribute("X");
						if (x.Length > 0)
						{
							curve.XOffset = XmlUtil.ToFloat(x);
						}
						string y = child.GetAttribute("Y");
						if (y.Length > 0)
						{
							curve.YOffset = XmlUtil.ToFloat(y);
						}
						break;
					case "Legends":
						// Parsed legends are added to the curve's existing collection one by one.
						IList legends = (IList)XmlFormatter.Extract(child, typeof(LegendCollection));
						foreach (Legend legend in legends)
						{
							curve.Legends.Add(legend);
						}
						break;
				}
			}
			return curve;
		}
	}

	/// <summary>
	/// Xml formatter for plot curves holding points.
	/// </summary>
	public class CurveFormatter : BaseCurveFormatter
	{
		public CurveFormatter()
		{
			SetType(typeof(PlotCurve));
		}

		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			base.Format(doc, node, obj);
			XmlElement elt = (XmlElement)node.LastChild;
			PlotCurve curve = (PlotCurve)obj;
			XmlFormatter.Append(doc, elt, "CurveStyle", curve.CurveStyle);
			XmlFormatter.Append(doc, elt, "PeakLen", curve.PeakLen);
			if (curve.PeakAttrib != 0)
			{
				XmlFormatter.Append(doc, elt, "PeakAttrib", curve.PeakAttrib);
			}
			if (curve.DevAttrib != 0)
			{
				XmlFormatter.Append(doc, elt, "DevAttrib", curve.DevAttrib);
			}
			// Points are written only when there are any; Parse hands the extracted collection to
			// Points.Set.
			if (curve.Points.Count > 0)
			{
				XmlFormatter.Append(doc, elt, "Points", curve.Points);
			}
		}

		public override object Parse(XmlElement elt)
		{
			PlotCurve curve = (PlotCurve)base.Parse(elt);
			foreach (XmlElement child in elt.ChildNodes)
			{
				switch (child.Name)
				{
					case "CurveStyle":
						curve.CurveStyle = (CurveStyle)XmlFormatter.Extract(child, typeof(CurveStyle));
						break;
					case "PeakLen":
						curve.PeakLen = (float)XmlFormatter.Extract(child, typeof(float));
						break;
					case "PeakAttrib":
						curve.PeakAttrib = (int)XmlFormatter.Extract(child, typeof(int));
						break;
					case "DevAttrib":
						curve.DevAttrib = (int)XmlFormatter.Extract(child, typeof(int));
						break;
					case "Points":
						curve.Points.Set((PlotPointCollection)XmlFormatter.Extract(child, typeof(PlotPointCollection)));
						break;
				}
			}
			return curve;
		}
	}

	/// <summary>
	/// Xml formatter for curves shifted against a referenced curve.
	/// </summary>
	public class ShiftedCurveFormatter : BaseCurveFormatter
	{
		public ShiftedCurveFormatter()
		{
			SetType(typeof(PlotShiftedCurve));
		}

		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			base.Format(doc, node, obj);
			XmlElement elt = (XmlElement)node.LastChild;
			PlotShiftedCurve curve = (PlotShiftedCurve)obj;
			// Shift and the curve reference are always written, unlike the optional values of the
			// base formatter.
			XmlFormatter.Append(doc, elt, "Shift", curve.Shift);
			XmlFormatter.Append(doc, elt, "Curve", curve.CurveRef);
		}

		public override object Parse(XmlElement elt)
		{
			PlotShiftedCurve curve = (PlotShiftedCurve)base.Parse(elt);
			foreach (XmlElement child in elt.ChildNodes)
			{
				switch (child.Name)
				{
					case "Shift":
						curve.Shift = (float)XmlFormatter.Extract(child, typeof(float));
						break;
					case "Curve":
						curve.CurveRef = (string)XmlFormatter.Extract(child, typeof(string));
						break;
				}
			}
			return curve;
		}
	}
}
