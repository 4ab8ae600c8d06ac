/*
 * Serializes report data objects to XML and back through a hierarchy of formatters that mirrors
 * the report data class hierarchy. Each Format first lets its base class write the inherited
 * parts, then takes the element that call appended as node's last child and adds its own
 * attributes and child elements to it. Each Parse likewise lets the base create and fill the
 * object, casts it to its own type and reads only its own additions. Nested values such as field
 * lists, entries, evaluations and frame content go back through XmlFormatter's Append and Extract.
 * Optional parts are written only when present; on parsing, a missing part leaves the object's
 * default.
 */
using System;
using System.Xml;
using Drareno.Alias;
using Drareno.Collections;
using Drareno.Drawing;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Xml.Formatter.Collections;
using Drareno.Printing.Data;

namespace Drareno.Printing.Xml {
    /// <summary>
    /// printing data field format
    /// </summary>
    public class FieldFormatter : XmlFormatterAbstr {
        public FieldFormatter() {
            SetType(typeof(RField));
        }

        public override void Format(XmlDocument doc, XmlElement node, object obj) {
            base.Format(doc, node, obj);
            // The element for this object is taken as node's last child, which relies on
            // base.Format having just appended it; anything appended to node in between would
            // shift it.
            XmlElement elt = (XmlElement) node.LastChild;
            RField orig = (RField) obj;

            // Descriptor, Value, Comment and Type are written as child elements. Parse matches
            // them by name, so their order in the file does not matter.
            XmlFormatter.Append(doc, elt, "Descriptor", orig.Descriptor);
            XmlFormatter.Append(doc, elt, "Value", orig.Value);
            XmlFormatter.Append(doc, elt, "Comment", orig.Comment);
            XmlFormatter.Append(doc, elt, "Type", orig.Type);
        }

        public override object Parse(XmlElement elt) {
            // base.Parse must already yield an RField, or this cast throws.
            RField ret = (RField) base.Parse(elt);

            foreach(XmlElement ch in elt.ChildNodes)
                switch(ch.Name) {
                    case "Descriptor" :
                        ret.Descriptor = (string) XmlFormatter.Extract(ch, typeof(string));
                        break;
                    case "Value" :
                        ret.Value = (string) XmlFormatter.Extract(ch, typeof(string));
                        break;
                    case "Comment" :
                        ret.Comment = (string) XmlFormatter.Extract(ch, typeof(string));
                        break;
                    case "Type" :
                        ret.Type = (RTypeTag) XmlFormatter.Extract(ch, typeof(RTypeTag));
                        break;
                }

            return ret;
        }
    }

    /// <summary>
    /// base printing data format
    /// </summary>
    public class DataFormatter : XmlFormatterAbstr {
        public DataFormatter() { SetType(typeof(RData)); }

        public override void Format(XmlDocument doc, XmlElement node, object obj) {
            base.Format(doc, node, obj);
            XmlElement elt = (XmlElement) node.LastChild;
            RData orig = (RData) obj;

            // Name is stored as an attribute, not as a child element.
            elt.SetAttribute("Name", orig.Name);
            // An empty field collection is omitted; Parse mirrors this by calling SetFields only
            // when a Fields child exists.
            if (!orig.FieldsEmpty) XmlFormatter.Append(doc, elt, "Fields", orig.Fields);
        }

        public override object Parse(XmlElement elt) {
            RData ret = (RData) base.Parse(elt);

            // XmlElement.GetAttribute returns an empty string for a missing attribute, so an
            // absent Name reads back as "" rather than null.
            ret.Name = elt.GetAttribute("Name");

            // The indexer returns the first child element named Fields, or null when there is
            // none.
            XmlElement fl = elt["Fields"];
            if (fl != null)
                ret.SetFields((IFieldCollection) XmlFormatter.Extract(fl, typeof(IFieldCollection)));

            return ret;
        }
    }

    /// <summary>
    /// workpiece data format
    /// </summary>
    public class WorkpieceFormatter : DataFormatter {
        /// <summary>
        /// The base constructor has already called SetType with RData. This call runs afterwards,
        /// so RWorkpiece is the type set last; the same ordering holds for every derived formatter
        /// here.
        /// </summary>
        public WorkpieceFormatter() { SetType(typeof(RWorkpiece)); }

        public override void Format(XmlDocument doc, XmlElement node, object obj) {
            base.Format(doc, node, obj);
            XmlElement elt = (XmlElement) node.LastChild;
            RWorkpiece orig = (RWorkpiece) obj;

            // Like Fields, Entries are written only when non-empty and restored only when the
            // child is present.
            if (!orig.EntriesEmpty) XmlFormatter.Append(doc, elt, "Entries", orig.Entries);
        }

        public override object Parse(XmlElement elt) {
            RWorkpiece ret = (RWorkpiece) base.Parse(elt);

            XmlElement ls = elt["Entries"];
            if (ls != null)
                ret.SetEntries((IEntryCollection) XmlFormatter.Extract(ls, typeof(IEntryCollection)));

            return ret;
        }
    }

    /// <summary>
    /// ordered data - comprises sortable list data
    /// </summary>
    public class OrderedDataFormatter : DataFormatter {
        public OrderedDataFormatter() { SetType(typeof(ROrderedData)); }

        public override void Format(XmlDocument doc, XmlElement node, object obj) {
            base.Format(doc, node, obj);
            XmlElement elt = (XmlElement) node.LastChild;
            ROrderedData orig = (ROrderedData) obj;

            // Order is always written, while Id is written only when it is non-null.
            elt.SetAttribute("Order", XmlUtil.FromInt(orig.Order));
            if (orig.Id != null)
                elt.SetAttribute("Id", orig.Id);
        }

        public override object Parse(XmlElement elt) {
            ROrderedData ret = (ROrderedData) base.Parse(elt);

            // A missing Id attribute reads back as an empty string, so a null Id comes back as "".
            ret.Id = elt.GetAttribute("Id");
            string ord = elt.GetAttribute("Order");
            // Order is parsed only from a non-empty attribute; otherwise the value the object was
            // created with stays.
            if (ord != null && ord.Length > 0) ret.Order = XmlUtil.ToInt(ord);

            return ret;
        }
    }

    /// <summary>
    /// piece element data
    /// </summary>
    public class ElementFormatter : OrderedDataFormatter {
        public ElementFormatter() { SetType(typeof(RElement)); }

        public override void Format(XmlDocument doc, XmlElement node, object obj) {
            base.Format(doc, node, obj);
            XmlElement elt = (XmlElement) node.LastChild;
            RElement orig = (RElement) obj;

            // Evals follow the same rule as Fields: they are omitted when empty and set only when
            // the child exists.
            if (!orig.EvalsEmpty) XmlFormatter.Append(doc, elt, "Evals", orig.Evals);
        }

        public override object Parse(XmlElement elt) {
            RElement ret = (RElement) base.Parse(elt);

            XmlElement ev = elt["Evals"];
            if (ev != null)
                ret.SetEvals((IEvaluationCollection) XmlFormatter.Extract(ev, typeof(IEvaluationCollection)));

            return ret;
        }
    }

    /// <summary>
    /// evalution data element
    /// </summary>
    public class EvaluationFormatter : OrderedDataFormatter {
        /// <summary>
        /// Evaluations add nothing beyond ordered data, so only the handled type differs.
        /// </summary>
        public EvaluationFormatter() { SetType(typeof(REvaluation)); }
    }

    /// <summary>
    /// a comment
    /// </summary>
    public class CommentFormatter : OrderedDataFormatter {
        public CommentFormatter() { SetType(typeof(RComment)); }

        public override void Format(XmlDocument doc, XmlElement node, object obj) {
            base.Format(doc, node, obj);
            XmlElement elt = (XmlElement) node.LastChild;
            RComment orig = (RComment) obj;

            XmlFormatter.Append(doc, elt, "Text", orig.Text);
        }

        public override object Parse(XmlElement elt) {
            RComment ret = (RComment) base.Parse(elt);

            // Text is set only when a Text child is found; otherwise the object's text stays as
            // created.
            XmlElement txt = elt["Text"];
            if (txt != null)
                ret.Text = (string) XmlFormatter.Extract(txt, typeof(string));

            return ret;
        }
    }

    /// <summary>
    /// labeled entry
    /// </summary>
    public class LabeledEntryFormatter : OrderedDataFormatter {
        public LabeledEntryFormatter() { SetType(typeof(RLabeledEntry)); }

        public override void Format(XmlDocument doc, XmlElement node, object obj) {
            base.Format(doc, node, obj);
            XmlElement elt = (XmlElement) node.LastChild;
            RLabeledEntry orig = (RLabeledEntry) obj;

            // Null or empty labels are not written, and Parse assigns only a non-empty Label, so
            // both cases read back as the object's default label.
            if (orig.Label != null && orig.Label.Length > 0)
                elt.SetAttribute("Label", orig.Label);
        }

        public override object Parse(XmlElement elt) {
            RLabeledEntry ret = (RLabeledEntry) base.Parse(elt);

            string lbl = elt.GetAttribute("Label");
            if (lbl != null && lbl.Length > 0) ret.Label = lbl;

            return ret;
        }
    }

    /// <summary>
    /// report page data
    /// </summary>
    public class PageFormatter : LabeledEntryFormatter {
        public PageFormatter() { SetType(typeof(RPage)); }

        public override void Format(XmlDocument doc, XmlElement node, object obj) {
            base.Format(doc, node, obj);
            XmlElement elt = (XmlElement) node.LastChild;
            RPage orig = (RPage) obj;

            // Page content is written only when set, and Parse extracts it as IPage.
            if (orig.Content != null)
                XmlFormatter.Append(doc, elt, "Content", orig.Content);
        }

        public override object Parse(XmlElement elt) {
            RPage ret = (RPage) base.Parse(elt);

            XmlElement cnt = elt["Content"];
            if (cnt != null)
                ret.Content = (IPage) XmlFormatter.Extract(cnt, typeof(IPage));

            return ret;
        }
    }

    /// <summary>
    /// a frame's parent data
    /// </summary>
    public class FrameBaseFormatter : LabeledEntryFormatter {
        public FrameBaseFormatter() { SetType(typeof(RFrameBase)); }

        public override void Format(XmlDocument doc, XmlElement node, object obj) {
            base.Format(doc, node, obj);
            XmlElement elt = (XmlElement) node.LastChild;
            RFrameBase orig = (RFrameBase) obj;

            // Width and Height are always written as float attributes. Parse sets each one only
            // when its attribute is non-empty, so a file lacking one keeps the default for that
            // side.
            elt.SetAttribute("Width", XmlUtil.FromFloat(orig.Width));
            elt.SetAttribute("Height", XmlUtil.FromFloat(orig.Height));
        }

        public override object Parse(XmlElement elt) {
            RFrameBase ret = (RFrameBase) base.Parse(elt);

            string sz = elt.GetAttribute("Width");
            if (sz != null && sz.Length > 0) ret.Width = XmlUtil.ToFloat(sz);
            sz = elt.GetAttribute("Height");
            if (sz != null && sz.Length > 0) ret.Height = XmlUtil.ToFloat(sz);

            return ret;
        }
    }

    /// <summary>
    /// a page' framed data unit
    /// </summary>
    public class FrameFormatter : FrameBaseFormatter {
        public FrameFormatter() { SetType(typeof(RFrame)); }

        public override void Format(XmlDocument doc, XmlElement node, object obj) {
            base.Format(doc, node, obj);
            XmlElement elt = (XmlElement) node.LastChild;
            RFrame orig = (RFrame) obj;

            // Frame content is written only when set and read back as IFrame.
            if (orig.Content != null)
                XmlFormatter.Append(doc, elt, "Content", orig.Content);
        }

        public override object Parse(XmlElement elt) {
            RFrame ret = (RFrame) base.Parse(elt);

            XmlElement cnt = elt["Content"];
            if (cnt != null)
                ret.Content = (IFrame) XmlFormatter.Extract(cnt, typeof(IFrame));

            return ret;
        }
    }

    /// <summary>
    /// a text frame
    /// </summary>
    public class TextFormatter : FrameBaseFormatter {
        public TextFormatter() { SetType(typeof(RText)); }

        public override void Format(XmlDocument doc, XmlElement node, object obj) {
            base.Format(doc, node, obj);
            XmlElement elt = (XmlElement) node.LastChild;
            RText orig = (RText) obj;

            // Text frame content is a plain string and is extracted as such.
            if (orig.Content != null)
                XmlFormatter.Append(doc, elt, "Content", orig.Content);
        }

        public override object Parse(XmlElement elt) {
            RText ret = (RText) base.Parse(elt);

            XmlElement cnt = elt["Content"];
            if (cnt != null)
                ret.Content = (string) XmlFormatter.Extract(cnt, typeof(string));

            return ret;
        }
    }

    /// <summary>
    /// an image frame
    /// </summary>
    public class ImageFormatter : FrameBaseFormatter {
        public ImageFormatter() { SetType(typeof(RImage)); }

        public override void Format(XmlDocument doc, XmlElement node, object obj) {
            base.Format(doc, node, obj);
            XmlElement elt = (XmlElement) node.LastChild;
            RImage orig = (RImage) obj;

            // Image content passes through XmlFormatter as a System.Drawing.Image in both
            // directions.
            if (orig.Content != null)
                XmlFormatter.Append(doc, elt, "Content", orig.Content);
        }

        public override object Parse(XmlElement elt) {
            RImage ret = (RImage) base.Parse(elt);

            XmlElement cnt = elt["Content"];
            if (cnt != null)
                ret.Content = (System.Drawing.Image) XmlFormatter.Extract(cnt, typeof(System.Drawing.Image));

            return ret;
        }
    }

    /// <summary>
    /// record data format
    /// </summary>
    public class RecordFormatter : DataFormatter {
        /// <summary>
        /// Records add nothing beyond base data, so only the handled type differs.
        /// </summary>
        public RecordFormatter() { SetType(typeof(RRecord)); }
    }

    /// <summary>
    /// field list format
    /// </summary>
    public class FieldListFormatter : IListFormatter {
        /// <summary>
        /// List formatting is inherited from IListFormatter; each of the three list formatters here
        /// only sets its concrete list type.
        /// </summary>
        public FieldListFormatter() { SetType(typeof(FieldList)); }
    }

    /// <summary>
    /// entry list format
    /// </summary>
    public class EntryListFormatter : IListFormatter {
        public EntryListFormatter() { SetType(typeof(EntryList)); }
    }

    /// <summary>
    /// evaluation list format
    /// </summary>
    public class EvaluationListFormatter : IListFormatter {
        public EvaluationListFormatter() { SetType(typeof(EvaluationList)); }
    }
}
