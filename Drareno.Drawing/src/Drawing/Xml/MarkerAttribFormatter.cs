/*
 * Serialises a marker attribute: marker id, fill, visibility, scale and alias key as XML
 * attributes, and pen and brush as child elements, either in full or as container references.
 * Parse builds a new MarkerAttrib itself and accepts both the full and the reference element for
 * pen and brush. Documents written with or without the include options therefore both read back.
 */
using System;
using System.Xml;
using System.Drawing;

using Drareno.Alias;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Drawing;


namespace Drareno.Drawing.Xml
{
    public class MarkerAttribFormatter: PenBrushFormatter
    {
        public MarkerAttribFormatter() {
            SetType(typeof(MarkerAttrib));
        }


        /// <summary>
        /// The element is named after the type's full name, including its namespace, so readers
        /// must locate marker elements by that qualified name.
        /// </summary>
        public override string FormatName {
            get {
                return(FormatType.FullName);
            }
        }

        //-------------------------------------------
        public override
        void		Format(XmlDocument doc, XmlElement node, object obj) {
            base.Format(doc, node, obj);

            MarkerAttrib attr = (MarkerAttrib) obj;
            // base.Format appends the marker's element last, and every further attribute and child
            // goes onto it.
            XmlElement attrElt = (XmlElement) node.LastChild;

            // MARKER
            attrElt.SetAttribute(FormatQual.MarkerId, attr.MarkerId.ToString());
            // FILL
            if(attr.Filled) {
                // MarkerId is always written, Filled only when true, Visible only when false, and
                // Scale only when it differs from 1.0. Any omitted field reads back as whatever a
                // new MarkerAttrib holds.
                attrElt.SetAttribute(FormatQual.Filled, attr.Filled.ToString());
            }
            // VISIBLE
            if(attr.Visible == false) {
                attrElt.SetAttribute(FormatQual.Visible, attr.Visible.ToString());
            }
            // SCALE
            if(attr.ScaleFactor != 1.0) {
                // ScaleFactor is compared with 1.0 exactly, so a value such as 1.0000001 is still
                // written.
                attrElt.SetAttribute(FormatQual.Scale, XmlUtil.FromFloat(attr.ScaleFactor));
            }

            if(attr.Pen != null) {
                FormatPen(doc, attrElt, FormatQual.Pen, attr.Pen);
            }
            if(attr.Brush != null) {
                FormatBrush(doc, attrElt, FormatQual.Brush, attr.Brush);
            }

            IAliasLeaf alias = (IAliasLeaf) obj;
            if(alias != null) {
                if(alias.AliasKey != null && alias.AliasKey.Length > 0)
                    attrElt.SetAttribute(FormatQual.AliasKey, alias.AliasKey);
            }
        }
        //-------------------------------------------
        public override
        object	        Parse(XmlElement elt) {
            MarkerAttrib result = new MarkerAttrib();

            string marker = elt.GetAttribute(FormatQual.MarkerId);
            // MarkerId goes through Enum.Parse, which throws for a name outside MarkerId. A
            // missing attribute keeps the constructor's marker.
            if(marker.Length > 0) {
                result.MarkerId = (MarkerId) Enum.Parse(typeof(MarkerId), marker);
            }
            string fill = elt.GetAttribute(FormatQual.Filled);
            if(fill != null && fill.Length > 0) {
                result.Filled = bool.Parse(fill);
            }
            string visible = elt.GetAttribute(FormatQual.Visible);
            if(visible != null && visible.Length > 0) {
                result.Visible = bool.Parse(visible);
            }
            string scaleFactor = elt.GetAttribute(FormatQual.Scale);
            if(scaleFactor != null && scaleFactor.Length > 0) {
                result.ScaleFactor = XmlUtil.ToFloat(scaleFactor);
            }
            string aliasKey = elt.GetAttribute(FormatQual.AliasKey);
            if(aliasKey != null && aliasKey.Length > 0) {
                IAliasLeaf alias = result;
                alias.AliasKey = aliasKey;
            }

            // The pen and the brush may each appear in full or as a reference. If both forms are
            // present, the later child in document order wins.
            foreach(XmlElement child in elt.ChildNodes) {
                switch(child.Name) {
                // PEN
                case FormatQual.Pen:
                    Pen penIn = (Pen) XmlFormatter.Extract(child, typeof(Pen));
                    // A pen written in full is passed through the shared pen container's Get
                    // before being stored, rather than assigned as extracted.
                    result.Pen = _pens.Get(penIn);
                    break;
                // PENREF
                case FormatQual.PenRef:
                    result.Pen = ExtractPenRef(child);
                    break;
                // BRUSH
                case FormatQual.Brush:
                    Brush brushIn = (Brush) XmlFormatter.Extract(child, typeof(Brush));
                    result.Brush = BrushContainer.Instance.Get(brushIn);
                    break;
                // BRUSHREF
                case FormatQual.BrushRef:
                    result.Brush = ExtractBrushRef(child);
                    break;
                }
            }

            return(result);
        }
    }
}
