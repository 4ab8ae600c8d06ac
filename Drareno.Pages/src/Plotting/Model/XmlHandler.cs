namespace Drareno.Plotting.Model
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Text;

	using Drareno.Alias;
	using Drareno.Collections;
	using Drareno.Drawing;
	using Drareno.Pages;
	using Drareno.Services;
	using Drareno.Util;
	using Drareno.Xml;
	using DrareNo.Zip;

	/// <summary>
	/// Der XmlHandler ist der Service um PageBuilding im XML-Format zu betreiben.
	/// Dabei wird eine statusbehaftete Schnittstelle angeboten, die auf ihren
	/// internen Zwischenergebnissen (den Pages) arbeitet. Beim Laden und Speichern
	/// muss dabei angegeben werden ob die Daten dateibasiert oder in einem die
	/// File enthaltenden Buffer angeliefert oder gewünscht sind. Angesteuert werden
	/// entweder die Interne Representation oder Frames in dieser Representation
	/// selbst.
	/// <para>
	/// Die Formatierung und das Parsen der Daten erfolgt immer auf der aktuellen
	/// Threadculture, die Anwendung muss hier ggf vorher eine entsprechend
	/// gültige Culture erzwingen!
	/// </para>
	/// </summary>
	public abstract class XmlHandler : ExportHandler
	{
		//// --------------------------------------------------------------------
		/// <summary>
		/// Save all pages. If Dir is defined, each page
		/// is stored as file <i>dir</i>\<i>page.defaultfilename</i>.
		/// Otherwise, each page will be exported into an own FGL-export
		/// buffer.
		/// </summary>
		public void SaveAllPages(string dir, string options)
		{
			if (Logging)
				LogDebug("SaveAllPages", "dir=" + dir + "; options=" + options);

			// A null dir after this call means no target could be set up, and nothing is saved.
			PageArchive archive = CreateArchiveAndDir(ref dir);
			if (dir == null)
				return;

			XmlFormatOptions opt = XmlFormatUtil.Parse(options);
			foreach (IPage page in this.Pages)
			{
				// evaluate aliases defined for page with pageinfo-attribute
				AliasUtil.EvaluateAliases(page, typeof(PageInfoAttrib), page.DrawContext);

				string f = PageArchive.ExtractFileName(page.DefaultFileName, FileUtil.PAGE_EXT);
				// Only plain directory output gets the full path; inside an archive the bare file
				// name is the entry name.
				if (archive == null)
					f = FileUtil.CreatePath(dir, f);

				if (Logging)
					LogDebug("SaveAllPages", "Saving Page #" + page.PageNumber + " to '" + f + "'...");
				// A failing page is logged and skipped so the remaining pages are still saved and
				// the archive is still closed.
				try
				{
					SaveFrame(page, archive, f, opt);
				}
				catch (Exception ex)
				{
					Logger.LogError(this, "SaveAllPages", "Unable to save to file '" + f + "'", ex);
				}
			}
			// The archive is closed once after all pages, not per page, so every page lands in the
			// same archive.
			if (archive != null)
				archive.Close();
		}

		//// --------------------------------------------------------------------
		/// <summary>
		/// Send one page as file ...
		/// </summary>
		public void SavePage(int pageNr, string file, string options)
		{
			if (Logging)
				LogDebug("SavePage", "nr=" + pageNr + "; file=" + file + "; options=" + options);

			PageArchive archive = CreateArchive(ref file);
			// Archive entries get the page extension appended to the given name.
			if (archive != null)
				file += FileUtil.PAGE_EXT;

			SaveFrame(GetPage(pageNr), archive, file, XmlFormatUtil.Parse(options));

			if (archive != null)
				archive.Close();
		}

		//// --------------------------------------------------------------------
		/// <summary>
		/// Save one frame (under <c>path</c>) as file.
		/// </summary>
		public void SaveFrame(string path, string file, string options)
		{
			if (Logging)
				LogDebug("SaveFrame", "path=" + path + "; file=" + file + "; options=" + options);

			PageArchive archive = CreateArchive(ref file);
			if (archive != null)
				file += FileUtil.PAGE_EXT;

			SaveFrame(LookupFrame(path), archive, file, XmlFormatUtil.Parse(options));

			if (archive != null)
				archive.Close();
		}

		/// <summary>
		/// Saving a frame to disk.
		/// </summary>
		private void SaveFrame(IFrame frame, PageArchive archive, string file, XmlFormatOptions options)
		{
			if (frame == null)
				return;

			// Alias evaluation and formatting run under the shared GDI lock, as do all other page
			// and frame changes here, so drawing state is not touched concurrently.
			lock (ContainerBase.GdiSyncRoot)
			{
				try
				{
					// evaluate aliases defined for page with pageinfo-attribute
					AliasUtil.EvaluateAliases(frame, typeof(PageInfoAttrib), frame.Page.DrawContext);

					// A name without extension gets the page extension; a name that already has
					// one is used unchanged.
					if (!Path.HasExtension(file))
						file += FileUtil.PAGE_EXT;

					if (Logging)
						LogDebug("SaveFrame", FormatPath(frame.FullName) + ", file='" + file + "', opt=" + options);

					if (archive != null)
						archive.Save(frame, file, options);
					else
						XmlFacade.Format(frame, PageUtil.CreateAttributes(options), file, false);
				}
				catch (Exception ex)
				{
					Logger.LogError(this, "SaveFrame", "Saving of Frame '" + frame.FullName + "' to File '" + file + "' failed", ex);
				}
			}
		}

		//// --------------------------------------------------------------------
		/// <summary>Load one page from file. Same as <see cref="DrareNo.Util.PageUtil.Load"/>.</summary>
		public void LoadPage(string file)
		{
			if (Logging)
				LogDebug("LoadPage", "file=" + file);

			string[] files = null;
			// Archive files are checked first, so a zip is passed whole to the loader instead of
			// being treated as a single page file.
			if (FileUtil.HasArchiveExt(file))
			{
				// zipped
				if (File.Exists(file))
					files = new string[] { file };
			}
			else if (Directory.Exists(file))
			{
				// (1) load all pages in directory
				files = Directory.GetFiles(file, "*"+FileUtil.PAGE_EXT);
			}
			else
			{
				// (2) load given / single file
				if (!File.Exists(file) && !Path.HasExtension(file))
					file += FileUtil.PAGE_EXT;
				if (File.Exists(file))
					files = new string[] { file };
			}

			// Null here means the path named neither an existing archive, directory nor file; an
			// empty directory instead yields an empty array and loads nothing.
			if (files == null)
			{
				Logger.LogError(this, "LoadPage", "Invalid File: '" + file + "'", null);
				return;
			}

			// processing load
			if (Logging)
				foreach (string f in files)
					LogDebug("LoadPage", "File Name=" + f);

			lock (ContainerBase.GdiSyncRoot)
			{
				try
				{
					XmlLoaderStrategy strategy = new XmlLoaderStrategy(this, 0, DrawContext.DefaultContext);
					PageUtil.Load(files, strategy);
					// Import of pages ( > 1 in load, loadframe accepts only one page per file)
					foreach (IPage p in strategy.Pages)
						AddPage(0, p);
				}
				catch (Exception ex)
				{
					Logger.LogError(this, "LoadPage", "Loading Page(s) from File '" + file + "' failed", ex);
				}
			}
		}

		//// --------------------------------------------------------------------
		/// <summary>Move a page inside the pagelist (in memory).</summary>
		public void MovePage(int oldPageNr, int newPageNr)
		{
			if (Logging)
				LogDebug("MovePage", "#" + oldPageNr + " -> #" + newPageNr);

			lock (ContainerBase.GdiSyncRoot)
			{
				IPage page = GetPage(oldPageNr);
				if (page != null)
				{
					// The page is removed from its old slot before anything else, so a target
					// number equal to the old one ends up with the same page re-added rather than
					// deleted by the second DelPage.
					DelPage(oldPageNr);
					// Page number 0 means append, so nothing is replaced; any other number first
					// clears the slot so AddPage does not leave two pages under one number.
					if (newPageNr != 0)
					{
						// an existing page with newPageNr must be removed 
						DelPage(newPageNr); // (3)
					}

					AddPage(newPageNr, page);
				}
				else Logger.LogError(this, "MovePage", "Page not found: #" + oldPageNr, null);
			}
		}

		//// --------------------------------------------------------------------
		/// <summary>Copy a page.</summary>
		public void CopyPage(int oldPageNr, int newPageNr, string options)
		{
			CopyPage(oldPageNr, newPageNr, XmlFormatUtil.Parse(options));
		}

		private void CopyPage(int oldPageNr, int newPageNr, XmlFormatOptions options)
		{
			if (Logging)
				LogDebug("CopyPage", "#" + oldPageNr + " -> #" + newPageNr + ", opt=" + options);

			lock (ContainerBase.GdiSyncRoot)
			{
				IPage oldPage = GetPage(oldPageNr);
				if (oldPage != null)
				{
					try
					{
						IDictionary attribs = PageUtil.CreateAttributes(options);
						IPage newPage = (IPage) XmlFacade.Copy(oldPage, attribs);
						// The copy keeps the source's file and archive so a later save goes to the
						// same place.
						newPage.File = oldPage.File;
						newPage.Archive = oldPage.Archive;
						if (newPageNr != 0)
						{
							// an existing page with newPageNr must be removed
							DelPage(newPageNr); // (3)
						}

						AddPage(newPageNr, newPage);
					}
					catch (Exception ex)
					{
						Logger.LogError(this, "CopyPage", "Copying of Page #" + oldPageNr + " failed", ex);
					}
				}
				else Logger.LogError(this, "CopyPage", "Page not found: #" + oldPageNr, null);
			}
		}

		//// --------------------------------------------------------------------
		/// <summary>Insert frame that way, that it becomes the root frame
		/// of a page at pagenr=0, or that it becomes the last frame inside the
		/// children list of the parent frame.</summary>
		private void InsertFrame(string path, IFrame frame)
		{
			IPage newPage = frame as IPage;
			FramePath target = new FramePath(path);

			UpdateAlias(path, frame);

			if (target.IsRoot)
			{
				// target is root, so new frame must be a page
				if (newPage != null)
				{
					int pageNr = target.PageNr;
					if (pageNr != 0)
					{
						// an existing page with pageNr must be removed
						DelPage(pageNr);
					}

					AddPage(pageNr, newPage);
				}
				else Logger.LogError(this, "InsertFrame", "Unable to insert "+frame.GetType().Name+" as a Root Frame", null);
			}
			else
			{
				// target is a child frame
				if (newPage != null)
					Logger.LogError(this, "InsertFrame", "Unable to insert "+newPage.GetType().Name+"as a Child Frame", null);
				else
				{
					string newName;
					// Splits the target path into the parent frame and the last name part, which
					// becomes the new frame's name.
					IFrame parent = GetParentFrame(target, out newName);
					if (parent == null)
						Logger.LogError(this, "InsertFrame", "Parent Frame not found: '" + FormatPath(path) + "'", null);
					else
					{
						// child must be removed if already here 
						IFrame child = parent.FindFrame(newName);
						// Detaching the old child by clearing its parent removes it from the tree
						// before the new frame is added under the same name.
						if (child != null)
							child.Parent = null;

						frame.Name = newName;
						parent.Shapes.Add(frame);
					}
				}
			}
		}

		//// --------------------------------------------------------------------
		/// <summary>
		/// Load one frame from file and insert it either as page on pagelevel,
		/// or inside the given frame. Other <see cref="LoadPage"/>, only
		/// one root frame from the file is inserted.
		/// </summary>
		public void LoadFrame(string path, string file)
		{
			if (Logging)
				LogDebug("LoadFrame", FormatPath(path) + ", file=" + file);

			lock (ContainerBase.GdiSyncRoot)
			{
				// The page extension is appended only when no file of that exact name exists and
				// the name has no extension, so an existing extensionless file is still loaded as
				// is.
				if (!File.Exists(file) && !Path.HasExtension(file))
					file += FileUtil.PAGE_EXT;
				if (!File.Exists(file))
				{
					Logger.LogError(this, "LoadFrame", "File not found: '" + file + "'", null);
					return;
				}

				// An archive is addressed as "archive@entry", with the entry named after the
				// archive plus the page extension; for "a.zip" this gives "a.zip@a" with the page
				// extension.
				if (FileUtil.HasArchiveExt(file))
					file = file+"@"+Path.ChangeExtension(Path.GetFileNameWithoutExtension(file), FileUtil.PAGE_EXT);

				try
				{
					IFrame frame = (IFrame) PageUtil.Load(file);
					InsertFrame(path, frame);
				}
				catch (Exception ex)
				{
					Logger.LogError(this, "LoadPage", "Loading of Frame '" + file + "' failed", ex);
				}
			}
		}

		/// --------------------------------------------------------------------
		/// <summary>
		/// Receiving a Frame-Definition as zip'ed buffer or uncompressed XML-text file
		/// and insert it inside the frame-tree, either as page at pagelevel,
		/// or inside the given frame path. 
		/// </summary>
		public void SendFrame(string path, byte[] buffer, bool zipped)
		{
			if (Logging)
				LogDebug("SendFrame", FormatPath(path) + ", #buffer=" + buffer.Length + ", zipped=" + zipped);

			// decode buffer
			string content = null;
			Exception ex;
			try
			{
				if (zipped)
					content = ZipUtil.UnzipToString(buffer);
				else
					content = Encoding.GetEncoding(28593).GetString(buffer, 0, buffer.Length);

			}
			catch (Exception e)
			{
				ex = e;
				Logger.LogError(this, "SendFrame", "Unable to de decode zipped stream", ex);
			}

			// process
			if (content != null)
			{
				// Full content is logged only at a high log level; otherwise it is left out.
				if (LogLevel > 10)
					LogDebug("SendFrame", "Content:\n" + GetStringOrPrefix(content));

				TextReader reader = null;
				try
				{
					// convert to frame
					reader = new StringReader(content);
					IFrame frame = (IFrame) XmlFacade.Parse(reader);
					// insert at location
					lock (ContainerBase.GdiSyncRoot)
					{
						InsertFrame(path, frame);
					}
				}
				catch (Exception e)
				{
					ex = e;
					Logger.LogError(this, "SendFrame", "Unable to decode frame", ex);
				}
				finally
				{
					// The reader is closed on both success and failure.
					if (reader != null)
						reader.Close();
				}
			}
		}

		//// --------------------------------------------------------------------
		/// <summary>
		/// Move a frame to a new location. frame is copied together with all
		/// its subframes. A possibly existing old frame at target location
		/// is destroyed. 
		/// </summary>
		public void MoveFrame(string oldPath, string newPath)
		{
			if (Logging)
				LogDebug("MoveFrame", FormatPath(oldPath) + " -> " + FormatPath(newPath));

			lock (ContainerBase.GdiSyncRoot)
			{
			IFrame frame = GetFrame(oldPath);
			if (frame != null)
			{
				try
				{
					FramePath source = new FramePath(oldPath);
					FramePath target = new FramePath(newPath);

					// Aliases are updated against the target path before the frame is moved there.
					UpdateAlias(newPath, frame);

					if (target.IsRoot)
					{
						// target is root, so old frame must be a page
						IPage page = frame as IPage;
						if (page != null)
						{
							// A page that is itself a root is removed from the page list; a nested
							// frame is only detached from its parent.
							if (source.IsRoot)
							{
								// remove old page
								DelPage(source.PageNr);
							}
							else
							{
								// remove old frame
								frame.Parent = null;
							}
							int newPageNr = target.PageNr;

							// replace new page
							if (newPageNr != 0)
							{
								DelPage(newPageNr);
							}
							AddPage(newPageNr, page);
						}
						else Logger.LogError(this, "MoveFrame", "Unable to insert "+frame.GetType().Name+" as RootFrame", null);
					}
					else
					{
						// target is a child frame
						string newName;
						IFrame newParent = GetParentFrame(newPath, out newName);
						if (newParent == null)
							Logger.LogError(this, "MoveFrame", "Parent Frame not found: '" + FormatPath(newPath) + "'", null);
						else
						{
							// containment test: check if target is contained in source
							// this is strange and must not be allowed!
							IFrame oldParentOrSelf = newParent;
							bool isTargetInSource = false;
							while (oldParentOrSelf != null && !isTargetInSource)
							{
								isTargetInSource = oldParentOrSelf == frame;
								oldParentOrSelf = oldParentOrSelf.Parent;
							}

							if (isTargetInSource)
								Logger.LogError(this, "MoveFrame", "Can not move Frame inside itself: source '" + FormatPath(oldPath) + "' is contained in target '" + FormatPath(newPath) + "'", null);
							else
							{
								// The source is detached only after the containment test passed,
								// so a rejected move leaves the tree unchanged.
								if (source.IsRoot)
								{
									// old frame must be a page
									DelPage(source.PageNr);
								}
								else
								{
									frame.Parent = null;
								}

								// replace / kill child with locpart
								IFrame child = newParent.FindFrame(newName);
								if (child != null)
									child.Parent = null;

								frame.Name = newName;
								newParent.Shapes.Add(frame);
							}
						}
					}
				}
				catch (Exception ex)
				{
					Logger.LogError(this, "MoveFrame", "Moving of Frame '" + frame + "' failed", ex);
				}
			}
			else Logger.LogError(this, "MoveFrame", "Frame not found: '" + FormatPath(oldPath) + "'", null);
			}
		}

		//// --------------------------------------------------------------------
		/// <summary>
		/// Copy a frame to a new location. Frame is copied together with all
		/// its subframes. A possibly existing old frame at target location
		/// is destroyed.  
		/// </summary>
		public void CopyFrame(string oldPath, string newPath, string options)
		{
			CopyFrame(oldPath, newPath, XmlFormatUtil.Parse(options));
		}

		private void CopyFrame(string oldPath, string newPath, XmlFormatOptions options)
		{
			if (Logging)
				LogDebug("CopyFrame", FormatPath(oldPath) + " -> " + FormatPath(newPath) + ", opt=" + options);

			lock (ContainerBase.GdiSyncRoot)
			{
				IFrame orgFrame = GetFrame(oldPath);
				if (orgFrame != null)
				{
					try
					{
						IDictionary attribs = PageUtil.CreateAttributes(options);
						IFrame newFrame = (IFrame) XmlFacade.Copy(orgFrame, attribs);

						if (newFrame == null)
						{
							Logger.LogError(this, "CopyFrame", "Unable to copy Frame '" + oldPath + "'", null);
							return;
						}

						IPage newPage = newFrame as IPage;
						if (newPage != null)
						{
							// root must become new page
							IPage oldPage = (IPage) orgFrame;
							FramePath target = new FramePath(newPath);

							// The page is copied to a page slot regardless of whether newPath is a
							// root path; only its page number is used.
							UpdateAlias(newPath, newPage);

							newPage.File = oldPage.File;
							newPage.Archive = oldPage.Archive;

							// replace new page
							int newPageNr = target.PageNr;
							if (newPageNr != 0)
							{
								DelPage(newPageNr);
							}
							AddPage(newPageNr, newPage);
						}
						else
						{
							// target is a child frame
							string newName;
							IFrame newParent = GetParentFrame(newPath, out newName);
							// Aliases are updated even when the parent is not found and the copy
							// is discarded.
							UpdateAlias(newPath, newFrame);
							if (newParent == null)
								Logger.LogError(this, "CopyFrame", "Parent Frame not found: '" + FormatPath(newPath) + "'", null);
							else
							{
								// replace / kill child with locpart
								IFrame child = newParent.FindFrame(newName);
								if (child != null)
									child.Parent = null;

								newFrame.Name = newName;
								newParent.Shapes.Add(newFrame);
							}
						}
					}
					catch (Exception ex)
					{
						Logger.LogError(this, "CopyFrame", "Copying of Frame '" + orgFrame + "' failed", ex);
					}
				}
				else Logger.LogError(this, "CopyFrame", "Frame not found: '" + FormatPath(oldPath) + "'", null);
			}
		}

		//// --------------------------------------------------------------------
		/// <summary>Finds an alias within the path and returns its entries.
		/// </summary>
		public void ExportAliasEntries(string path, string fileName)
		{
			// Export always ensures an extension, unlike import which first checks whether the
			// bare name exists.
			if (!Path.HasExtension(fileName))
				fileName += ".xml";

			if (Logging)
				LogDebug("ExportAliasEntries", FormatPath(path) + ", file=" + fileName);

			IFrame frame = GetFrame(path);
			if (frame != null)
			{
				try
				{
					// select the aliases to be exported
					// default is the complete alias definition
					AliasNode rootNode = AliasNode.CreateAliasTree(frame, false);
					AliasEntry[] entries = AliasUtil.ConvertNodeToEntries(rootNode);
					// A null result means the frame has no alias entries; nothing is written then.
					if (entries != null)
					{
						XmlFacade.Format(entries, fileName);
					}
					else if (Logging)
						LogDebug("ExportAliasEntries", "Frame contains no AliasEntries!");
				}
				catch (Exception ex)
				{
					Logger.LogError(this, "ExportAliasEntries", "Unable to export AliasEntries!", ex);
				}
			}
		}
		
		//// --------------------------------------------------------------------
		/// <summary>Parses the file content and insert the alias entries into
		/// the frames tree (located by the frame path). For each alias
		/// key with different values, a new alias identifier is automatically
		/// generaten and applied.
		/// Inneraliases via aliascopy / aliasappend are not copied
		/// (should be invoked in a separate order of commands).
		/// </summary>
		public void ImportAliasEntries(string path, string fileName)
		{
			if (!File.Exists(fileName) && !Path.HasExtension(fileName))
				fileName += ".xml";

			if (Logging)
				LogDebug("ImportAliasEntries", FormatPath(path) + ", file=" + fileName);

			if (!File.Exists(fileName))
			{
				Logger.LogError(this, "ImportAliasEntries", "File not found: " + fileName, null);
				return;
			}

			IFrame frame = GetFrame(path);
			if (frame != null)
			{
				try
				{
					AliasEntry[] entries = (AliasEntry[]) XmlFacade.Parse(fileName);
					AliasUtil.InsertAliases(frame, entries);

					// sync page to recreate V/A-Bars
					SyncPage(new FramePath(path).PageNr);
				}
				catch (Exception ex)
				{
					Logger.LogError(this, "ImportAliasEntries", "Unable to import AliasEntries!", ex);
				}
			}
		}
		//// --------------------------------------------------------------------
		/// <summary>
		/// Receiving a Frame-AliasEntries as zip'ed buffer or uncompressed XML-text file
		/// and apply to given frame-target.
		/// </summary>
		public void InsertAliasEntries(string path, byte[] buffer, bool zipped)
		{
			if (Logging)
				LogDebug("InsertAliasEntries", FormatPath(path) + ", buffer.len=" + buffer.Length + ", zipped=" + zipped);

			IFrame target = GetFrame(path);
			if (target != null)
			{
				// apply alias entries
				InsertEntries(target, buffer, zipped);

				// sync page to recreate V/A-Bars
				SyncPage(new FramePath(path).PageNr);
			}
		}

		//// --------------------------------------------------------------------
		/// <summary>
		/// Receiving a Frame-AliasEntries as zip'ed buffer or uncompressed XML-text file
		/// and apply to given table target.
		/// </summary>
		public void InsertTblAliasEntries(string path, int row, int col, byte[] buffer, bool zipped)
		{
			if (Logging)
				LogDebug("InsertTblAliasEntries", FormatTable(path, row, col) + ", buffer.len=" + buffer.Length + ", zipped=" + zipped);

			ITableFrame table = GetFrame(path) as ITableFrame;
			IAlias target = null;
			if (table != null)
			{
				// determine target inside table
				if (row == 0)
				{
					if (col == 0)
						target = table;
					else
						target = table.Table.GetColumn(col-1);
				}
				else
				{
					// A row past the end returns null here and leads to the invalid-target
					// warning.
					Row r = table.Table.GetRow(row-1);
					if (r != null)
					{
						if (col == 0)
							target = r;
						else
							target = r[col-1];
					}
				}

				if (target != null)
				{
					// apply alias entries
					InsertEntries(target, buffer, zipped);

					// sync page to recreate V/A-Bars
					SyncPage(new FramePath(path).PageNr);

					// update target as well - insert clears it
					UpdateAlias(path, target);
				}
				else Logger.LogWarning(this, "InsertTblAliasEntries", FormatTable(path, row, col)+": invalid target");
			}
		}

		private void InsertEntries(IAlias target, byte[] buffer, bool zipped)
		{
			// decode buffer
			string content = null;
			Exception ex;
			try
			{
				if (zipped)
					content = ZipUtil.UnzipToString(buffer);
				else
					content = Encoding.GetEncoding(28593).GetString(buffer, 0, buffer.Length);
			}
			catch (Exception e)
			{
				ex = e;
				Logger.LogError(this, "InsertEntries", "Unable to decode alias entries", ex);
			}

			// process
			if (content != null)
			{
				if (LogLevel > 10)
					LogDebug("InsertEntries", "Entries:\n--------------------\n" + content + "\n--------------------");
				else
					LogDebug("InsertEntries", "Number of entries=" + content.Length);

				TextReader reader = null;
				try
				{
					// convert to entries
					reader = new StringReader(content);
					AliasEntry[] entries = (AliasEntry[]) XmlFacade.Parse(reader);

					// insert at location
					AliasUtil.InsertAliases(target, entries);
				}
				catch (Exception e)
				{
					ex = e;
					Logger.LogError(this, "InsertEntries", "Unable to insert AliasEntries!", ex);
				}
				finally
				{
					if (reader != null)
						reader.Close();
				}
			}
		}

		//// --------------------------------------------------------------------
		/// <summary>Central entry to change the text of an aliasentry.
		/// </summary>
		private void SetAliasValues(string path, string key, object val)
		{
			IFrame frame = GetFrame(path);
			if (frame != null)
			{
				// update value
				AliasUtil.SetAliasValue(frame, key, val);

				// sync page to recreate V/A-Bars
				SyncPage(new FramePath(path).PageNr);
			}
		}
		//// ====================================================================
		//// ====================================================================
		//// === Public methods
		//// ====================================================================
		/// <summary>Set an good old text alias.
		/// Can only contain string aliases yet - number und image
		/// are regarded as textual representation.</summary>
		public void SetAliasTextEntry(string path, string key, string text)
		{
			if (Logging)
				LogDebug("SetAliasTextEntry", FormatPath(path) + ", key=" + key + ", text=" + text);

			SetAliasValues(path, key, new StringRef(text));
		}

		/// <summary>Sets a number alias.
		/// </summary>
		public void SetAliasNumberEntry(string path, string key, string text, float number, string format)
		{
			if (Logging)
				LogDebug("SetAliasNumberEntry", "path=" + FormatPath(path) + ", key=" + key + ", text=" + text + ", num=" + Format(number) + ", fmt=" + format);

			NumberRef val = new NumberRef(text, number, format);
			SetAliasValues(path, key, val);
		}

		/// <summary>Sets a image alias.
		/// </summary>
		public void SetAliasImageEntry(string path, string key, string image, string align, float scale)
		{
			if (Logging)
				LogDebug("SetAliasImageEntry", FormatPath(path) + ", key=" + key + ", image=" + image + ", align=" + align + ", scale=" + Format(scale));

			ImageRef val = new ImageRef(image);
			try
			{
				// An unknown or null alignment name is ignored and the image keeps its default
				// alignment; the scale is still applied.
				val.ImageAlign = (ImageAlign) Enum.Parse(typeof(ImageAlign), align);
			}
			catch (Exception) {}

			val.ImageScale = scale;
			SetAliasValues(path, key, val);
		}

		/// <summary>Sets a marker alias.
		/// </summary>
		public void SetAliasMarkerEntry(string path, string key, string marker)
		{
			if (Logging)
				LogDebug("SetAliasMarkerEntry", FormatPath(path) + ", key=" + key + ", marker=" + marker);

			MarkerRef val = new MarkerRef(marker);
			SetAliasValues(path, key, val);
		}
	}
}
