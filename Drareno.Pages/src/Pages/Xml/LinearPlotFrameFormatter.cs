/*
 * Adds the X-axis scales to the 2D plot frame format for LinearPlotFrame. Format nests XPScale and
 * XScale inside the frame element that base.Format appended last, and skips either one when it is
 * null or empty. Parse scans the frame element's children after the base has built the frame and
 * assigns a scale for each matching name. Absent scales keep what the frame already had, and this
 * loop ignores other children.
 */
using System;
using System.Xml;

using Drareno.Util;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Plotting;
using Drareno.Drawing;

namespace Drareno.Pages.Xml
{
    public class LinearPlotFrameFormatter: PlotFrame2DFormatter
    {
        public LinearPlotFrameFormatter()
        {
            SetType(typeof(LinearPlotFrame));
        }

        public override void Format(XmlDocument doc, XmlElement node, object obj)
        {
            base.Format(doc, node, obj);
                    
            XmlElement extNode = (XmlElement)node.LastChild;

            LinearPlotFrame fr = (LinearPlotFrame)obj;
                                
            PaperScaleAttrib p = fr.XPScale;
            if (p != null && !p.IsEmpty)
            {
              XmlFormatter.Append(doc, extNode, "XPScale", p);
            }
            ScaleAttrib s = fr.XScale;
            if (s != null && !s.IsEmpty)
            {
              XmlFormatter.Append(doc, extNode, "XScale", s);
            }
        }

        public override Object Parse(XmlElement elt)
        {
            LinearPlotFrame fr = (LinearPlotFrame)base.Parse(elt);

            foreach(XmlElement xelt in elt.ChildNodes)
            {
                // If a name appears twice, the later element wins.
                switch(xelt.Name)
                {
                  case "XPScale":
                  {
                    fr.XPScale = (PaperScaleAttrib)XmlFormatter.Extract(xelt, typeof(PaperScaleAttrib));
                    break;
                  }
                  case "XScale":
                  {
                    fr.XScale = (ScaleAttrib)XmlFormatter.Extract(xelt, typeof(ScaleAttrib));
                    break;
                  }
                    
                }
            }

          return fr;
        }
    }
}
