/*
 * Resolves names or ids to full file paths using three collections. These are an id-to-file map, a
 * list of folders to search and a list of extensions to try on names without one. Lookup tries the
 * name as a path first, then the map, then every folder, first with the bare name and then with
 * each extension. The collections can be saved to and loaded from XML whose root element carries
 * the runtime type name. GetFullList enumerates every name that can currently be resolved.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Collections;

namespace Drareno.Util
{
	/// <summary>
	/// Data structure for lazy mapping from keys or names to full path names of files.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class SearchPath : Drareno.Services.Serial.IXmlSerializable
	{
		/// <summary>
		/// Keyed by id with file path strings as values. SortedList keeps the keys ordered, which
		/// sets the order of export, ToString and GetFullList.
		/// </summary>
		SortedList _files = new SortedList();
		Drareno.Collections.StringCollection _folders = new Drareno.Collections.StringCollection();
		Drareno.Collections.StringCollection _extensions = new Drareno.Collections.StringCollection(true);

		#region ConstructorStuff
		public SearchPath() {}
		public SearchPath(string fileName)
		{
			// FileMode.Open makes this throw if the file does not exist.
			ImportFromXml(fileName);
		}
		#endregion // ConstructorStuff
		
		#region Lists

		public Drareno.Collections.StringCollection Folders
		{
			get { return _folders; }
		}

		public Drareno.Collections.StringCollection Extensions
		{
			get { return _extensions; }
		}

		public SortedList Files
		{
			get { return _files; }
		}
		#endregion // Lists

		public void Clear()
		{
			_files.Clear();
			_folders.Clear();
			_extensions.Clear();
		}

		#region XmlSerialization
		public void ImportFromXml(string fileName)
		{
			using(Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
			{
				ImportFromXml(stream);
			}
		}
		public void ImportFromXml(Stream stream)
		{
			// Clearing first means an import replaces the current contents instead of merging with
			// them.
			Clear();
			XmlDocument doc = new XmlDocument();
			doc.Load(stream);
			// The root element must be named after the runtime type, for example "SearchPath". If
			// it is absent, the lists simply stay empty.
			XmlElement root = doc[GetType().Name];
			if(root != null)
				ImportFromXml(root);
		}	
		public void ImportFromXml(XmlElement root)
		{
			XmlElement el = root["Files"];
			if(el != null)
			{
				string key, val;
				// Every child is cast to XmlElement, so a comment or text node inside the list
				// makes the loop throw.
				foreach(XmlElement elChild in el.ChildNodes)
				{
					key = elChild.GetAttribute("Key");
					val = elChild.GetAttribute("Value");
					// A missing attribute comes back as an empty string. A repeated Key makes
					// SortedList.Add throw.
					_files.Add(key, val);
				}
			}
			el = root["Folders"];
			if(el != null)
			{
				foreach(XmlElement elChild in el.ChildNodes)
				{
					_folders.Add(elChild.InnerText);
				}
			}
			el = root["Extensions"];
			if(el != null)
			{
				foreach(XmlElement elChild in el.ChildNodes)
				{
					_extensions.Add(elChild.InnerText);
				}
			}
		}
		public void ExportToXml(string fileName)
		{
			// FileMode.Create overwrites any existing file.
			using(Stream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
			{
				ExportToXml(stream);
			}
		}
		public void ExportToXml(Stream stream)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement(GetType().Name);
			doc.AppendChild(root);
			ExportToXml(root);
			doc.Save(stream);
		}
		public void ExportToXml(XmlElement root)
		{
			XmlDocument doc = root.OwnerDocument;
			XmlElement el = doc.CreateElement("Files");
			root.AppendChild(el);
			foreach(string key in _files.Keys)
			{
				// Entries with an empty key are skipped, so they are not written out and do not
				// survive a save and reload.
				if(key.Length > 0)
				{
					XmlElement elItem = doc.CreateElement("Item");
					elItem.SetAttribute("Key", key);
					elItem.SetAttribute("Value", (string)_files[key]);
					el.AppendChild(elItem);
				}
			}
			el = doc.CreateElement("Folders");
			root.AppendChild(el);
			foreach(string folder in _folders)
			{
				if(folder.Length > 0)
				{
					XmlElement elItem = doc.CreateElement("Item");
					elItem.InnerText = folder;
					el.AppendChild(elItem);
				}
			}
			el = doc.CreateElement("Extensions");
			root.AppendChild(el);
			foreach(string ext in _extensions)
			{
				if(ext.Length > 0)
				{
					XmlElement elItem = doc.CreateElement("Item");
					elItem.InnerText = ext;
					el.AppendChild(elItem);
				}
			}
		}
		#endregion // XmlSerialization

		#region IndirectAccess
		/// <summary>
		/// Stores id mapped to a resolved existing file. On an empty id or a file that cannot be
		/// found, it logs a warning and returns false.
		/// </summary>
		public bool AddShortcut(string id, string file)
		{
			if(id == null || id.Length < 1)
			{
				Drareno.Services.Logger.LogWarning(this, "AddShortCut", "Invalid ShortCut '" + id + "'");
				return false;
			}
			// Extensions are tried only for a missing file without an extension, in list order.
			// For example, "logo" with ".png" becomes "logo.png" if that file exists.
			if(!File.Exists(file) && !Path.HasExtension(file))
			{
				foreach(string ext in _extensions)
				{
					string test = file + ext;
					if(File.Exists(test))
					{
						file = test;
						break;
					}
				}
			}
			if(!File.Exists(file))
			{
				Drareno.Services.Logger.LogWarning(this, "AddShortCut", "Can't add ShortCut '" + id + "' - File not found: " + file);
				return false;
			}
			// An existing id is replaced rather than rejected.
			if(_files.Contains(id))
			{
				_files.Remove(id);
			}
			_files.Add(id, file);
			return true;
		}

		/// <summary>
		/// Find file by 'path' or 'id'
		/// </summary>
		public string Lookup(string id)
		{
			// File found at user defined path
			//   example: c:/test/a.txt
			if(File.Exists(id))
				return id;

			// Lookup shortcut-file-map
			string file = (string)_files[id];
			// A mapped id whose file has vanished returns null without searching the folders.
			if(file != null)
			{
				if(File.Exists(file))
					return file;
			}
			else
			{
				// Lookup file:
				//   example: a.txt
				string realFile = LookupDefault(id);
				if(realFile != null)
					return realFile;

				// Lookup with extension:
				//   example: a.* => a.txt
				foreach(string ext in _extensions)
				{
					string withExt = id + ext;
					realFile = LookupDefault(withExt);
					if(realFile != null)
						return realFile;
				}				
			}
			return null;
		}

		private string LookupDefault(string file)
		{
			foreach(string folder in _folders)
			{
				// Joined with a backslash, so folder "C:\img" and "a.png" give "C:\img\a.png". The
				// first folder in list order that has the file wins.
				string realFile = folder + @"\" + file;
				if(File.Exists(realFile))
					return realFile;
			}
			return null;
		}

		/// <summary>
		/// Returns the map keys, followed by the extensionless names of files in existing folders
		/// whose extension is in the list, compared ignoring case. Duplicates are not removed.
		/// </summary>
		public IList GetFullList()
		{
			ArrayList list = new ArrayList();
			foreach(string key in _files.Keys)
			{
				list.Add(key);
			}
			foreach(string folder in _folders)
			{
				if(Directory.Exists(folder))
				{
					foreach(string file in Directory.GetFiles(folder))
					{
						string ext = Path.GetExtension(file);
						if(_extensions.ContainsIgnoreCase(ext))
						{
							list.Add(Path.GetFileNameWithoutExtension(file));
						}
					}
				}
			}
			return list;
		}
		#endregion // IndirectAccess

		#region ToString
		/// <summary>
		/// Produces a multi-line summary listing the map pairs, then the folders, then the
		/// extensions.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("[SearchPath]\n files: ");
			
			bool first = true;
			foreach(string key in _files.Keys)
			{
				if(!first)
					sb.Append(", ");
				first = false;
				sb.Append("('");
				sb.Append(key);
				sb.Append("' => '");
				sb.Append(_files[key]);
				sb.Append("')");
			}
			sb.Append("'\n folders: ");
			
			first = true;
			string str;
			foreach(object o in _folders)
			{
				str = (string)o;
				if(!first)
					sb.Append(", ");
				first = false;
				sb.Append('\'');
				sb.Append(str);
				sb.Append('\'');
			}
			sb.Append("\n extensions: ");
			
			first = true;
			foreach(object o in _extensions)
			{
				str = (string)o;
				if(!first)
					sb.Append(", ");
				first = false;
				sb.Append('\'');
				sb.Append(str);
				sb.Append('\'');
			}
			sb.Append('\n');
			return sb.ToString();
		}
		#endregion // ToString
	}
}
