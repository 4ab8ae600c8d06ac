/*
 * Serialises a text attribute on top of the aligned-alias format: Flags as an XML attribute, and
 * text style, text, color, font and visibility as child elements. Parse takes the object built by
 * base.Parse, reads the boolean layout attributes and Flags, then reads the child elements. The
 * number, expression and switch formatters build on both methods and rely on this element being
 * node's last child.
 */
using System;
using System.Xml;
using System.Drawing;

using Drareno.Util;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Drawing;
using Drareno.Services;
using Drareno.Services.Drawing;


namespace Drareno.Drawing.Xml
{
    public class TextAttribFormatter: AlignedAliasFormatter
    {
        public TextAttribFormatter() {
            SetType(typeof(TextAttrib));
        }
		
		//----------------------------------------------------------------------------
        public override
        void		    Format(XmlDocument doc, XmlElement node, object obj) {
            base.Format(doc, node, obj);

            // base.Format appends the element last, so LastChild is this attribute's element.
            XmlElement attrElt = (XmlElement) node.LastChild;
            //--------------
            TextAttrib attr = (TextAttrib) obj;

            // Flags is always written, with no check for an unset value.
            attrElt.SetAttribute(FormatQual.Flags, attr.Flags.ToString());
                       
            // TEXT STYLE
            if(attr.TextStyle != TextStyle.None) {
                XmlFormatter.Append(doc, attrElt, FormatQual.TextStyle, attr.TextStyle);
            }
            
            // TEXT
            if(attr.Text != null) {
                XmlFormatter.Append(doc, attrElt, FormatQual.Text, attr.Text);
            }

            // COLOR
             XmlFormatter.Append(doc, attrElt, FormatQual.Color, attr.TextColor);
             // FONT
             if(attr.Font != null) {
                 // TextColor is always appended under the FormatQual.Color name, while Font is
                 // appended only when non-null. Parse reads the color back from that same Color
                 // name.
                 XmlFormatter.Append(doc, attrElt, FormatQual.Font, attr.Font);
             }
             
            // VISIBLE
            if(attr.Visible == false) {
                // Visible is written only when false, so an absent Visible child keeps the value
                // from base.Parse.
                XmlFormatter.Append(doc, attrElt, FormatQual.Visible, attr.Visible);
            }

        }
		
		//----------------------------------------------------------------------------
        public override
        object	        Parse(XmlElement elt) {
            TextAttrib result = (TextAttrib) base.Parse(elt);

            string clip = elt.GetAttribute(FormatQual.Clip);
            // GetAttribute returns an empty string for a missing attribute, so Length > 0 means
            // the attribute is present. bool.Parse accepts only True or False, in any letter case,
            // and throws otherwise.
            if(clip.Length > 0) {
                result.Clip = bool.Parse(clip);
            }

            string wrap = elt.GetAttribute(FormatQual.Wrap);
            if(wrap.Length > 0) {
                result.Wrap = bool.Parse(wrap);
            }

            string bVert = elt.GetAttribute(FormatQual.Vertical);
            if(bVert.Length > 0) {
                result.Vertical = bool.Parse(bVert);
            }

            string strSpaces = elt.GetAttribute(FormatQual.TrailSpaces);
            if(strSpaces.Length > 0) {
                result.TrailingSpaces = bool.Parse(strSpaces);
            }

            // Flags, written as text by Format, is converted back with XmlUtil.ToInt.
            string flags = elt.GetAttribute(FormatQual.Flags);
            if(flags.Length > 0) {
                result.Flags = XmlUtil.ToInt(flags);
            }

            // Every child node must be an element for the foreach cast to succeed, and a repeated
            // name overwrites the earlier value.
            foreach(XmlElement child in elt.ChildNodes) {
                switch(child.Name) {
                // COLOR
                case FormatQual.Color:
                    result.TextColor = (Color) XmlFormatter.Extract(child, typeof(Color));
                    break;

                // FONT
                case FormatQual.Font:
                    result.Font = (Font) XmlFormatter.Extract(child, typeof(Font));
                    break;

                // TEXT
                case FormatQual.Text:
                    result.Text = (string) XmlFormatter.Extract(child, typeof(String));
                    break;

                // TEXT STYLE
                case FormatQual.TextStyle:
                    result.TextStyle = (TextStyle) XmlFormatter.Extract(child, typeof(TextStyle));
                    break;
                
                // VISIBLE
                case FormatQual.Visible:
                    result.Visible = (bool) XmlFormatter.Extract(child, typeof(bool));
                    break;
                }
            }

            return result;
        }

    }
}
