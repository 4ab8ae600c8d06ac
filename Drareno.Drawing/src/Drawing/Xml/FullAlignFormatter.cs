/*
 * Shared helpers for formatters that write pens, brushes and the full set of text and number
 * alignment settings. PenBrushFormatter uses the options stored on the document root to decide
 * whether a pen or brush is written in full or only as a name reference into the shared pen and
 * brush containers. Its Extract…Ref methods turn such a name back into an object.
 * FullAlignFormatter writes each IFullAlignable setting as a child element only when it differs
 * from its unset marker, and ParseAlignable reads those children back by the same FormatQual
 * names.
 */
using System;
using System.Xml;
using System.Drawing;

using Drareno.Util;
using Drareno.Alias;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Drawing;
using Drareno.Services;
using Drareno.Services.Drawing;


namespace Drareno.Drawing.Xml
{
    /// <summary>
    /// Abstract base that gives derived formatters static pen and brush writers. The reference form
    /// is written under nodeName with FormatQual.Ref appended, so a reader must handle that element
    /// name separately from the full form.
    /// </summary>
    public abstract class PenBrushFormatter : XmlFormatterAbstr
    {
        // ----------------------------------------------------------
        public static void FormatPen(XmlDocument doc, XmlElement node, string nodeName, Pen pen) {
            // A null pen writes nothing, so the reader finds neither a full pen nor a reference
            // and keeps its own default.
            if(pen == null)
                return;
            string formatFlags = GetRootAttribute(doc, XmlFormatUtil.OPTIONS);
            bool inclPens = XmlFormatUtil.Contains(formatFlags, XmlFormatOptions.IncludePens);
            // Without IncludePens in the options, a pen that the shared container knows by name is
            // written as a reference. A pen with no name there falls through and is written in
            // full.
            if(!inclPens) {
                string penName = _pens.ToName(pen);
                if(penName != null) {
                    XmlFormatter.Append(doc, node, nodeName + FormatQual.Ref, penName);
                    return;
                }
            }
            XmlFormatter.Append(doc, node, nodeName, pen);
        }
        // ----------------------------------------------------------
        public static
        Pen		ExtractPenRef(XmlElement child) {
            // The element's text is the container name written by FormatPen. It is resolved
            // through the same shared container that produced it.
            string penName = (string) XmlFormatter.Extract(child, typeof(String));
            return (_pens.Get(penName));
        }
        // ----------------------------------------------------------
        public static void FormatBrush(XmlDocument doc, XmlElement node, string nodeName, Brush brush) {
            if(brush == null)
                return;
            string formatFlags = GetRootAttribute(doc, XmlFormatUtil.OPTIONS);
            bool inclBrushes = XmlFormatUtil.Contains(formatFlags, XmlFormatOptions.IncludeBrushes);
            if(!inclBrushes) {
                string brushName = BrushContainer.Instance.ToName(brush);
                // Unlike pens, a brush name must also be non-empty and must not start with '&' to
                // be written as a reference. Any other brush is written in full.
                if(brushName != null && brushName.Length > 0 && brushName[0] != '&') {
                    XmlFormatter.Append(doc, node, nodeName + FormatQual.Ref, brushName);
                    return;
                }
            }
            XmlFormatter.Append(doc, node, nodeName, brush);
        }

        // ----------------------------------------------------------
        public static
        Brush		ExtractBrushRef(XmlElement child) {
            // Mirrors ExtractPenRef for brushes, resolving the stored name through
            // BrushContainer.Instance.
            string brushName = (string) XmlFormatter.Extract(child, typeof(String));
            return (BrushContainer.Instance.Get(brushName));
        }

        // ----------------------------------------------------------
        protected static IPenService _pens = PenContainer.Instance;
    }

    // ======================================================================
    public abstract class FullAlignFormatter: PenBrushFormatter
    {
		//------------------------------------------------
		//	        IFullAlign
		//------------------------------------------------
        protected void FormatAlignable(XmlDocument doc, XmlElement node, IFullAlignable s)
		{
            // TEXT COLOR
            if(!ColorContainer.IsEmpty(s.TextColor)) {
                // Each setting is skipped while it holds its unset marker (empty color, None, NaN,
                // null or NumberFormat.UnusedFractDigits). Only explicitly set values reach the
                // XML, and an unwritten one keeps the reader's default.
                XmlFormatter.Append(doc, node, FormatQual.TextColor, s.TextColor);
            }
            // TEXT STYLE
            if(s.TextStyle != TextStyle.None) {
                XmlFormatter.Append(doc, node, FormatQual.TextStyle, s.TextStyle);
            }
            // ALIGN
            if(s.Align != Align.None) {
                XmlFormatter.Append(doc, node, FormatQual.Align, s.Align);
            }
            // IMAGE ALIGN
            if(s.ImageAlign != ImageAlign.None) {
                XmlFormatter.Append(doc, node, FormatQual.ImageAlign, s.ImageAlign);
            }
            // IMAGE SCALE
            if(!float.IsNaN(s.ImageScale)) {
                XmlFormatter.Append(doc, node, FormatQual.ImageScale, s.ImageScale);
            }
            // FONT
            if(s.Font != null) {
                XmlFormatter.Append(doc, node, FormatQual.Font, s.Font);
            }
            // UNIT
            if(s.Unit != Unit.None) {
                XmlFormatter.Append(doc, node, FormatQual.Unit, s.Unit);
            }
            // PREFIX
            if(s.Prefix != UnitPrefix.None) {
                XmlFormatter.Append(doc, node, FormatQual.Prefix, s.Prefix);
            }
            // NUMBER STYLE
            if(s.NumberStyle != NumberStyle.None) {
                XmlFormatter.Append(doc, node, FormatQual.NumberStyle, s.NumberStyle);
            }
            // FRACT DIGITS
            if(s.FractDigits != NumberFormat.UnusedFractDigits) {
                // FractDigits uses NumberFormat.UnusedFractDigits, not zero, as its unset marker,
                // so zero fraction digits is still written out.
                XmlFormatter.Append(doc, node, FormatQual.FractDigits, s.FractDigits);
            }
        }
		
        // ----------------------------------------------------------
        protected
        void ParseAlignable(XmlElement elt, IFullAlignable result)
		{
            // foreach casts every child node to XmlElement, so the element must hold only element
            // children for this loop to run.
            foreach(XmlElement child in elt.ChildNodes)
            {
                // Children are applied in document order. A name that matches no case is ignored,
                // and a repeated name overwrites the earlier value.
                switch(child.Name) {
                // FONT
                case FormatQual.Font:
                    result.Font = (Font) XmlFormatter.Extract(child, typeof(Font));
                    break;
                // TEXT COLOR
                case FormatQual.TextColor:
                    result.TextColor = (Color) XmlFormatter.Extract(child, typeof(Color));
                    break;
                // TEXT STYLE
                case FormatQual.TextStyle:
                    result.TextStyle = (TextStyle) XmlFormatter.Extract(child, typeof(TextStyle));
                    break;
                // ALIGN
                case FormatQual.Align:
                    result.Align = (Align) XmlFormatter.Extract(child, typeof(Align));
                    break;
                // IMAGE ALIGN
                case FormatQual.ImageAlign:
                    result.ImageAlign = (ImageAlign) XmlFormatter.Extract(child, typeof(ImageAlign));
                    break;
                // IMAGE SCALE
                case FormatQual.ImageScale:
                    // ImageScale is extracted as Single to match the float property written by
                    // FormatAlignable.
                    result.ImageScale = (float) XmlFormatter.Extract(child, typeof(Single));
                    break;
                // UNIT
                case FormatQual.Unit:
                    result.Unit = (Unit) XmlFormatter.Extract(child, typeof(Unit));
                    break;
                // PREFIX
                case FormatQual.Prefix:
                    result.Prefix = (UnitPrefix) XmlFormatter.Extract(child, typeof(UnitPrefix));
                    break;
                // NUMBER STYLE
                case FormatQual.NumberStyle:
                    result.NumberStyle = (NumberStyle) XmlFormatter.Extract(child, typeof(NumberStyle));
                    break;
                // FRACT DIGITS
                case FormatQual.FractDigits:
                    result.FractDigits = (int) XmlFormatter.Extract(child, typeof(int));
                    break;
                }
            }
		}
    }
}
