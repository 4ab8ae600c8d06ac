/*
 * Static helpers for a resource editor: they read and write the version history and language list
 * in a resource XML document, turn such documents into a WinForms tree with icons and status
 * colours, move the selection through that tree in pre-order, and pack or unpack resource files
 * through zip archives. The version and language helpers expect a "Root" element whose "History"
 * and "Languages" children hold one element per version or language code, named by that version or
 * code. Installing an archive runs on a background thread owned by the nested Loader. For each
 * target file that already exists, it pauses until the dialog reports a button choice, then
 * overwrites, merges, skips or stops.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using System.Threading;
using Drareno.Serial;
using Drareno.Logging;

namespace Drareno.Resources
{
	/// <summary>
	/// Holds only static members; the private constructor and the single instance field exist so
	/// the static methods have an object to pass as the log source.
	/// </summary>
	public class RscUtil
	{
        /// <summary>
        /// Reads the name of the last History child, expected as "v&lt;major&gt;.&lt;minor&gt;",
        /// and bumps the minor number, so "v2.3" gives "v2.4". If that name cannot be split and
        /// parsed, the result is "v" plus the number of History children plus ".0", so five
        /// children ending in an unparsable name give "v5.0". A missing document, Root or History
        /// gives "v1.0".
        /// </summary>
        public static string GetNextVersion(XmlDocument doc)
        {
            if (doc != null)
            {
                XmlElement root = doc["Root"];
                if (root != null)
                {
                    XmlElement history = root["History"];
                    if (history != null)
                    {
                        try
                        {
                            // Major is the text between the leading character and the first dot,
                            // and minor is everything after that dot, so "v10.12" parses as 10 and
                            // 13 after the increment.
                            string str = history.LastChild.Name;
                            int n = str.IndexOf('.');
                            int major = Int32.Parse(str.Substring(1, n - 1));
                            int minor = Int32.Parse(str.Substring(n + 1)) + 1;

                            return "v" + major + "." + minor;
                        }
                        catch (Exception) { }
                        return "v" + history.ChildNodes.Count + ".0";
                    }
                }
            }
            return "v1.0";
        }

        /// <summary>
        /// Returns the name of the last History child; InsertVersion appends each new version
        /// element at the end, so that is the newest one inserted.
        /// </summary>
        public static string GetCurrentVersion(XmlDocument doc)
        {
            if (doc != null)
            {
                XmlElement root = doc["Root"];
                if (root != null)
                {
                    XmlElement history = root["History"];
                    if (history != null && history.LastChild != null)
                    {
                        // An empty History has a null LastChild and falls through to the
                        // default "v1.0".
                        return history.LastChild.Name;
                    }
                }
            }
            return "v1.0";
        }

        /// <summary>
        /// Creates or updates the History element named by version, then stamps Date, Text and the
        /// current OS user name as Author. An existing element of that name keeps its position and
        /// only has its attributes replaced, so updating an older version does not change what
        /// GetCurrentVersion returns. The version string becomes an element name, so it must be a
        /// valid XML name. Nothing happens if the document, Root or History is missing.
        /// </summary>
        public static void InsertVersion(XmlDocument doc, string version, string date, string comment)
        {
            if (doc != null)
            {
                XmlElement root = doc["Root"];
                if (root != null)
                {
                    XmlElement history = root["History"];
                    if (history != null)
                    {
                        // The indexer finds the first child element with exactly this name, so
                        // inserting the same version twice does not create a duplicate.
                        XmlElement ver = history[version];
                        if (ver == null)
                        {
                            ver = doc.CreateElement(version);
                            history.AppendChild(ver);
                        }
                        ver.SetAttribute("Date", date);
                        ver.SetAttribute("Text", comment);
                        ver.SetAttribute("Author", Environment.UserName);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the Languages children with one empty element per code, in array order, using
        /// each code as an element name. Nothing changes when the document, the array, Root or
        /// Languages is missing, and an empty array leaves Languages empty.
        /// </summary>
        public static void SetLanguages(XmlDocument doc, string[] codes )
        {
            if (doc != null && codes != null)
            {
                XmlElement root = doc["Root"];
                if (root != null)
                {
                    XmlElement languages = root["Languages"];
                    if (languages != null)
                    {
                        // RemoveAll clears the attributes of Languages as well as its children
                        // before the new list is written.
                        languages.RemoveAll();
                        foreach (string code in codes)
                        {
                            XmlElement lng = doc.CreateElement(code);
                            languages.AppendChild(lng);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the names of the Languages children in document order, the reverse of
        /// SetLanguages. Without a document, Root or Languages the result is the single code "en",
        /// and an empty Languages element gives an empty array. Every child node counts, so an XML
        /// comment inside Languages would appear as "#comment".
        /// </summary>
        public static string[] GetLanguages(XmlDocument doc)
        {
            string[] result = new string[] { "en" };
            if (doc != null)
            {
                XmlElement root = doc["Root"];
                XmlElement lngs = (root != null) ? root["Languages"] : null;
                if (lngs != null)
                {
                    result = new string[lngs.ChildNodes.Count];
                    int i = 0;
                    foreach (XmlNode n in lngs.ChildNodes)
                    {
                        result[i++] = n.Name;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the display tree for an XML element recursively. The image index encodes the node
        /// kind: 2 for menus, 3 for items, 4 for a Resources group, 6 for MessageBoxes and 0
        /// otherwise; leaves carrying text get 1 and resource entries get 5. A node's Tag holds the
        /// XmlNode whose text is edited through it, or null when the node only groups others. A
        /// null argument yields a placeholder node labelled "&lt;null&gt;".
        /// </summary>
        public static TreeNode ParseNode(XmlNode root)
        {
            if (root == null)
            {
                return new TreeNode("<null>");
            }
            int imageIndex = 0;
            if (root.Name == "Menu" || root.Name == "ContextMenu")
            {
                imageIndex = 2;
            }
            else if (root.Name == "Item")
            {
                imageIndex = 3;
            }
            else if (root.Name == "Resources")
            {
                imageIndex = 4;
            }
            else if (root.Name == "MessageBoxes")
            {
                imageIndex = 6;
            }
            
            // The tag starts as null and is set below only when a Text child is found.
            TreeNode node = CreateTreeNode(root, root.Name, imageIndex, null);
            // A status bar keeps its Text directly and its panels under Panels; each panel becomes
            // a "Panel" leaf tagged with its own XML node.
            if (root.Name == "StatusBar")
            {
                XmlNode text = root["Text"];
                if (text != null)
                {
                    node.Tag = text;
                    // Only a plain node (index 0) switches to the text icon, so a menu or item
                    // with text keeps its own icon.
                    if (node.ImageIndex == 0)
                    {
                        node.SelectedImageIndex = node.ImageIndex = 1;
                    }
                }
                XmlNode panel = root["Panels"];
                if (panel != null)
                {
                    foreach (XmlNode n in panel)
                    {
                        TreeNode child = CreateTreeNode(n, "Panel", 1, n);
                        node.Nodes.Add(child);
                    }
                }
            }
            else if (root.Name == "ColumnHeader")
            {
                // Every child of a column header, element or not, becomes a "Column" leaf tagged
                // with that child.
                foreach (XmlNode n in root.ChildNodes)
                {
                    TreeNode child = CreateTreeNode(n, "Column", 1, n);
                    node.Nodes.Add(child);
                }
            }
            else if (root.Name == "Title" || root.Name == "Help")
            {
                // Title and Help hold their text directly, so the single "Text" leaf is tagged
                // with the Title or Help element itself while the parent node stays untagged.
                TreeNode child = CreateTreeNode(root, "Text", 1, root);
                node.Nodes.Add(child);
            }
            else
            {
                foreach (XmlNode n in root.ChildNodes)
                {
                    // Whitespace, comments and other non-element nodes are skipped, but only in
                    // this general branch.
                    if (!(n is XmlElement)) continue;

                    string name = n.Name;
                    if (name == "Text")
                    {
                        // A Text child makes this node itself editable instead of adding a child
                        // node.
                        node.Tag = n;
                        if (node.ImageIndex == 0)
                        {
                            node.SelectedImageIndex = node.ImageIndex = 1;
                        }
                    }
                    else if (node.ImageIndex == 4)
                    {
                        // Children of a Resources group become flat resource leaves and are not
                        // descended into.
                        TreeNode child = ParseResource(n);
                        node.Nodes.Add(child);
                    }
                    else if (node.ImageIndex == 6)
                    {
                        // Children of MessageBoxes are parsed as message boxes with Caption and
                        // Text leaves.
                        TreeNode child = ParseMsgBox(n);
                        node.Nodes.Add(child);
                    }
                    else if (name != "History" && name != "Languages")
                    {
                        // History and Languages are document metadata read by the version and
                        // language helpers, so they are left out of the tree.
                        TreeNode child = ParseNode(n);
                        node.Nodes.Add(child);
                    }
                }
            }
            return node;
        }

        /// <summary>
        /// Creates a node that uses the same icon when selected and unselected, and colours its
        /// text from the Status attribute: red for Obsolete, gray for Unknown, blue for Inserted. A
        /// missing attribute reads as an empty string and keeps the default colour, and a null or
        /// non-element node is never coloured.
        /// </summary>
        static TreeNode CreateTreeNode(XmlNode node, String name, int imageIndex, XmlNode tag)
        {
            TreeNode result = new TreeNode(name, imageIndex, imageIndex);
            result.Tag = tag;
            XmlElement element = node as XmlElement;
            if (element != null)
            {
                string status = element.GetAttribute("Status");
                if (status == "Obsolete")
                {
                    result.ForeColor = Color.Red;
                }
                else if (status == "Unknown")
                {
                    result.ForeColor = Color.Gray;
                }
                else if (status == "Inserted")
                {
                    result.ForeColor = Color.Blue;
                }
            }
            return result;
        }

        /// <summary>
        /// Each resource entry becomes a leaf with icon 5, labelled by its element name and tagged
        /// with its own node so its content can be edited.
        /// </summary>
        static TreeNode ParseResource(XmlNode node)
        {
            return CreateTreeNode(node, node.Name, 5, node);
        }

        /// <summary>
        /// A message box node is untagged and gets exactly two leaves, Caption then Text. If either
        /// element is missing, CreateTreeNode receives null and the leaf is still added, labelled
        /// but with a null Tag.
        /// </summary>
        static TreeNode ParseMsgBox( XmlNode node )
        {
            TreeNode root = CreateTreeNode(node, node.Name, 6, null);
            XmlNode caption = node["Caption"];
            TreeNode child = CreateTreeNode(caption, "Caption", 1, caption);
            root.Nodes.Add(child);
            XmlNode text = node["Text"];
            child = CreateTreeNode(text, "Text", 1, text);
            root.Nodes.Add(child);
            return root;
        }


        /// <summary>
        /// Builds a readable path from the top node down to this one by joining labels with " / ",
        /// leaving out any non-top level labelled "Controls". For top node "Form1" with a child
        /// "Controls" holding "button1", the result is "Form1 / button1". A null node gives an
        /// empty string.
        /// </summary>
        public static string GetElementName(TreeNode node)
        {
            if (node == null)
            {
                return "";
            }
            else if (node.Parent == null)
            {
                return node.Text;
            }
            else if (node.Text == "Controls")
            {
                return GetElementName(node.Parent);
            }
            return GetElementName(node.Parent) + " / " + node.Text;
        }

        /// <summary>
        /// Moves the selection one step forward in pre-order: to the first child if there is one,
        /// otherwise to the next sibling of the node or of the nearest non-top-level ancestor that
        /// has one. Top-level nodes have no Parent, so the selection never passes from one
        /// top-level tree to the next. With nothing selected, the first top-level node is chosen.
        /// </summary>
        public static void SelectNextTreeNode(TreeView treeView)
        {
            TreeNode node = treeView.SelectedNode;
            if (node != null)
            {
                if (node.Nodes.Count > 0)
                {
                    treeView.SelectedNode = node.FirstNode;
                }
                else
                {
                    TreeNode right = GetRightBrother(node);
                    if (right != null)
                    {
                        treeView.SelectedNode = right;
                    }
                }
            }
            else if (treeView.Nodes.Count > 0)
            {
                treeView.SelectedNode = treeView.Nodes[0];
            }
        }

        /// <summary>
        /// Moves the selection one step backward in pre-order: to the deepest last descendant of
        /// the previous sibling, or to the parent when the node is a first child. A top-level node
        /// has no Parent, so it stays selected. With nothing selected, the deepest last descendant
        /// of the first top-level node is chosen.
        /// </summary>
        public static void SelectPrevTreeNode(TreeView treeView)
        {
            TreeNode node = treeView.SelectedNode;
            if (node != null)
            {
                TreeNode left = GetLeftBrother(node);
                if (left != null)
                {
                    treeView.SelectedNode = left;
                }
            }
            else if (treeView.Nodes.Count > 0)
            {
                treeView.SelectedNode = GetRightLeaf(treeView.Nodes[0]);
            }
        }

        /// <summary>
        /// Returns null for a null or top-level node, which the caller treats as no move.
        /// </summary>
        static TreeNode GetLeftBrother(TreeNode n)
        {
            if (n == null || n.Parent == null)
            {
                return null;
            }
            TreeNode parent = n.Parent;
            int i = parent.Nodes.IndexOf(n) - 1;
            if (i >= 0)
            {
                return GetRightLeaf(parent.Nodes[i]);
            }
            return n.Parent;
        }

        /// <summary>
        /// Climbs one level each time the node is a last child, so the recursion ends at a
        /// top-level ancestor, which yields null.
        /// </summary>
        static TreeNode GetRightBrother(TreeNode n)
        {
            if (n == null || n.Parent == null)
            {
                return null;
            }
            TreeNode parent = n.Parent;
            int i = parent.Nodes.IndexOf(n) + 1;
            if (i < parent.Nodes.Count)
            {
                return parent.Nodes[i];
            }
            return GetRightBrother(n.Parent);
        }

        /// <summary>
        /// Follows LastNode down to a childless node; a null input is returned as is.
        /// </summary>
        static TreeNode GetRightLeaf(TreeNode n)
        {
            if (n != null && n.Nodes.Count > 0)
            {
                return GetRightLeaf(n.LastNode);
            }
            return n;
        }




        // singleton
        static RscUtil instance = new RscUtil();

        ///
		/// Constructor
		///
		private RscUtil()
		{
		}

		/// <summary>
		/// Looks up the named entry in resources.zip in the application's startup directory. Its
		/// decompressed bytes are copied into a memory stream rewound to position 0, so the caller
		/// can read it after the archive is closed. Returns null when the archive or the entry is
		/// missing; the name must match the entry name stored in the zip.
		/// </summary>
		public static System.IO.Stream GetResourceStream(string name)
		{
            System.IO.Stream result = null;
            string path = Application.StartupPath + Path.DirectorySeparatorChar + "resources.zip";
            if (System.IO.File.Exists(path))
            {
                ZipFile zip = new ZipFile(new System.IO.FileStream(
                    path, System.IO.FileMode.Open, System.IO.FileAccess.Read));
                ZipEntry entry = zip.GetEntry(name);
                if (entry != null)
                {
                    // 32 KB is only the initial capacity; the memory stream grows as needed.
                    result = new System.IO.MemoryStream(32 * 1024);
                    byte[] buffer = new byte[32 * 1024];
                    System.IO.Stream inStr = zip.GetInputStream(entry);
                    int size;
                    while ((size = inStr.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        result.Write(buffer, 0, size);
                    }
                    result.Position = 0;
                    inStr.Close();
                }
                zip.Close();
            }
            return result;
		}

        /// <summary>
        /// Writes each listed file, read from common plus its relative name, as an entry of a new
        /// zip at archive. The text is re-encoded line by line as UTF-16, and a marker pattern is
        /// removed on the way. Missing files are logged and skipped. A failure while copying one
        /// file is logged and the entry is still closed, so the archive continues. The result is
        /// false only when an exception reaches the outer handler, such as when the archive file
        /// cannot be created; skipped files still give true.
        /// </summary>
        public static bool CreateArchive(string archive, string common, string pattern, string[] files)
        {
            if (pattern != null && pattern.Length > 0)
            {
                // A non-empty pattern is trimmed and given one trailing space, so " XX " removes
                // the text "XX " from lines; a null or empty pattern turns removal off.
                pattern = pattern.Trim() + " ";
            }
            else
            {
                pattern = null;
            }
            ZipOutputStream zip = null;
            try
            {
                LogService.LogDebug(instance, "CreateArchive", "Creating Archive '" + archive + "'");
                zip = new ZipOutputStream(new FileStream(archive, FileMode.Create, FileAccess.Write));
                // Sets the deflate compression level on SharpZipLib's 0 to 9 scale.
                zip.SetLevel(5);
                if (pattern != null)
                {
                    LogService.LogDebug(instance, "CreateArchive", "Remove all occurences of '" + pattern + "'");
                }
                int n = 0;
                byte[] buffer = new byte[65536];
                foreach (string file  in files)
                {
                    // Both the entry name and the path read from use ".Text" in place of ".text".
                    string name = file.Replace(".text", ".Text");
                    // common is prefixed as is, with no separator added, so it must already end
                    // with one.
                    string full = common + name;
                    LogService.LogDebug(instance, "CreateArchive", "File=" + full);
                    if (File.Exists(full))
                    {
                        ZipEntry entry = new ZipEntry(name);
                        zip.PutNextEntry(entry);
                        FileStream str = null;
                        try
                        {
                            str = new FileStream(full, FileMode.Open, FileAccess.Read);
                            MemoryStream mem = new MemoryStream(32 * 1024);
                            // Lines are rewritten as UTF-16 with a byte order mark, whatever the
                            // source encoding, and every line ends with the writer's newline.
                            StreamWriter writer = new StreamWriter(mem, System.Text.Encoding.Unicode);
                            using (StreamReader reader = new StreamReader(str))
                            {
                                string line;
                                while ((line = reader.ReadLine()) != null)
                                {
                                    // A line with a match counts once in n, however many
                                    // occurrences Replace removes from it.
                                    if (pattern != null && line.IndexOf(pattern) > 0)
                                    {
                                        n++;
                                        line = line.Replace(pattern, "");
                                    }
                                    writer.WriteLine(line);
                                }
                            }
                            // Flushing pushes buffered text into the memory stream before it is
                            // rewound and copied into the zip entry.
                            writer.Flush();
                            mem.Position = 0;
                            int size;
                            while ((size = mem.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                zip.Write(buffer, 0, size);
                            }
                            writer.Close();
                        }
                        catch (Exception ex)
                        {
                            LogService.LogError(instance, "CreateArchive",
                                "Unable to copy File '" + name + "' to Archive '" + archive + "'", ex);
                        }
                        finally
                        {
                            if (str != null)
                            {
                                str.Close();
                            }
                        }
                        // The entry is closed even after a copy error, so the next file gets its
                        // own entry.
                        zip.CloseEntry();
                        zip.Flush();
                    }
                    else
                    {
                        LogService.LogWarning(instance, "CreateArchive", "File not found: " + full);
                    }
                }
                if (pattern != null)
                {
                    LogService.LogDebug(instance, "CreateArchive", "Replaced '" + pattern + "' in " + n + " lines.");
                }
            }
            catch (Exception ex)
            {
                LogService.LogError(instance, "CreateArchive", "Creation of Archive '" + archive + "' failed", ex);
                // Clearing zip is what makes the method report failure.
                zip = null;
            }
            finally
            {
                if (zip != null)
                {
                    zip.Close();
                }
            }
            return (zip != null);
        }

        /// <summary>
        /// Holds the running Loader. Each InstallArchive call that finds its archive replaces it,
        /// and it is cleared when the user cancels.
        /// </summary>
        static Loader loader = null;

        /// <summary>
        /// Starts an asynchronous install of the archive's entries into common, and returns true
        /// once the Loader has started, before any file is written. The lock on the class type
        /// keeps two calls from creating loaders at the same moment, but it does not wait for an
        /// earlier install to finish. A missing archive, or an exception while starting, gives
        /// false.
        /// </summary>
        public static bool InstallArchive(IRscDialog box, string common, string archive)
        {
            lock (typeof(RscUtil))
            {
                LogService.LogDebug(instance, "InstallArchive", "CommonDir=" + common + ", Archive=" + archive);
                try
                {
                    if (File.Exists(archive))
                    {
                        loader = new Loader(box, common, archive);
                        return true;
                    }
                    else
                    {
                        LogService.LogWarning(instance, "InstallArchive", "Archive not found: " + archive);
                    }
                }
                catch (Exception ex)
                {
                    LogService.LogError(null, "InstallArchive", "Unable to read resource file", ex);
                }
            }
            return false;
        }






        /// <summary>
        /// Runs one install: a worker thread walks the zip entries while the dialog collects the
        /// user's choice for each file that already exists. The two sides meet through Monitor on
        /// this object: the worker waits, and OnButtonPressed stores state and pulses.
        /// </summary>
        private class Loader
        {
            IRscDialog box;
            string common;
            string archive;
            Thread thread;
            ButtonState state;
            /// <summary>
            /// One serializer instance is shared by all loaders for merging.
            /// </summary>
            static ControlSerializer serializer = new ControlSerializer();
 
            /// <summary>
            /// Buttons are disabled and the handler is attached before the worker starts, so the
            /// user can answer only once the worker asks.
            /// </summary>
            public Loader(IRscDialog box, string common, string archive)
            {
                this.common = common;
                this.archive = archive;
                this.box = box;
                box.EnableButtons = false;
                box.FileName = "";
                box.ButtonPressed += new ButtonPressedHandler(OnButtonPressed);
                thread = new Thread(new ThreadStart(LoadFiles));
                // The apartment state must be set before Start; the worker runs in a
                // single-threaded apartment.
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                box.ApplyToAll = false;
                box.Show();
            }

            /// <summary>
            /// For each entry it resolves the target under common, skips targets outside common,
            /// and writes new files directly. For an existing file it asks the dialog unless
            /// ApplyToAll is set. state keeps the last answer, so with ApplyToAll on, that answer
            /// applies to every later existing file. Overwrite and Merge first copy a time-stamped
            /// backup.
            /// </summary>
            void LoadFiles()
            {
                try
                {
                    ZipFile zip = new ZipFile(new FileStream(archive, FileMode.Open, FileAccess.Read));
                    bool cancel = false;
                    foreach (ZipEntry entry in zip)
                    {
                        LogService.LogDebug(this, "LoadFiles", "Entry=" + entry.Name);
                        // The dialog shows the entry currently being processed.
                        box.FileName = entry.Name;
                        string full = common + entry.Name;
                        if (!IsInsideCommon(full))
                        {
                            LogService.LogWarning(this, "LoadFiles", "Entry outside of target directory: " + entry.Name);
                            continue;
                        }
                        byte[] buffer = new byte[32 * 1024];
                        if (File.Exists(full))
                        {
                            if (!box.ApplyToAll)
                            {
                                lock (this)
                                {
                                    box.EnableButtons = true;
                                    LogService.LogDebug(this, "ButtonPressed", "Waiting for confirmation...");
                                    // Wait releases the lock and blocks until OnButtonPressed
                                    // pulses this object; the buttons are enabled only while
                                    // waiting.
                                    Monitor.Wait(this);
                                    box.EnableButtons = false;
                                }
                            }
                            switch (state)
                            {
                                case ButtonState.Overwrite:
                                    CreateBackup(full);
                                    LogService.LogDebug(this, "ButtonPressed", "Overwrite: " + full);
                                    OverwriteFile(zip.GetInputStream(entry), full, buffer);
                                    break;
                                case ButtonState.Merge:
                                    CreateBackup(full);
                                    LogService.LogDebug(this, "ButtonPressed", "Merge: " + full);
                                    MergeFiles(zip.GetInputStream(entry), full);
                                    break;
                                case ButtonState.Skip:
                                    LogService.LogDebug(this, "ButtonPressed", "Skip: " + full);
                                    break;
                                case ButtonState.Cancel:
                                    LogService.LogDebug(this, "ButtonPressed", "Cancel...");
                                    // Cancel stops after this entry; files already written stay in
                                    // place.
                                    cancel = true;
                                    break;
                            }
                        }
                        else
                        {
                            // Missing directories on the entry's path are created before writing.
                            string dir = Path.GetDirectoryName(full);
                            LogService.LogDebug(this, "ButtonPressed", "Create file: " + full);
                            if (!Directory.Exists(dir))
                            {
                                Directory.CreateDirectory(dir);
                            }
                            OverwriteFile(zip.GetInputStream(entry), full, buffer);
                        }
                        if (cancel)
                        {
                            break;
                        }
                    }
                    zip.Close();
                }
                catch (Exception ex)
                {
                    LogService.LogError(this, "ButtonPressed", "Unable to read resource file", ex);
                }
                // Reached after the loop ends normally, after a cancel and after a caught error.
                box.Cancel();
            }

            /// <summary>
            /// Resolves both paths to absolute form and checks, ignoring case, that the target
            /// begins with the base directory plus a separator. The trailing separator stops a
            /// target under a sibling such as "base2" from matching a base of "base", and an entry
            /// like "..\x" resolves outside and is rejected. An empty common means the current
            /// directory, and any path error counts as outside.
            /// </summary>
            private bool IsInsideCommon(string full)
            {
                try
                {
                    string basePath = Path.GetFullPath((common != null && common.Length > 0) ? common : ".");
                    if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        basePath += Path.DirectorySeparatorChar;
                    }
                    string target = Path.GetFullPath(full);
                    return target.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
                }
                catch (Exception)
                {
                    return false;
                }
            }

            /// <summary>
            /// Copies the file to a name with its last write time inserted before the extension as
            /// _yyyyMMdd_HHmmss, so "a.Text" gets a backup named "a_&lt;stamp&gt;.Text". An
            /// existing backup with the same stamp is overwritten. A name without a dot gets ".xml"
            /// appended and the stamp goes before it. Failures are logged and the install goes on
            /// without a backup.
            /// </summary>
            private void CreateBackup(string full)
            {
                try
                {
                    DateTime time = File.GetLastWriteTime(full);
                    string suffix = time.ToString("_yyyyMMdd_HHmmss");
                    int n = full.LastIndexOf('.');
                    if (n < 0)
                    {
                        full += ".xml";
                        n = full.Length - 4;
                    }
                    string bak = full.Substring(0, n) + suffix + full.Substring(n);
                    LogService.LogDebug(this, "CreateBackup", "Move '" + full + "' to '" + bak + "'");
                    File.Copy(full, bak, true);
                }
                catch (Exception ex)
                {
                    LogService.LogError(this, "CreateBackup", "Unable to backup resource file", ex);
                }
            }

            /// <summary>
            /// Creates or truncates the target and copies the decompressed entry into it in
            /// buffer-sized chunks, reusing the caller's buffer. Write errors are logged rather
            /// than thrown.
            /// </summary>
            private void OverwriteFile(Stream inStr, string full, byte[] buffer)
            {
                FileStream outStr = null;
                try
                {
                    outStr = new FileStream(full, FileMode.Create, FileAccess.Write);
                    int size;
                    while ((size = inStr.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        outStr.Write(buffer, 0, size);
                    }
                }
                catch (Exception ex)
                {
                    LogService.LogError(instance, "OverwriteFile", "Unable to write to File '" + full + "'", ex);
                }
                finally
                {
                    if (outStr != null)
                    {
                        outStr.Close();
                    }
                }
            }

            /// <summary>
            /// Loads the existing file and the archive entry as XML, lets ControlSerializer fold
            /// the entry's text resources into the existing document, and saves the result over the
            /// file. If loading or merging throws, the error is logged and nothing is saved.
            /// </summary>
            private void MergeFiles(Stream inStr, string full)
            {
                try
                {
                    XmlDocument docMe = new XmlDocument();
                    docMe.Load(full);
                    XmlDocument docOther = new XmlDocument();
                    docOther.Load(inStr);
                    serializer.MergeTextResources(docMe, docOther);
                    docMe.Save(full);
                }
                catch (Exception ex)
                {
                    LogService.LogError(instance, "MergeFiles", "Merging of File '" + full + "' failed", ex);
                    return;
                }
            }

            /// <summary>
            /// Runs on the dialog's side and records the choice before pulsing, so the worker reads
            /// it after waking. Cancel also hides the dialog, detaches this handler and drops the
            /// static reference. A worker that is waiting for an answer then wakes, sees Cancel and
            /// ends its loop.
            /// </summary>
            private void OnButtonPressed(ButtonState state)
            {
                this.state = state;
                if (state == ButtonState.Cancel)
                {
                    box.Hide();
                    // Removing with a new delegate works because delegates compare equal by target
                    // and method.
                    box.ButtonPressed -= new ButtonPressedHandler(OnButtonPressed);
                    box.FileName = "";
                    RscUtil.loader = null;
                }
                lock (this)
                {
                    // Pulse requires holding the lock. If the worker is not waiting, the pulse is
                    // lost and state is read only at the next existing file.
                    Monitor.Pulse(this);
                }
            }
        }
	}
}
