/*
 * Writes a Tick array as one TickArray element with a child per tick, each formatted through the
 * XmlFormatter registry. Parse rebuilds an array of the same length, in document order.
 */
using System.Xml;

using Drareno.Xml;
using Drareno.Xml.Formatter.Collections;

namespace Drareno.Plotting.Xml
{
  public class TickArrayFormatter : ArrayFormatter
  {
    public TickArrayFormatter()
    {
      SetType(typeof(Tick[]));
    }

    public override string FormatName { get { return "TickArray"; } }

    public override void Format(XmlDocument doc, XmlElement node, object obj)
    {
      // FormatName gives the element name, and Parse must find one tick per child.
      XmlElement elt = doc.CreateElement(this.FormatName);
      node.AppendChild(elt);
      Tick[] ticks = (Tick[])obj;
      for (int n=0; n<ticks.Length; n++) {
        XmlFormatter.Format(doc, elt, ticks[n]);
      }
    }

    public override object Parse(XmlElement elt)
    {
      // The array length equals the child count, and order is kept, so PlotAxisFormatter can copy
      // ticks by index.
      int n = elt.ChildNodes.Count;
      Tick[] ticks = new Tick[n];
      for (int i=0; i<n; i++) {
        XmlElement e = (XmlElement)elt.ChildNodes[i];
        ticks[i] = (Tick)XmlFormatter.Parse(e);
      }
      return ticks;
    }
  }
}
