/*
 * Saves and restores a DomainUpDown on top of the UpDownBase chain. The settings SelectedIndex,
 * Sorted and Wrap go in as plain children, and the item list goes in an Items element holding one
 * formatted entry per kept item. Parse rebuilds the items through the generic XmlFormatter.Parse,
 * one per child element. It holds back the selected index until the loop ends, so the index is
 * applied only after every item has been added.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Windows.Forms;

namespace Drareno.Xml.Formatter.Controls
{
	
		
    public class DomainUpDownFormatter : UpDownBaseFormatter
    {
        public DomainUpDownFormatter()
        {
            this.SetType(typeof(DomainUpDown));
        }
        public override void Format(XmlDocument doc, XmlElement node, object obj)
        {
            base.Format(doc, node, obj);

            XmlElement x = (XmlElement)node.LastChild;
            DomainUpDown elt = (DomainUpDown)obj;


            XmlFormatter.Append(doc, x, "SelectedIndex", elt.SelectedIndex);
            XmlFormatter.Append(doc, x, "Sorted", elt.Sorted);
            XmlFormatter.Append(doc, x, "Wrap", elt.Wrap);
            // No Items element is written for an empty list, and Parse then adds nothing.
            if (elt.Items.Count > 0)
            {
                XmlElement subNode = doc.CreateElement("Items");
                x.AppendChild(subNode);
                foreach (object item in elt.Items)
                {
                    // Only strings and items whose type has a public parameterless constructor are
                    // written. The rest are silently dropped, which shifts the positions of later items.
                    ConstructorInfo ci = item.GetType().GetConstructor(Type.EmptyTypes);
                    if (item is string || ci != null && ci.IsPublic)
                    {
                        XmlFormatter.Format(doc, subNode, item);
                    }
                }
            }
        }

        public override object Parse(XmlElement elt)
        {
            DomainUpDown result = (DomainUpDown)base.Parse(elt);
            // Nullable so that XML without a SelectedIndex child leaves the control's own index
            // untouched.
            int? selectedIndex = null;

            foreach (XmlElement item in elt.ChildNodes)
            {
                switch (item.Name)
                {
                    case "SelectedIndex":
                        selectedIndex = (int)XmlFormatter.Extract(item, typeof(int));
                        break;
                    case "Sorted":
                        result.Sorted = (bool)XmlFormatter.Extract(item, typeof(bool));
                        break;
                    case "Wrap":
                        result.Wrap = (bool)XmlFormatter.Extract(item, typeof(bool));
                        break;
                    case "Items":
                        foreach (XmlElement n in item.ChildNodes)
                        {
                            // Each entry is parsed by whatever formatter its element calls for and
                            // appended to the end of Items in document order.
                            object subNode = XmlFormatter.Parse(n);
                            result.Items.Add(subNode);
                        }
                        break;
                    
                }
            }

            // Set here rather than in the switch because SelectedIndex is written before Items.
            // Assigning 2 while the list is still empty would be out of range, whereas after items
            // a, b and c are added it selects c.
            if (selectedIndex.HasValue)
            {
                result.SelectedIndex = selectedIndex.Value;
            }

            return result;
        }
        
    }
    
}
