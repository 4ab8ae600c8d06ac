using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using Drareno.Util;
using Drareno.Xml;
using Drareno.Drawing;
using Drareno.Printing;
using Drareno.Services;
using SharpZip = ICSharpCode.SharpZipLib.Zip;

namespace Drareno.Util {

	/// <summary>
	/// PageArchive stores PageInfo of patterns and layouts for print-jobs
	/// </summary>
	public class PageArchive {

		/// <summary>
		/// MAX is the number of attempts for move, create and delete, each followed by a 1 s pause,
		/// so failures cost about 5 s. SUCCESS is above MAX so it ends the loop. ctr == MAX
		/// afterwards means every attempt failed.
		/// </summary>
		private static readonly int MAX = 5;
		private static readonly int SUCCESS = 10;

		/// <summary>
		/// Checks whether the archive contains an directory
		/// </summary>
		/// <param name="file">archive</param>
		/// <param name="entry">name of the directory</param>
		/// <returns>entry exists</returns>
		public static bool ContainsEntry(string file, string entry) {
			bool contained = false;

			if (File.Exists(file) && FileUtil.HasArchiveExt(file)) {
				// The archive is only read; opening a PageArchive would rewrite it.
				contained = HasEntry(file, ExtractFileName(entry, null));
			}
			return contained;
		}

		/// <summary>
		/// Extracts file name of an archive entry
		/// </summary>
		/// <param name="file">file path, inc. extension</param>
		/// <param name="defaultExt">default extension in case file has none</param>
		/// <returns>file name</returns>
		public static string ExtractFileName(string file, string defaultExt) {
			// Does it reference a page within a pagecollection ..?
			int idx = file.IndexOf('@');
			// Text after the first '@' names a page inside a collection. For example,
			// "C:\jobs\set@img\p1" with ".jpg" becomes "img\p1", then "p1", then "p1.jpg".
			if (idx >= 0) {
				file = file.Substring(idx+1);
			}

			// Ensure the filename contains no drive-info, etc
			file = Path.GetFileName(file);

			// Rely on the default extension, if shortcuted.
			if (defaultExt != null && !Path.HasExtension(file)) {
				file += defaultExt;
			}
			return file;
		}

		/// <summary>
		/// Uses compression level 5.
		/// </summary>
		public PageArchive(string name) : 
				this(name, 5) {
		}

		private SharpZip.ZipOutputStream _stream = null;
		private ArrayList _entries = null;
		private string _name = null;
		private string _origName = null;

		public PageArchive(string name, int level) {
			_name = name;

			// rename an existing archive
			bool exists = File.Exists(name);
			int ctr = 0;
			if (exists) {
				int i = 0;
				// Picks the first free backup name beside the archive. "pages.zip" becomes
				// "pages_0.zip", or "pages_1.zip" if that exists.
				do {
					_origName = Path.Combine(Path.GetDirectoryName(name), Path.GetFileNameWithoutExtension(name) + 
						"_" + i + Path.GetExtension(name));
					++i;
				} while (File.Exists(_origName));

				// try to move the archive
				ctr = 0;
				do {
					try {
						File.Move(name, _origName);
						ctr = SUCCESS;
					} catch (IOException) {
						// already open ..?
						++ctr;
						Thread.Sleep(1000);
					}
				} while (ctr < MAX);
			}
            
			// ctr is 0 when no file existed and SUCCESS after a move. It equals MAX only after
			// every move attempt failed; the archive is then left as it is (creating would
			// truncate it), so _stream stays null.
			if (ctr == MAX) {
				Logger.LogError(this, "<ctor>", 
					"Renaming of page archive '" + name + "' failed", null);
				return;
			}

			// create a new archive
			ctr = 0;
			do {
				try {
					// FileMode.Create truncates whatever file is still at name.
					_stream = new SharpZip.ZipOutputStream(
						new FileStream(name, FileMode.Create, FileAccess.Write));
					_stream.SetLevel(level);
					_entries = new ArrayList();
					ctr = SUCCESS;
				} catch (IOException) {
					// already open ..?
					++ctr;
					if (_stream != null) {
						_stream.Close();
						_stream = null;
					}
					Thread.Sleep(1000);
				}
			} while (ctr < MAX);
		
			// After MAX failures _stream stays null and IsValid is false. Save and Export then
			// fail on _stream and return false.
			if (ctr == MAX) {
				Logger.LogError(this, "<ctor>", 
					"Creation of page archive '" + name + "' failed", null);
			}
		}

		/// <summary>
		/// Checks whether the page was successfully opened
		/// </summary>
		public bool IsValid { get { return (_stream != null); } }

		/// <summary>
		/// Checks whether the archive contains the page
		/// </summary>
		/// <param name="file">page name</param>
		/// <returns>page exists</returns>
		public bool IsContained(string file) {
			return IsContained(file, null);
		}

		/// <summary>
		/// Checks whether the archive contains the page
		/// </summary>
		/// <param name="file">page name</param>
		/// <param name="defaultExt">default extension in case file has none</param>
		/// <returns>page exists</returns>
		public bool IsContained(string file, string defaultExt) {
			// Only the previous archive is searched, not entries written in this session. The
			// result is false when no earlier archive existed.
			return _origName != null && HasEntry(_origName, ExtractFileName(file, defaultExt));
		}

		private static bool HasEntry(string archive, string file) {
			try {
				SharpZip.ZipFile orig = new SharpZip.ZipFile(
					new FileStream(archive, FileMode.Open, FileAccess.Read));
				bool b = orig.GetEntry(file) != null;
				orig.Close();
				return b;
			} catch (Exception e) {
				Logger.LogError(null, "PageArchive.IsContained", "Entry=" + file, e);
			}
			return false;
		}

		/// <summary>
		/// Stores page/pattern in archive
		/// </summary> 
		public bool Save(object obj, string file, XmlFormatOptions opts) {
			return Save(obj, file, opts, true);
		}

		/// <summary>
		/// Stores page/pattern in archive
		/// </summary> 
		/// <param name="obj">page to save</param>
		/// <param name="file">file to save into</param>
		/// <param name="opts">XmlFormatOptions for saving the file</param>
		/// <param name="storeFileNames">in-mem-store the filename in the loaded object?</param>
		/// <returns>success status</returns>
		public bool Save(object obj, string file, XmlFormatOptions opts, bool storeFileNames) {
			try {
				file = ExtractFileName(file, FileUtil.PAGE_EXT);

				if (storeFileNames) {
					IReport report = obj as IReport;
					if (report != null) {
						// remember filename & archive-entry in the pagecollection
						report.File    = file;
						report.Archive = _name;
					} else {
						// remember filename & archive-entry in page
						IPageRef pageRef = obj as IPageRef;
						if (pageRef != null && pageRef.Page != null) {
							// remember filename & archive-entry in page
							pageRef.Page.File    = file;
							pageRef.Page.Archive = _name;
						}
					}
				}
				if (_entries != null) {
					// The name is recorded before writing, so Close drops the old entry of that
					// name even if the write below fails.
					_entries.Add(file);
				}

				// The object is serialised into memory first, then copied into the zip entry in 32
				// KB chunks.
				MemoryStream bufferStream = new MemoryStream(32768);
				XmlFacade.Format(obj, PageUtil.CreateAttributes(opts), bufferStream);
				bufferStream.Position = 0;
				byte[] buffer = new byte[32768];

				SharpZip.ZipEntry entry = new SharpZip.ZipEntry(file);
				_stream.PutNextEntry(entry);
				
				int length;
				while ((length = bufferStream.Read(buffer, 0, buffer.Length)) > 0) {
					_stream.Write(buffer, 0, length);
				}	
				bufferStream.Close();
				
				return true;
			} catch (Exception e) {
				Logger.LogError(this, "Save", "Saving of '" + obj +
					"' to Archive '" + _name + "' failed", e);
			}
			return false;
		}

		/// <summary>
		/// Stores an exported image in archive
		/// </summary>
		/// <param name="pref">page-ref that contains page to export</param>
		/// <param name="file">exported image name</param>
		/// <param name="size">export resolution</param>
		/// <param name="angle">export angle</param>
		/// <returns>success status</returns>
		public bool Export(IPageRef pref, string file, Size size, int angle) {
			try {
				// Names without an extension are stored as JPEG names.
				file = ExtractFileName(file, ".jpg");

				if (_entries != null) {
					_entries.Add(file);
				}
			
				MemoryStream bufferStream = new MemoryStream(32768);
				PageUtil.Export(pref.Page, file, bufferStream, size, angle);
				
				bufferStream.Position = 0;
				byte[] buffer = new byte[32768];

				SharpZip.ZipEntry entry = new SharpZip.ZipEntry(file);
				_stream.PutNextEntry(entry);
				
				int length;
				while ((length = bufferStream.Read(buffer, 0, buffer.Length)) > 0) {
					_stream.Write(buffer, 0, length);
				}	
				bufferStream.Close();
				
				return true;
			} catch (Exception e) {
				Logger.LogError(this, "Export", "Exporting of Page '" + 
					pref.Page.Name + "' to Archive '" + _name + "' failed", e);
			}
			return false;
		}
		
		/// <summary>
		/// Stores an exported image in archive
		/// </summary>
		/// <param name="b">bitmap that contains image to export</param>
		/// <param name="file">exported image name</param>
		/// <returns>success status</returns>
		public bool Export(Bitmap b, string file) {
			try {
				file = ExtractFileName(file, ".jpg");
				if (_entries != null) {
					_entries.Add(file);
				}
			
				MemoryStream bufferStream = new MemoryStream(32768);
				PageUtil.Export(b, file, bufferStream);
				
				bufferStream.Position = 0;
				byte[] buffer = new byte[32768];

				SharpZip.ZipEntry entry = new SharpZip.ZipEntry(file);
				_stream.PutNextEntry(entry);
				
				int length;
				while ((length = bufferStream.Read(buffer, 0, buffer.Length)) > 0) {
					_stream.Write(buffer, 0, length);
				}	
				bufferStream.Close();
				
				return true;
			} catch (Exception e) {
				Logger.LogError(this, "Export", "Exporting of Bitmap '" + 
					file + "' to Archive '" + _name + "' failed", e);
			}
			return false;
		}

		/// <summary>
		/// Closes the archive
		/// </summary>
		public bool Close() {

			// close archive
			if (_stream != null) {
				// reinsert non-existing entries from original file
				if (_origName != null && File.Exists(_origName)) {
					SharpZip.ZipFile orig = null;
					bool copied = false;
					try {
						orig = new SharpZip.ZipFile(
							new FileStream(_origName, FileMode.Open, FileAccess.Read));
						// Entries of the old archive whose names were not written this session are
						// copied unchanged. Saving a page thus replaces only its own entry. Each is
						// compressed anew, so it gets a fresh entry, not the old sizes.
						foreach(SharpZip.ZipEntry entry in orig) {
							if (!_entries.Contains(entry.Name)) {
								Stream entryStream = orig.GetInputStream(entry);
								SharpZip.ZipEntry copy = new SharpZip.ZipEntry(entry.Name);
								copy.DateTime = entry.DateTime;
								_stream.PutNextEntry(copy);
                        
								byte[] buffer = new byte[32768];
								int length;
								while ((length = entryStream.Read(buffer, 0, buffer.Length)) > 0) {
									_stream.Write(buffer, 0, length);
								}	
							}
						}
						copied = true;
					} catch (Exception e) {
						Logger.LogError(this, "Close", "Can't process archive '" + 
							_origName + "'", e);
					} finally {
						if (orig != null) {
							orig.Close();
						}
					}
					// The backup is deleted after copying, with the same retry scheme. If copying or
					// every attempt fails, the backup stays on disk.
					int ctr = copied ? 0 : SUCCESS;
					while (ctr < MAX) {
						try {
							File.Delete(_origName);
							ctr = SUCCESS;
						} catch (IOException) {
							// already open ..?
							++ctr;
							Thread.Sleep(1000);
						}
					}
					if (ctr == MAX) {
						Logger.LogError(this, "Close", 
							"Deleting of page archive '" + _origName + "' failed", null);
					}
				}
				_origName = null;
				_entries = null;

				// Closing the ZipOutputStream writes the zip central directory, and the file is
				// not a readable archive before that. A second Close finds _stream null and
				// returns false.
				_stream.Close();
				_stream = null;
				return true;
			}        
			return false;
		}
	}
}
