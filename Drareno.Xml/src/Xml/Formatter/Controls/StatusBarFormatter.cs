/*
 * Writes a StatusBar's ShowPanels and SizingGrip settings, plus its panels, into the element
 * appended by the base ControlFormatter, and rebuilds them on parse. Each panel is handed back to
 * the general XmlFormatter in both directions, so its own formatter handles the panel's details.
 */
using System.Xml;
using System.Windows.Forms;

namespace Drareno.Xml.Formatter.Controls
{
  public class StatusBarFormatter : ControlFormatter
  {
    //-------------------------------------------------------------
    public StatusBarFormatter()
    {
      SetType(typeof(StatusBar));
    }
    //-------------------------------------------------------------
    public override void Format(XmlDocument doc, XmlElement node, object obj)
    {
      base.Format(doc, node, obj);
      XmlElement e = (XmlElement)node.LastChild;
      StatusBar cb = (StatusBar)obj;

      XmlFormatter.Append(doc, e, "ShowPanels", cb.ShowPanels);
      XmlFormatter.Append(doc, e, "SizingGrip", cb.SizingGrip);
      // The Panels element is written only when at least one panel exists. With zero panels, Parse
      // sees no Panels child and adds nothing.
      if (cb.Panels.Count > 0)
      {
        XmlElement panels = doc.CreateElement("Panels");
        e.AppendChild(panels);
        foreach (StatusBarPanel panel in cb.Panels)
        {
          // Each panel's element is appended under the Panels element, so the panels keep their
          // order and come back in that order on parse.
          XmlFormatter.Format(doc, panels, panel);
        }
      }
    }
    //-------------------------------------------------------------
    public override object Parse(XmlElement elt)
    {
      StatusBar cb = (StatusBar)base.Parse(elt);

      foreach (XmlElement child in elt.ChildNodes)
      {
        switch (child.Name)
        {
          case "ShowPanels":
            cb.ShowPanels = (bool)XmlFormatter.Extract(child, typeof(bool));
            break;
          case "SizingGrip":
            cb.SizingGrip = (bool)XmlFormatter.Extract(child, typeof(bool));
            break;
          case "Panels":
            // Each child element of Panels is parsed on its own. A result that is not a
            // StatusBarPanel makes the cast throw.
            foreach (XmlElement panel in child.ChildNodes)
            {
              StatusBarPanel sbp = (StatusBarPanel)
                  XmlFormatter.Parse(panel);
              // Panels are appended after any the StatusBar already holds; existing panels are not
              // cleared first.
              cb.Panels.Add(sbp);
            }
            break;
        }
      }
      return cb;
    }
    //-------------------------------------------------------------
  }
}
