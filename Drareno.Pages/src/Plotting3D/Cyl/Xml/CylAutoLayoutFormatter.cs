/*
 * Converts a CylAutoLayout to and from XML. Format appends an element named by FormatName holding
 * an Enabled child, a Size element whose Left, Right and Top attributes hold the column widths and
 * top row height, and an Align element with the two alignment enum names. Parse walks the child
 * elements by name and ignores unknown names, so any child that is absent keeps the value of a
 * freshly constructed CylAutoLayout.
 */
using System;
using System.Xml;

using Drareno.Xml;
using Drareno.Xml.Formatter;

namespace Drareno.Plotting3D.Cyl.Xml
{
    public class CylAutoLayoutFormatter : XmlFormatterAbstr
    {
        public CylAutoLayoutFormatter()
        {
            SetType(typeof(CylAutoLayout));
        }

        // --------------------------------------------------------------
        // Writer
        // --------------------------------------------------------------
        public override void Format(XmlDocument doc, XmlElement node, object obj)
        {
            CylAutoLayout c = (CylAutoLayout)obj;
            XmlElement elt = doc.CreateElement(FormatName);
            node.AppendChild(elt);
            //
            XmlFormatter.Append(doc, elt, "Enabled", c.Enabled);
            //
            XmlElement size = doc.CreateElement("Size");
            elt.AppendChild(size);
            size.SetAttribute("Left", XmlUtil.FromFloat(c.LeftColumnWidth));
            size.SetAttribute("Right", XmlUtil.FromFloat(c.RightColumnWidth));
            size.SetAttribute("Top", XmlUtil.FromFloat(c.TopRowHeight));
            //
            XmlElement align = doc.CreateElement("Align");
            elt.AppendChild(align);
            // Alignments are stored by enum name via ToString so that Parse can read them back
            // with Enum.Parse.
            align.SetAttribute("Hor", c.HorAlign.ToString());
            align.SetAttribute("Vert", c.VertAlign.ToString());
        }

        // --------------------------------------------------------------
        // Reader
        // --------------------------------------------------------------
        public override object Parse(XmlElement elt)
        {
            CylAutoLayout c = new CylAutoLayout();
            foreach(XmlElement e in elt.ChildNodes)
            {
                switch(e.Name)
                {
                    case "Enabled":
                        c.Enabled = (bool)XmlFormatter.Extract(e, typeof(bool));
                        break;

                    case "Size":
                        // Clear runs before the three sizes are assigned, so they are applied on
                        // top of whatever state Clear leaves.
                        c.Clear();
                        c.LeftColumnWidth = XmlUtil.ToFloat(e.GetAttribute("Left"));
                        c.RightColumnWidth = XmlUtil.ToFloat(e.GetAttribute("Right"));
                        c.TopRowHeight = XmlUtil.ToFloat(e.GetAttribute("Top"));
                        break;

                    case "Align":
                        // Enum.Parse is case-sensitive and throws on an unknown name, or on an
                        // empty string when the attribute is absent, so Hor and Vert must match
                        // the names Format writes.
                        c.HorAlign = (CylHorAlign)Enum.Parse(typeof(CylHorAlign), e.GetAttribute("Hor"));
                        c.VertAlign = (CylVertAlign)Enum.Parse(typeof(CylVertAlign), e.GetAttribute("Vert"));
                        break;
                }
            }
            return c;
        }
    }
}
