/*
 * Adds a Z coordinate to the plot point format for Pt3d.
 */
using System;
using System.Xml;

using Drareno.Util;
using Drareno.Drawing;

using Drareno.Xml;
using Drareno.Xml.Formatter;

namespace Drareno.Drawing.Xml
{
    public class Pt3dFormatter: PlotPointFormatter
    {
        public Pt3dFormatter()
        {
          SetType(typeof(Pt3d));
        }
        
        /// <summary>
        /// Writes X, Y and Z itself, then the shared optional attributes through FormatPt.
        /// </summary>
        public override void Format(XmlDocument doc, XmlElement node, object obj)
        {          
          Pt3d p = (Pt3d)obj;

          XmlElement elt = doc.CreateElement(FormatName);
          node.AppendChild(elt);
          
          elt.SetAttribute("X", XmlUtil.FromFloat(p.X));
          elt.SetAttribute("Y", XmlUtil.FromFloat(p.Y));
          elt.SetAttribute("Z", XmlUtil.FromFloat(p.Z));
          
          FormatPt(p, elt);
       }

       public override Object Parse(XmlElement elt)
       {
         Pt3d p = new Pt3d();

         // Z is set first; the shared overload then fills X, Y and the optional attributes into
         // the same object and returns it.
         p.Z = XmlUtil.ToFloat(elt.GetAttribute("Z"));

         return Parse(elt, p);
       }
    }
}
