/*
 * Property grid editor that opens a modal dialog for adding or removing an attribute, child
 * element or comment on the XML node behind a property. EditValue finds the owning XmlDocument
 * from the wrapper being edited, lets NodeEditorDialog choose the kind and name, and then changes
 * that node in place. The value passed in is always returned unchanged, because the edit is made
 * directly on the XML nodes.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Drareno.Xml;
using System.Xml;
using Drareno.Serial;

namespace Drareno.Xml.Design
{
	public class NodeEditor : System.Drawing.Design.UITypeEditor
	{
		public NodeEditor()
		 : base()
		{
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
		
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			XmlNodeWrapper wrap = context.Instance as XmlNodeWrapper;
			if(wrap==null){
				return value;
			}
			// A wrapper around the document itself has no OwnerDocument, so the document is used
			// directly. Any other node uses its owner.
			XmlDocument doc = wrap.Node as XmlDocument;
			if(doc==null){
				doc = wrap.Node.OwnerDocument;
			}
			if(doc==null){
				return value;
			}

			XmlNodeDescriptor desc = context.PropertyDescriptor as XmlNodeDescriptor;
			if(desc==null){
				return value;
			}

			NodeEditorDialog dialog = new NodeEditorDialog(desc);
			DialogResult res = dialog.ShowDialog();
			if(res == DialogResult.OK){
				XmlNode node = desc.Element.Node;
				if(dialog.AddElement){
					switch(dialog.ElementType){
						case ElementType.Attribute:
							if(node.Attributes!=null){
								node.Attributes.Append(doc.CreateAttribute(dialog.ElementName));
							}
							break;
						case ElementType.Element:
							// A document may hold only one root element, so adding a second one is
							// skipped.
							if(node is XmlDocument && ((XmlDocument)node).DocumentElement!=null){
								break;
							}
							XmlElement elt = doc.CreateElement(dialog.ElementName);
							XmlText txt = doc.CreateTextNode("");
							elt.AppendChild(txt);
							node.AppendChild(elt);
							// Update runs only when a child element is added or removed, never for
							// attributes or comments.
							desc.Element.Update();
							break;
						case ElementType.Comment:
							node.AppendChild(doc.CreateComment(dialog.ElementName));
							break;
					}
				}else{
					switch(dialog.ElementType){
						case ElementType.Attribute:
							XmlAttribute attr = node.Attributes[dialog.ElementName];
							if(attr!=null){
								node.Attributes.Remove(attr);
							}
							break;
						case ElementType.Element:
							XmlElement delt = node[dialog.ElementName];
							if(delt!=null){
								node.RemoveChild(delt);
								desc.Element.Update();
							}
							break;
						case ElementType.Comment:
							foreach(XmlNode child in node.ChildNodes){
								// Only the first comment whose text equals the given name is
								// removed, and the loop stops right after the removal.
								if(child is XmlComment && child.InnerText == dialog.ElementName){
									node.RemoveChild(child);
									break;
								}
							}
							break;
					}
				}
			}
			dialog.Dispose();
			return value;
		}
	}
}
