/*
 * Adds a Views child to the 3D plot frame format for CylPlotFrame. Format assumes base.Format
 * appended the frame element last under node and nests Views inside it. Parse lets the base build
 * the frame and applies views only when a Views element exists, leaving the frame's views
 * otherwise unchanged.
 */
using System;
using System.Xml;

using Drareno.Util;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Plotting3D.Cyl;
using Drareno.Pages;
using Drareno.Drawing;

namespace Drareno.Pages.Xml
{
  public class CylPlotFrameFormatter: PlotFrame3DFormatter
  {
    public CylPlotFrameFormatter()
    {
      SetType(typeof(CylPlotFrame));
    }

    public override void Format(XmlDocument doc, XmlElement node, object obj)
    {
      base.Format(doc, node, obj);
      XmlElement extNode = (XmlElement)node.LastChild;

      CylPlotFrame fr = (CylPlotFrame)obj;
      XmlFormatter.Append(doc, extNode, "Views", fr.Views);
    }

    public override Object Parse(XmlElement elt)
    {
      CylPlotFrame fr = (CylPlotFrame)base.Parse(elt);

      XmlElement xelt = elt["Views"];
      if(xelt != null)
      {
          CylPlotViews views = (CylPlotViews)XmlFormatter.Extract(xelt, typeof(CylPlotViews));
          fr.SetViews(views);
      }
      
      return fr;
    }
    
  }
}
