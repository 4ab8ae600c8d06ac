/*
 * Defines XML formatters for the data-reference types that a drawing can point to. Each
 * constructor registers its concrete type, each Format calls its base first and then sets
 * attributes on node.LastChild, and each Parse rebuilds a new reference from those attributes.
 * NumberRefFormatter and QuantityRefFormatter extend StringRefFormatter, so their elements also
 * carry the Text attribute the string formatter writes. ImageRefFormatter hands the image itself
 * to ImageAttribFormatter, which may append an ImageRef child under node.
 */
using System;
using System.Xml;

using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Drawing;


namespace Drareno.Drawing.Xml
{
    /// <summary>
    /// Base for data references; each subclass registers its own concrete type.
    /// </summary>
    public abstract class DataRefFormatter: XmlFormatterAbstr
    {
        /// <summary>
        /// Subclass constructors run after this one and call SetType again with their own concrete
        /// type.
        /// </summary>
        public DataRefFormatter() {
        
            SetType(typeof(IDataRef));
        }
    }
    //-----------------------------------------------------------------------
    public class MarkerRefFormatter: DataRefFormatter
    {
        public MarkerRefFormatter() {
        
            SetType(typeof(MarkerRef));
        }

        public override
        void		    Format(XmlDocument doc, XmlElement node, object obj) {
            base.Format(doc, node, obj);

            MarkerRef dr = (MarkerRef) obj;

            XmlElement eltDr = node.LastChild as XmlElement;
                        
            // The marker id is written by name under the Text attribute and read back through
            // MarkerAttrib.ParseMarkerId.
            eltDr.SetAttribute(FormatQual.Text, dr.MarkerId.ToString());
            
        }

        public override
        object	        Parse(XmlElement elt) {
            string text = elt.GetAttribute(FormatQual.Text);
            
            // Text is passed on even when empty, so an element without it still reaches
            // ParseMarkerId.
            MarkerId markerId = MarkerAttrib.ParseMarkerId(text);
            
            return new MarkerRef(markerId);
        }
    }
    //-----------------------------------------------------------------------
    public class StringRefFormatter: DataRefFormatter
    {
        public StringRefFormatter() {
        
            SetType(typeof(StringRef));
        }

        public override
        void		    Format(XmlDocument doc, XmlElement node, object obj) {
            base.Format(doc, node, obj);

            StringRef dr = (StringRef) obj;

            XmlElement eltDr = node.LastChild as XmlElement;
                        
            eltDr.SetAttribute(FormatQual.Text, dr.Text);
            
        }

        public override
        object	        Parse(XmlElement elt) {
            // GetAttribute returns an empty string for a missing attribute, so the StringRef is
            // built with empty text rather than null.
            string text = elt.GetAttribute(FormatQual.Text);
            
            return new StringRef(text);
        }
    }
    //-----------------------------------------------------------------------
    public class NumberRefFormatter: StringRefFormatter
    {
        /// <summary>
        /// This chain calls SetType three times, in this order: from DataRefFormatter, then
        /// StringRefFormatter, then here.
        /// </summary>
        public NumberRefFormatter() {
        
            SetType(typeof(NumberRef));
        }
        
        public override
        void		    Format(XmlDocument doc, XmlElement node, object obj) {
            // The string base also takes node.LastChild, so Text and the attributes below go on
            // the same element as long as nothing is appended in between.
            base.Format(doc, node, obj);

            NumberRef dr = (NumberRef) obj;

            XmlElement eltDr = node.LastChild as XmlElement;
                        
            eltDr.SetAttribute(FormatQual.Number, XmlUtil.FromDouble(dr.Value));
            // A null Format writes no Format attribute at all.
            if(dr.Format != null) {
                eltDr.SetAttribute(FormatQual.Format, NumberFormat.Format(dr.Format));
            }
                        
        }

        public override
        object	        Parse(XmlElement elt) {
            // The base parse is used only for its Text; a new NumberRef is built from it.
            StringRef dr = base.Parse(elt) as StringRef;

            string strNum = elt.GetAttribute(FormatQual.Number);
            string strFormat = elt.GetAttribute(FormatQual.Format);

            // The number is read back as written; an empty Format attribute is passed as an empty
            // string rather than null.
            return new NumberRef(dr.Text, XmlUtil.ToDouble(strNum), strFormat);
        }
    }
    //-----------------------------------------------------------------------
    public class QuantityRefFormatter: StringRefFormatter
    {
        public QuantityRefFormatter() {
        
            SetType(typeof(QuantityRef));
        }

        public override
        void		    Format(XmlDocument doc, XmlElement node, object obj) {
            // Text comes from the string base, and the quantity is split into Number, Prefix and
            // Unit on the same element.
            base.Format(doc, node, obj);

            QuantityRef dr = (QuantityRef) obj;

            XmlElement eltDr = node.LastChild as XmlElement;
                        
            eltDr.SetAttribute(FormatQual.Number, XmlUtil.FromDouble(dr.Value.Value));
            // Prefix and Unit are written by enum name, the form Enum.Parse expects in Parse.
            eltDr.SetAttribute(FormatQual.Prefix, dr.Value.Prefix.ToString());
            eltDr.SetAttribute(FormatQual.Unit, dr.Value.Unit.ToString());
            
        }

        public override
        object	        Parse(XmlElement elt) {
            // Text is read directly here rather than through the base parse, and a new Quantity is
            // filled field by field.
            string text = elt.GetAttribute(FormatQual.Text);

            Quantity qty = new Quantity();
            qty.Value = XmlUtil.ToDouble(elt.GetAttribute(FormatQual.Number));
            // Prefix and Unit must be present; Enum.Parse throws on an empty or unknown name.
            qty.Prefix = (UnitPrefix) Enum.Parse(typeof(UnitPrefix), elt.GetAttribute(FormatQual.Prefix));
            qty.Unit = (Unit) Enum.Parse(typeof(Unit), elt.GetAttribute(FormatQual.Unit));
           
            return new QuantityRef(text, qty);
        }
    }
    //-----------------------------------------------------------------------
    public class ImageRefFormatter: DataRefFormatter
    {
        public ImageRefFormatter() {
            SetType(typeof(ImageRef));
        }

        public override
        void		Format(XmlDocument doc, XmlElement node, object obj) {
            base.Format(doc, node, obj);

            ImageRef dr = (ImageRef) obj;

            // IMAGE
            if(dr.Image != null) {
                // FormatImage attaches an ImageRef child to node, so the LastChild taken below is
                // that ImageRef rather than the element from the base Format.
                ImageAttribFormatter.FormatImage(doc, node, dr.Image);
            }

            // When Image is null nothing is appended, so alignment and scale go on the element the
            // base left last.
            XmlElement eltDr = (XmlElement) node.LastChild;
            
            // ImageAlign.None and a NaN scale write no attribute. When Parse finds these
            // attributes missing, the properties keep the values new ImageRef() gives them.
            if(dr.ImageAlign != ImageAlign.None) { 
                eltDr.SetAttribute(FormatQual.ImageAlign, dr.ImageAlign.ToString());
            }
            if(!float.IsNaN(dr.ImageScale)) {
                eltDr.SetAttribute(FormatQual.ImageScale, XmlUtil.FromFloat(dr.ImageScale));
            }
            
        }

        public override
        object	        Parse(XmlElement elt) {
            ImageRef result = new ImageRef();
            
            // Reads the image straight from the element, so this only finds it when the element
            // itself is the Image or ImageRef.
            result.Image = ImageAttribFormatter.ExtractImageRef(elt);

            string imgAlign = elt.GetAttribute(FormatQual.ImageAlign);
            // A missing attribute reads as an empty string, so checking Length is enough here.
            // Enum.Parse throws on a name ImageAlign does not have.
            if(imgAlign.Length > 0) {
                result.ImageAlign = (ImageAlign) Enum.Parse(typeof(ImageAlign), imgAlign);
            }
            string imgScale = elt.GetAttribute(FormatQual.ImageScale);
            if(imgScale != null && imgScale.Length > 0) {
                result.ImageScale = XmlUtil.ToFloat(imgScale);
            }

            return result;
        }
    }
}
