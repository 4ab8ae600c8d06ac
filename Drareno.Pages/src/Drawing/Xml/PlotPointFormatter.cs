/*
 * Writes plot points to XML attributes and reads them back. Format adds one element named
 * FormatName under the given node with X and Y always present. FormatPt then adds Phi and Dev only
 * when Math.AbsGreaterEps accepts them, and Cls, CrvAt and DevAt only when non-zero. Parse reads X
 * and Y, then only the optional attributes that are present, so absent ones keep the point's
 * defaults. Subclasses reuse FormatPt and the protected Parse overload, as the 3D formatter does
 * to add Z.
 */
using System;
using System.Xml;

using Drareno.Util;
using Drareno.Drawing;
using Drareno.Xml;
using Drareno.Xml.Formatter;

namespace Drareno.Drawing.Xml
{
    public class PlotPointFormatter: XmlFormatterAbstr
    {
        public PlotPointFormatter()
        {
          SetType(typeof(PlotPoint));
        }       

        protected void FormatPt(PlotPoint p, XmlElement elt)
        {
          if(Drareno.Util.Math.AbsGreaterEps(p.Phi)) 
            elt.SetAttribute("Phi", XmlUtil.FromFloat(p.Phi));

          if(Drareno.Util.Math.AbsGreaterEps(p.Deviation)) 
            elt.SetAttribute("Dev", XmlUtil.FromFloat(p.Deviation));

          if(p.Class != 0) 
            elt.SetAttribute("Cls", XmlUtil.FromInt(p.Class));

          if(p.CurveAttrib != 0) 
            elt.SetAttribute("CrvAt", XmlUtil.FromInt(p.CurveAttrib));

          if(p.DevAttrib != 0) 
            elt.SetAttribute("DevAt", XmlUtil.FromInt(p.DevAttrib));
        }

        public override void Format(XmlDocument doc, XmlElement node, object obj)
        {
          PlotPoint pt = (PlotPoint)obj;
        
          XmlElement elt = doc.CreateElement(FormatName);
          node.AppendChild(elt);
          
          elt.SetAttribute("X", XmlUtil.FromFloat(pt.X));
          elt.SetAttribute("Y", XmlUtil.FromFloat(pt.Y));
          
          FormatPt(pt, elt); 
        }

        public override Object Parse(XmlElement elt)
        {
          // Builds a Pt2d, so parsing through this type always yields a 2D point.
          return Parse(elt, new Pt2d());
        }

        protected object Parse(XmlElement elt, PlotPoint p)
        {
          // GetAttribute returns an empty string for a missing attribute, and that string goes to
          // ToFloat as is.
          p.X = XmlUtil.ToFloat(elt.GetAttribute("X"));
          p.Y = XmlUtil.ToFloat(elt.GetAttribute("Y"));

          string s = elt.GetAttribute("Phi");
          if(s != null && s.Length > 0) p.Phi = XmlUtil.ToFloat(s);

          s = elt.GetAttribute("Dev");
          if(s != null && s.Length > 0) p.Deviation = XmlUtil.ToFloat(s);

          s = elt.GetAttribute("Cls");
          if(s != null && s.Length > 0) p.Class = XmlUtil.ToInt(s);

          s = elt.GetAttribute("CrvAt");
          if(s != null && s.Length > 0) p.CurveAttrib = XmlUtil.ToInt(elt.GetAttribute("CrvAt"));

          s = elt.GetAttribute("DevAt");
          if(s != null && s.Length > 0) p.DevAttrib = XmlUtil.ToInt(elt.GetAttribute("DevAt"));

          return p;
        }


    }
}
