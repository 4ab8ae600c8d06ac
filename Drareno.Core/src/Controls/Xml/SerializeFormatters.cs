/*
 * XML formatters for the bordered status bar, the empty status bar panel and the bordered check
 * box; each constructor registers its control type with SetType. For the two bordered controls,
 * Format lets the base formatter write the control and then appends BorderStyle to that element,
 * and Parse lets the base build the control and then applies BorderStyle. The panel formatter adds
 * nothing beyond its type.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter.Controls;
using Drareno.Controls;
using Drareno.Controls.Xml;

namespace Drareno.Controls.Xml {

/// <summary>
/// Formspecific BorderStatusBarFormatter for XML serializing and deserializing.
/// </summary>
public class BorderStatusBarFormatter : StatusBarFormatter {

  public BorderStatusBarFormatter() {
    this.SetType(typeof(BorderStatusBar));
  }

  public override void Format(XmlDocument doc, XmlElement node, Object obj) {
    base.Format(doc, node, obj);
    // This relies on base.Format having just appended the control's element as node's last child.
    XmlElement elt = (XmlElement)node.LastChild;
    BorderStatusBar bar = (BorderStatusBar)obj;
    XmlFormatter.Append(doc, elt, "BorderStyle", bar.BorderStyle);
  }

  public override object Parse(XmlElement elt) {
    BorderStatusBar bar = (BorderStatusBar)base.Parse(elt);
    XmlElement sty = elt["BorderStyle"];
    // An element without BorderStyle leaves the control at its constructor default, which is Flat
    // for BorderStatusBar.
    if (sty != null) {
      bar.BorderStyle = (Border3DStyle)XmlFormatter.Extract(sty, typeof(Border3DStyle));
    }
    return bar;
  }

}

}

namespace Drareno.Controls.Xml {

/// <summary>
/// Formspecific EmptyStatusBarPanelFormatter for XML serializing and deserializing.
/// </summary>
public class EmptyStatusBarPanelFormatter : StatusBarPanelFormatter {

  public EmptyStatusBarPanelFormatter() {
    this.SetType(typeof(EmptyStatusBarPanel));
  }

}

/// <summary>
/// Formspecific BorderCheckBoxFormatter for XML serializing and deserializing.
/// </summary>
public class BorderCheckBoxFormatter : CheckBoxFormatter {

  public BorderCheckBoxFormatter() {
    this.SetType(typeof(BorderCheckBox));
  }

  public override void Format(XmlDocument doc, XmlElement node, Object obj) {
    base.Format(doc, node, obj);
    XmlElement elt = (XmlElement)node.LastChild;
    BorderCheckBox check = (BorderCheckBox)obj;
    XmlFormatter.Append(doc, elt, "BorderStyle", check.BorderStyle);
  }

  public override object Parse(XmlElement elt) {
    BorderCheckBox check = (BorderCheckBox)base.Parse(elt);
    XmlElement sty = elt["BorderStyle"];
    // A missing BorderStyle element keeps whatever border style the check box was built with.
    if (sty != null) {
      check.BorderStyle = (Border3DStyle)XmlFormatter.Extract(sty, typeof(Border3DStyle));
    }
    return check;
  }

}

}
