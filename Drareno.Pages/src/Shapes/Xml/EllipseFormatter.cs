/*
 * Maps DEllipse to the inherited rectangle-base XML format unchanged.
 */
using Drareno.Xml;
using Drareno.Drawing;
using System.Xml;

namespace Drareno.Shapes.Xml {
public class EllipseFormatter : RectBaseFormatter {

  public EllipseFormatter() {
    SetType(typeof(DEllipse));
  }

}

}
