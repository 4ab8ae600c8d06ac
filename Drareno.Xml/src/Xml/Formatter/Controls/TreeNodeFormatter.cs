/*
 * Serializes a TreeNode and, recursively, all its descendants. It builds on XmlFormatterAbstr
 * rather than ControlFormatter, because a TreeNode is not a Control. It writes Checked,
 * ImageIndex, Text, SelectedImageIndex and Tag, followed by a Nodes element holding one formatted
 * entry per child. Parse mirrors this, rebuilding each child through XmlFormatter.Parse and adding
 * it to the parent's Nodes in document order.
 */
using System.Xml;
using System.Windows.Forms;


namespace Drareno.Xml.Formatter.Controls
{
    public class TreeNodeFormatter : XmlFormatterAbstr
    {
        public TreeNodeFormatter()
        {
            this.SetType(typeof(TreeNode));
        }

        public override void Format(XmlDocument doc, XmlElement node, object obj)
        {
            base.Format(doc, node, obj);

            XmlElement x = (XmlElement)node.LastChild;
            TreeNode elt = (TreeNode)obj;
            XmlFormatter.Append(doc, x, "Checked", elt.Checked);
            XmlFormatter.Append(doc, x, "ImageIndex", elt.ImageIndex);
            XmlFormatter.Append(doc, x, "Text", elt.Text);
            XmlFormatter.Append(doc, x, "SelectedImageIndex", elt.SelectedImageIndex);
            // Tag can hold any object. It is written through Append and read back with
            // typeof(object), so its restored type is whatever Extract decides from the element.
            XmlFormatter.Append(doc, x, "Tag", elt.Tag);

            // A leaf gets no Nodes element, and on load a missing Nodes element leaves the node
            // without children.
            if (elt.Nodes.Count > 0)
            {
                XmlElement subNode = doc.CreateElement("Nodes");
                x.AppendChild(subNode);
                // The nesting repeats at every level. A root with children A and B, where A has
                // child C, becomes a Nodes element with entries A and B, and A's own entry holds a
                // Nodes element with C.
                foreach (TreeNode n in elt.Nodes)
                    XmlFormatter.Format(doc, subNode, n);
            }

        }

        public override object Parse(XmlElement elt)
        {
            TreeNode result = (TreeNode)base.Parse(elt);

            foreach (XmlElement item in elt.ChildNodes)
            {
                switch (item.Name)
                {
                    case "Checked":
                        result.Checked = (bool)XmlFormatter.Extract(item, typeof(bool));
                        break;
                    case "ImageIndex":
                        result.ImageIndex = (int)XmlFormatter.Extract(item, typeof(int));
                        break;
                    case "SelectedImageIndex":
                        result.SelectedImageIndex = (int)XmlFormatter.Extract(item, typeof(int));
                        break;
                    case "Tag":
                        result.Tag = XmlFormatter.Extract(item, typeof(object));
                        break;
                    case "Text":
                        result.Text = (string)XmlFormatter.Extract(item, typeof(string));
                        break;
                    case "Nodes":
                        foreach (XmlElement n in item.ChildNodes)
                        {
                            // Every element under Nodes must parse to a TreeNode, because the
                            // result is cast before it is added.
                            TreeNode subNode = (TreeNode)XmlFormatter.Parse(n);
                            result.Nodes.Add(subNode);
                        }
                        break;
                }
            }


            return result;
        }
    }


}
