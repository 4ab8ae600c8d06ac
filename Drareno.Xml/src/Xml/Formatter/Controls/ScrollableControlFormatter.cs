/*
 * Serializes the scrolling and dock-padding settings of a ScrollableControl on top of
 * ControlFormatter. AutoScroll, AutoScrollMargin and AutoScrollMinSize are written as they are.
 * The four dock padding edges are packed into one Rectangle by GetDockPadding and unpacked by
 * SetDockPadding on load. Panel, ContainerControl and their subclasses inherit all of this.
 */
using System.Xml;
using System.Windows.Forms;
using System.Drawing;

namespace Drareno.Xml.Formatter.Controls
{
    public class ScrollableControlFormatter:ControlFormatter
    {
        public ScrollableControlFormatter()
        {
            this.SetType(typeof(ScrollableControl));
        }

        public override void Format(XmlDocument doc, XmlElement node, object obj)
        {
            base.Format(doc, node, obj);

            XmlElement x = (XmlElement)node.LastChild;
            ScrollableControl elt = (ScrollableControl)obj;


            
            XmlFormatter.Append(doc, x, "AutoScroll", elt.AutoScroll);
            XmlFormatter.Append(doc, x, "AutoScrollMargin", elt.AutoScrollMargin);
            XmlFormatter.Append(doc, x, "AutoScrollMinSize", elt.AutoScrollMinSize);
            XmlFormatter.Append(doc, x, "DockPadding", GetDockPadding(elt));
        }

        public override object Parse(XmlElement elt)
        {
            ScrollableControl result = (ScrollableControl)base.Parse(elt);

            foreach (XmlElement item in elt.ChildNodes)
            {
                switch (item.Name)
                {


                    case "AutoScroll":
                        result.AutoScroll = (bool) XmlFormatter.Extract(item, typeof(bool));
                        break;
                    case "AutoScrollMargin":
                        result.AutoScrollMargin = (Size) XmlFormatter.Extract(item, typeof(Size));
                        break;
                    case "AutoScrollMinSize":
                        result.AutoScrollMinSize = (Size) XmlFormatter.Extract(item, typeof(Size));
                        break;
                    case "DockPadding":
                        // DockPadding cannot be assigned as a whole, so the edges are copied one
                        // by one into the control's existing padding object.
                        SetDockPadding(result, (Rectangle)XmlFormatter.Extract(item, typeof(Rectangle)));
                        break;
               }
            }


            return result;
        }
        
        /// <summary>
        /// Packs the edges with FromLTRB, so X and Y hold Left and Top, while Width and Height hold
        /// Right minus Left and Bottom minus Top. For edges 5, 10, 3, 4 that gives X 5, Y 10, Width
        /// -2, Height -6.
        /// </summary>
        private Rectangle GetDockPadding(ScrollableControl p)
        {
            return Rectangle.FromLTRB(p.DockPadding.Left, p.DockPadding.Top, p.DockPadding.Right, p.DockPadding.Bottom);

        }

        /// <summary>
        /// Reverses GetDockPadding. Rectangle.Right is X plus Width and Bottom is Y plus Height, so
        /// the example rectangle yields 5 + -2 = 3 and 10 + -6 = 4, the original edges, even though
        /// Width and Height are negative.
        /// </summary>
        private void SetDockPadding(ScrollableControl p, Rectangle r)
        {
            p.DockPadding.Left = r.Left;
            p.DockPadding.Top = r.Top;
            p.DockPadding.Right = r.Right;
            p.DockPadding.Bottom = r.Bottom;
        }
    }


}
