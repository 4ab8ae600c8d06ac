/*
 * Extends the control format for DPageControl with its Page. Format appends a Page child inside
 * the element the base formatter just added. Parse restores Page as an IPage only when that child
 * is present, so a missing one leaves the page as the base parse set it.
 */
using System;
using System.Xml;

using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Xml.Formatter.Controls;
using Drareno.Pages.Design;
using Drareno.Drawing;

namespace Drareno.Pages.Xml
{
  public class DPageControlFormatter: ControlFormatter
  {
    public DPageControlFormatter()
    {
      SetType(typeof(DPageControl));
    }
        
    public override void Format(XmlDocument doc, XmlElement node, object obj)
    {
      base.Format(doc, node, obj);

      XmlElement eltNode = (XmlElement)node.LastChild;
      
      DPageControl c = (DPageControl)obj;

      XmlFormatter.Append(doc, eltNode, "Page", c.Page);
    }

    public override Object Parse(XmlElement elt)
    {      
      DPageControl c = (DPageControl)base.Parse(elt);
            
      XmlElement xelt = elt["Page"];
      if(xelt != null)
      {
        c.Page = (IPage)XmlFormatter.Extract(xelt, typeof(IPage)); 
      }

      return c;
    }

  }
}
