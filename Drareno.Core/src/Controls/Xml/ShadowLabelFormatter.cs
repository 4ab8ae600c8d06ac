using System.Xml;
using System.Drawing;

using Drareno.Xml;
using Drareno.Controls;
using Drareno.Xml.Formatter.Controls;
	
// Namespace Declaration
namespace Drareno.Controls.Xml
	{
		/// <summary>
		/// Handles the Serialization of a ShadowLabel.
		/// </summary>
		public class ShadowLabelFormatter : LabelFormatter
		{
			/// <summary>
			/// Constructor.
			/// </summary>
			public ShadowLabelFormatter()
			{
				SetType(typeof(ShadowLabel));
			}

			public override void Format(XmlDocument doc, XmlElement node, object obj)
			{
				// Base-class call: LabelFormatter
				base.Format(doc, node, obj);
				// The base formatter appends the label element as the last child of node, so the
				// shadow properties are written into that element.
				XmlElement elt     = (XmlElement)node.LastChild;

				// Add ShadowLabel properties
				ShadowLabel label = (ShadowLabel)obj;
				XmlFormatter.Append(doc, elt, "ShadowColor", label.ShadowColor);
				XmlFormatter.Append(doc, elt, "ShadowOffset", label.ShadowOffset);
			}

			public override object Parse(XmlElement elt)
			{
				// Base-class call: LabelFormatter
				ShadowLabel label = (ShadowLabel)base.Parse(elt);

				// Parse child nodes, searching for ShadowLabel properties
				foreach(XmlElement child in elt.ChildNodes)
					switch(child.Name)
					{
						case "ShadowColor":
							label.ShadowColor = (Color)XmlFormatter.Extract(child, typeof(Color));
							break;
						case "ShadowOffset":
							label.ShadowOffset = (int)XmlFormatter.Extract(child, typeof(int));
							break;
					}

				return label;
			}
		}
	}
