using System;
using System.Drawing;
using System.Xml;


using Drareno.Drawing;
using Drareno.Drawing.Xml;
using Drareno.Drawing3D;
using Drareno.Services.Drawing;
using Drareno.Xml;
using Drareno.Xml.Formatter;


namespace Drareno.Plotting3D.Cyl.Xml
{

  /// <summary>
  /// The formatter for plot draw attributes
  /// </summary>
  public class CylPlotDrawAttributesFormatter : PenBrushFormatter
  {
    /// <summary>
    /// Create the plot draw attribute Formatter
    /// </summary>
    public CylPlotDrawAttributesFormatter()
    {
      // set the type
      SetType(typeof(CylPlotDrawAttributes));
    }
    /// <summary>
    /// Convert the object to an xml node.
    /// </summary>
    /// <param name="doc">The document to which we add children</param>
    /// <param name="node">The parent node</param>
    /// <param name="obj">The object to convert</param>
    public override void Format(XmlDocument doc, XmlElement node, object obj)
    {
      // prepare
      XmlElement xatt = doc.CreateElement(FormatName); node.AppendChild(xatt);

      // cast the attribute
      CylPlotDrawAttributes ca = (CylPlotDrawAttributes)obj;

      // remember the light-source and fill-color
      XmlFormatter.Append(doc, xatt, "LightSource", ca.LightSource);
      // Each pen is passed to FormatPen under its own name; Parse reads both the "Name" and the
      // "NameRef" element form.
      XmlFormatter.Append(doc, xatt, "FillColors", ca.FillColors);

      // and the pens
      FormatPen(doc, xatt, "CurvePen", ca.CurvePen);
      FormatPen(doc, xatt, "DefaultPen", ca.DefaultPen);
      FormatPen(doc, xatt, "DeviationPen", ca.DeviationPen);
      FormatPen(doc, xatt, "EdgePen", ca.EdgePen);
      FormatPen(doc, xatt, "OriginPen", ca.OriginPen);
      FormatPen(doc, xatt, "PeakPen", ca.PeakPen);
      FormatPen(doc, xatt, "TolerancePen", ca.TolerancePen);
      FormatPen(doc, xatt, "XArrowPen", ca.XArrowPen);
      FormatPen(doc, xatt, "YArrowPen", ca.YArrowPen);
      FormatPen(doc, xatt, "ZArrowPen", ca.ZArrowPen);

      // The plot attributes are written only when the document's root options contain DRAWATTRIB.
      string opts = XmlFormatterAbstr.GetRootAttribute(doc, XmlFormatUtil.OPTIONS);
      bool xdraw = XmlFormatUtil.Contains(opts, XmlFormatOptions.IncludePlotAttribs);

      if (xdraw)
      {
        // save the attribs, but not very selective...
        XmlFormatter.Append(doc, xatt, "PlotAttribs", ca.PlotAttribs);
      }
    }
    /// <summary>
    /// Convert the xml node to an object
    /// </summary>
    /// <param name="elt">The element to parse</param>
    /// <returns>The extracted Object</returns>
    public override object Parse(XmlElement elt)
    {
      // create a new object
      CylPlotDrawAttributes cpda = new CylPlotDrawAttributes();
      // Parsed pens are run through the shared pen service so equal pens can resolve to one
      // instance.
      IPenService ps = PenContainer.Instance;
      Pen pnr;

      // get all children
      foreach (XmlElement xch in elt.ChildNodes)
      {
        // Elements that are not matched are ignored, so unknown elements do not stop loading.
        switch (xch.Name)
        {
          case "LightSource":
            // remember it
            cpda.LightSource = (Direction3D)XmlFormatter.Extract(xch, typeof(Direction3D));
            break;
          case "FillColors":
            // remember it
            cpda.FillColors = (ColorRange)XmlFormatter.Extract(xch, typeof(ColorRange));
            break;
          case "CurvePen":
            // remember it
            pnr = (Pen)XmlFormatter.Extract(xch, typeof(Pen));
            cpda.CurvePen = ps.Get(pnr);
            break;
          case "CurvePenRef":
            // remember it
            cpda.CurvePen = ExtractPenRef(xch);
            break;
          case "DefaultPen":
            // remember it
            pnr = (Pen)XmlFormatter.Extract(xch, typeof(Pen));
            cpda.DefaultPen = ps.Get(pnr);
            break;
          case "DefaultPenRef":
            // remember it
            cpda.DefaultPen = ExtractPenRef(xch);
            break;
          case "DeviationPen":
            // remember it
            pnr = (Pen)XmlFormatter.Extract(xch, typeof(Pen));
            cpda.DeviationPen = ps.Get(pnr);
            break;
          case "DeviationPenRef":
            // remember it
            cpda.DeviationPen = ExtractPenRef(xch);
            break;
          case "EdgePen":
            // remember it
            pnr = (Pen)XmlFormatter.Extract(xch, typeof(Pen));
            cpda.EdgePen = ps.Get(pnr);
            break;
          case "EdgePenRef":
            // remember it
            cpda.EdgePen = ExtractPenRef(xch);
            break;
          case "OriginPen":
            // remember it
            pnr = (Pen)XmlFormatter.Extract(xch, typeof(Pen));
            cpda.OriginPen = ps.Get(pnr);
            break;
          case "OriginPenRef":
            // remember it
            cpda.OriginPen = ExtractPenRef(xch);
            break;
          case "PeakPen":
            // remember it
            pnr = (Pen)XmlFormatter.Extract(xch, typeof(Pen));
            cpda.PeakPen = ps.Get(pnr);
            break;
          case "PeakPenRef":
            // remember it
            cpda.PeakPen = ExtractPenRef(xch);
            break;
          case "TolerancePen":
            // remember it
            pnr = (Pen)XmlFormatter.Extract(xch, typeof(Pen));
            cpda.TolerancePen = ps.Get(pnr);
            break;
          case "TolerancePenRef":
            // remember it
            cpda.TolerancePen = ExtractPenRef(xch);
            break;
          case "XArrowPen":
            // remember it
            pnr = (Pen)XmlFormatter.Extract(xch, typeof(Pen));
            cpda.XArrowPen = ps.Get(pnr);
            break;
          case "XArrowPenRef":
            // remember it
            cpda.XArrowPen = ExtractPenRef(xch);
            break;
          case "YArrowPen":
            // remember it
            pnr = (Pen)XmlFormatter.Extract(xch, typeof(Pen));
            cpda.YArrowPen = ps.Get(pnr);
            break;
          case "YArrowPenRef":
            // remember it
            cpda.YArrowPen = ExtractPenRef(xch);
            break;
          case "ZArrowPen":
            // remember it
            pnr = (Pen)XmlFormatter.Extract(xch, typeof(Pen));
            cpda.ZArrowPen = ps.Get(pnr);
            break;
          case "ZArrowPenRef":
            // remember it
            cpda.ZArrowPen = ExtractPenRef(xch);
            break;
          case "PlotAttribs":
            // create, but each element is a dictionary entry
            PlotAttribProxy ppp = 
              (PlotAttribProxy)XmlFormatter.Extract(xch, typeof(PlotAttribProxy));

            // Entries are added one by one into the existing dictionary; a key that is already
            // present makes Add throw.
            foreach (System.Collections.DictionaryEntry de in ppp.Elements)
              cpda.PlotAttribs.Elements.Add(de.Key, de.Value);
            break;
        }
      }
      return cpda;
    }
  }
}
