/*
 * XML formatters for text shapes: the base applies the inherited rectangle formatting, then
 * appends a TextAttrib element and reads it back when present. Each subclass only registers its
 * own shape type and reuses that format.
 */
using Drareno.Xml;
using Drareno.Drawing;
using System.Xml;

namespace Drareno.Shapes.Xml {
public class TextShapeBaseFormatter : RectFormatter {

  public TextShapeBaseFormatter() {
    SetType(typeof(DTextShapeBase));
  }

  public override void Format(XmlDocument doc, XmlElement node, object obj) {
    base.Format(doc, node, obj);
      // TextAttrib is placed inside node's last child, so this depends on base.Format appending
      // the shape's element last.
      XmlElement p = (XmlElement) node.LastChild;
    DTextShapeBase txt = (DTextShapeBase) obj;
    XmlFormatter.Append(doc, p, "TextAttrib", txt.TextAttrib);
  }

  public override object Parse(XmlElement elt) {
    DTextShapeBase txt = (DTextShapeBase) base.Parse(elt);
    XmlElement p = elt["TextAttrib"];
    // Without a TextAttrib element the shape keeps whatever base.Parse gave it.
    if (p != null) {
      txt.TextAttrib = (TextAttrib) XmlFormatter.Extract(p, typeof(TextAttrib));
    }
    return txt;
  }

}


public class TextShapeFormatter : TextShapeBaseFormatter {

  public TextShapeFormatter() {
    SetType(typeof(DTextShape));
  }

}

public class SwitchShapeFormatter : TextShapeBaseFormatter {

  public SwitchShapeFormatter() {
    SetType(typeof(DSwitchShape));
  }

}


public class NumberShapeFormatter : TextShapeBaseFormatter {
  public NumberShapeFormatter() {
    SetType(typeof(DNumberShape));
  }
}


public class PageInfoShapeFormatter : TextShapeBaseFormatter {
  public PageInfoShapeFormatter() {
    SetType(typeof(DPageInfoShape));
  }
}

}
