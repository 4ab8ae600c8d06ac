/*
 * Saves and restores the tab-strip settings of a TabControl on top of ControlFormatter. These are
 * its appearance and layout (Appearance, Alignment, DrawMode, HotTrack, ItemSize, Multiline,
 * Padding, ShowToolTips, SizeMode) plus the selected tab. Format writes ten children into the
 * element the base chain created, and Parse casts each one back to its WinForms type in the order
 * the children appear. Because base.Parse runs first, anything it restores on the control is
 * already present when these properties, including SelectedIndex, are assigned.
 */
using System.Xml;
using System.Windows.Forms;

namespace Drareno.Xml.Formatter.Controls
{
    public class TabControlFormatter : ControlFormatter
    {
        public TabControlFormatter()
        {
            this.SetType(typeof(TabControl));
        }

        public override void Format(XmlDocument doc, XmlElement node, object obj)
        {
            base.Format(doc, node, obj);

            XmlElement x = (XmlElement)node.LastChild;
            TabControl elt = (TabControl)obj;


            XmlFormatter.Append(doc, x, "Appearance", elt.Appearance);
            XmlFormatter.Append(doc, x, "Alignment", elt.Alignment);
            XmlFormatter.Append(doc, x, "DrawMode", elt.DrawMode);
            XmlFormatter.Append(doc, x, "HotTrack", elt.HotTrack);
            XmlFormatter.Append(doc, x, "ItemSize", elt.ItemSize);
            XmlFormatter.Append(doc, x, "Multiline", elt.Multiline);
            // TabControl.Padding is a Point, not a Padding: it gives the horizontal and vertical
            // space around each tab's text, so it is read back as a Point.
            XmlFormatter.Append(doc, x, "Padding", elt.Padding);
            XmlFormatter.Append(doc, x, "SelectedIndex", elt.SelectedIndex);
            XmlFormatter.Append(doc, x, "ShowToolTips", elt.ShowToolTips);
            XmlFormatter.Append(doc, x, "SizeMode", elt.SizeMode);
        }
        public override object Parse(XmlElement elt)
        {
            TabControl result = (TabControl)base.Parse(elt);

            // Entries written by ControlFormatter share this element and are ignored by the
            // switch. A missing entry leaves that property at the value it has after base.Parse.
            foreach (XmlElement item in elt.ChildNodes)
            {
                switch (item.Name)
                {
                    case "Appearance":
                        result.Appearance = (TabAppearance) XmlFormatter.Extract(item, typeof(TabAppearance));
                        break;
                        
                    case "Alignment":
                        result.Alignment = (TabAlignment) XmlFormatter.Extract(item, typeof(TabAlignment));
                        break;
                        
                    // DrawMode is restored like the other enums. With an owner-draw mode the tabs
                    // are painted only by DrawItem handlers, and none of those are stored in the
                    // XML.
                    case "DrawMode":
                        result.DrawMode = (TabDrawMode) XmlFormatter.Extract(item, typeof(TabDrawMode));
                        break;
                        
                    case "HotTrack":
                        result.HotTrack =(bool) XmlFormatter.Extract(item, typeof(bool));
                        break;
                        
                    case "ItemSize":
                        result.ItemSize = (System.Drawing.Size) XmlFormatter.Extract(item, typeof(System.Drawing.Size));
                        break;
                        
                    case "Multiline":
                        result.Multiline = (bool) XmlFormatter.Extract(item, typeof(bool));
                        break;
                        
                    case "Padding":
                        result.Padding = (System.Drawing.Point) XmlFormatter.Extract(item, typeof(System.Drawing.Point));
                        break;
                        
                    // SelectedIndex is a position among the tab pages. No range check is done
                    // here; the stored value is handed to the control as it is.
                    case "SelectedIndex":
                        result.SelectedIndex = (int) XmlFormatter.Extract(item, typeof(int));
                        break;
                        
                    case "ShowToolTips":
                        result.ShowToolTips = (bool) XmlFormatter.Extract(item, typeof(bool));
                        break;
                        
                    case "SizeMode":
                        result.SizeMode = (TabSizeMode) XmlFormatter.Extract(item, typeof(TabSizeMode));
                        break;
                }
            }


            return result;
        }
    }


}
