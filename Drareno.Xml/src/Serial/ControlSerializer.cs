using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Drareno.Serial
{
	/// <summary>
	/// Exports the translatable texts of a form tree to a text resource and imports them back in
	/// a chosen language. Layout:
	/// Root / History (vX.Y with Date, Text, Author) / Languages (one element per code), then one
	/// element per control (by name) holding Text, Menu / ContextMenu (Item, nested), Controls,
	/// Resources, MessageBoxes (Caption, Text), StatusBar (Text, Panels), ColumnHeader, Title, Help.
	/// A text node holds one attribute per language code. Normalize and merge mark elements with
	/// Status = Obsolete / Unknown / Inserted.
	/// </summary>
	public class ControlSerializer
	{
		/// <summary>
		/// Language of the texts built into the code, which an export writes.
		/// </summary>
		private const string DEFAULT_LANGUAGE = "en";
		private const string STATUS = "Status";

		private delegate void TextSetter(string text);

		/// <summary>
		/// One walk over the object tree serves export and import, so both visit the same
		/// elements in the same order. Export creates the elements; import finds them.
		/// </summary>
		private class Pass
		{
			internal XmlDocument Doc;
			internal string Lang;
			internal bool Export;
			private Hashtable _counts = new Hashtable();
			private Hashtable _visited = new Hashtable();

			/// <summary>
			/// The next child of that name: created on export, the matching occurrence on import
			/// (null when the resource has none).
			/// </summary>
			internal XmlElement Child(XmlElement parent, string name)
			{
				if (parent == null) return null;
				name = XmlConvert.EncodeLocalName(name);
				if (Export)
				{
					XmlElement e = Doc.CreateElement(name);
					parent.AppendChild(e);
					return e;
				}
				Hashtable names = (Hashtable)_counts[parent];
				if (names == null)
				{
					names = new Hashtable();
					_counts[parent] = names;
				}
				int index = names[name] == null ? 0 : (int)names[name];
				names[name] = index + 1;
				return Occurrence(parent, name, index);
			}

			/// <summary>
			/// Writes the text under the default language, or sets the text of the language.
			/// </summary>
			internal void Text(XmlElement parent, string name, string value, TextSetter setter)
			{
				XmlElement e = Child(parent, name);
				if (e == null) return;
				if (Export)
				{
					e.SetAttribute(DEFAULT_LANGUAGE, value != null ? value : "");
					return;
				}
				string text = e.GetAttribute(Lang);
				if (text.Length == 0)
				{
					text = e.GetAttribute(DEFAULT_LANGUAGE);
				}
				if (text.Length > 0)
				{
					setter(text);
				}
			}

			internal bool FirstVisit(object obj)
			{
				if (_visited.Contains(obj)) return false;
				_visited[obj] = obj;
				return true;
			}
		}

		private static XmlElement Occurrence(XmlElement parent, string name, int index)
		{
			foreach (XmlNode n in parent.ChildNodes)
			{
				if (n is XmlElement && n.Name == name && index-- == 0)
				{
					return (XmlElement)n;
				}
			}
			return null;
		}

		private static string ElementName(object obj)
		{
			if (obj is StatusBar) return "StatusBar";
			Control c = obj as Control;
			if (c != null && c.Name != null && c.Name.Length > 0) return c.Name;
			return obj.GetType().Name;
		}

		private void Walk(Pass p, XmlElement parent, object obj)
		{
			if (obj == null || !p.FirstVisit(obj)) return;
			XmlElement e = p.Child(parent, ElementName(obj));
			if (e == null) return;

			Control c = obj as Control;
			if (c != null)
			{
				// Text boxes hold the user's data, not texts of the program.
				if (!(c is TextBoxBase))
				{
					p.Text(e, "Text", c.Text, delegate(string s) { c.Text = s; });
				}
				Form f = c as Form;
				if (f != null && f.Menu != null)
				{
					WalkMenu(p, p.Child(e, "Menu"), f.Menu);
				}
				if (c.ContextMenu != null)
				{
					WalkMenu(p, p.Child(e, "ContextMenu"), c.ContextMenu);
				}
				StatusBar sb = c as StatusBar;
				if (sb != null && sb.Panels.Count > 0)
				{
					XmlElement panels = p.Child(e, "Panels");
					foreach (StatusBarPanel panel in sb.Panels)
					{
						StatusBarPanel sbp = panel;
						p.Text(panels, "Panel", sbp.Text, delegate(string s) { sbp.Text = s; });
					}
				}
				ListView lv = c as ListView;
				if (lv != null && lv.Columns.Count > 0)
				{
					XmlElement columns = p.Child(e, "ColumnHeader");
					foreach (ColumnHeader column in lv.Columns)
					{
						ColumnHeader ch = column;
						p.Text(columns, "Column", ch.Text, delegate(string s) { ch.Text = s; });
					}
				}
			}

			ITitlePanel tp = obj as ITitlePanel;
			if (tp != null)
			{
				p.Text(e, "Title", tp.Title, delegate(string s) { tp.Title = s; });
				p.Text(e, "Help", tp.Help, delegate(string s) { tp.Help = s; });
			}

			IResourceContainer rc = obj as IResourceContainer;
			if (rc != null && rc.Resources != null && rc.Resources.Count > 0)
			{
				XmlElement resources = p.Child(e, "Resources");
				ArrayList keys = new ArrayList(rc.Resources.Keys);
				foreach (object key in keys)
				{
					string value = rc.Resources[key] as string;
					if (value != null)
					{
						object k = key;
						p.Text(resources, key.ToString(), value, delegate(string s) { rc.Resources[k] = s; });
					}
				}
				if (!p.Export)
				{
					rc.UpdateResources();
				}
			}

			IMessageBoxContainer mc = obj as IMessageBoxContainer;
			if (mc != null && mc.MessageBoxes != null && mc.MessageBoxes.Length > 0)
			{
				XmlElement boxes = p.Child(e, "MessageBoxes");
				foreach (MessageBoxInfo info in mc.MessageBoxes)
				{
					if (info == null) continue;
					MessageBoxInfo box = info;
					XmlElement be = p.Child(boxes, box.Name != null && box.Name.Length > 0 ? box.Name : "MessageBox");
					p.Text(be, "Caption", box.Caption, delegate(string s) { box.Caption = s; });
					p.Text(be, "Text", box.Text, delegate(string s) { box.Text = s; });
				}
			}

			INotifyIconContainer nc = obj as INotifyIconContainer;
			if (nc != null && nc.NotifyIcon != null)
			{
				NotifyIcon icon = nc.NotifyIcon;
				XmlElement ne = p.Child(e, "NotifyIcon");
				p.Text(ne, "Text", icon.Text, delegate(string s) { icon.Text = s; });
				if (icon.ContextMenu != null)
				{
					WalkMenu(p, p.Child(ne, "ContextMenu"), icon.ContextMenu);
				}
			}

			IFormContainer fc = obj as IFormContainer;
			if (fc != null && fc.Forms != null)
			{
				foreach (Form form in fc.Forms)
				{
					Walk(p, e, form);
				}
			}

			ArrayList children = new ArrayList();
			if (c != null)
			{
				children.AddRange(c.Controls);
			}
			IControlContainer cc = obj as IControlContainer;
			if (cc != null && cc.ContainedControls != null)
			{
				children.AddRange(cc.ContainedControls);
			}
			if (children.Count > 0)
			{
				XmlElement controls = p.Child(e, "Controls");
				foreach (Control child in children)
				{
					Walk(p, controls, child);
				}
			}
		}

		private void WalkMenu(Pass p, XmlElement parent, Menu menu)
		{
			if (parent == null) return;
			foreach (MenuItem item in menu.MenuItems)
			{
				MenuItem mi = item;
				XmlElement e = p.Child(parent, "Item");
				p.Text(e, "Text", mi.Text, delegate(string s) { mi.Text = s; });
				WalkMenu(p, e, mi);
			}
		}

		#region Export / Import

		/// <summary>
		/// Creates a text resource with the object's texts in the default language.
		/// </summary>
		public XmlDocument ExportToXml(object obj)
		{
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
			XmlElement root = doc.CreateElement("Root");
			doc.AppendChild(root);

			XmlElement history = doc.CreateElement("History");
			root.AppendChild(history);
			XmlElement ver = doc.CreateElement("v1.0");
			history.AppendChild(ver);
			ver.SetAttribute("Date", DateTime.Now.ToString("yyyy-MM-dd"));
			ver.SetAttribute("Text", "Created");
			ver.SetAttribute("Author", Environment.UserName);

			XmlElement languages = doc.CreateElement("Languages");
			root.AppendChild(languages);
			languages.AppendChild(doc.CreateElement(DEFAULT_LANGUAGE));

			Pass p = new Pass();
			p.Doc = doc;
			p.Export = true;
			Walk(p, root, obj);
			return doc;
		}

		public void ExportToXml(object obj, Stream stream)
		{
			ExportToXml(obj).Save(stream);
		}

		/// <summary>
		/// Sets the object's texts from the resource in the given language; a text missing in
		/// that language falls back to the default language.
		/// </summary>
		public void ImportFromXml(object obj, XmlDocument doc, string lang)
		{
			XmlElement root = doc["Root"];
			if (root == null) return;
			Pass p = new Pass();
			p.Doc = doc;
			p.Lang = lang != null && lang.Length > 0 ? lang : DEFAULT_LANGUAGE;
			p.Export = false;
			Walk(p, root, obj);
		}

		/// <summary>
		/// Reads the resource from the start of the stream (the stream may already have been read
		/// by GetSupportedLanguages) and leaves it open.
		/// </summary>
		public void ImportFromXml(object obj, Stream stream, string lang)
		{
			ImportFromXml(obj, Load(stream), lang);
		}

		public string[] GetSupportedLanguages(XmlDocument doc)
		{
			XmlElement root = doc["Root"];
			XmlElement languages = root != null ? root["Languages"] : null;
			ArrayList list = new ArrayList();
			if (languages != null)
			{
				foreach (XmlNode n in languages.ChildNodes)
				{
					if (n is XmlElement) list.Add(n.Name);
				}
			}
			return (string[])list.ToArray(typeof(string));
		}

		public string[] GetSupportedLanguages(Stream stream)
		{
			string[] result = GetSupportedLanguages(Load(stream));
			if (stream.CanSeek)
			{
				stream.Position = 0;
			}
			return result;
		}

		private static XmlDocument Load(Stream stream)
		{
			if (stream.CanSeek)
			{
				stream.Position = 0;
			}
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			// A reader over the stream keeps it open for the caller.
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.CloseInput = false;
			using (XmlReader reader = XmlReader.Create(stream, settings))
			{
				doc.Load(reader);
			}
			return doc;
		}

		#endregion

		#region Normalize / Merge

		/// <summary>
		/// Brings a stored resource in line with a fresh export of the current form: elements the
		/// form no longer has become Obsolete, new ones are inserted as Inserted, and texts the
		/// resource lacks are taken over. Its own texts stay: the export holds the form's texts
		/// in whatever language it shows.
		/// </summary>
		public void NormalizeTextResource(XmlDocument doc, XmlDocument reference)
		{
			XmlElement root = doc["Root"];
			XmlElement refRoot = reference != null ? reference["Root"] : null;
			if (root == null || refRoot == null) return;
			Normalize(root, refRoot, true);
		}

		private void Normalize(XmlElement mine, XmlElement other, bool top)
		{
			Hashtable matched = new Hashtable();
			foreach (XmlNode n in other.ChildNodes)
			{
				XmlElement oc = n as XmlElement;
				if (oc == null || (top && IsHeader(oc))) continue;
				XmlElement mc = Match(mine, oc);
				if (mc == null)
				{
					XmlElement ins = (XmlElement)mine.OwnerDocument.ImportNode(oc, true);
					ins.SetAttribute(STATUS, "Inserted");
					mine.AppendChild(ins);
					matched[ins] = ins;
					continue;
				}
				matched[mc] = mc;
				CopyMissingTexts(mc, oc);
				Normalize(mc, oc, false);
			}
			foreach (XmlNode n in mine.ChildNodes)
			{
				XmlElement mc = n as XmlElement;
				if (mc == null || (top && IsHeader(mc))) continue;
				if (!matched.Contains(mc))
				{
					mc.SetAttribute(STATUS, "Obsolete");
				}
			}
		}

		/// <summary>
		/// Merges another resource into this one: its languages and versions are added, texts this
		/// resource lacks are taken over, and elements only the other one has are inserted with
		/// Status Unknown (the form this resource was made from does not know them).
		/// </summary>
		public void MergeTextResources(XmlDocument resource, XmlDocument inserted)
		{
			XmlElement root = resource["Root"];
			XmlElement otherRoot = inserted != null ? inserted["Root"] : null;
			if (root == null || otherRoot == null) return;
			foreach (string name in new string[] { "History", "Languages" })
			{
				XmlElement other = otherRoot[name];
				if (other == null) continue;
				XmlElement mine = root[name];
				if (mine == null)
				{
					mine = resource.CreateElement(name);
					root.PrependChild(mine);
				}
				foreach (XmlNode n in other.ChildNodes)
				{
					if (n is XmlElement && mine[n.Name] == null)
					{
						mine.AppendChild(resource.ImportNode(n, true));
					}
				}
			}
			Merge(root, otherRoot, true);
		}

		private void Merge(XmlElement mine, XmlElement other, bool top)
		{
			foreach (XmlNode n in other.ChildNodes)
			{
				XmlElement oc = n as XmlElement;
				if (oc == null || (top && IsHeader(oc))) continue;
				XmlElement mc = Match(mine, oc);
				if (mc == null)
				{
					XmlElement ins = (XmlElement)mine.OwnerDocument.ImportNode(oc, true);
					ins.SetAttribute(STATUS, "Unknown");
					mine.AppendChild(ins);
					continue;
				}
				CopyMissingTexts(mc, oc);
				Merge(mc, oc, false);
			}
		}

		private static void CopyMissingTexts(XmlElement mine, XmlElement other)
		{
			foreach (XmlAttribute a in other.Attributes)
			{
				if (a.Name != STATUS && mine.GetAttribute(a.Name).Length == 0)
				{
					mine.SetAttribute(a.Name, a.Value);
				}
			}
		}

		private static bool IsHeader(XmlElement e)
		{
			return e.Name == "History" || e.Name == "Languages";
		}

		/// <summary>
		/// The element of parent that stands where child stands in its own parent: same name,
		/// same occurrence among the siblings of that name.
		/// </summary>
		private static XmlElement Match(XmlElement parent, XmlElement child)
		{
			int index = 0;
			for (XmlNode n = child.PreviousSibling; n != null; n = n.PreviousSibling)
			{
				if (n is XmlElement && n.Name == child.Name) index++;
			}
			return Occurrence(parent, child.Name, index);
		}

		#endregion
	}
}
