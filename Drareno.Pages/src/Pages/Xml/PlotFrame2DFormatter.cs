/*
 * Extends the generic plot frame format with section markers, plot attributes and the Y-axis
 * scales. Format appends them inside the frame element that base.Format just added. It writes
 * SectionMarkers and the scales only when non-empty, and PlotAttribs only when the document's root
 * options include IncludePlotAttribs. Parse walks the frame element's children after the base has
 * built the frame and applies each recognised one. The linear and polar formatters build on both
 * methods.
 */
using System;
using System.Xml;
using System.Collections;

using Drareno.Util;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Drawing.Xml;
using Drareno.Plotting;
using Drareno.Drawing;

namespace Drareno.Pages.Xml
{
    public class PlotFrame2DFormatter: PlotFrameFormatter
    {
        public PlotFrame2DFormatter()
        { 
           SetType(typeof(PlotFrame2D));        
        }          
        
        public override void Format(XmlDocument doc, XmlElement node, object obj)
        {
          base.Format(doc,node,obj);
                    
          XmlElement extNode = (XmlElement)node.LastChild;
          
          PlotFrame2D fr = (PlotFrame2D)obj;
                    
          // SectionMarkers is read without a null check, so the frame must always have one.
          if(!fr.SectionMarkers.IsEmpty)
          {                    
            XmlFormatter.Append(doc, extNode, "SectionMarkers", fr.SectionMarkers);
          }

          // The option is read from the document root, so the same frame formats differently
          // depending on the options the document was started with.
          string opt = XmlFormatterAbstr.GetRootAttribute(doc, XmlFormatUtil.OPTIONS);  
          bool full = XmlFormatUtil.Contains(opt, XmlFormatOptions.IncludePlotAttribs);          
          if(full)
          {
              XmlFormatter.Append(doc, extNode, "PlotAttribs", fr.PlotAttribs);
          }

          PaperScaleAttrib pYAxis = fr.YPScale;
          if (pYAxis != null && !pYAxis.IsEmpty)
          {
            XmlFormatter.Append(doc, extNode, "YPScale", pYAxis);
          }
          ScaleAttrib yAxis = fr.YScale;
          if (yAxis != null && !yAxis.IsEmpty)
          {
            XmlFormatter.Append(doc, extNode, "YScale", yAxis);
          }

        }
                
        public override Object Parse(XmlElement elt)
        {
          PlotFrame2D p = (PlotFrame2D)base.Parse(elt);

          foreach(XmlElement xelt in elt.ChildNodes)
          {       
            switch(xelt.Name)
            {
              case "SectionMarkers":
              {
                p.SectionMarkers = (SectionMarkers)XmlFormatter.Extract(xelt, typeof(SectionMarkers)); 
                break;
              }
              case "PlotAttribs":
              {              
                PlotAttribProxy attribs = (PlotAttribProxy)XmlFormatter.Extract(xelt, typeof(PlotAttribProxy));

                // Parsed entries are added into the frame's existing PlotAttribs elements instead
                // of replacing the collection.
                foreach(DictionaryEntry entry in attribs.Elements)
                {
                  p.PlotAttribs.Elements.Add(entry.Key, entry.Value);
                }
                break;
              }
              case "YPScale":
              {
                p.YPScale = (PaperScaleAttrib)XmlFormatter.Extract(xelt, typeof(PaperScaleAttrib));
                break;
              }
              case "YScale":
              {
                p.YScale = (ScaleAttrib)XmlFormatter.Extract(xelt, typeof(ScaleAttrib)); 
                break;
              }
            }
          }
                 
          return p;
        }
    }
}
