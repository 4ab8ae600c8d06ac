/*
 * Converts a Windows Forms control to XML and back. Format lets the base create the control's
 * element, then appends the shared properties and, recursively, the children of public types.
 * Parse lets the base create the instance, then applies each recognised child element by name. The
 * two methods must use the same element names.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Drareno.Xml.Formatter.Controls
{
	/// <summary>
	/// Writes the properties every Control shares, and its child controls under "Controls". The
	/// control formatters add their own properties to the element this one appends.
	/// </summary>
	public class ControlFormatter : XmlFormatterAbstr
	{
		public ControlFormatter()
		{
			SetType(typeof(Control));
		}

		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			base.Format(doc, node, obj);
			// The base appends obj's element as the last child of node; the properties go into
			// that element, not into node.
			XmlElement e = (XmlElement)node.LastChild;
			Control c = (Control)obj;

			XmlFormatter.Append(doc, e, "Name", c.Name);
			XmlFormatter.Append(doc, e, "Text", c.Text);
			XmlFormatter.Append(doc, e, "Location", c.Location);
			XmlFormatter.Append(doc, e, "Size", c.Size);
			XmlFormatter.Append(doc, e, "Dock", c.Dock);
			XmlFormatter.Append(doc, e, "Anchor", c.Anchor);
			XmlFormatter.Append(doc, e, "BackColor", c.BackColor);
			XmlFormatter.Append(doc, e, "ForeColor", c.ForeColor);
			XmlFormatter.Append(doc, e, "Font", c.Font);
			XmlFormatter.Append(doc, e, "Enabled", c.Enabled);
			XmlFormatter.Append(doc, e, "TabIndex", c.TabIndex);
			// The Controls element is created only when the first public child appears, so a
			// control without such children gets none.
			XmlElement controls = null;
			foreach (Control child in c.Controls)
			{
				// Children of non-public types (the edit and buttons of an UpDownBase) are parts
				// the control's constructor creates itself.
				if (!child.GetType().IsVisible) continue;
				if (controls == null)
				{
					controls = doc.CreateElement("Controls");
					e.AppendChild(controls);
				}
				// Each child goes through the same entry point, so containers inside containers
				// are written recursively.
				XmlFormatter.Format(doc, controls, child);
			}
		}

		public override object Parse(XmlElement elt)
		{
			// The base supplies the control instance, and the elements are then applied in
			// document order.
			Control c = (Control)base.Parse(elt);

			// Element names not listed in the switch are ignored here, which leaves them to the
			// formatters of derived controls.
			foreach (XmlElement child in elt.ChildNodes)
			{
				switch (child.Name)
				{
					case "Name":
						c.Name = (string)XmlFormatter.Extract(child, typeof(string));
						break;
					case "Text":
						c.Text = (string)XmlFormatter.Extract(child, typeof(string));
						break;
					case "Location":
						c.Location = (Point)XmlFormatter.Extract(child, typeof(Point));
						break;
					case "Size":
						c.Size = (Size)XmlFormatter.Extract(child, typeof(Size));
						break;
					case "Dock":
						c.Dock = (DockStyle)XmlFormatter.Extract(child, typeof(DockStyle));
						break;
					case "Anchor":
						c.Anchor = (AnchorStyles)XmlFormatter.Extract(child, typeof(AnchorStyles));
						break;
					case "BackColor":
						c.BackColor = (Color)XmlFormatter.Extract(child, typeof(Color));
						break;
					case "ForeColor":
						c.ForeColor = (Color)XmlFormatter.Extract(child, typeof(Color));
						break;
					case "Font":
						c.Font = (Font)XmlFormatter.Extract(child, typeof(Font));
						break;
					case "Enabled":
						c.Enabled = (bool)XmlFormatter.Extract(child, typeof(bool));
						break;
					case "TabIndex":
						c.TabIndex = (int)XmlFormatter.Extract(child, typeof(int));
						break;
					case "Controls":
						foreach (XmlElement ctrl in child.ChildNodes)
						{
							// Sub-elements that do not parse to a Control are skipped; the others
							// are added in file order.
							Control sub = XmlFormatter.Parse(ctrl) as Control;
							if (sub != null)
							{
								c.Controls.Add(sub);
							}
						}
						break;
				}
			}
			return c;
		}
	}
}
