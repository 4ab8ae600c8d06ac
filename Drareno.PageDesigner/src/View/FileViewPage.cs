/*
 * Shows a file browser tab: a combo box at the top takes a typed path with a most-recently-used
 * list and autocompletion, and a tree view below lists logical drives, folders, files and the
 * entries of zip archives. Child lists load lazily: a node that may have children gets one child
 * with no Tag, which is replaced by GetChildNodes when the node is expanded or looked up. Each
 * node's Tag holds its full path, archive entries written as archive path, '@', entry name, and
 * its image index tells which menu actions and opening apply. Typing runs UpdateSelector, which
 * splits the text, finds the node with LookupNode and completes names with AutoComplete. The
 * _changeSelector flag is held while code changes the selector or tree itself, so the events this
 * raises are not handled again.
 */
using ICSharpCode.SharpZipLib.Zip;

using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Drareno.Controls;
using Drareno.Icons;
using Drareno.PageDesign;
using Drareno.PageDesign.Services;
using Drareno.Serial;
using Drareno.Services;
using Drareno.Util;

namespace Drareno.PageDesign.View {
	// Class for file browsing.
	internal class FileViewPage : TabPage, IFileExplorer, IMessageBoxContainer {
		/// <summary>
		/// Appended to a bare drive letter typed into the selector, turning "c" into "c:\".
		/// </summary>
		static readonly string DRV_EXT = @":\";
		static readonly char   DRV_SEP = ':';
		static readonly char   DIR_SEP = Path.DirectorySeparatorChar;
		/// <summary>
		/// Separates an archive file path from an entry name, both in node tags and in selector
		/// text.
		/// </summary>
		static readonly char   ARC_SEP = '@';
		/// <summary>
		/// Lets LookupNode split a path at either a folder or an archive separator.
		/// </summary>
		static readonly char[] SEP_CHARS = {
			Path.DirectorySeparatorChar,
			'@'
		};
		/// <summary>
		/// The order sets the image indices used everywhere: 0 open folder, 1 closed folder, 2
		/// drive, 3 plain file, 4 diagram, 5 page, 6 zip, 7 hpgl; tests such as ImageIndex &gt; 3
		/// (openable document) and &gt;= 3 (any file) depend on it.
		/// </summary>
		static readonly string[] ICONS   = {
			"Open.ico",
			"Closed.ico",
			"Drive.ico",
			"File.ico",
			"Diagram.ico",
			"Xml.ico",
			"Zip.ico",
			"Hpgl.ico"
		};
		DsgMainView    _view;
		ComboBox       _selector;
		TreeView       _treeView;
		FileViewMenu   _menu;
		/// <summary>
		/// True while this class is itself changing the selector text or tree, so the TextChanged,
		/// expand, collapse and select handlers skip their work.
		/// </summary>
		bool           _changeSelector;
		/// <summary>
		/// Lower-cased selector text after the last UpdateSelector run, used to ignore unchanged
		/// text and to tell when the user has deleted characters.
		/// </summary>
		string         _oldText;
		/// <summary>
		/// Largest number of items kept in the selector list; adding one more drops the oldest.
		/// </summary>
		int            _maxLength;
		/// <summary>
		/// Node under the mouse when the context menu opened; the menu click handlers act on it.
		/// </summary>
		TreeNode       _currentNode = null;
		MessageBoxInfo[] _boxes;
		/// <summary>
		/// False for hidden or system entries, which are then drawn in gray.
		/// </summary>
		static bool GetStatus(FileSystemInfo info) {
			FileAttributes attrs = info.Attributes;
			return
				((attrs & FileAttributes.Hidden) == 0) &&
				((attrs & FileAttributes.System) == 0);
		}
		/// <summary>
		/// System folders are not listed; hidden folders are listed only when filter is true (the
		/// menu's filter check is passed in).
		/// </summary>
		static bool GetDirectoryStatus(DirectoryInfo info, bool filter) {
			FileAttributes attrs = info.Attributes;
			return
				((attrs & FileAttributes.System) == 0) &&
				(((attrs & FileAttributes.Hidden) == 0) || filter);
		}
		/// <summary>
		/// With an '@', file is the text before the first '@' and entry the rest, dir stays null;
		/// otherwise the text splits at the last folder separator, so "c:\docs\rep" gives dir
		/// "c:\docs" and file "rep". With neither separator all three stay null.
		/// </summary>
		static void SplitFileName(
				string text, out string dir, out string file, out string entry) {
			dir   = null;
			file  = null;
			entry = null;
			int id = text.IndexOf(ARC_SEP);
			if(id >= 0) {
				entry = id < text.Length ? text.Substring(id + 1) : "";
				file  = text.Substring(0, id);
			} else {
				if((id = text.LastIndexOf(DIR_SEP)) >= 0) {
					dir  = text.Substring(0, id);
					file = text.Substring(id + 1);
				}
			}
		}
		static bool ValidFileOrDir(string text) {
			return File.Exists(text) || Directory.Exists(text);
		}
		/// <summary>
		/// Used to decide whether a found node is expanded: typing "c:\docs\" expands docs,
		/// "c:\docs" only selects it.
		/// </summary>
		static bool EndsWithSep(string text) {
			text = text.Trim();
			char ch = text[text.Length - 1];
			return (ch == DIR_SEP || ch == ARC_SEP);
		}
		/// <summary>
		/// A plain path is valid when it exists; "archive@name" is valid when the archive exists
		/// and contains that entry. Null, or an archive that cannot be read, gives false, the
		/// latter logged.
		/// </summary>
		static bool IsEntryValid(string entry) {
			bool result = false;
			if(entry != null) {
				int id = entry.IndexOf('@');
				if(id < 0) {
					result = Directory.Exists(entry) || File.Exists(entry);
				} else {
					string file  = entry.Substring(0, id);
					string name  = entry.Substring(id + 1);
					if(File.Exists(file)) {
						ZipFile zip = null;
						try {
							// The archive is opened read-only just for the lookup and closed in
							// finally.
							zip    = new ZipFile(new FileStream(file, FileMode.Open, FileAccess.Read));
							result = (zip.GetEntry(name) != null);
						} catch(Exception exception) {
							Logger.LogError(null, "FileViewPage.IsEntryValid", "Unable to open file " + file, exception);
						} finally {
							if(zip != null) {
								zip.Close();
							}
						}
					}
				}
			}
			return result;
		}
		public FileViewPage(DsgMainView view) :
				   base() {
			_view         = view;
			_changeSelector = false;
			_oldText        = "";
			_currentNode    = null;
			// Default MRU length until MaxMruLength is set.
			_maxLength      = 20;
			_menu            = new FileViewMenu(this);
			// _boxes[0] is the confirmation shown by OnClickDelete.
			_boxes = new MessageBoxInfo[] {
				new MessageBoxInfo(view, "DeleteBox", "Confirm Deletion", "Really delete ",
					MessageBoxButtons.OKCancel, MessageBoxIcon.Warning)
			};
			_treeView = new TreeView();
			_treeView.Location = new Point(0, 32);
			_treeView.Dock     = DockStyle.Fill;
			// images for selector
			_treeView.ImageList = IconLoader.LoadImages(ICONS);
			// Editable nodes
			_treeView.LabelEdit = true;
			// TreeView context-handling
			_treeView.ContextMenu = _menu;
			// needed in 'focus' events
			_treeView.HideSelection = false;
			_treeView.TabIndex = 2;
			// Handle events
			// update Node-Label.
			_treeView.BeforeLabelEdit += new NodeLabelEditEventHandler(OnTreeViewBeforeLabelEdit);
			_treeView.AfterLabelEdit  += new NodeLabelEditEventHandler(OnTreeViewAfterLabelEdit);
			// handle Node expand.
			_treeView.AfterExpand     += new TreeViewEventHandler(OnTreeViewExpand);
			_treeView.AfterCollapse   += new TreeViewEventHandler(OnTreeViewCollapse);
			// focus of Node changed for selection
			_treeView.AfterSelect     += new TreeViewEventHandler(OnTreeViewAfterSelect);
			// handles by keydown in _selector
			_treeView.DoubleClick     += new EventHandler(OnTreeViewClick);
			this.Controls.Add(_treeView);
			_selector          = new FlatComboBox();
			_selector.Dock     = DockStyle.Top;
			_selector.TabIndex = 1;
			_selector.KeyPress   += new KeyPressEventHandler(OnSelectorKeyPress);
			_selector.TextChanged += new EventHandler(OnSelectorTextChanged);
			this.Controls.Add(_selector);
			Name = "fileViewPage";
			Text = "Files"; // Text-property from TabPage.
		}
		public MessageBoxInfo[] MessageBoxes {
			get {
				return _boxes;
			}
		}
		/// <summary>
		/// Adding is case-insensitive: an item already present in any case is not added again.
		/// Setting _selector.Text raises TextChanged, so callers that want no autocompletion hold
		/// _changeSelector first, as UpdateSelectedFile and MruList do.
		/// </summary>
		public string SelectedFile {
			get {
				return _selector.Text;
			}
			set {
				if(value != null) {
					_selector.Text = value;
					_selector.Select(value.Length, 0);
					// update list with encountered items.
					string temp = value.ToLower();
					bool status = false;
					foreach(string item in _selector.Items) {
						if(item.ToLower() == temp) {
							status = true;
							break;
						}
					}
					if(!status) {
						_selector.Items.Add(value);
						if(_selector.Items.Count > _maxLength) {
							_selector.Items.RemoveAt(0);
						}
					}
				}
			}
		}
		/// <summary>
		/// Items that no longer exist are dropped; each kept item goes through SelectedFile under
		/// the guard, so the selector ends showing the last valid one.
		/// </summary>
		public ICollection MruList {
			get {
				return _selector.Items;
			}
			set {
				// take items from list into Selector-Collection.
				_selector.Items.Clear();
				if(value != null) {
					_changeSelector = true;
					foreach(Object item in value) {
						String file = item.ToString();
						if(IsEntryValid(file)) {
							SelectedFile = file;
						}
					}
					_changeSelector = false;
				}
			}
		}

		// this property is relevant when new files added. only filenames.
		public int MaxMruLength {
			get {
				return _maxLength;
			}
			set {
				// Clamped so at least one item is kept; 0 or a negative value becomes 1.
				_maxLength = System.Math.Max(value, 1);
			}
		}
		/// <summary>
		/// A disabled node is drawn gray but still shown; children adds the Tag-less child that
		/// makes the node expandable until real children are loaded.
		/// </summary>
		TreeNode CreateNode(
				string name, string tag, int imageIndex, bool enabled, bool children) {
			TreeNode node = new TreeNode(name, imageIndex, imageIndex);
			node.Tag       = tag;
			node.ForeColor = enabled ?
				SystemColors.ControlText : SystemColors.GrayText;
			if(children) {
				node.Nodes.Add(new TreeNode());
			}
			return node;
		}
		/// <summary>
		/// For a folder, lists subfolders and then files; files with no recognised extension appear
		/// only when the filter check is set. For an archive, lists its entries tagged "root@name".
		/// flag asks for each subfolder to be probed one level down so only non-empty ones get an
		/// expander; the probe passes false, so the recursion stops there. An unreadable folder
		/// gives an empty array; a single failing item is logged and skipped.
		/// </summary>
		TreeNode[] GetChildNodes(string root, bool flag) {
			ArrayList nodes = new ArrayList();
			// A trailing '@' comes from LookupNode loading an archive's children as "c:\a.zip@",
			// and means the archive itself.
			if(root.EndsWith("@")) {
				root = root.Substring(0, root.Length - 1);
			}
			if(root != null) {
				if(!FileUtil.HasArchiveExt(root)) {
					string[] dirs;
					try {
						dirs = Directory.GetDirectories(root);
					} catch(Exception exception) {
						Logger.LogError(this, "GetChildNodes", "Can't read Directory '" + root + "'", exception);
						return new TreeNode[0];
					}
					for(int i = 0; i < dirs.Length; i++) {
						string dir = dirs[i];
						try {
							DirectoryInfo info = new DirectoryInfo(dir);
							if(!GetDirectoryStatus(info, _menu.FilterChecked)) {
								continue;
							}
							// Costs one extra folder listing per subfolder.
							bool children = flag && GetChildNodes(dir, false).Length > 0;
							bool status   = GetStatus(info);
							TreeNode node = CreateNode(Path.GetFileName(dir), dir, 1, status, children);
							nodes.Add(node);
						} catch(Exception exception) {
							Logger.LogError(this, "GetChildNodes", "Can't process Directory '" + dir + "'", exception);
						}
					}
					String[] files = Directory.GetFiles(root);
					for(int i = 0; i < files.Length; i++) {
						String file = files[i];
						try {
							FileInfo info = new FileInfo(file);
							// Type defaults to plain file; the first matching extension test picks
							// the icon.
							int      type = 3;
							if(Path.HasExtension(file)) {
								if(FileUtil.HasDiagramExt(file)) {
									type = 4;
								} else if(FileUtil.HasPageExt(file)) {
									type = 5;
								} else if(FileUtil.HasArchiveExt(file)) {
									type = 6;
								} else if(FileUtil.HasHpglExt(file)) {
									type = 7;
								}
							}
							if(type > 3 || _menu.FilterChecked) {
								bool     status = GetStatus(info);
								TreeNode node   = CreateNode(Path.GetFileName(file), file, type, status, false);
								// Zip files get a Tag-less child so they can be expanded into
								// their entries.
								if(type == 6) {
									node.Nodes.Add(new TreeNode());
								}
								nodes.Add(node);
							}
						} catch(Exception exception) {
							Logger.LogError(this, "GetChildNodes", "Can't process File '" + file + "'", exception);
						}
					}
				} else {
					ZipFile file = null;
					try {
						file = new ZipFile(new FileStream(root, FileMode.Open, FileAccess.Read));
						foreach(ZipEntry entry in file) {
							String name = entry.Name;
							try {
								int type = 3;
								if(Path.HasExtension(name)) {
									if(FileUtil.HasDiagramExt(name)) {
										type = 4;
									} else if(FileUtil.HasPageExt(name)) {
										type = 5;
									} else if(FileUtil.HasArchiveExt(name)) {
										type = 6;
									} else if(FileUtil.HasHpglExt(name)) {
										type = 7;
									}
								}
								if(type > 3 || _menu.FilterChecked) {
									// Entries carry no file attributes, so they are always drawn
									// enabled.
									TreeNode node = CreateNode(
										name, root + "@" + name, type, true, false);
									if(type == 6) {
										node.Nodes.Add(new TreeNode());
									}
									nodes.Add(node);
								}
							} catch(Exception exception) {
								Logger.LogError(this, "GetChildNodes", "Can't process Entry '" + name
									+ "' in Archive '" + root + "'", exception);
							}
						}
					} catch(Exception exception) {
						Logger.LogError(this, "GetChildNodes", "Can't open Archive '" + root + "'", exception);
					} finally {
						if(file != null) {
							file.Close();
						}
					}
				}
			}
			TreeNode[] result = new TreeNode[nodes.Count];
			nodes.CopyTo(result);
			return result;
		}
		/// <summary>
		/// Walks down one path segment per level, matching lower-cased node text against the
		/// lower-cased path. A level still holding only its Tag-less child is first filled from
		/// full.Substring(0, offset). For "c:\docs\a.txt": "c:" matches the drive, offset becomes 3
		/// and "c:\" is loaded; "docs" matches, offset becomes 8 and "c:\docs\" is loaded; "a.txt"
		/// is then searched. Returns null when a segment has no match, and the node itself when a
		/// trailing separator leaves nothing to match.
		/// </summary>
		TreeNode LookupNode(TreeNodeCollection nodes, string path, string full, int offset) {
			if(nodes.Count == 1 && nodes[0].Tag == null) {
				TreeNode[] children = GetChildNodes(
					full.Substring(0, offset), true);
				nodes.Clear();
				nodes.AddRange(children);
			}
			int    index  = path.IndexOfAny(SEP_CHARS);
			string token  = index >= 0  ? path.Substring(0, index) : path;
			string tokens = index >= 0  ? path.Substring(index + 1) :
				null;
			foreach(TreeNode node in nodes) {
				string item = node.Text.ToLower();
				if(item == token) {
					return (tokens != null && tokens.Length > 0) ?
						LookupNode(node.Nodes, tokens, full, offset + index + 1) : node;
				}
			}
			return null;
		}
		/// <summary>
		/// Among nodes whose text starts with name: one match is returned with prefix set to its
		/// text; several return null with prefix cut to their common start, e.g. "report1" and
		/// "report2" for "rep" give "report". If the matches share nothing beyond name ("report",
		/// "readme" for "re") prefix becomes null. No match leaves prefix as the caller set it.
		/// </summary>
		TreeNode AutoComplete(TreeNodeCollection nodes, string name, ref string prefix) {
			bool first  = false;
			TreeNode exact = null;
			foreach(TreeNode node in nodes) {
				string item = node.Text.ToLower();
				if(item.StartsWith(name)) {
					if(!first) {
						exact  = node;
						prefix = item;
						first  = true;
					} else {
						exact = null;
						int offset = name.Length;
						int minOff = System.Math.Min(item.Length, prefix.Length);
						while(offset < minOff && item[offset] == prefix[offset]) {
							offset++;
						}
						if(offset == name.Length) {
							prefix = null;
							break;
						} else {
							prefix = prefix.Substring(0, offset);
						}
					}
				}
			}
			return exact;
		}
		/// <summary>
		/// Shows the node's path in the selector under the guard so UpdateSelector does not run on
		/// it.
		/// </summary>
		void UpdateSelectedFile(TreeNode node) {
			if(!_changeSelector) {
				_changeSelector    = true;
				SelectedFile = node != null ? (string) node.Tag : "";
				_changeSelector    = false;
			}
		}
		/// <summary>
		/// Opens only documents (image index above 3) and adds them to the recent files; also runs
		/// on Enter in the selector, acting on the node UpdateSelector selected.
		/// </summary>
		internal void OnTreeViewClick(Object source, EventArgs args) {
			TreeNode node = _treeView.SelectedNode;
			if(node != null && node.ImageIndex > 3) {
				string file = (string) node.Tag;
				try {
					SelectedFile = file;
					_view.DiagramHandler.Open(file);
					_view.MainMenu.AddRecentFile(file);
				} catch(Exception exception) {
					Logger.LogError(this, "OnTreeViewClick", "Unable to open File '" + file + "'", exception);
				}
			}
		}

		/// <summary>
		/// A Tag-less node is a new folder from OnClickNewFolder: an empty or cancelled label
		/// removes it, a new name creates the folder. Other nodes are renamed on disk by moving,
		/// indices below 3 as folders and the rest as files. The new path is the parent's Tag, a
		/// separator and the label, e.g. "c:\docs" and "new" give "c:\docs\new".
		/// </summary>
		void OnTreeViewAfterLabelEdit(Object source, NodeLabelEditEventArgs args) {
			// no change when aborted.
			if(args.Node != null) {
				TreeNode node   = args.Node;
				TreeNode parent = node.Parent;
				string   path   = (string) parent.Tag + DIR_SEP + args.Label;
				bool     flag   = false;
				try {
					if(node.Tag == null) {
						if(args.Label == null || args.Label.Length == 0) {
							parent.Nodes.Remove(node);
						} else if(!ValidFileOrDir(path)) {
							Directory.CreateDirectory(path);
							node.Tag = path;
							flag     = true;
						}
					} else {
						if(node.ImageIndex < 3) {
							Directory.Move((string) node.Tag, path);
							node.Tag = path;
							node.Text = args.Label;
							flag = true;
						} else {
							File.Move((string) node.Tag, path);
							node.Tag = path;
							node.Text = args.Label;
							flag = true;
						}
					}
				} catch(Exception exception) {
					Logger.LogError(this, "AfterLabelEdit",
						"Invalid Directory Name '" + path + "'", exception);
				}
				// Cancelling restores the old label when nothing was created or moved.
				args.CancelEdit = !flag;
			}
		}
		void OnTreeViewBeforeLabelEdit(Object source, NodeLabelEditEventArgs args) {
			if(args.Node != null) {
				// Allow edit of Nodes except Root-Nodes
				args.CancelEdit = args.Node.Parent == null;
			}
		}

		/// <summary>
		/// Rereads the folder or archive on every expand, so the Tag-less child and any stale
		/// entries are replaced. Skipped under the guard, which keeps OnClickNewFolder's new node
		/// from being wiped by the reload.
		/// </summary>
		void OnTreeViewExpand(Object source, TreeViewEventArgs args) {
			if(!_changeSelector) {
				TreeNode node = args.Node;
				if(node != null) {
					// update imageIndex of Nodes
					if(node.ImageIndex == 1) {
						node.ImageIndex = node.SelectedImageIndex = 0;
					}
					// load child nodes and update
					TreeNode[] nodes = GetChildNodes((string) node.Tag, true);
					node.Nodes.Clear();
					node.Nodes.AddRange(nodes);
					// update filename
					UpdateSelectedFile(node);
				}
			}
		}
		/// <summary>
		/// Drops the loaded children and puts back one Tag-less child, so the next expand reads the
		/// disk again.
		/// </summary>
		void OnTreeViewCollapse(Object source, TreeViewEventArgs args) {
			if(!_changeSelector) {
				TreeNode node = args.Node;
				if(node != null) {
					if(node.ImageIndex == 0) {
						node.ImageIndex = node.SelectedImageIndex = 1;
					}
					node.Nodes.Clear();
					node.Nodes.Add(new TreeNode());
					// update filename
					UpdateSelectedFile(node);
				}
			}
		}

		/// <summary>
		/// Keeps the selector showing the path of whichever node is selected.
		/// </summary>
		void OnTreeViewAfterSelect(Object sender, TreeViewEventArgs e) {
			UpdateSelectedFile(e.Node);
		}

		void OnSelectorKeyPress(Object sender, KeyPressEventArgs e) {
			if(e.KeyChar == '\r') {
				OnTreeViewClick(sender, EventArgs.Empty);
			}
		}
		void OnSelectorTextChanged(Object sender, EventArgs args) {
			UpdateSelector();
		}
		/// <summary>
		/// Works on lower-cased text and returns if it equals _oldText. An existing path selects
		/// its node; a partial last name inside an existing folder, or a partial entry after '@',
		/// is completed against the loaded children. The selector's colour signals the result:
		/// normal when resolved, gray for a partial match, red when nothing matches.
		/// </summary>
		internal void UpdateSelector() {
			if(!_changeSelector) {
				string text = _selector.Text.ToLower();
				if(text != _oldText) {
					_changeSelector = true;
					// True when the user deleted characters; then no drive suffix or completion is
					// added, or the deleted text would come straight back.
					bool moving     = _oldText.StartsWith(text);
					string dir, file, entry;
					SplitFileName(text, out dir, out file, out entry);
					if(entry == null) {
						// Typing with no ":" yet is taken to be a drive letter, so ":\" is
						// appended. For example "c" is checked as "c:\". A rooted path ("/tmp" where
						// there are no drive letters) is taken as it is.
						if(text.IndexOf(DRV_SEP) < 0 && !moving && !Path.IsPathRooted(text)) {
							text += DRV_EXT;
							if(_menu.CompleteChecked) {
								_selector.Text += DRV_EXT;
								_selector.Select(_selector.Text.Length, 0);
							}
						}
						if(ValidFileOrDir(text)) {
							TreeNode node = LookupNode(_treeView.Nodes, text, text, 0);
							if(node != null) {
								_selector.ForeColor = SystemColors.ControlText;
								_treeView.SelectedNode = node;
								// LookupNode loads the levels it passes through but not the final
								// node, so its children are loaded here for the next typed
								// segment.
								if(node.Nodes.Count == 1 && node.Nodes[0].Tag == null) {
									TreeNode[] children = GetChildNodes(text, true);
									node.Nodes.Clear();
									node.Nodes.AddRange(children);
								}
								if(EndsWithSep(text)) {
									node.Expand();
								}
							}
						} else {
							// For "c:\docs\rep" this finds the docs node and completes "rep" among
							// its children.
							if(file != null && file.Length > 0 && Directory.Exists(dir)) {
								TreeNode     node   = LookupNode(_treeView.Nodes, dir, dir, 0);
								if(node != null && !moving) {
									string       prefix = file;
									TreeNode exact  = AutoComplete(node.Nodes, file, ref prefix);
									if(_menu.CompleteChecked) {
										if(exact != null) {
											// A single match replaces the text with its full path,
											// plus a separator for folders so typing carries on
											// inside it; SelectedFile runs under the guard.
											text = (string)exact.Tag;
											_treeView.SelectedNode = exact;
											if(exact.Nodes.Count == 1 && exact.Nodes[0].Tag == null) {
												TreeNode[] children = GetChildNodes(text, true);
												exact.Nodes.Clear();
												exact.Nodes.AddRange(children);
											}
											exact.Expand();
											SelectedFile    = (exact.ImageIndex >= 3) ? text :
												text + DIR_SEP;
											_selector.ForeColor = SystemColors.ControlText;
										} else if(prefix != null) {
											// Appends the part the matches share beyond what was
											// typed; with no match prefix equals file and nothing
											// is added.
											_selector.Text += prefix.Substring(file.Length);
											_selector.Select(_selector.Text.Length, 0);
										} else {
											_selector.ForeColor = SystemColors.GrayText;
										}
									} else {
										_selector.ForeColor = (exact == null && prefix == null) ?
											Color.Red :
											SystemColors.GrayText;
									}
								} else {
									_selector.ForeColor = moving ? 
										SystemColors.GrayText : Color.Red;
								}
							} else {
								_selector.ForeColor = Color.Red;
							}
						}
					} else {
						// file is the archive path before '@'. The whole text is first tried as a
						// node path, since LookupNode also splits at '@'; otherwise the entry name
						// is completed among the archive node's children.
						if(File.Exists(file)) {
							TreeNode node = LookupNode(_treeView.Nodes, text, text, 0);
							if(node != null) {
								_selector.ForeColor    = SystemColors.ControlText;
								_treeView.SelectedNode = node;
							} else {
								if((node = LookupNode(_treeView.Nodes, file, file, 0)) != null && !moving) {
									string       prefix = entry;
									TreeNode exact  = AutoComplete(node.Nodes, entry, ref prefix);
									if(_menu.CompleteChecked) {
										if(exact != null) {
											text = (string)exact.Tag;
											_treeView.SelectedNode = exact;
											SelectedFile   = (exact.ImageIndex >= 3) ? text :
												text + DIR_SEP;
											_selector.ForeColor = SystemColors.ControlText;
										} else if(prefix != null) {
											_selector.Text += prefix.Substring(entry.Length);
											_selector.Select(_selector.Text.Length, 0);
										} else {
											_selector.ForeColor = SystemColors.GrayText;
										}
									} else {
										_selector.ForeColor = (exact == null && prefix == null) ?
											Color.Red :
											SystemColors.GrayText;
									}
								} else {
									_selector.ForeColor = moving ? 
										SystemColors.GrayText : Color.Red;
								}
							}
						} else {
							_selector.ForeColor = Color.Red;
						}
					}
					// Stores the text as now shown, completions included, so the next change is
					// compared against it.
					_oldText = _selector.Text.ToLower();
					_changeSelector = false;
				}
			}
		}
		/// <summary>
		/// Acts on the node under the mouse, not the selected one. Archive entries, whose Tag holds
		/// '@', cannot be renamed, created or deleted, drives cannot be renamed, and Open needs a
		/// document node.
		/// </summary>
		internal void OnMenuPopup(Object sender, EventArgs e) {
			Point loc = _treeView.PointToClient(Control.MousePosition);
			_currentNode = _treeView.GetNodeAt(loc);
			bool archived = _currentNode != null && _currentNode.Tag != null && ((string) _currentNode.Tag).IndexOf('@') >= 0;
			_menu.OpenEnabled   = _currentNode != null && _currentNode.ImageIndex > 3;
			_menu.RenameEnabled = !archived && _currentNode != null && _currentNode.Parent != null;
			_menu.NewDelEnabled = !archived;
		}

		internal void OnClickRename(Object sender, EventArgs e) {
			if(_currentNode != null) {
				_currentNode.BeginEdit();
			}
		}

		/// <summary>
		/// On a file the new folder goes into the file's parent, otherwise into the node itself. An
		/// empty, Tag-less node is inserted first and edited; OnTreeViewAfterLabelEdit then creates
		/// the folder or removes the node.
		/// </summary>
		internal void OnClickNewFolder(Object sender, EventArgs e) {
			if(_currentNode != null && !_changeSelector) {
				_changeSelector = true;
				TreeNode parent = _currentNode.ImageIndex >= 3 && _currentNode.Parent != null ?
					_currentNode.Parent : _currentNode;
				TreeNode node   = new TreeNode("", 1, 1);
				parent.Nodes.Insert(0, node);
				if(!parent.IsExpanded) {
					parent.Expand();
				}
				node.BeginEdit();
				_changeSelector = false;
			}
		}

		/// <summary>
		/// Files are deleted directly and folders with all their contents; the node leaves the tree
		/// only if deletion succeeds, and a failure is logged.
		/// </summary>
		internal void OnClickDelete(Object sender, EventArgs e) {
			if(_currentNode != null) {
				DialogResult result = _boxes[0].Show();
				if(result == DialogResult.OK) {
					try {
						if(_currentNode.ImageIndex >= 3) {
							File.Delete((string) _currentNode.Tag);
						} else {
							Directory.Delete((string) _currentNode.Tag,
								true);
						}
						_currentNode.Parent.Nodes.Remove(
							_currentNode);
						_currentNode = null;
					} catch(Exception exception) {
						Logger.LogError(this, "OnClickDelete", "Unable to delete '" + _currentNode.Tag + "'", exception);
					}
				}
			}
		}

		/// <summary>
		/// On first showing, adds one node per logical drive, labelled without its trailing
		/// separator ("c:\" becomes "c:") to match LookupNode's first segment. Drives that do not
		/// exist are grayed, and the first existing one is selected. The selector gets focus each
		/// time the tab becomes visible.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e) {
			if(Visible) {
				if(_treeView.Nodes.Count < 1) {
					TreeNode selected = null;
					String[] drives = Directory.GetLogicalDrives();
					foreach(String drive in drives) {
						try {
							bool     status = Directory.Exists(drive);
							TreeNode node = CreateNode(
								drive.Substring(0, drive.Length - 1), drive, 2,
								status, true);
							_treeView.Nodes.Add(node);
							if(status && selected == null) {
								// get first 'valid' drive.
								selected = node;
							}
						} catch(Exception exception) {
							Logger.LogError(this, "OnVisibleChanged", "Unable to process drive '" + drive + "'", exception);
						}
					}
					_treeView.SelectedNode = selected;
				}
				_selector.Focus();
			}
			base.OnVisibleChanged(e);
		}
	}
}
