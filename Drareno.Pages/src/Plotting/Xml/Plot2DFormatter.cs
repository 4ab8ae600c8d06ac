/*
 * Writes 2D plot objects to XML and reads them back, building on the base plot formatter. Format
 * lets the base write the plot's element, then appends the axes and each non-empty collection of
 * scaled lines, circles, labels, curves and shifted curves inside that element. Parse lets the
 * base create the plot, then walks the element's children and copies each recognized collection
 * into it. Shifted curves are restored last because each one is bound to a curve looked up in the
 * restored Curves. The linear plot formatter chains onto both steps and adds the bounds size and
 * an even-scale flag.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Xml;

using Drareno.Collections;
using Drareno.Drawing;
using Drareno.Shapes;
using Drareno.Xml;
using Drareno.Xml.Formatter;

namespace Drareno.Plotting.Xml
{
    public class Plot2DFormatter : PlotFormatter
    {
        public Plot2DFormatter() : base()
        {
            // Subclass constructors run after this one and call SetType with their own plot type.
            SetType(typeof(Plot2D));
        }

        #region XmlFormatter メンバ

        public override void Format(XmlDocument doc, XmlElement node, object obj)
        {
            base.Format(doc, node, obj);
            // This needs base.Format to have just appended the plot's element as the last child of
            // node. Everything below is written inside that element.
            XmlElement n = (XmlElement)node.LastChild;
            Plot2D plot = (Plot2D)obj;
            XmlFormatter.Append(doc, n, "XAxis", plot.XAxis);
            XmlFormatter.Append(doc, n, "YAxis", plot.YAxis);
            // An empty collection is left out of the XML entirely. Parse copes with this because
            // it only acts on the child names it finds.
            if (!plot.SectionMarkers.IsEmpty)
            {
                XmlFormatter.Append(doc, n, "SectionMarkers", plot.SectionMarkers);
            }
            if (plot.ScaledLines.Count>0)
            {
                XmlFormatter.Append(doc, n, "ScaledLines", plot.ScaledLines);
            }
            if (plot.ScaledCircles.Count>0)
            {
                XmlFormatter.Append(doc, n, "ScaledCircles", plot.ScaledCircles);
            }
            if (plot.ScaledLabels.Count>0)
            {
                XmlFormatter.Append(doc, n, "ScaledLabels", plot.ScaledLabels);
            }
            if (plot.Curves.Count>0)
            {
                XmlFormatter.Append(doc, n, "Curves", plot.Curves);
            }
            if (plot.ShiftedCurves.Count>0)
            {
                XmlFormatter.Append(doc, n, "ShiftedCurves", plot.ShiftedCurves);
            }
        }

        public override object Parse(XmlElement elt)
        {
            // The cast requires the base parser to return a Plot2D or a subclass of it.
            Plot2D plot = (Plot2D)base.Parse(elt);
            // Each child node is cast to XmlElement by the foreach, so the element must contain
            // only element children.
            foreach(XmlElement child in elt.ChildNodes)
            {
                // Names not matched here, including ShiftedCurves and anything the base reads,
                // fall to default and are ignored.
                switch(child.Name)
                {
                    case "SectionMarkers":
                        plot.SectionMarkers = (SectionMarkers)
                            XmlFormatter.Extract(child, typeof(SectionMarkers));
                        break;
                    case "XAxis":
                        // The axes are not replaced; the parsed values are copied into the plot's
                        // existing axis objects through Set.
                        plot.XAxis.Set(XmlFormatter.Extract(child, typeof(PlotAxis)));
                        break;
                    case "YAxis":
                        plot.YAxis.Set(XmlFormatter.Extract(child, typeof(PlotAxis)));
                        break;
                    case "ScaledLines":
                        IDictionary dic = (IDictionary)
                            XmlFormatter.Extract(child, typeof(ScaledLines));
                        // Entries are added one at a time into the plot's own collection. A key
                        // that is not a string is passed as null because of the as cast.
                        foreach(DictionaryEntry de in dic)
                        {
                            plot.ScaledLines.Add(de.Key as string, de.Value as DLine);
                        }
                        break;
                    case "ScaledCircles":
                        dic = (IDictionary)
                            XmlFormatter.Extract(child, typeof(ScaledCircles));
                        foreach(DictionaryEntry de in dic)
                        {
                            plot.ScaledCircles.Add(de.Key as string, de.Value as DCircle);
                        }
                        break;
                    case "ScaledLabels":
                        dic = (IDictionary)
                            XmlFormatter.Extract(child, typeof(ScaledLabels));
                        foreach(DictionaryEntry de in dic)
                        {
                            plot.ScaledLabels.Add(de.Key as string, de.Value as DTextShapeBase);
                        }
                        break;
                    case "Curves":
                        dic = (IDictionary)
                            XmlFormatter.Extract(child, typeof(Curves));
                        foreach(DictionaryEntry de in dic)
                        {
                            plot.Curves.Add(de.Key as string, de.Value as PlotCurve);
                        }
                        break;
                    default:
                        break;
                }
            }
            // This runs after the loop so that Curves is already filled, whatever the order of
            // elements in the document. The indexer returns the first child element with that
            // name, or null.
            if ((elt = elt["ShiftedCurves"])!=null)
            {
                IDictionary shifted = (IDictionary)
                    XmlFormatter.Extract(elt, typeof(ShiftedCurves));
                foreach(DictionaryEntry de in shifted)
                {
                    string k = de.Key as string;
                    PlotShiftedCurve c = de.Value as PlotShiftedCurve;
                    // CurveRef is the key of the base curve in Curves. That curve is attached
                    // before the shifted curve is stored.
                    PlotCurve ac = plot.Curves[c.CurveRef];
                    c.SetCurve(ac);
                    plot.ShiftedCurves.Add(k, c);
                }
            }
            return plot;
        }
        #endregion
    }

    public class LinearPlotFormatter : Plot2DFormatter
    {
        public LinearPlotFormatter() : base()
        {
            SetType(typeof(LinearPlot));
        }

        #region XmlFormatter メンバ

        public override void Format(XmlDocument doc, XmlElement node, object obj)
        {
            base.Format(doc, node, obj);
            XmlElement n = (XmlElement)node.LastChild;
            LinearPlot plot = (LinearPlot)obj;
            // The element written by the base chain must contain a Bounds child. Width and height
            // are added to it as W and H attributes.
            XmlElement bounds = n["Bounds"];
            bounds.SetAttribute("W", XmlUtil.FromFloat(plot.Width));
            bounds.SetAttribute("H", XmlUtil.FromFloat(plot.Height));
            // ScaleEven is written only when true. On parsing, a missing element leaves the plot's
            // existing value.
            if (plot.ScaleEven)
            {
                XmlFormatter.Append(doc, n, "ScaleEven", plot.ScaleEven);
            }
        }

        public override object Parse(XmlElement elt)
        {
            LinearPlot plot = (LinearPlot)base.Parse(elt);
            XmlElement bounds = elt["Bounds"];
            // Without a Bounds element, the plot keeps its current width and height.
            if(bounds!=null)
            {
                plot.Width = XmlUtil.ToFloat(bounds.GetAttribute("W"));
                plot.Height = XmlUtil.ToFloat(bounds.GetAttribute("H"));
            }
            XmlElement eel = elt["ScaleEven"];
            if (eel!=null)
            {
                plot.ScaleEven = (bool)
                    XmlFormatter.Extract(eel, typeof(bool));
            }
            return plot;
        }
        #endregion
    }

    public class PolarPlotFormatter : Plot2DFormatter
    {
        public PolarPlotFormatter() : base()
        {
            SetType(typeof(PolarPlot));
        }

        #region XmlFormatter メンバ
        #endregion
    }

    /// <summary>
    /// Registers PlotArea with the generic formatter and adds no handling of its own.
    /// </summary>
    public class PlotAreaFormatter : XmlGenericFormatterAbstr
    {
        public PlotAreaFormatter() : base()
        {
            SetType(typeof(PlotArea));
        }

        #region XmlFormatter メンバ
        #endregion
    }
}
