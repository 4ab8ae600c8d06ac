/*
 * Writes a TreeView's border, selection, image, indent and line-drawing settings, plus its
 * top-level nodes, into the element appended by the base ControlFormatter, and rebuilds them on
 * parse. Simple settings go through XmlFormatter.Append and Extract under fixed element names.
 * Each TreeNode is handed back to the general XmlFormatter, so whatever a node carries, including
 * any children of its own, is handled by that node's formatter rather than here. Parse starts from
 * the TreeView the base creates and applies child elements in document order.
 */
using System.Xml;
using System.Windows.Forms;

namespace Drareno.Xml.Formatter.Controls
{
  public class TreeViewFormatter : ControlFormatter
  {
    //-------------------------------------------------------------
    public TreeViewFormatter()
    {
      SetType(typeof(TreeView));
    }
    //-------------------------------------------------------------
    public override void Format(XmlDocument doc, XmlElement node, object obj)
    {
      base.Format(doc, node, obj);
      // The base Format must have appended the control's element as node's last child; every
      // setting and the Nodes element go inside it.
      XmlElement e = (XmlElement)node.LastChild;
      TreeView cb = (TreeView)obj;

      XmlFormatter.Append(doc, e, "BorderStyle", cb.BorderStyle);
      XmlFormatter.Append(doc, e, "CheckBoxes", cb.CheckBoxes);
      XmlFormatter.Append(doc, e, "FullRowSelect", cb.FullRowSelect);
      XmlFormatter.Append(doc, e, "HideSelection", cb.HideSelection);
      XmlFormatter.Append(doc, e, "HotTracking", cb.HotTracking);
      XmlFormatter.Append(doc, e, "ImageIndex", cb.ImageIndex);
      XmlFormatter.Append(doc, e, "Indent", cb.Indent);
      XmlFormatter.Append(doc, e, "ItemHeight", cb.ItemHeight);
      XmlFormatter.Append(doc, e, "LabelEdit", cb.LabelEdit);
      // PathSeparator is the only string setting here. On parse it is cast, not unboxed, so a null
      // from Extract sets it to null instead of throwing.
      XmlFormatter.Append(doc, e, "PathSeparator", cb.PathSeparator);
      XmlFormatter.Append(doc, e, "Scrollable", cb.Scrollable);
      XmlFormatter.Append(doc, e, "SelectedImageIndex", cb.SelectedImageIndex);
      XmlFormatter.Append(doc, e, "ShowLines", cb.ShowLines);
      XmlFormatter.Append(doc, e, "ShowPlusMinus", cb.ShowPlusMinus);
      XmlFormatter.Append(doc, e, "ShowRootLines", cb.ShowRootLines);
      // Sorted is written before Nodes. On parse, the sort setting is therefore already in effect
      // when the nodes are added.
      XmlFormatter.Append(doc, e, "Sorted", cb.Sorted);
      // The Nodes element is written only when the tree has at least one top-level node. An empty
      // tree produces no Nodes element, and Parse then adds nothing.
      if (cb.Nodes.Count > 0)
      {
        XmlElement nodes = doc.CreateElement("Nodes");
        e.AppendChild(nodes);
        foreach (TreeNode tn in cb.Nodes)
        {
          // Only the top-level collection is walked here; nested nodes are left to the formatter
          // that handles each TreeNode.
          XmlFormatter.Format(doc, nodes, tn);
        }
      }
    }
    //-------------------------------------------------------------
    public override object Parse(XmlElement elt)
    {
      TreeView cb = (TreeView)base.Parse(elt);

      // Unmatched names are skipped. A non-element child node, such as a comment, makes the
      // foreach cast throw.
      foreach (XmlElement child in elt.ChildNodes)
      {
        switch (child.Name)
        {
          case "BorderStyle":
            cb.BorderStyle = (BorderStyle)XmlFormatter.Extract(child, typeof(BorderStyle)); break;
          case "CheckBoxes":
            cb.CheckBoxes = (bool)XmlFormatter.Extract(child, typeof(bool)); break;
          case "FullRowSelect":
            cb.FullRowSelect = (bool)XmlFormatter.Extract(child, typeof(bool)); break;
          case "HideSelection":
            cb.HideSelection = (bool)XmlFormatter.Extract(child, typeof(bool)); break;
          case "HotTracking":
            cb.HotTracking = (bool)XmlFormatter.Extract(child, typeof(bool)); break;
          case "ImageIndex":
            // ImageIndex and SelectedImageIndex are restored as plain integers. They are not
            // checked against any image list here.
            cb.ImageIndex = (int)XmlFormatter.Extract(child, typeof(int)); break;
          case "Indent":
            cb.Indent = (int)XmlFormatter.Extract(child, typeof(int)); break;
          case "ItemHeight":
            cb.ItemHeight = (int)XmlFormatter.Extract(child, typeof(int)); break;
          case "LabelEdit":
            cb.LabelEdit = (bool)XmlFormatter.Extract(child, typeof(bool)); break;
          case "PathSeparator":
            cb.PathSeparator = (string)XmlFormatter.Extract(child, typeof(string)); break;
          case "Scrollable":
            cb.Scrollable = (bool)XmlFormatter.Extract(child, typeof(bool)); break;
          case "SelectedImageIndex":
            cb.SelectedImageIndex = (int)XmlFormatter.Extract(child, typeof(int)); break;
          case "ShowLines":
            cb.ShowLines = (bool)XmlFormatter.Extract(child, typeof(bool)); break;
          case "ShowPlusMinus":
            cb.ShowPlusMinus = (bool)XmlFormatter.Extract(child, typeof(bool)); break;
          case "ShowRootLines":
            cb.ShowRootLines = (bool)XmlFormatter.Extract(child, typeof(bool)); break;
          case "Sorted":
            cb.Sorted = (bool)XmlFormatter.Extract(child, typeof(bool)); break;
          case "Nodes":
            // Each child element of Nodes is parsed separately. The same non-element rule applies
            // to this inner loop.
            foreach (XmlElement n in child.ChildNodes)
            {
              // The cast throws if XmlFormatter.Parse returns anything other than a TreeNode for
              // this element.
              TreeNode tn = (TreeNode)XmlFormatter.Parse(n);
              // Nodes are appended after any the TreeView already holds; existing nodes are not
              // cleared first.
              cb.Nodes.Add(tn);
            }
            break;
        }
      }
      return cb;
    }
    //-------------------------------------------------------------
  }
}
