/*
 * Converts MeasuredValue objects to and from XML attributes. Format lets the base formatter write
 * first, then puts the actual, nominal and tolerance values on the element it produced, and Parse
 * reads them back. Sign and Type are written only when they differ from their defaults, signed and
 * Normal, and Parse falls back to those defaults when they are absent.
 */
using System;
using System.Xml;
using Drareno.Xml.Formatter;
using Drareno.Xml;

namespace Drareno.Drawing.Xml {
	public class MeasuredValueFormatter : XmlFormatterAbstr 
  {

    public MeasuredValueFormatter() {
      SetType(typeof(MeasuredValue));
    }

    public override void Format(XmlDocument doc, XmlElement node, Object obj) {
      base.Format(doc, node, obj);
      MeasuredValue mv = (MeasuredValue)obj;
      // Relies on base.Format having appended the data element as node's last child.
      XmlElement data = (XmlElement)node.LastChild;

      data.SetAttribute("Act", XmlUtil.FromDouble(mv.RawActValue));
      data.SetAttribute("Nom", XmlUtil.FromDouble(mv.NomValue));
      data.SetAttribute("Low", XmlUtil.FromDouble(mv.LowerTol));
      data.SetAttribute("Up", XmlUtil.FromDouble(mv.UpperTol));
      if (!mv.Signed) {
        data.SetAttribute("Sign", mv.Signed.ToString());
      }
      if (mv.Type != ToleranceType.Normal) {
        data.SetAttribute("Type", mv.Type.ToString());
      }
    }

    public override Object Parse(XmlElement elt)
    {
      double        act   = XmlUtil.ToDouble(elt.GetAttribute("Act"));
      double        nom   = XmlUtil.ToDouble(elt.GetAttribute("Nom"));
      double        min   = XmlUtil.ToDouble(elt.GetAttribute("Low"));
      double        max   = XmlUtil.ToDouble(elt.GetAttribute("Up"));
      String        sign  = elt.GetAttribute("Sign");
      // A missing Sign attribute reads as an empty string, which means signed.
      bool          signed = (sign.Length > 0) ? Boolean.Parse(sign) : true;

      ToleranceType type = ToleranceType.Normal;

      String        typeStr = elt.GetAttribute("Type");

      if (typeStr.Length > 0) {
        type = (ToleranceType)Enum.Parse(typeof(ToleranceType), typeStr);
      } else {
        // Without a Type attribute, a Form value of true selects the Form type.
        string        form  = elt.GetAttribute("Form");

        if (form.Length > 0 && Boolean.Parse(form)) {
          type = ToleranceType.Form;
        }
      }
      return new MeasuredValue(act, nom, max, min, signed, type);
    }


	}
}
