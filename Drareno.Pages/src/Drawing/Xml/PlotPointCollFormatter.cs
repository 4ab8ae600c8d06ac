/*
 * Stores PlotPointCollection objects as XML lists and puts their Closed flag and AliasKey on the
 * list element as attributes. Parse accepts Closed as either a child element or an attribute. The
 * attribute wins when both are present. OldPlotPointCollFormatter reuses this logic under the
 * format name it returns.
 */
using System;
using System.Xml;
using Drareno.Collections;
using Drareno.Util;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Xml.Formatter.Collections;

namespace Drareno.Drawing.Xml {
   public class PlotPointCollFormatter : IListFormatter {

      ///<summary>Erzeugt einen <see cref="PlotPointCollFormatter"/>.</summary>
      public PlotPointCollFormatter() {
         SetType(typeof(PlotPointCollection));
      }

      public override void Format(XmlDocument doc, XmlElement node, object obj) {
         base.Format (doc, node, obj);   // Collection als Liste

         // Relies on base.Format having appended the list element as the node's last child.
         XmlElement elt = (XmlElement)node.LastChild;
         PlotPointCollection points = (PlotPointCollection)obj;

         // Absent attributes leave the values produced by base.Parse in place.
         if (points.Closed)   elt.SetAttribute("Closed",   points.Closed.ToString());
         if (points.AliasKey!=null && points.AliasKey.Length>0)   elt.SetAttribute("AliasKey", points.AliasKey);
      }

      public override object Parse(XmlElement elt) {
         PlotPointCollection points = (PlotPointCollection)base.Parse(elt);

         XmlElement child = elt["Closed"];      // Node-Version
         if (child!=null) {
            points.Closed = (bool)XmlFormatter.Extract(child, typeof(bool));
         }
                                                // Attribute-Version
         string s = elt.GetAttribute("Closed");
         if (s!=null && s.Length>0) {
            // bool.Parse accepts True or False in any case and throws on other text.
            points.Closed = bool.Parse(s);
         }

         s = elt.GetAttribute("AliasKey");
         if (s!=null && s.Length>0) {
            points.AliasKey = s;
         }

         return points;
      }
   }

   public class OldPlotPointCollFormatter : PlotPointCollFormatter {
      public override string FormatName {
         get { return "Drareno.Plotting.PlotPointCollection"; }
      }
   }

   public class PlotPointCollWrapperFormatter : XmlGenericFormatterAbstr {
      public PlotPointCollWrapperFormatter() {
         SetType(typeof(PlotPointsRef));
      }
   }

}
