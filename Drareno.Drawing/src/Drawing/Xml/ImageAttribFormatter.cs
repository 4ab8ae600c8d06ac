/*
 * Serialises image attributes: alignment, scale and visibility as XML attributes, and the image
 * itself as an ImageRef child. FormatImage and ExtractImageRef are static so other formatters can
 * call them. Depending on the document options, the image is stored either as container names or
 * embedded in full, and ExtractImageRef accepts both forms as well as a bare Image element. Parse
 * takes the object built by base.Parse and then sets these fields on it.
 */
using System;
using System.Xml;
using System.Drawing;

using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Drawing;


namespace Drareno.Drawing.Xml
{
    public class ImageAttribFormatter: AlignedAliasFormatter
    {
        public static
        void  FormatImage(XmlDocument doc, XmlElement node, Image image) {
            // The option flags are read from the document root, so one setting governs every image
            // written into that document.
            string formatFlags = GetRootAttribute(doc, XmlFormatUtil.OPTIONS);
            bool inclImages = XmlFormatUtil.Contains(formatFlags, XmlFormatOptions.IncludeImages);

            if(image != null) {
                if(!inclImages) {
                    string name = ImageContainer.Instance.ToName(image);
                    string altname = ImageContainer.Instance.ToFullName(image);
                    if(name != null && name.Length > 0) {
                        // An existing ImageRef child is reused, so calling this twice on the same
                        // node overwrites its Value and Path attributes instead of adding a second
                        // reference.
                        XmlElement imgElt = node["ImageRef"];
                        if(imgElt == null) {
                           imgElt = doc.CreateElement("ImageRef");
                           node.AppendChild(imgElt);
                        }
                        imgElt.SetAttribute(FormatQual.Value, name);
                        // Path holds the container's full name and is set only when that name is
                        // non-null. ExtractImageRef falls back to it when the short name does not
                        // resolve.
                        if(altname != null)
                            imgElt.SetAttribute(FormatQual.Path, altname);
                        return;
                    }
                }
                // This point is reached when images are included or the image has no container
                // name. The whole image is then embedded under the ImageRef element.
                XmlElement imgElt2 = node["ImageRef"];
                if(imgElt2 == null) {
                    imgElt2 = doc.CreateElement("ImageRef");
                    node.AppendChild(imgElt2);
                }
                XmlFormatter.Append(doc, imgElt2, FormatQual.Image, image);
            }
        }
        //-----------------------
        public static
        Image  ExtractImageRef(XmlElement elt) {
            Image image = null;
            // An element named Image holds the image directly, while an ImageRef element may hold
            // it as an Image child. In either case a null result falls through to the name lookup
            // below.
            if(elt.Name == "Image")
                image = (Image) XmlFormatter.Extract(elt, typeof(Image));
            else if(elt.Name == FormatQual.ImageRef) {
                XmlElement imgElt = elt[FormatQual.Image];
                if(imgElt != null) {
                    image = (Image) XmlFormatter.Extract(imgElt, typeof(Image));
                }
            }
            // The names are tried in order, Value first and then Path. If neither resolves, null
            // is returned.
            if(image == null) {
                string refStr = elt.GetAttribute(FormatQual.Value);
                image = ImageContainer.Instance.Get(refStr);
                if(image == null) {
                    string path = elt.GetAttribute(FormatQual.Path);
                    image = ImageContainer.Instance.Get(path);
                }
            }

            return image;
        }            
        //---------------------------
        public ImageAttribFormatter() {
            SetType(typeof(ImageAttrib));
        }
        //---------------------------

        public override
        void		Format(XmlDocument doc, XmlElement node, object obj) {
            base.Format(doc, node, obj);

            ImageAttrib attr = (ImageAttrib) obj;
            // The base chain appends this attribute's element last, so LastChild is that element.
            XmlElement attrElt = (XmlElement) node.LastChild;

            // IMAGE ALIGN
            if(attr.ImageAlign != ImageAlign.None) {
                attrElt.SetAttribute(FormatQual.ImageAlign, attr.ImageAlign.ToString());
            }
            // IMAGE SCALE
            if(!float.IsNaN(attr.ImageScale)) {
                attrElt.SetAttribute(FormatQual.ImageScale, XmlUtil.FromFloat(attr.ImageScale));
            }
            // VISIBLE
            if(attr.Visible == false) {
                // Visible is written only when false, so on read an absent attribute leaves the
                // value from base.Parse.
                attrElt.SetAttribute(FormatQual.Visible, attr.Visible.ToString());
            }
            // IMAGE
            if(attr.Image != null) {
                FormatImage(doc, attrElt, attr.Image);
            }
        }
        //----------------------------------------------------------------------------
        public override
        object	        Parse(XmlElement elt) {
            ImageAttrib result = (ImageAttrib) base.Parse(elt);

            string imgAlign = elt.GetAttribute(FormatQual.ImageAlign);
            // GetAttribute returns an empty string for a missing attribute, so the Length test
            // alone covers absence. An unknown name makes Enum.Parse throw.
            if(imgAlign.Length > 0) {
                result.ImageAlign = (ImageAlign) Enum.Parse(typeof(ImageAlign), imgAlign);
            }
            string imgScale = elt.GetAttribute(FormatQual.ImageScale);
            if(imgScale != null && imgScale.Length > 0) {
                result.ImageScale = XmlUtil.ToFloat(imgScale);
            }
            string visible = elt.GetAttribute(FormatQual.Visible);
            if(visible != null && visible.Length > 0) {
                result.Visible = bool.Parse(visible);
            }

            // IMAGE
            XmlElement imageElt = elt[FormatQual.Image];
            // An Image child placed directly under the element takes precedence over an ImageRef
            // child when both are present.
            if(imageElt == null) {
                imageElt = elt[FormatQual.ImageRef];
            }
            if(imageElt != null) {
                result.Image = ExtractImageRef(imageElt);
            }

            return result;
        }
    }
}
